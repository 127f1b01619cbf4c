/*
 * Shows one slot's stock and recent history and lets the user choose an input, output or re-input
 * step, or open the slot. On load it fetches the slot through Pub.mdm and copies each inventory
 * row into the form's own DataSet1, adding vendor and item names. It then enables the buttons
 * depending on whether the slot exists, holds items and is enabled, and merges seven days of
 * result records for the slot. A command button stores the slot and the chosen step in Pub.Result
 * and Pub.NewStep, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Project;
using System.IO;


namespace Project.Dialog
{
    public partial class fItemInfo : Form
    {
        /// <summary>
        /// Zero-based index: inventory, history and the title use SlotIndex + 1, while GetSlotData,
        /// Pub.Result and SetOutput get it unchanged.
        /// </summary>
        int SlotIndex = 0;

        public fItemInfo( int slotIndex )
        {
            InitializeComponent( );
            SlotIndex = slotIndex;  
            // KeyPreview lets the form see Escape before the focused grid does, so Escape closes
            // the dialog from any control.
            KeyPreview = true;
            this.KeyDown += ( s1, e1 ) => { if ( e1.KeyCode == Keys.Escape ) Close( ); };
            FormClosed += __Closed;
        }

        private void __Closed( object sender, FormClosedEventArgs e )
        {
        }

        private void __Load( object sender, EventArgs e )
        {
            // For example, SlotIndex 0 is titled "Slot NO = 1".
            this.Text = "Slot NO = " + ( SlotIndex + 1 ).ToString( );

            btOpen.Visible = Pub.setting.Enable_UserOpen;

            DataSet1.SlotRow vSlot = Pub.mdm.GetSlotData( SlotIndex );

            if ( vSlot == null )
            {
                btInut.Enabled = false;
                btO.Enabled = false;
                btOpen.Enabled = false;
                btRe.Enabled = false;
            }
            else
            {
                btInut.Enabled = true;
                btO.Enabled = true;
                btOpen.Enabled = true;
                btRe.Enabled = true;

                //아이템 리스트
                DataSet1.InventoryRow[] inv = Pub.mdm.GetInventory( SlotIndex + 1 );
                if ( inv != null )
                {
                    foreach ( DataSet1.InventoryRow tr in inv )
                    {
                        // The bs binding filter hides rows whose Qty is null or 0, so the count
                        // shown from inv.Length can exceed the visible rows.
                        DataSet1.InventoryRow row = this.dataSet1.Inventory.NewInventoryRow();
                        row.Qty = tr.Qty;
                        row.VLot = tr.VLot;
                        row.UID = tr.UID;

                        var vender = Pub.mdm.GetVender( tr.VLot );

                        if ( vender != null )
                            row._vname = vender.Name;

                        var item = Pub.mdm.GetItem( tr.UID, tr.VLot );

                        if ( item != null )
                        {
                            row._itemmodel = item.Model;
                            row._itemname = item.ItemName;
                        }
                                       
                        row.EndEdit( );

                        this.dataSet1.Inventory.AddInventoryRow( row );
                    }

                    this.groupBox2.Text = "ITEM LIST (" + inv.Length.ToString( ) + ")";

                    // Marks the copied rows as unchanged, since they are only a display copy.
                    this.dataSet1.Inventory.AcceptChanges( );
                }
                else
                {
                    this.groupBox2.Text = "ITEM LIST (0)";

                    // With no inventory only IN and OPEN stay enabled.
                    btO.Enabled = false;
                    btRe.Enabled = false;
                }

                // A disabled slot overrides the checks above and leaves only OPEN enabled.
                if ( !vSlot.Enable )
                {
                    Util.MsgE( "사용이 중지된 SLOT 입니다." );

                    btInut.Enabled = false;
                    btO.Enabled = false;
                    btRe.Enabled = false;
                }
            }

            //최근 데이타. 
            List<FileInfo> files = Pub.dbm.Getfiles( DateTime.Now.AddDays( -7 ), DateTime.Now );
            
            // Records from the last seven days up to now, for slot number SlotIndex + 1; bsResult
            // shows them newest first.
            var rd = Pub.dbm.GetDatas( files, SlotIndex + 1 );

            // Merge adds to ResultData, so clearing first leaves only this slot's records.
            dataSet1.ResultData.Clear( );
            dataSet1.ResultData.Merge( rd );

            dataSet1.ResultData.AcceptChanges( );
            // Mono sizes the AllCells columns only when they are bound, before these rows exist.
            dv.AutoResizeColumns( );
            arDatagridView1.AutoResizeColumns( );
        }

        void SelectCommand( CMSControl.eSystemStep nextStep )
        {
            // Clearing first keeps fields from an earlier result out of this one.
            Pub.Result.Clear( );
            Pub.Result.SlotIndex = SlotIndex;

            Pub.NewStep = nextStep;

            Close( );
        }

        private void btInut_Click( object sender, EventArgs e )
        {
            SelectCommand( CMSControl.eSystemStep.Input );
        }

        private void btO_Click( object sender, EventArgs e )
        {
            SelectCommand( CMSControl.eSystemStep.Output );
        }

        private void btRe_Click( object sender, EventArgs e )
        {
            SelectCommand( CMSControl.eSystemStep.Re_Input );
        }

        private void btOpen_Click( object sender, EventArgs e )
        {
            // Uses the zero-based SlotIndex, not the +1 slot number used for queries.
            Pub.dio.SetOutput( SlotIndex, true, 1000 );
        }

        private void btCLose_Click( object sender, EventArgs e )
        {
            this.Close( );
        }
    }
}
