/*
 * Draws one page of cabinet slots as a grid of equal cells, each colored by its enable state, its
 * contents and the selection, with its items listed and a count and quantity total at the bottom.
 * GetCells splits the padded client area into cells and caches them until bRePaint is set by a
 * resize or a grid or margin change. Painting and clicking both use that cache and map cell k to
 * slot (Page - 1) * cells + k. Items are matched to slots by SlotIDX on every paint, and paint
 * errors go to the Message event instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CMSControl
{
    /// <summary>
    /// Shows one page of slots in a grid of GridCount.X rows by GridCount.Y columns (row-major).
    /// A click on a slot raises ItemClick with the slot's index in Slots, and then selects it.
    /// </summary>
    public class cmsview : Control
    {
        public class ItemClickEvent : EventArgs
        {
            public MouseButtons Button;
            public int Index;
            public Point Point;
            public Rectangle Area;
            public ItemClickEvent(MouseButtons button, int index, Point point, Rectangle area)
            {
                Button = button; Index = index; Point = point; Area = area;
            }
        }
        public class MessageEvent : EventArgs
        {
            public bool isError;
            public string Message;
            public MessageEvent(bool iserror, string message)
            {
                isError = iserror; Message = message;
            }
        }

        public event EventHandler<ItemClickEvent> ItemClick;
        public event EventHandler<MessageEvent> Message;

        public List<Slot> Slots = new List<Slot>();
        public List<Item> Items = new List<Item>();
        public List<int> preSelectedIndex = new List<int>();

        /// <summary>
        /// All three start as the control's Font at construction; a later change of Font does not
        /// reach them.
        /// </summary>
        public Font Font_No, Font_Top, Font_Bottom;
        public Color slotColorDisable = Color.DimGray;
        public Color slotColorUnUsed = Color.WhiteSmoke;
        public Color slotColorSelect = Color.SkyBlue;

        /// <summary>Set to rebuild the cell rectangles at the next paint or click.</summary>
        public bool bRePaint = true;
        public eSystemStep step;
        public bool isDebug { get; set; }

        Point gridCount = new Point(5, 10);
        public Point GridCount { get { return gridCount; } set { gridCount = value; bRePaint = true; } }

        ushort itemMargin = 3;
        public ushort ItemMargin { get { return itemMargin; } set { itemMargin = value; bRePaint = true; } }

        ushort page = 1;
        /// <summary>One-based page, kept within the pages that hold Slots.</summary>
        public ushort Page
        {
            get { return page; }
            set
            {
                // Example: with the default 5 by 10 grid and 120 slots, perPage is 50 and pages is
                // (120 + 49) / 50 = 3, so setting 5 gives 3 and setting 0 gives 1. The clamp uses
                // Slots.Count at the time of the set; a later change to Slots does not move the
                // page.
                int perPage = Math.Max(1, GridCount.X * GridCount.Y);
                int pages = Math.Max(1, (Slots.Count + perPage - 1) / perPage);
                page = (ushort)Math.Max(1, Math.Min(value, pages));
                Invalidate();
            }
        }

        Rectangle[] cells = new Rectangle[0];
        Point mousepos = Point.Empty;

        public cmsview()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            Font_No = Font_Top = Font_Bottom = Font;
        }

        public void ClearSelectItem()
        {
            // Only empties the list; the highlight goes away at the next repaint.
            preSelectedIndex.Clear();
        }

        protected override void OnResize(EventArgs e)
        {
            // A new size changes every cell, so the cache must be rebuilt before the next paint or
            // hit test.
            bRePaint = true;
            base.OnResize(e);
        }

        /// <summary>The cell rectangles of one page inside the padded client area, rebuilt when bRePaint is set.</summary>
        Rectangle[] GetCells()
        {
            if (!bRePaint) return cells;
            Rectangle area = new Rectangle(ClientRectangle.X + Padding.Left, ClientRectangle.Y + Padding.Top,
                ClientRectangle.Width - Padding.Horizontal, ClientRectangle.Height - Padding.Vertical);
            int rows = Math.Max(1, GridCount.X), cols = Math.Max(1, GridCount.Y);
            // Margins sit only between cells, hence cols - 1 of them. Example: a 500 by 300 area,
            // 10 columns, 5 rows and margin 3 give cw = (500 - 27) / 10 = 47 and ch = (300 - 12) /
            // 5 = 57; the remainder of the division stays empty at the right and bottom edge.
            int cw = (area.Width - ItemMargin * (cols - 1)) / cols;
            int ch = (area.Height - ItemMargin * (rows - 1)) / rows;
            cells = new Rectangle[rows * cols];
            // Cells are row-major, cell r * cols + c; in the example above row 1, column 2 is cell
            // 12, at area.X + 100 and area.Y + 60.
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    cells[r * cols + c] = new Rectangle(area.X + c * (cw + ItemMargin), area.Y + r * (ch + ItemMargin), cw, ch);
            bRePaint = false;
            return cells;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            mousepos = e.Location;
            if (isDebug) Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Rectangle[] rects = GetCells();
            for (int k = 0; k < rects.Length; k++)
            {
                if (!rects[k].Contains(e.Location)) continue;
                // On page 2 of a 50-cell grid, cell 3 is slot 53. A click on a cell past the last
                // slot does nothing.
                int idx = (Page - 1) * rects.Length + k;
                if (idx >= Slots.Count) return;
                // The handler sees the selection as it was before this click.
                ItemClick?.Invoke(this, new ItemClickEvent(e.Button, idx, e.Location, rects[k]));
                // The selection holds one slot at a time; each click replaces it.
                preSelectedIndex.Clear();
                preSelectedIndex.Add(idx);
                Invalidate();
                return;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            try
            {
                // An exception from drawing is reported through Message with a Paint: prefix and
                // does not propagate, so the cells drawn before it stay drawn.
                Draw_Slots(pe.Graphics);
            }
            catch (Exception ex)
            {
                Message?.Invoke(this, new MessageEvent(true, "Paint:" + ex.Message));
            }
        }

        void Draw_Slots(Graphics g)
        {
            Rectangle[] rects = GetCells();
            using (var fore = new SolidBrush(ForeColor))
            {
                for (int k = 0; k < rects.Length; k++)
                {
                    // Same mapping as in OnMouseClick; the loop stops at the first cell without a
                    // slot, leaving the tail of the last page blank.
                    int idx = (Page - 1) * rects.Length + k;
                    if (idx >= Slots.Count) break;
                    Slot slot = Slots[idx];
                    Rectangle rect = rects[k];
                    Item[] items = Items.Where(t => t.SlotIDX == idx).ToArray();

                    // A disabled slot is gray whatever it holds, an empty one uses
                    // slotColorUnUsed, and only a slot with items shows its own BackColor;
                    // selection then overrides all three.
                    Color back = !slot.Enable ? slotColorDisable : (items.Length == 0 ? slotColorUnUsed : slot.BackColor);
                    if (preSelectedIndex.Contains(idx)) back = slotColorSelect;
                    using (var b = new SolidBrush(back)) g.FillRectangle(b, rect);
                    g.DrawRectangle(Pens.DimGray, rect);

                    g.SetClip(rect);
                    float y = rect.Top + 2;
                    g.DrawString((idx + 1).ToString(), Font_No, fore, rect.Left + 2, y);
                    // The name follows the one-based number on the same line, offset by the
                    // measured width of that number.
                    g.DrawString(slot.Name ?? "", Font_Top, fore, rect.Left + 2 + g.MeasureString((idx + 1).ToString(), Font_No).Width, y);
                    y += Math.Max(Font_No.GetHeight(g), Font_Top.GetHeight(g));
                    foreach (Item it in items)
                    {
                        g.DrawString(it.Name + " " + it.SID + " " + it.Qty.ToString(), Font, fore, rect.Left + 2, y);
                        y += Font.GetHeight(g);
                    }
                    // Reads item count / total Qty; two items of 3 and 4 give "2 / 7".
                    string bottom = items.Length.ToString() + " / " + items.Sum(t => t.Qty).ToString();
                    g.DrawString(bottom, Font_Bottom, fore, rect.Left + 2, rect.Bottom - Font_Bottom.GetHeight(g) - 2);
                    if (slot.Opend)
                    {
                        using (var p = new Pen(Color.Red, 4)) g.DrawRectangle(p, rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4);
                        SizeF sz = g.MeasureString("OPEN", Font_Top);
                        g.DrawString("OPEN", Font_Top, Brushes.Red, rect.Right - sz.Width - 4, rect.Top + 4);
                    }
                    if (isDebug) g.DrawString(idx.ToString() + ":" + rect.ToString(), DefaultFont, Brushes.Blue, rect.Left + 2, rect.Top + rect.Height / 2);
                    g.ResetClip();
                }
            }
            if (isDebug) g.DrawString("Page " + Page.ToString() + " Mouse " + mousepos.ToString() + " Step " + step.ToString(), DefaultFont, Brushes.Blue, 2, 0);
        }
    }
}
