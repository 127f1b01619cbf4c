/*
 * Modal dialog that checks one slot operation, applies it to the stock in Pub.mdm and then records
 * it in the shared Pub.Result. The constructor reads Pub.Result.SlotIndex to decide whether the
 * slot box can be edited. btOK_Click checks slot, SID and quantity, looks up stock, item and
 * vendor, and changes the stock. Only when all of that succeeds does it write Pub.Result and set
 * DialogResult to OK, which closes the form. A failed check shows a message and leaves the dialog
 * open with Pub.Result untouched.
 */
namespace Project.Dialog
{
    using Project.Manager;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Takes the item of one input (IN), output (OUT) or re-input (RE) and changes the stock of
    /// its slot before it returns OK; Pub.Result then holds what the history row records.
    /// </summary>
    public class fInput : Form
    {
        Pub.eRunType runType;
        private TextBox tbSlot;
        private TextBox tbSID;
        private TextBox tbVLot;
        private TextBox tbVName;
        private TextBox tbItemName;
        private TextBox tbQty;
        private Button btOK;
        private Button btCancel;

        public fInput(Pub.eRunType runType)
        {
            this.runType = runType;
            InitializeComponent();
            Text = runType.ToString();
            // The slot is asked only when no slot was chosen before (the slot window sets it).
            tbSlot.Enabled = Pub.Result.SlotIndex < 0;
            if (Pub.Result.SlotIndex >= 0) tbSlot.Text = (Pub.Result.SlotIndex + 1).ToString();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            string sid = tbSID.Text.Trim();
            string vlot = tbVLot.Text.Trim();
            int qty, slotNo;
            // An empty or non-numeric box leaves 0, which the checks below reject.
            int.TryParse(tbQty.Text.Trim(), out qty);
            int.TryParse(tbSlot.Text.Trim(), out slotNo);
            if (slotNo < 1 || slotNo > Pub.setting.SlotCount) { Util.MsgE("슬롯 번호를 확인하세요 (1~" + Pub.setting.SlotCount + ")"); return; }
            if (sid.isEmpty()) { Util.MsgE("SID를 입력하세요"); return; }
            if (qty < 1) { Util.MsgE("수량은 1 이상이어야 합니다"); return; }

            DataSet1.InventoryRow inv = Pub.mdm.GetInventory(slotNo, sid, vlot);
            DataSet1.ItemRow item = Pub.mdm.GetItem(sid, vlot);
            DataSet1.VenderRow vender = Pub.mdm.GetVender(vlot);
            string itname = tbItemName.Text.Trim();
            string vname = tbVName.Text.Trim();
            // A typed name wins; the model's names only fill blanks.
            if (itname.isEmpty() && item != null) itname = item.ItemName;
            if (vname.isEmpty() && vender != null) vname = vender.Name;

            if (runType == Pub.eRunType.IN)
            {
                if (inv == null)
                {
                    inv = Pub.mdm.dataSet.Inventory.NewInventoryRow();
                    inv.Slot = slotNo;
                    inv.UID = sid;
                    inv.VLot = vlot;
                    inv.Qty = qty;
                    Pub.mdm.dataSet.Inventory.AddInventoryRow(inv);
                    // A new stock row starts at the entered quantity and is saved to the Inventory
                    // model at once.
                    Pub.mdm.SaveData(ModelManager.eModelType.Inventory);
                }
                else Pub.mdm.UpdateInventoryQty(slotNo, sid, vlot, qty);
                Pub.mdm.AddItem(sid, vlot, itname, qty);
                if (!vlot.isEmpty()) Pub.mdm.AddVender(vlot, vname);
            }
            else
            {
                // OUT and RE change stock the slot already holds; OUT never takes more than it.
                if (inv == null || (runType == Pub.eRunType.OUT && inv.Qty < qty))
                {
                    // Example: OUT of 5 from a slot holding 3 stops here and reports stock 3. RE
                    // only needs the row to exist.
                    Util.MsgE(string.Format("슬롯 {0}의 재고가 부족합니다 (SID={1}, 재고={2})", slotNo, sid, inv == null ? 0 : inv.Qty));
                    return;
                }
                // OUT passes -qty and RE passes +qty; for example, OUT 2 passes -2.
                Pub.mdm.UpdateInventoryQty(slotNo, sid, vlot, runType == Pub.eRunType.OUT ? -qty : qty);
            }

            Pub.Result.runType = runType;
            // Stored 0-based: slot 3 becomes 2, which DatabaseManager.Add turns back into 3.
            Pub.Result.SlotIndex = slotNo - 1;
            Pub.Result.SID = sid;
            Pub.Result.VLot = vlot;
            Pub.Result.VName = vname;
            Pub.Result.ITName = itname;
            Pub.Result.Qty = qty;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tbSlot = new TextBox();
            tbSID = new TextBox();
            tbVLot = new TextBox();
            tbVName = new TextBox();
            tbItemName = new TextBox();
            tbQty = new TextBox();
            btOK = new Button();
            btCancel = new Button();
            SuspendLayout();
            Control[] fields = { tbSlot, tbSID, tbVLot, tbVName, tbItemName, tbQty };
            string[] names = { "tbSlot", "tbSID", "tbVLot", "tbVName", "tbItemName", "tbQty" };
            string[] captions = { "Slot No", "SID", "Vender Lot", "Vender", "Item Name", "Qty" };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Location = new Point(12, 15 + i * 32), Size = new Size(100, 23), Text = captions[i] });
                fields[i].Location = new Point(115, 12 + i * 32);
                fields[i].Name = names[i];
                fields[i].Size = new Size(250, 23);
                fields[i].TabIndex = i;
                Controls.Add(fields[i]);
            }
            btOK.Location = new Point(195, 210);
            btOK.Name = "btOK";
            btOK.Size = new Size(80, 30);
            btOK.Text = "OK";
            btOK.Click += new EventHandler(btOK_Click);
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(285, 210);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(80, 30);
            btCancel.Text = "Cancel";
            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new Size(380, 252);
            Controls.Add(btOK);
            Controls.Add(btCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fInput";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
