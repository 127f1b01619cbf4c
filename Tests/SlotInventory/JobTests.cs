/*
 * Runs each job of the slot inventory station as an operator would: keys, button presses, slot
 * clicks and scanner codes. Dialogs are answered from the base class's queue through On, Login,
 * Input and Answer, in the order the forms will appear, because Drive serves only the head of the
 * queue. A job counts as finished when Pending is false and Pub.Step is back at Stop; only then
 * are stock, history and the CSV files checked. Model and Settings write the files that Start
 * loads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CMSControl;
using Project;
using Xunit;

namespace Tests.SlotInventory
{
    /// <summary>One test per job of the station, as a user does it.</summary>
    public class JobTests : Station
    {
        [Fact]
        public void Start_ShowsSlotsFromModelFilesAndLogsStart()
        {
            // Slot 2 holds 4 of SID7.
            Model("Inventory", "Slot,UID,VLot,Qty", "2,SID7,VL1,4");
            // A short line leaves Model, Serial and DefQty empty.
            Model("Item", "UID,VLot,ItemName,Model,Serial,DefQty,Memo", "SID7,VL1,Cap");
            Start();
            // Twelve slots come from SlotCount in the default Setting.xml, although Slot.csv lists
            // only four.
            Assert.Equal(12, View.Slots.Count);
            Assert.Equal("A-02", View.Slots[1].Name);
            // Slots[1] is slot 2, whose colour is the BackColor column in Slot.csv; ToArgb is
            // compared because Color equality also compares names.
            Assert.Equal(Color.FromArgb(-256).ToArgb(), View.Slots[1].BackColor.ToArgb());
            // Slot 4 is written with Enable False.
            Assert.False(View.Slots[3].Enable);
            var item = View.Items.Single();
            // SlotIDX is zero-based, so slot 2 becomes 1.
            Assert.Equal(1, item.SlotIDX);
            Assert.Equal(4, item.Qty);
            Assert.Equal("Cap", item.Name);
            Assert.Equal("", item.Model);
            Assert.Contains("Program Start", LogText());
        }

        [Fact]
        public void Input_StoresItemInSlotAndRecordsHistory()
        {
            Start();
            Login();
            // Login is queued before Input, so fLogin must show before fInput.
            Input(3, "SID1", "5");
            Press("btI");
            Until(() => !Pending && Pub.Step == eSystemStep.Stop && View.Items.Count == 1);
            // Slot 3 is SlotIDX 2.
            Assert.Equal(5, View.Items.Single(t => t.SlotIDX == 2).Qty);
            // The row is saved with a leading comma, and VL1 comes from the Input helper.
            Assert.Contains(",3,SID1,VL1,5", File.ReadAllText(Dir + "Model/Inventory.csv"));
            var h = History(3).Single();
            Assert.Equal("IN", h.Cmd);
            Assert.Equal("100", h.UserNo);
            // Without KeepLogin, the login ends with the job; the ReInput test shows the opposite.
            Assert.False(Pub.isLogin());
        }
    
        [Fact]
        public void LoginLogout_ByF1AndButton_AutoLogoutAfterIdleTime()
        {
            // With AutoLogout set to 1, the logout must happen within the 4000 ms the last Until
            // allows.
            Settings("<AutoLogout>1</AutoLogout>");
            Start();
            Login();
            Key(Keys.F1);
            Until(() => Pub.isLogin() && !Pending);
            // Kim is the name of user 100 in User.csv.
            Assert.Equal("Kim", Pub.LoginName);
            // The answer is queued before F1; the message box is modal, and Drive answers it
            // inside Key, so the logout has happened when Key returns.
            Answer(DialogResult.Yes);
            Key(Keys.F1);
            Assert.False(Pub.isLogin());
            Login();
            Press("btLogin");
            Until(() => Pub.isLogin());
            Until(() => !Pub.isLogin(), 4000);
        }

        [Fact]
        public void Output_TakesOutStockAndRefusesMoreThanTheSlotHolds()
        {
            Model("Inventory", "Slot,UID,VLot,Qty", "3,SID1,VL1,5");
            Start();
            Login();
            Input(3, "SID1", "2");
            Key(Keys.F6);
            // 5 in stock minus 2 taken out leaves 3.
            Until(() => !Pending && Pub.Step == eSystemStep.Stop && Stock(3, "SID1") == 3);
            Assert.Equal("OUT", History(3).Single().Cmd);
            Assert.Equal(3, View.Items.Single().Qty);

            Login();
            Input(3, "SID1", "9");
            // Asking for 9 of 3 brings a message box, then fInput again; the cancel ends the job,
            // so stock stays 3 and only the first OUT is recorded.
            Answer(DialogResult.OK);
            On("fInput", f => f.DialogResult = DialogResult.Cancel);
            Press("btO");
            Until(() => !Pending && Pub.Step == eSystemStep.Stop);
            Assert.Equal(3, Stock(3, "SID1"));
            Assert.Single(History(3));
        }

        [Fact]
        public void ReInput_ByScanPutsStockBack_KeepLoginKeepsUser()
        {
            string scanner = Scanner();
            // KeepLogin 1 keeps the user logged in after the job; the program opens the port file
            // inside the scanner folder.
            Settings("<KeepLogin>1</KeepLogin><Barcode>" + scanner + "/port</Barcode>");
            Model("Inventory", "Slot,UID,VLot,Qty", "3,SID1,VL1,3");
            Start();
            Login();
            Input(3, "SID1", "2");
            // Scanning reinput starts the RE job, which the queued login and input answer.
            Gun(scanner, "reinput");
            // 3 in stock plus 2 put back gives 5.
            Until(() => !Pending && Pub.Step == eSystemStep.Stop && Stock(3, "SID1") == 5);
            Assert.Equal("RE", History(3).Single().Cmd);
            Assert.True(Pub.isLogin());
        }

        [Fact]
        public void SlotDetail_ShowsItemsAndHistory_StartsInputForThatSlot_OpenPulsesDoor()
        {
            Model("Inventory", "Slot,UID,VLot,Qty", "3,SID1,VL1,5");
            Start();
            // History is written directly, one record each for slots 2 and 3, so the detail view
            // has something to show.
            Pub.dbm.Add(Pub.eRunType.IN, 2, "SID1", "VL1", "VEND", "Resistor", 5, "Kim", "100", true);
            Pub.dbm.Add(Pub.eRunType.IN, 3, "SID2", "VL1", "VEND", "Resistor", 1, "Kim", "100", true);
            var outputs = new System.Collections.Generic.List<string>();
            // Output changes are recorded as index=value to check the door pulse later.
            Pub.dio.IOValueChanged += (s, e) => { if (e.Direction == arDev.eIOPINDIR.OUTPUT) outputs.Add(e.ArrIDX + "=" + e.NewValue); };
            int items = -1, history = -1;
            string slotAsked = null;
            On("fItemInfo", f =>
            {
                items = ((DataGridView)f.Controls.Find("dv", true)[0]).Rows.Count;
                history = ((DataGridView)f.Controls.Find("arDatagridView1", true)[0]).Rows.Count;
                ((Button)f.Controls.Find("btInut", true)[0]).PerformClick();
            });
            Login();
            On("fInput", f => { slotAsked = f.Controls.Find("tbSlot", true)[0].Text; Text(f, "tbSID", "SID1"); Text(f, "tbVLot", "VL1"); Text(f, "tbQty", "1"); Ok(f); });
            ClickSlot(2);
            ClickSlot(2);
            // ClickSlot(2) is slot 3; its one inventory row and one history record give the
            // expected counts of 1, and 5 + 1 = 6.
            Until(() => !Pending && Pub.Step == eSystemStep.Stop && Stock(3, "SID1") == 6);
            Assert.Equal(1, items);
            Assert.Equal(1, history);
            // fInput opens with the clicked slot's number already filled in.
            Assert.Equal("3", slotAsked);

            On("fItemInfo", f => { ((Button)f.Controls.Find("btOpen", true)[0]).PerformClick(); f.Close(); });
            ClickSlot(2);
            Until(() => outputs.Count >= 2, 4000);
            // Output 2, the same zero-based index as the clicked slot, goes on and then off.
            Assert.Equal(new[] { "2=True", "2=False" }, outputs.Where(o => o.StartsWith("2=")));
        }

        [Fact]
        public void Clear_LogsOutAndDeselects_ResetScanReturnsToStop()
        {
            string scanner = Scanner();
            Settings("<Barcode>" + scanner + "/port</Barcode>");
            Start();
            Login();
            Key(Keys.F1);
            Until(() => Pub.isLogin());
            // Slot index 1 is selected, so F4 has something to clear.
            ClickSlot(1);
            Key(Keys.F4);
            Assert.False(Pub.isLogin());
            Assert.Empty(View.preSelectedIndex);

            bool asked = false;
            // RESET is scanned while fLogin is open, and the handler waits for the step request
            // before finishing the login.
            On("fLogin", f => { Gun(scanner, "RESET"); Until(() => Pub.NewStep == eSystemStep.Stop); Text(f, "tbNo", "100"); Ok(f); });
            On("fInput", f => { asked = true; f.DialogResult = DialogResult.Cancel; });
            Press("btI");
            Until(() => Pub.isLogin() && Pub.Step == eSystemStep.Stop);
            // This leaves time for a late fInput; after the reset it must not show.
            Wait(300);
            Assert.False(asked);
        }

        [Fact]
        public void PagingDebugAndSlotDesign_NewColoursShowAndAreKept()
        {
            // 60 slots do not fit the 5x10 grid, so a second page exists.
            Settings("<SlotCount>60</SlotCount>");
            Start();
            Key(Keys.F10);
            Assert.Equal(2, View.Page);
            Key(Keys.F9);
            Assert.Equal(1, View.Page);
            // Ctrl+D switches the view to debug mode.
            Key(Keys.D | Keys.Control);
            Assert.True(View.isDebug);

            ClickSlot(0);
            On("fSlotDesign", f => { Pub.design.Color_UnUsed = Color.Red; Ok(f); });
            View.ContextMenuStrip.Items["designToolStripMenuItem"].PerformClick();
            Assert.Equal(Color.Red.ToArgb(), View.slotColorUnUsed.ToArgb());
            // The station is torn down and started again to check that the design colour was
            // saved.
            main.Dispose();
            Pub.dio.Dispose();
            Start();
            Assert.Equal(Color.Red.ToArgb(), View.slotColorUnUsed.ToArgb());
        }

        [Fact]
        public void DoorSensor_InputNMarksSlotNOpen()
        {
            string inputs = Dir + "inputs.txt";
            // Input 3 is already on at start, while Load still loads the slots.
            File.WriteAllText(inputs, "00100000");
            // The variable is cleared in finally so that later tests do not read this file.
            Environment.SetEnvironmentVariable("ARDEV_INPUTS", inputs);
            try
            {
                Start();
                Until(() => View.Slots[2].Opend);
                // Clearing the input must close the slot again.
                File.WriteAllText(inputs, "00000000");
                Until(() => !View.Slots[2].Opend);
            }
            finally { Environment.SetEnvironmentVariable("ARDEV_INPUTS", null); }
        }

        [Fact]
        public void ModelEditorAndSettings_ChangesShowAfterSave()
        {
            string first = Scanner(), second = Scanner();
            Settings("<Barcode>" + first + "/port</Barcode>");
            Start();
            On("fModel", f =>
            {
                // The slot name is changed in the dataset directly, while the user row is typed
                // through the grid.
                Pub.mdm.dataSet.Slot.Single(r => r.Slot == 2).Name = "B-02";
                ModelEditor.AddRow(f, "Users", "No=200", "Name=Lee");
                ModelEditor.Save(f);
            });
            Key(Keys.F2);
            Assert.Equal("B-02", View.Slots[1].Name);
            Assert.Contains(",200,Lee", File.ReadAllText(Dir + "Model/User.csv"));
            // User 200 exists only after the save above.
            Login("200");
            Key(Keys.F1);
            Until(() => Pub.isLogin());
            Assert.Equal("Lee", Pub.LoginName);

            // Changing Barcode to the second scanner's port must reopen the port on OK.
            On("fSetting", f => { Pub.setting.GridCount = new Point(4, 5); Pub.setting.Barcode = second + "/port"; Ok(f); });
            Key(Keys.F12);
            Assert.Equal(new Point(4, 5), View.GridCount);
            Assert.Contains("4,5", File.ReadAllText(Dir + "Setting.xml"));
            Assert.True(Pub.barcode.IsOpen);
            Gun(second, "scan2");
            // The scanned scan2 is expected in the log upper-cased.
            Until(() => LogText().Contains("Recv:SCAN2"));
        }

        [Fact]
        public void HistoryLogAndDebugWindows_Open()
        {
            Start();
            Key(Keys.F8);
            Key(Keys.F11);
            // Together, the three keys must open the history, log and debug windows.
            Key(Keys.F1 | Keys.Control | Keys.Shift);
            var names = Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name).ToList();
            Assert.Contains("fHistory", names);
            Assert.Contains("fLog", names);
            Assert.Contains("fDebug", names);
        }

        [Fact]
        public void Exit_AsksFirst_YesClosesStepByStep()
        {
            Start();
            Answer(DialogResult.No);
            // arLabel3 asks before exiting; No leaves the station at Stop.
            Press("arLabel3");
            Wait(200);
            Assert.Equal(eSystemStep.Stop, Pub.Step);
            Answer(DialogResult.Yes);
            Key(Keys.Escape);
            Until(() => main.IsDisposed);
            // Exiting also disposes the board and logs Program Close.
            Assert.True(Pub.dio.isDisposed);
            Assert.Contains("Program Close", LogText());
        }
    }
}
