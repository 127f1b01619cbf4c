/*
 * A Windows Forms control that paints a 30-row by 20-column grid stretched to its size and lays
 * items over it by cell position and span. The user can click an item to select it and drag it
 * onto another cell. Resize rebuilds the cells. OnPaint draws the grid, then the items, storing
 * each item's pixel Rect, then a drag ghost. MouseDown hit-tests those stored rectangles,
 * MouseMove sets the cursor and repaints, and MouseUp snaps the item to a cell. The drag offset is
 * computed during painting and read on mouse up, so a drop uses the ghost from the last paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace StaffLayoutCtl
{
    /// <summary>
    /// Item rectangles are written only while painting, so an item added to Items cannot be clicked
    /// until the control has painted once.
    /// </summary>
    public class grid : Control
    {
        /// <summary>
        /// When true, painting fills an empty Items list with sample entries, appends each item's
        /// Select flag to its label and draws a state readout on top.
        /// </summary>
        public bool DeveloperMode = true;
        /// <summary>
        /// X holds the row count (30) and Y the column count (20). Make_Grid divides the height by
        /// X and the width by Y.
        /// </summary>
        Point GridCount = new Point(30, 20);
        /// <summary>
        /// Indexed [row, col]. The cells stay null until Make_Grid runs on the first resize or the
        /// first paint.
        /// </summary>
        CGrid[,] gridrect = null;

        // 마우스 상태
        bool mouseDrag = false;
        /// <summary>
        /// Set on mouse down and cleared on mouse up. Any move while it is set turns mouseDrag on.
        /// </summary>
        bool mousedn = false;    // 마우스 다운중
        Point mousednpos = Point.Empty;
        Point mousepos = Point.Empty;
        /// <summary>
        /// Index into Items of the item hit by the last press, or -1 when the press missed every
        /// item. It is kept after mouse up, so the edge cursors still show while hovering.
        /// </summary>
        int selectindex = -1;
        /// <summary>
        /// OnPaint sets mousediff and diffrect during a drag and grid_MouseUp reads them. Nothing
        /// resets them, so they keep the values of the last drag.
        /// </summary>
        Point mousediff = Point.Empty;
        RectangleF diffrect = RectangleF.Empty;


        /// <summary>
        /// A press selects the first item in list order that contains the point, but later items
        /// are drawn on top, so where items overlap the earlier one wins the click.
        /// </summary>
        public List<CItem> Items = new List<CItem>();

        // 선택
        RectangleF selectRect = RectangleF.Empty;
        SizeF cellSize = RectangleF.Empty.Size;

        private IContainer components = null;

        #region CLASS
        /// <summary>
        /// One background cell. IDX is row times the column count plus col, so row 2, col 3 gives 2
        /// * 20 + 3 = 43.
        /// </summary>
        public class CGrid
        {
            public RectangleF Rect { get; set; }
            public int Row { get; set; }
            public int Col { get; set; }
            public int IDX { get; set; }


            public CGrid(int idx_)
            {
                IDX = idx_;
            }
        }

        /// <summary>
        /// A placed block. Row and Col give its top-left cell. Draw_Item multiplies ColSpan by the
        /// cell width and RowSpan by the cell height, and stores the resulting pixel rectangle in
        /// Rect.
        /// </summary>
        public class CItem
        {
            public RectangleF Rect { get; set; }
            public bool Select { get; set; }
            public int Row { get; set; }
            public int Col { get; set; }
            public int ColSpan { get; set; }    // 행 커짐
            public int RowSpan { get; set; }    // 열 커짐

            public string Text { get; set; }

            public Color bgColor { get; set; }
            public Color fgColor { get; set; }

            public CItem()
            {
                // The auto-properties are still 0 when this body runs, so both spans always become
                // 1 here.
                if (ColSpan == 0) ColSpan = 1;
                if (RowSpan == 0) RowSpan = 1;

                bgColor = Color.White;
                fgColor = Color.Black;

            }

            /// <summary>
            /// Spans are taken as passed, 0 included. A colour argument of -1 means none was given,
            /// and that colour is left at its default Color value.
            /// </summary>
            public CItem(int r, int c, int rs = 1, int cs = 1, string text = "", int bg = -1, int fg = -1)
            {
                Row = r;
                Col = c;
                RowSpan = rs;
                ColSpan = cs;
                Text = text;

                if (bg != -1) this.bgColor = Color.FromArgb(bg);
                if (fg != -1) this.fgColor = Color.FromArgb(fg);
            }
        }

        #endregion

        #region IMPLEMENTS
        public grid()
        {
            InitializeComponent();

            // The control paints itself entirely in OnPaint with double buffering, and
            // ResizeRedraw repaints it on every size change.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);


            this.Resize += arLabel_Resize;
            this.MouseDown += grid_MouseDown;
            this.MouseMove += grid_MouseMove;
            this.MouseUp += grid_MouseUp;

            // Only the array is allocated here. Make_Grid creates the cells.
            gridrect = new CGrid[GridCount.X, GridCount.Y];
        }

        private void grid_MouseUp(object sender, MouseEventArgs e)
        {
            // 이동 완료
            bool bFind = false;
            // A drop needs a press, a drag, a selected item and a ghost rectangle from at least
            // one paint made during the drag.
            if( mousedn && mouseDrag && selectindex!=-1 && diffrect!=RectangleF.Empty)
            {
                // One axis must move at least 10 pixels. A smaller drag leaves the item where it
                // was.
                if( Math.Abs(mousediff.X) >= 10 || Math.Abs(mousediff.Y) >= 10)
                {
                    // The item snaps to the cell that holds the ghost's top-left corner. With 20.5
                    // by 15 pixel cells, a ghost at (107, 63) lands in col 5 (102.5 to 123) and
                    // row 4 (60 to 75). If the corner lies outside every cell, Row and Col stay
                    // unchanged.
                    for (int y = 0; y <= gridrect.GetUpperBound(0); y++)
                    {
                        for (int x = 0; x <= gridrect.GetUpperBound(1); x++)
                        {
                            CGrid rg = gridrect[y, x];
                            if (rg.Rect.Contains(diffrect.Location))
                            {
                                var si = Items[selectindex];
                                si.Row = rg.Row;
                                si.Col = rg.Col;
                                bFind = true;
                                break;
                            }
                        }
                        if (bFind) break;
                    }
                }
            }
            // Only the press state is cleared. selectindex and the Select flags survive the drop.
            mousedn = false;
            mouseDrag = false;
            this.Invalidate();
        }

        private void grid_MouseMove(object sender, MouseEventArgs e)
        {
            mousepos = e.Location;
            // A move of even one pixel while pressed counts as a drag. The 10 pixel threshold is
            // applied only at the drop.
            if (mousedn) mouseDrag = true; else mouseDrag = false;

            if (selectindex < 0)
            {
                if (this.Cursor != Cursors.Arrow)
                {
                    this.Cursor = Cursors.Arrow;
                    this.Invalidate();
                }
            }
            else
            {
                var ci = Items[selectindex];
                // Each band is 20 pixels across, centred on an edge of the item. They are tested
                // top, bottom, left, right, so at a corner the top or bottom band wins.
                RectangleF tr = new RectangleF(ci.Rect.Left, ci.Rect.Top - 10, ci.Rect.Width, 20);
                RectangleF br = new RectangleF(ci.Rect.Left, ci.Rect.Bottom - 10, ci.Rect.Width, 20);
                RectangleF lr = new RectangleF(ci.Rect.Left - 10, ci.Rect.Top, 20, ci.Rect.Height);
                RectangleF rr = new RectangleF(ci.Rect.Right - 10, ci.Rect.Top, 20, ci.Rect.Height);

                if (tr.Contains(e.Location))
                {
                    if (this.Cursor != Cursors.PanNorth)
                    {
                        this.Cursor = Cursors.PanNorth;
                        this.Invalidate();
                    }
                }
                else if (br.Contains(e.Location))
                {
                    if (this.Cursor != Cursors.PanSouth)
                    {
                        this.Cursor = Cursors.PanSouth;
                        this.Invalidate();
                    }
                }
                else if (lr.Contains(e.Location))
                {
                    if (this.Cursor != Cursors.PanWest)
                    {
                        this.Cursor = Cursors.PanWest;
                        this.Invalidate();
                    }
                }
                else if (rr.Contains(e.Location))
                {
                    if (this.Cursor != Cursors.PanEast)
                    {
                        this.Cursor = Cursors.PanEast;
                        this.Invalidate();
                    }
                }
                else if (ci.Rect.Contains(e.Location))
                {
                    if (this.Cursor != Cursors.Hand)
                    {
                        this.Cursor = Cursors.Hand;
                        this.Invalidate();
                    }
                }
                else
                {
                    if (this.Cursor != Cursors.Arrow)
                    {
                        this.Cursor = Cursors.Arrow;
                        this.Invalidate();
                    }
                }
                // Repaints on every move while an item is selected, so the drag ghost follows the
                // pointer.
                this.Invalidate();
            }
        }

        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            mousedn = true;
            mousednpos = e.Location;

            // 선택 
            bool bFind = false;
            int selrow=0, selcol=0;
            // Uses the rectangles from the last paint. The loop stops at the first hit.
            for(int i=0;i<Items.Count;i++)
            {
                var it = Items[i];
                if (it.Rect.Contains(e.Location))
                {
                    selectindex = i;
                    bFind = true;
                    selrow = it.Row;
                    selcol = it.Col;
                    selectRect = it.Rect;
                    Console.WriteLine(string.Format("select item : {0}/{1}", it.Row, it.Col));
                    break;
                }
            }

            if( bFind)
            {
                // Selection is by cell: every item with the same Row and Col as the hit item is
                // marked, and all others are cleared.
                foreach( var it in Items)    // 여러개가 선택되어도 다 중지시킬수 있따
                {
                    if (it.Row == selrow && it.Col == selcol) it.Select = true; else it.Select = false;
                }
            }
            else
            {
                // A press on empty space drops the selection. A drag started there draws no ghost
                // and moves nothing.
                selectindex = -1;
                foreach(var it in Items.Where( t=> t.Select == true))   // 선택중지
                {
                    it.Select = false;
                }
            }


            this.Invalidate();
        }
        #endregion

        #region FUNCTION
        private void arLabel_Resize(object sender, EventArgs e)
        {
            // Rebuilds the cells and cellSize for the new size. Items follow on the next paint
            // because Draw_Item recomputes their rectangles from cellSize.
            Make_Grid();
            this.Invalidate();
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            // Layers are drawn in order: grid, items, drag ghost, then the debug text on top.
            base.OnPaint(pe);
            Draw_Grid(pe.Graphics);
            Draw_Item(pe.Graphics);

            // A press exactly at (0, 0) equals Point.Empty, so it draws no ghost.
            if (mouseDrag == true && mousedn && selectindex != -1 && mousednpos != Point.Empty)
            {
                // A press at (100, 50) with the pointer at (125, 53) gives a diff of (25, 3), and
                // the ghost is the selected rectangle shifted by that amount.
                mousediff = new Point(mousepos.X - mousednpos.X, mousepos.Y - mousednpos.Y);
                diffrect = new RectangleF(selectRect.Left + mousediff.X, selectRect.Top + mousediff.Y, selectRect.Width, selectRect.Height);
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(100, Color.Gray)))
                {
                    pe.Graphics.FillRectangle(sb, diffrect);
                }
                pe.Graphics.DrawRectangle(Pens.DimGray, diffrect.Left, diffrect.Top, diffrect.Width, diffrect.Height);
            }

            if (DeveloperMode) Draw_Debug(pe.Graphics);
        }

        private void Draw_Debug(Graphics g)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("diff = " + mousediff.ToString());
            sb.AppendLine("drag : " + mouseDrag.ToString());
            sb.AppendLine("mouse down : " + mousedn.ToString() + ", " + mousednpos.ToString());
            sb.AppendLine("mouse pos : " + mousepos.ToString());
            sb.AppendLine("select index : " + selectindex.ToString() + "," + selectRect.ToString());
            sb.AppendLine("sel rect : " + selectRect.ToString());
            sb.AppendLine("diff rect : " + diffrect.ToString());
            sb.AppendLine("cell size : " + cellSize.ToString());

            using (var f = new Font("Consolas", 20f))
            {
                // Four black copies at 49 or 51 on each axis surround the red copy at (50, 50),
                // giving the text a one-pixel outline.
                g.DrawString(sb.ToString(), f, Brushes.Black, 49+0, 49+0);
                g.DrawString(sb.ToString(), f, Brushes.Black, 49 + 0, 49 + 2);
                g.DrawString(sb.ToString(), f, Brushes.Black, 49 + 2, 49 + 0);
                g.DrawString(sb.ToString(), f, Brushes.Black, 49 + 2, 49 + 2);

                g.DrawString(sb.ToString(), f, Brushes.Red, 50 + 0, 50 + 0);
            }

                
        }
        private void Draw_Item(Graphics g)
        {
            // While DeveloperMode is set, a paint that finds Items empty fills it with these
            // sample entries. Row/Col set by a drop, Select flags set by a click and items added
            // later stay.
            if (DeveloperMode && Items.Count == 0)
            {
                // Sample arguments are row, col, row span, col span, text and, for the first item,
                // a background colour.
                Items.Clear();
                Items.Add(new CItem(1, 1, 2, 2, "홍길동",Color.White.ToArgb()));
                Items.Add(new CItem(4, 4, 1, 1, "이영희"));
                Items.Add(new CItem(6, 6, 10, 3, "최민수"));
                Items.Add(new CItem(7, 7, 2, 2, "테스트"));
                Items[1].Select = true;
            }

            // 패널에 표시, 위치 변경도 가능하도록
            int i = 0;
            foreach (var it in Items)
            {
                // With 20.5 by 15 pixel cells, Row 4, Col 4 with spans of 1 gives the rectangle
                // (82, 60, 20.5, 15).
                float x = it.Col* cellSize.Width;
                float y = it.Row * cellSize.Height;
                float cw = it.ColSpan * cellSize.Width;
                float ch = it.RowSpan * cellSize.Height;

                RectangleF rect = new RectangleF(x, y, cw, ch);
                g.FillRectangle(Brushes.Yellow, rect);
                // This stored rectangle is what mouse down and the cursor bands test against.
                it.Rect = rect;
                if( it.Select)
                {
                    using (Pen p = new Pen(Color.Blue, 4f))
                    {
                        g.DrawRectangle(p, rect.Left, rect.Top, rect.Width, rect.Height);
                    }
                }
                // The label falls back to the item's list index when Text is null or empty.
                string ts = i.ToString();
                if (!string.IsNullOrEmpty(it.Text)) ts = it.Text;
                if (DeveloperMode) ts += it.Select.ToString();
                g.DrawString(ts, this.Font, Brushes.Black, x, y);
                i++;
            }
            
        }

        private void Make_Grid()
        {
            // Float division, so the cells fill the whole display. A display width of 410 gives
            // 410 / 20 = 20.5 pixels per column.
            float cw = (float)this.DisplayRectangle.Width / this.GridCount.Y;
            // Height is split over the 30 rows, so a height of 450 gives 15 pixels per row.
            float ch = (float)this.DisplayRectangle.Height / this.GridCount.X;
            cellSize = new SizeF(cw, ch);

            for (int y = 0; y < GridCount.X; y++)
            {
                for (int x = 0; x < GridCount.Y; x++)
                {
                    int idx = y * GridCount.Y + x;
                    RectangleF recta = new RectangleF(x * cw, y * ch, cw, ch);
                    // New CGrid objects replace the old ones on every call, with Row and Col
                    // matching the array index.
                    gridrect[y, x] = new CGrid(idx);
                    gridrect[y, x].Rect = recta;
                    gridrect[y, x].Row = y;
                    gridrect[y, x].Col = x;
                }
            }

        }
        private void Draw_Grid(Graphics g)
        {
            // Builds the cells on demand when a paint arrives before any resize.
            if (gridrect[0, 0] == null) Make_Grid();

            for (int y = 0; y <= gridrect.GetUpperBound(0); y++)
            {
                for (int x = 0; x <= gridrect.GetUpperBound(1); x++)
                {
                    CGrid tg = gridrect[y, x];
                    g.DrawRectangle(Pens.Black, tg.Rect.Left, tg.Rect.Top, tg.Rect.Width, tg.Rect.Height);
                    // Each cell shows its IDX in its top-left corner.
                    g.DrawString(tg.IDX.ToString(), this.Font, Brushes.Blue, tg.Rect.Left, tg.Rect.Top);
                }

            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer container created in InitializeComponent, then lets the base
        /// control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
