/*
 * Holds three typed tables, added in the order Users, Model, ResultData. Each nested table class
 * creates its own columns in its constructor, and each nested row class reads cells through the
 * shared Get<T>. The table properties look tables up by the names set in those constructors, so
 * each name must match. The GetRowType and NewRowFromBuilder overrides make NewRow return the
 * matching row class, which the row casts depend on.
 */
namespace Project
{
    using System;
    using System.Data;

    /// <summary>
    /// Typed data set of the QR station: users (Users), QR code models (Model) and job results
    /// (ResultData). String columns default to "", and no getter throws on DBNull.
    /// </summary>
    public class DataSet1 : DataSet
    {
        public DataSet1()
        {
            // Adding the tables here fixes their order in Tables; each lookup further down is by
            // name, so it does not depend on this order.
            DataSetName = "DataSet1";
            Tables.Add(new UsersDataTable());
            Tables.Add(new ModelDataTable());
            Tables.Add(new ResultDataDataTable());
        }

        /// <summary>
        /// If no table has this name, Tables returns null and the cast passes null on instead of
        /// throwing.
        /// </summary>
        public UsersDataTable Users => (UsersDataTable)Tables["Users"];
        public ModelDataTable Model => (ModelDataTable)Tables["Model"];
        public ResultDataDataTable ResultData => (ResultDataDataTable)Tables["ResultData"];

        /// <summary>
        /// DefaultValue fills every new row; passing DBNull.Value leaves the cell empty until it is
        /// set.
        /// </summary>
        static void AddColumns(DataTable t, Type type, object def, params string[] names)
        {
            foreach (var n in names) t.Columns.Add(n, type).DefaultValue = def;
        }

        /// <summary>
        /// Every table here starts with this column. The seed of 1 and the default step of 1 number
        /// the first added row 1, the second 2, and so on.
        /// </summary>
        static void AddIdx(DataTable t)
        {
            var c = t.Columns.Add("idx", typeof(int));
            c.AutoIncrement = true;
            c.AutoIncrementSeed = 1;
        }

        /// <summary>
        /// The pattern test fails for DBNull, so an empty DateTime cell reads as DateTime.MinValue,
        /// an int as 0 and a string as "". A column name not in the table still throws.
        /// </summary>
        static T Get<T>(DataRow r, string c) => r[c] is T v ? v : (typeof(T) == typeof(string) ? (T)(object)"" : default);

        public class UsersDataTable : TypedTableBase<UsersRow>
        {
            public UsersDataTable()
            {
                TableName = "Users";
                AddIdx(this);
                AddColumns(this, typeof(string), "", "No", "Name", "Memo");
            }
            protected override Type GetRowType() => typeof(UsersRow);
            /// <summary>
            /// Lets NewRow build a UsersRow, so the row can be cast to the typed class.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UsersRow(builder);
        }

        public class UsersRow : DataRow
        {
            internal UsersRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Only No has a typed getter; Name and Memo are read through the indexer.
            /// </summary>
            public string No => Get<string>(this, "No");
        }

        public class ModelDataTable : TypedTableBase<ModelRow>
        {
            public ModelDataTable()
            {
                TableName = "Model";
                AddIdx(this);
                AddColumns(this, typeof(string), "", "Group", "QRCode");
                // The QR coordinates are ints that default to 0.
                AddColumns(this, typeof(int), 0, "QRx", "QRy");
                AddColumns(this, typeof(string), "", "Asset", "Memo");
            }
            protected override Type GetRowType() => typeof(ModelRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ModelRow(builder);
        }

        public class ModelRow : DataRow
        {
            internal ModelRow(DataRowBuilder rb) : base(rb) { }
            public string Group => Get<string>(this, "Group");
            public string QRCode => Get<string>(this, "QRCode");
            public int QRx => Get<int>(this, "QRx");
            public int QRy => Get<int>(this, "QRy");
            public string Asset => Get<string>(this, "Asset");
            public string Memo => Get<string>(this, "Memo");
        }

        public class ResultDataDataTable : TypedTableBase<ResultDataRow>
        {
            public ResultDataDataTable()
            {
                TableName = "ResultData";
                AddIdx(this);
                AddColumns(this, typeof(string), "", "Asset", "runType", "result");
                // New rows leave these empty, so JobStart reads DateTime.MinValue until it is set.
                AddColumns(this, typeof(DateTime), DBNull.Value, "JobStart", "JobEnd");
                AddColumns(this, typeof(TimeSpan), DBNull.Value, "JobTime");
                AddColumns(this, typeof(string), "", "QR_Data");
                AddColumns(this, typeof(int), DBNull.Value, "UR_ProgramNo");
                AddColumns(this, typeof(bool), false, "Vision_Complete");
                AddColumns(this, typeof(double), DBNull.Value, "Vision_OffsetPX", "Vision_OffsetPY", "Vision_OffsetMX", "Vision_OffsetMY");
                AddColumns(this, typeof(string), "", "Vision_CaptureFile", "Message");
            }
            /// <summary>
            /// This cast holds only because NewRowFromBuilder returns a ResultDataRow.
            /// </summary>
            public ResultDataRow NewResultDataRow() => (ResultDataRow)NewRow();
            public void AddResultDataRow(ResultDataRow row) => Rows.Add(row);
            protected override Type GetRowType() => typeof(ResultDataRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ResultDataRow(builder);
        }

        public class ResultDataRow : DataRow
        {
            internal ResultDataRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Setters write through the indexer, so the value is stored in the cell right away.
            /// </summary>
            public string Asset { get => Get<string>(this, "Asset"); set => this["Asset"] = value; }
            public string runType { get => Get<string>(this, "runType"); set => this["runType"] = value; }
            public string result { get => Get<string>(this, "result"); set => this["result"] = value; }
            public DateTime JobStart { get => Get<DateTime>(this, "JobStart"); set => this["JobStart"] = value; }
            public string QR_Data { get => Get<string>(this, "QR_Data"); set => this["QR_Data"] = value; }
        }
    }
}
