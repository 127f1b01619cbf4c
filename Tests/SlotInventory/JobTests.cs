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
            Model("Inventory", "Slot,UID,VLot,Qty", "2,SID7,VL1,4");
            Start();
            Assert.Equal(12, View.Slots.Count);
            Assert.Equal("A-02", View.Slots[1].Name);
            Assert.Equal(Color.FromArgb(-256).ToArgb(), View.Slots[1].BackColor.ToArgb());
            Assert.False(View.Slots[3].Enable);
            var item = View.Items.Single();
            Assert.Equal(1, item.SlotIDX);
            Assert.Equal(4, item.Qty);
            Assert.Contains("Program Start", LogText());
        }

        [Fact]
        public void Input_StoresItemInSlotAndRecordsHistory()
        {
            Start();
            Login();
            Input(3, "SID1", "5");
            Press("btI");
            Until(() => !Pending && Pub.Step == eSystemStep.Stop && View.Items.Count == 1);
            Assert.Equal(5, View.Items.Single(t => t.SlotIDX == 2).Qty);
            Assert.Contains(",3,SID1,VL1,5", File.ReadAllText(Dir + "Model/Inventory.csv"));
            var h = History(3).Single();
            Assert.Equal("IN", h.Cmd);
            Assert.Equal("100", h.UserNo);
            Assert.False(Pub.isLogin());
        }
    }
}
