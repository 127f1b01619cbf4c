/*
 * Builds a typed DataSet at run time from short column lists. Each concrete table passes three
 * things to Table<TRow>: its name, a row factory and a comma-separated column spec. Table<TRow>
 * adds the idx column and then one column per spec entry. DataTable.NewRow goes through the
 * factory, so rows come back as the matching typed class. Row properties read through S and V,
 * which turn DBNull into an empty string or default(T), and write straight into the column of the
 * same name.
 */
using System;
using System.Data;

namespace Project
{
    /// <summary>
    /// Typed DataSet of the slot station: the five model tables kept as CSV by ModelManager and the
    /// ResultData history rows kept by DatabaseManager. Every table has an auto-increment idx;
    /// string columns default to "" and no getter throws on DBNull.
    /// </summary>
    public class DataSet1 : DataSet
    {
        /// <summary>
        /// Set only by the constructor; the private setter stops outside code from replacing a
        /// table.
        /// </summary>
        public SlotDataTable Slot { get; private set; }
        public ItemDataTable Item { get; private set; }
        public InventoryDataTable Inventory { get; private set; }
        public UsersDataTable Users { get; private set; }
        public VenderDataTable Vender { get; private set; }
        public ResultDataDataTable ResultData { get; private set; }

        public DataSet1()
        {
            DataSetName = "DataSet1";
            // Each assignment inside the array both sets a property and supplies the table, so the
            // typed properties and Tables point to the same instances. The tables are added in the
            // order Slot, Item, Inventory, Users, Vender, ResultData.
            Tables.AddRange(new DataTable[] { Slot = new SlotDataTable(), Item = new ItemDataTable(), Inventory = new InventoryDataTable(),
                Users = new UsersDataTable(), Vender = new VenderDataTable(), ResultData = new ResultDataDataTable() });
        }

        /// <summary>
        /// cols is "Name" for a string column or "Name:int", "Name:bool", "Name:date".
        /// </summary>
        public abstract class Table<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// Row factory given by the concrete table; NewRowFromBuilder calls it, so every row
            /// this table makes is a TRow.
            /// </summary>
            readonly Func<DataRowBuilder, TRow> make;
            protected Table(string name, Func<DataRowBuilder, TRow> make, string cols)
            {
                TableName = name;
                this.make = make;
                // Added before the spec columns, so idx is always column 0; with the default step
                // of 1, the first row added gets 1 and the next gets 2.
                Columns.Add(new DataColumn("idx", typeof(int)) { AutoIncrement = true, AutoIncrementSeed = 1 });
                foreach (var c in cols.Split(','))
                {
                    var p = c.Split(':');
                    // Example: "Qty:int" splits into ["Qty","int"] and gives int, and "Memo" has
                    // no colon and gives string. "StartTime:date" gives DateTime, and so does any
                    // suffix other than int or bool.
                    Type t = p.Length < 2 ? typeof(string) : p[1] == "int" ? typeof(int) : p[1] == "bool" ? typeof(bool) : typeof(DateTime);
                    var col = Columns.Add(p[0], t);
                    // Only string columns get a default; int, bool and DateTime columns stay
                    // DBNull until set, which is why their getters go through V.
                    if (t == typeof(string)) col.DefaultValue = "";
                }
            }
            protected override Type GetRowType() { return typeof(TRow); }
            /// <summary>
            /// DataTable.NewRow calls this, which is why the cast in NewRow2 holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return make(builder); }
            /// <summary>
            /// DataTable cloning goes through CreateInstance; Activator needs a public
            /// parameterless constructor, and every concrete table here has one.
            /// </summary>
            protected override DataTable CreateInstance() { return (DataTable)Activator.CreateInstance(GetType()); }
            /// <summary>
            /// Typed wrapper over NewRow; the row stays detached until it is added to Rows.
            /// </summary>
            public TRow NewRow2() { return (TRow)NewRow(); }
        }

        public abstract class Row : DataRow
        {
            protected Row(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The cast needs the column to hold a string; every column that S reads is a string
            /// column.
            /// </summary>
            protected string S(string c) { return IsNull(c) ? "" : (string)this[c]; }
            /// <summary>
            /// On DBNull this gives 0 for int, false for bool and DateTime.MinValue for DateTime.
            /// The unboxing cast needs T to match the column type exactly, so reading an int column
            /// as long would throw.
            /// </summary>
            protected T V<T>(string c) { return IsNull(c) ? default(T) : (T)this[c]; }
        }

        public class SlotDataTable : Table<SlotRow>
        {
            /// <summary>
            /// Memo has a column but no property, so it is reached only through this["Memo"].
            /// </summary>
            public SlotDataTable() : base("Slot", b => new SlotRow(b), "Slot:int,Name,Enable:bool,BackColor:int,Memo") { }
        }
        public class SlotRow : Row
        {
            internal SlotRow(DataRowBuilder rb) : base(rb) { }
            public int Slot { get { return V<int>("Slot"); } set { this["Slot"] = value; } }
            public string Name { get { return S("Name"); } set { this["Name"] = value; } }
            public bool Enable { get { return V<bool>("Enable"); } set { this["Enable"] = value; } }
            public int BackColor { get { return V<int>("BackColor"); } set { this["BackColor"] = value; } }
        }

        public class ItemDataTable : Table<ItemRow>
        {
            public ItemDataTable() : base("Item", b => new ItemRow(b), "UID,VLot,ItemName,Model,Serial,DefQty:int,Memo") { }
            public ItemRow NewItemRow() { return NewRow2(); }
            public void AddItemRow(ItemRow row) { Rows.Add(row); }
        }
        public class ItemRow : Row
        {
            internal ItemRow(DataRowBuilder rb) : base(rb) { }
            public string UID { get { return S("UID"); } set { this["UID"] = value; } }
            public string VLot { get { return S("VLot"); } set { this["VLot"] = value; } }
            public string ItemName { get { return S("ItemName"); } set { this["ItemName"] = value; } }
            public string Model { get { return S("Model"); } set { this["Model"] = value; } }
            public string Serial { get { return S("Serial"); } set { this["Serial"] = value; } }
            public int DefQty { get { return V<int>("DefQty"); } set { this["DefQty"] = value; } }
        }

        public class InventoryDataTable : Table<InventoryRow>
        {
            /// <summary>
            /// fInput writes the entered SID into UID and the 1-based slot number into Slot.
            /// </summary>
            public InventoryDataTable() : base("Inventory", b => new InventoryRow(b), "Slot:int,UID,VLot,Qty:int,_vname,_itemmodel,_itemname") { }
            public InventoryRow NewInventoryRow() { return NewRow2(); }
            public void AddInventoryRow(InventoryRow row) { Rows.Add(row); }
        }
        public class InventoryRow : Row
        {
            internal InventoryRow(DataRowBuilder rb) : base(rb) { }
            public int Slot { get { return V<int>("Slot"); } set { this["Slot"] = value; } }
            public string UID { get { return S("UID"); } set { this["UID"] = value; } }
            public string VLot { get { return S("VLot"); } set { this["VLot"] = value; } }
            public int Qty { get { return V<int>("Qty"); } set { this["Qty"] = value; } }
            public string _vname { get { return S("_vname"); } set { this["_vname"] = value; } }
            public string _itemmodel { get { return S("_itemmodel"); } set { this["_itemmodel"] = value; } }
            public string _itemname { get { return S("_itemname"); } set { this["_itemname"] = value; } }
        }

        public class UsersDataTable : Table<UsersRow>
        {
            public UsersDataTable() : base("Users", b => new UsersRow(b), "No,Name,Memo") { }
        }
        public class UsersRow : Row
        {
            internal UsersRow(DataRowBuilder rb) : base(rb) { }
            public string No { get { return S("No"); } set { this["No"] = value; } }
            public string Name { get { return S("Name"); } set { this["Name"] = value; } }
        }

        public class VenderDataTable : Table<VenderRow>
        {
            public VenderDataTable() : base("Vender", b => new VenderRow(b), "VLot,Name,Memo") { }
            public VenderRow NewVenderRow() { return NewRow2(); }
            public void AddVenderRow(VenderRow row) { Rows.Add(row); }
        }
        public class VenderRow : Row
        {
            internal VenderRow(DataRowBuilder rb) : base(rb) { }
            public string VLot { get { return S("VLot"); } set { this["VLot"] = value; } }
            public string Name { get { return S("Name"); } set { this["Name"] = value; } }
        }

        public class ResultDataDataTable : Table<ResultDataRow>
        {
            /// <summary>
            /// The column list matches what DatabaseManager.Add fills; Slot holds the 1-based slot
            /// number.
            /// </summary>
            public ResultDataDataTable() : base("ResultData", b => new ResultDataRow(b), "Cmd,StartTime:date,Slot:int,SID,VLot,VName,Item,Qty:int,UserName,UserNo") { }
            public ResultDataRow NewResultDataRow() { return NewRow2(); }
            public void AddResultDataRow(ResultDataRow row) { Rows.Add(row); }
        }
        public class ResultDataRow : Row
        {
            internal ResultDataRow(DataRowBuilder rb) : base(rb) { }
            public string Cmd { get { return S("Cmd"); } set { this["Cmd"] = value; } }
            /// <summary>
            /// A row with no start time reads as DateTime.MinValue, and so does JobStart.
            /// </summary>
            public DateTime StartTime { get { return V<DateTime>("StartTime"); } set { this["StartTime"] = value; } }
            /// <summary>
            /// The shared DatabaseManager files rows by JobStart; here that is the StartTime.
            /// </summary>
            public DateTime JobStart { get { return StartTime; } }
            public int Slot { get { return V<int>("Slot"); } set { this["Slot"] = value; } }
            public string SID { get { return S("SID"); } set { this["SID"] = value; } }
            public string VLot { get { return S("VLot"); } set { this["VLot"] = value; } }
            public string VName { get { return S("VName"); } set { this["VName"] = value; } }
            public string Item { get { return S("Item"); } set { this["Item"] = value; } }
            public int Qty { get { return V<int>("Qty"); } set { this["Qty"] = value; } }
            public string UserName { get { return S("UserName"); } set { this["UserName"] = value; } }
            public string UserNo { get { return S("UserNo"); } set { this["UserNo"] = value; } }
        }
    }
}
