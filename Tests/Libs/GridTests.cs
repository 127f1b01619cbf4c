/*
 * Drives the StaffLayoutCtl grid with synthetic mouse events on a 20 by 30 layout of 40 by 30
 * pixel cells. The tests check selection and drag-to-move snapping. They also check that developer
 * mode keeps moved and added items across paints, and that no red debug text is drawn when it is
 * off. The test subclass raises the protected mouse handlers and paints after each event, so the
 * grid's paint pass runs between steps as it would on screen.
 */
using System.Drawing;
using System.Windows.Forms;
using StaffLayoutCtl;
using Xunit;

namespace Tests.Libs
{
    public class GridTests
    {
        // Raises the grid's own mouse events as a user's mouse would.
        class MouseGrid : grid
        {
            public void Mouse(string what, int x, int y)
            {
                var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                if (what == "down") OnMouseDown(e); else if (what == "move") OnMouseMove(e); else OnMouseUp(e);
                using (var bmp = new Bitmap(Width, Height)) DrawToBitmap(bmp, ClientRectangle);
            }
        }

        static MouseGrid MakeGrid()
        {
            // 20 columns x 30 rows of 40 x 30 pixel cells.
            var g = new MouseGrid { DeveloperMode = false, Size = new Size(800, 900) };
            // The drag tests confirm the first two arguments are row then column: Kim's top-left
            // corner is at (1*40, 1*30) = (40,30).
            g.Items.Add(new grid.CItem(1, 1, 2, 2, "Kim"));
            g.Items.Add(new grid.CItem(4, 6, 1, 3, "Lee"));
            // One paint before any mouse input, as the control would get when first shown.
            using (var bmp = new Bitmap(800, 900)) g.DrawToBitmap(bmp, g.ClientRectangle);
            return g;
        }

        [Fact]
        public void ClickSelectsTheItemAndEmptySpaceClearsIt()
        {
            var g = MakeGrid();
            // (250,125) is column 250/40 = 6 and row 125/30 = 4, where Lee lies.
            g.Mouse("down", 250, 125);
            g.Mouse("up", 250, 125);
            Assert.True(g.Items[1].Select);
            Assert.False(g.Items[0].Select);
            // (700,800) is column 17, row 26, where there is no item; the press alone clears the
            // selection.
            g.Mouse("down", 700, 800);
            Assert.False(g.Items[1].Select);
        }

        [Fact]
        public void DragMovesTheItemToTheCellUnderItsOutline()
        {
            var g = MakeGrid();
            g.Mouse("down", 45, 35);            // inside Kim, 5 px right and below its corner (40,30)
            // A move of 120 = 3 columns and 150 = 5 rows carries Kim from column 1, row 1 to
            // column 4, row 6.
            g.Mouse("move", 45 + 120, 35 + 150); // outline corner at (160,180): column 4, row 6
            g.Mouse("up", 45 + 120, 35 + 150);
            Assert.Equal(6, g.Items[0].Row);
            Assert.Equal(4, g.Items[0].Col);
        }

        [Fact]
        public void StraightDragMovesTheItem()
        {
            var g = MakeGrid();
            g.Mouse("down", 45, 35);
            // There is no vertical movement, so the row must stay 1.
            g.Mouse("move", 45 + 120, 35);   // straight right by three cells
            g.Mouse("up", 45 + 120, 35);
            Assert.Equal(1, g.Items[0].Row);
            Assert.Equal(4, g.Items[0].Col);
        }

        [Fact]
        public void DeveloperModeKeepsMovedAndAddedItemsAcrossPaints()
        {
            var g = new MouseGrid { Size = new Size(800, 900) };   // DeveloperMode on: sample items
            using (var bmp = new Bitmap(800, 900)) g.DrawToBitmap(bmp, g.ClientRectangle);
            // Added after the first paint, so a later paint must not rebuild the list from the
            // samples.
            g.Items.Add(new grid.CItem(20, 10, 1, 1, "Added"));
            g.Mouse("down", 45, 35);             // the first sample item at row 1, column 1
            g.Mouse("move", 45 + 120, 35 + 150);
            g.Mouse("up", 45 + 120, 35 + 150);
            Assert.Equal(6, g.Items[0].Row);
            Assert.Equal(4, g.Items[0].Col);
            Assert.Contains(g.Items, it => it.Text == "Added");
        }

        [Fact]
        public void PaintWithDeveloperModeOffDrawsNoRedDebugText()
        {
            var g = MakeGrid();
            int red = 0;
            using (var bmp = new Bitmap(800, 900))
            {
                g.DrawToBitmap(bmp, g.ClientRectangle);
                for (int x = 0; x < 800; x++)
                    for (int y = 0; y < 900; y++)
                    {
                        var c = bmp.GetPixel(x, y);
                        // Counts strongly red pixels over the whole 800 by 900 image.
                        if (c.R > 200 && c.G < 80 && c.B < 80) red++;
                    }
            }
            Assert.Equal(0, red);
        }
    }
}
