/*
 * Checks what fInput and fLogin refuse and what a restart keeps. The dialogs are opened directly
 * with ShowDialog, and the base class's Drive answers them from the queue while ShowDialog blocks.
 * Each refused entry brings a message box and then the same dialog again, so each refusal queues a
 * fill followed by Answer(OK). Pending being false at the end shows that every expected window
 * appeared.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Project;
using Project.Dialog;
using Xunit;

namespace Tests.SlotInventory
{
    /// <summary>The rules the jobs rest on: what fInput and fLogin refuse, and what survives a restart.</summary>
    public class RuleTests : Station
    {
        /// <summary>
        /// Fills every field with VLot VL1 and presses the accept button.
        /// </summary>
        void Fill(Form f, string slot, string sid, string qty) { Text(f, "tbSlot", slot); Text(f, "tbSID", sid); Text(f, "tbVLot", "VL1"); Text(f, "tbQty", qty); Ok(f); }

        [Fact]
        public void Input_RefusesBadSlotEmptySidAndQtyUnderOne_CancelChangesNothing()
        {
            Start();
            // Slot 13 is past the 12 slots.
            On("fInput", f => Fill(f, "13", "SID1", "2"));
            Answer(DialogResult.OK);
            // A SID of one space counts as empty.
            On("fInput", f => Fill(f, "3", " ", "2"));
            Answer(DialogResult.OK);
            On("fInput", f => Fill(f, "3", "SID1", "0"));
            Answer(DialogResult.OK);
            On("fInput", f => f.DialogResult = DialogResult.Cancel);
            // Only the Cancel ends the dialog after the three refusals.
            Assert.Equal(DialogResult.Cancel, new fInput(Pub.eRunType.IN).ShowDialog());
            Assert.False(Pending);
            Assert.Empty(Pub.mdm.dataSet.Inventory);
            // A refused or cancelled entry writes no Inventory.csv.
            Assert.False(File.Exists(Dir + "Model/Inventory.csv"));
        }

        [Fact]
        public void InventoryFileThatCouldNotBeRead_IsNotReplacedByAnInput()
        {
            Model("Inventory", "Slot,UID,VLot,Qty", "1,SID9,VL1,7");
            // The file is held exclusively while Start loads it, so the load fails.
            using (new FileStream(Dir + "Model/Inventory.csv", FileMode.Open, FileAccess.Read, FileShare.None)) Start();
            On("fInput", f => Fill(f, "3", "SID1", "2"));
            Answer(DialogResult.OK);
            // The input is accepted after its message box, but the unread file is left as it was.
            Assert.Equal(DialogResult.OK, new fInput(Pub.eRunType.IN).ShowDialog());
            Assert.False(Pending);
            Assert.Contains(",1,SID9,VL1,7", File.ReadAllText(Dir + "Model/Inventory.csv"));
        }

        [Fact]
        public void Stock_InAddsToTheRow_OutMayEmptyIt_ReNeedsTheSlotsRow()
        {
            Start();
            On("fInput", f => Fill(f, "3", "SID1", "2"));
            Assert.Equal(DialogResult.OK, new fInput(Pub.eRunType.IN).ShowDialog());
            On("fInput", f => Fill(f, "3", "SID1", "3"));
            Assert.Equal(DialogResult.OK, new fInput(Pub.eRunType.IN).ShowDialog());
            // IN adds to the existing row: 2 + 3 = 5, still with a single Item row.
            Assert.Equal(5, Pub.mdm.dataSet.Inventory.Single().Qty);
            Assert.Single(Pub.mdm.dataSet.Item);

            On("fInput", f => Fill(f, "3", "SID1", "5"));
            Assert.Equal(DialogResult.OK, new fInput(Pub.eRunType.OUT).ShowDialog());
            // OUT of all 5 leaves the row at 0; Stock would give -1 if the row were gone.
            Assert.Equal(0, Stock(3, "SID1"));
            Assert.Equal(Pub.eRunType.OUT, Pub.Result.runType);
            // SlotIndex is zero-based, so slot 3 is 2.
            Assert.Equal(2, Pub.Result.SlotIndex);

            On("fInput", f => Fill(f, "4", "SID1", "1"));
            // RE into slot 4 is refused because slot 4 has no SID1 row; slot 3 then goes from 0 to
            // 1.
            Answer(DialogResult.OK);
            On("fInput", f => Fill(f, "3", "SID1", "1"));
            Assert.Equal(DialogResult.OK, new fInput(Pub.eRunType.RE).ShowDialog());
            Assert.Equal(1, Stock(3, "SID1"));
            Assert.Null(Pub.mdm.GetInventory(4, "SID1", "VL1"));
        }

        [Fact]
        public void Login_RefusesEmptyAndUnknownNumbers()
        {
            Start();
            On("fLogin", f => { Text(f, "tbNo", "999"); Ok(f); });
            // Both the unknown number 999 and the empty one bring a message box and a new try.
            Answer(DialogResult.OK);
            On("fLogin", f => { Text(f, "tbNo", ""); Ok(f); });
            Answer(DialogResult.OK);
            On("fLogin", f => { Text(f, "tbNo", "100"); Ok(f); });
            Assert.Equal(DialogResult.OK, new fLogin().ShowDialog());
            Assert.False(Pending);
            Assert.Equal("100", Pub.LoginNo);
        }

        [Fact]
        public void Restart_ReloadsSavedStockAndHistory()
        {
            Start();
            Login();
            Input(3, "SID1", "5");
            Press("btI");
            Until(() => !Pending && Pub.Step == CMSControl.eSystemStep.Stop && View.Items.Count == 1);
            main.Dispose();
            Pub.dio.Dispose();
            Start();
            Assert.Equal(5, View.Items.Single(t => t.SlotIDX == 2).Qty);
            // VEND is the vendor name that the Input helper types for VL1.
            Assert.Equal("VEND", Pub.mdm.GetVender("VL1").Name);
            Assert.Equal("Kim", History(3).Single().UserName);
        }

        [Fact]
        public void Settings_OutOfRangeSlotCountAndEmptyGridGetDefaults()
        {
            Settings("<SlotCount>300</SlotCount><GridCount>0,0</GridCount>");
            Start();
            // SlotCount 300 falls back to 50 slots, and GridCount 0,0 falls back to 5,10; the
            // extra elements win over the defaults behind them.
            Assert.Equal(50, View.Slots.Count);
            Assert.Equal(new Point(5, 10), View.GridCount);
            Assert.Equal("RESET", Pub.setting.bcdcmd_reset);
        }
    }
}
