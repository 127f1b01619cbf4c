/*
 * Holds two typed tables, ResultData and then Model. UsersDataTable is a separate type that this
 * set never adds. Each table's constructor creates its columns, and each row class reads cells
 * through Get<T>, which turns DBNull into "" or default(T). The GetRowType and NewRowFromBuilder
 * overrides make NewRow produce the typed rows, which the New and Add helpers rely on.
 */
namespace Project
{
    using System;
    using System.Data;

    /// <summary>
    /// Typed data set of the barcode validation station: the results (ResultData) and the models
    /// (Model). UsersDataTable is the type of Pub.userList and is not held here. String columns
    /// default to "", and no getter throws on DBNull.
    /// </summary>
    public class DataSet1 : DataSet
    {
        public DataSet1()
        {
            DataSetName = "DataSet1";
            Tables.Add(new ResultDataDataTable());
            Tables.Add(new ModelDataTable());
        }

        /// <summary>
        /// Tables returns null for an unknown name, so a renamed table makes this property null.
        /// </summary>
        public ResultDataDataTable ResultData => (ResultDataDataTable)Tables["ResultData"];
        public ModelDataTable Model => (ModelDataTable)Tables["Model"];

        static void AddColumns(DataTable t, Type type, object def, params string[] names)
        {
            foreach (var n in names) t.Columns.Add(n, type).DefaultValue = def;
        }

        /// <summary>
        /// An empty cell reads as "" for strings, 0 for byte and DateTime.MinValue for DateTime; an
        /// unknown column name throws.
        /// </summary>
        static T Get<T>(DataRow r, string c) => r[c] is T v ? v : (typeof(T) == typeof(string) ? (T)(object)"" : default);

        public class ResultDataDataTable : TypedTableBase<ResultDataRow>
        {
            public ResultDataDataTable()
            {
                TableName = "ResultData";
                // StartTime has no default, so it reads DateTime.MinValue until it is set.
                AddColumns(this, typeof(DateTime), DBNull.Value, "StartTime");
                AddColumns(this, typeof(string), "", "Lot", "Tape");
                // The default is cast to byte to match the column type; these cells hold values
                // from 0 to 255.
                AddColumns(this, typeof(byte), (byte)0, "Input", "Output");
                AddColumns(this, typeof(string), "", "Result", "Memo", "UserNo", "UserName");
            }
            /// <summary>
            /// The cast is valid because NewRowFromBuilder creates a ResultDataRow.
            /// </summary>
            public ResultDataRow NewResultDataRow() => (ResultDataRow)NewRow();
            /// <summary>
            /// Rows.Add throws if the row already belongs to a table.
            /// </summary>
            public void AddResultDataRow(ResultDataRow row) => Rows.Add(row);
            protected override Type GetRowType() => typeof(ResultDataRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ResultDataRow(builder);
        }

        public class ResultDataRow : DataRow
        {
            internal ResultDataRow(DataRowBuilder rb) : base(rb) { }
            public DateTime StartTime { get => Get<DateTime>(this, "StartTime"); set => this["StartTime"] = value; }
            public string Lot { get => Get<string>(this, "Lot"); set => this["Lot"] = value; }
            public string Tape { get => Get<string>(this, "Tape"); set => this["Tape"] = value; }
            public byte Input { get => Get<byte>(this, "Input"); set => this["Input"] = value; }
            public byte Output { get => Get<byte>(this, "Output"); set => this["Output"] = value; }
            public string Result { get => Get<string>(this, "Result"); set => this["Result"] = value; }
            public string Memo { get => Get<string>(this, "Memo"); set => this["Memo"] = value; }
            public string UserNo { get => Get<string>(this, "UserNo"); set => this["UserNo"] = value; }
            public string UserName { get => Get<string>(this, "UserName"); set => this["UserName"] = value; }
        }

        public class ModelDataTable : TypedTableBase<ModelRow>
        {
            public ModelDataTable()
            {
                TableName = "Model";
                // Model has only the two barcode columns, and both default to "".
                AddColumns(this, typeof(string), "", "TagBarcode", "TapeBarcode");
            }
            public ModelRow NewModelRow() => (ModelRow)NewRow();
            public void AddModelRow(ModelRow row) => Rows.Add(row);
            /// <summary>
            /// Rows.Remove deletes the row and accepts the change at once, so it does not stay
            /// behind as a Deleted row.
            /// </summary>
            public void RemoveModelRow(ModelRow row) => Rows.Remove(row);
            protected override Type GetRowType() => typeof(ModelRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ModelRow(builder);
        }

        public class ModelRow : DataRow
        {
            internal ModelRow(DataRowBuilder rb) : base(rb) { }
            public string TagBarcode { get => Get<string>(this, "TagBarcode"); set => this["TagBarcode"] = value; }
            public string TapeBarcode { get => Get<string>(this, "TapeBarcode"); set => this["TapeBarcode"] = value; }
        }

        /// <summary>
        /// These rows come from their own table instance, created outside this set.
        /// </summary>
        public class UsersDataTable : TypedTableBase<UsersRow>
        {
            public UsersDataTable()
            {
                TableName = "Users";
                AddColumns(this, typeof(string), "", "No", "Name");
            }
            protected override Type GetRowType() => typeof(UsersRow);
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new UsersRow(builder);
        }

        public class UsersRow : DataRow
        {
            internal UsersRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// No and Name have getters only; rows are filled through the indexer or by loading
            /// data.
            /// </summary>
            public string No => Get<string>(this, "No");
            public string Name => Get<string>(this, "Name");
        }
    }
}
