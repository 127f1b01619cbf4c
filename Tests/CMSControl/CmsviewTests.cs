/*
 * Checks the paged slot grid of cmsview through a subclass that fixes its geometry, fills it with
 * enabled yellow slots and feeds it left clicks directly. The tests trace a click's pixel position
 * to an absolute slot index across pages and show which clicks are ignored. They also check that
 * Page stays within the pages the slots fill, and read back each cell's colour by drawing the
 * control to a bitmap.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CMSControl;
using Xunit;

namespace Tests.CMSControl
{
    public class CmsviewTests
    {
        // 2 rows x 3 columns of 100x100 cells with 10 pixels between them: cell k of a page
        // starts at (10 + col*110, 10 + row*110). Seven slots make two pages.
        class View : cmsview
        {
            /// <summary>
            /// The size is exactly padding plus cells and gaps: 10 + 3*100 + 2*10 + 10 = 340 wide
            /// and 10 + 2*100 + 10 + 10 = 230 high, so the cells fill the client area.
            /// </summary>
            public View(int slots)
            {
                Size = new Size(340, 230);
                Padding = new Padding(10);
                GridCount = new Point(2, 3);
                ItemMargin = 10;
                for (int i = 0; i < slots; i++)
                    Slots.Add(new Slot { Index = i, Name = "S" + i, BackColor = Color.Yellow, Enable = true });
            }
            /// <summary>
            /// Calls the protected click handler itself, so no shown window or real mouse is
            /// needed.
            /// </summary>
            public void ClickAt(int x, int y) => OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void ClickOnSecondPageRaisesAbsoluteIndexBeforeSelecting()
        {
            var v = new View(7);
            var seen = new List<(int index, int[] selected)>();
            // The selection is copied while the event runs, which shows what was selected before
            // the click took effect.
            v.ItemClick += (s, e) => seen.Add((e.Index, v.preSelectedIndex.ToArray()));

            v.ClickAt(120, 20);          // page 1, cell 1
            v.Page++;
            v.ClickAt(20, 20);           // page 2, cell 0

            Assert.Equal(2, seen.Count);
            Assert.Equal(1, seen[0].index);
            Assert.Empty(seen[0].selected);
            // There are six cells per page, so cell 0 of page 2 is slot (2 - 1) * 6 + 0 = 6.
            Assert.Equal(2 * 3, seen[1].index);
            Assert.Equal(new[] { 1 }, seen[1].selected);
            // The new slot replaces slot 1 in the selection rather than being added to it.
            Assert.Equal(new[] { 6 }, v.preSelectedIndex);
        }

        [Fact]
        public void ClickOnMarginOrCellWithoutSlotRaisesNothing()
        {
            var v = new View(7) { Page = 2 };
            v.preSelectedIndex.Add(6);
            int raised = 0;
            v.ItemClick += (s, e) => raised++;

            // Cell 0 ends at x = 110 and cell 1 starts at 120, so x = 115 falls in the gap.
            v.ClickAt(115, 20);          // between cell 0 and cell 1
            v.ClickAt(130, 20);          // page 2, cell 1 = slot 7, which does not exist
            v.ClickAt(5, 5);             // padding

            Assert.Equal(0, raised);
            // Missed clicks leave the existing selection as it was.
            Assert.Equal(new[] { 6 }, v.preSelectedIndex);
        }

        [Fact]
        public void PageStaysWithinItsPages()
        {
            var v = new View(7);
            v.Page--;
            Assert.Equal(1, v.Page);
            // Seven slots at six per page make two pages, so a value far past that is held at 2;
            // with no slots at all, page 1 is still kept.
            v.Page = ushort.MaxValue;
            Assert.Equal(2, v.Page);
            v.Page++;
            Assert.Equal(2, v.Page);
            Assert.Equal(1, new View(0) { Page = 1 }.Page);
        }

        [Fact]
        public void CellsTakeDisableUnusedSlotOrSelectColour()
        {
            var v = new View(4) { slotColorDisable = Color.Gray, slotColorUnUsed = Color.White, slotColorSelect = Color.Blue };
            v.Slots[0].Enable = false;
            v.Items.Add(new Item { SlotIDX = 0, Name = "A", Qty = 1 });
            v.Items.Add(new Item { SlotIDX = 2, Name = "B", Qty = 2 });
            v.Items.Add(new Item { SlotIDX = 3, Name = "C", Qty = 3 });
            v.preSelectedIndex.Add(3);
            string error = null;
            v.Message += (s, e) => error = e.Message;

            var bmp = new Bitmap(v.Width, v.Height);
            v.DrawToBitmap(bmp, new Rectangle(Point.Empty, v.Size));

            Assert.Null(error);
            // Slot 0 has an item but is disabled, so disabling wins over having an item; slot 3
            // has an item and is selected, so selection wins over the slot's own colour.
            Assert.Equal(Color.Gray.ToArgb(), bmp.GetPixel(100, 90).ToArgb());    // slot 0: not enabled
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(210, 90).ToArgb());   // slot 1: no item
            Assert.Equal(Color.Yellow.ToArgb(), bmp.GetPixel(320, 90).ToArgb());  // slot 2: its own colour
            Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(100, 200).ToArgb());   // slot 3: selected
        }
    }
}
