/*
 * Hand-built typed DataSet for a single Users table, plus the adapter classes that move it to and
 * from a database. UsersDataTable creates eleven string columns that default to empty and are
 * keyed on id. UsersTableAdapter builds its DbDataAdapter on first use from the configured
 * provider and connection string. That adapter has a SELECT of all columns and an UPDATE keyed on
 * the original id. TableAdapterManager.UpdateAll passes a changed DataSet to that adapter.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Project
{
    /// <summary>
    /// The site database's Users table, typed (written by hand in a compact form).
    /// </summary>
    public partial class dsMSSQL : DataSet
    {
        public dsMSSQL()
        {
            this.Tables.Add(this.Users);
        }

        public UsersDataTable Users { get; } = new UsersDataTable();

        public class UsersDataTable : TypedTableBase<UsersRow>
        {
            public UsersDataTable()
            {
                this.TableName = "Users";
                foreach (string c in new[] { "id", "password", "name", "dept", "grade", "email", "tel", "level", "indate", "outdate", "memo" })
                    this.Columns.Add(c, typeof(string)).DefaultValue = string.Empty;
                // With a primary key set, Fill refreshes rows whose id already exists instead of
                // adding duplicates.
                this.PrimaryKey = new[] { this.Columns["id"] };
            }

            protected override Type GetRowType() { return typeof(UsersRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UsersRow(builder); }
        }

        public class UsersRow : DataRow
        {
            internal UsersRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The as-cast turns DBNull into null, which ?? then maps to empty.
            /// </summary>
            public string password { get { return this["password"] as string ?? string.Empty; } }
        }
    }
}

namespace Project.dsMSSQLTableAdapters
{
    /// <summary>
    /// Reads and writes dsMSSQL.Users over ADO.NET. The provider and the connection string are the
    /// config's connection string entry Project.Properties.Settings.MSSQLConnectionString.
    /// </summary>
    public partial class UsersTableAdapter : Component
    {
        const string columns = "password, name, dept, grade, email, tel, level, indate, outdate, memo";
        DbDataAdapter adapter;

        public bool ClearBeforeFill { get; set; }

        DbDataAdapter Adapter
        {
            get
            {
                // Built once and cached; later calls reuse the same connection and commands.
                if (adapter != null) return adapter;
                // The named entry must exist in the config, and its provider must be registered
                // with DbProviderFactories.
                ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["Project.Properties.Settings.MSSQLConnectionString"];
                DbProviderFactory f = DbProviderFactories.GetFactory(cs.ProviderName);
                DbConnection con = f.CreateConnection();
                con.ConnectionString = cs.ConnectionString;
                adapter = f.CreateDataAdapter();
                adapter.SelectCommand = con.CreateCommand();
                adapter.SelectCommand.CommandText = "SELECT id, " + columns + " FROM Users";
                adapter.UpdateCommand = con.CreateCommand();
                adapter.UpdateCommand.CommandText = "UPDATE Users SET password=@password, name=@name, dept=@dept, grade=@grade, email=@email, tel=@tel, "
                    + "level=@level, indate=@indate, outdate=@outdate, memo=@memo WHERE id=@Original_id";
                // Splitting on ", " gives the ten names. Each becomes @name bound to the current
                // value of the same column; for example, @email comes from email.
                foreach (string c in columns.Split(new[] { ", " }, StringSplitOptions.None))
                    AddParameter(c, c, DataRowVersion.Current);
                // Bound to the id as loaded, so the WHERE still finds the row if id was edited in
                // memory.
                AddParameter("Original_id", "id", DataRowVersion.Original);
                return adapter;
            }
        }

        void AddParameter(string name, string column, DataRowVersion version)
        {
            DbParameter p = adapter.UpdateCommand.CreateParameter();
            p.ParameterName = "@" + name;
            p.DbType = DbType.String;
            p.SourceColumn = column;
            p.SourceVersion = version;
            adapter.UpdateCommand.Parameters.Add(p);
        }

        public int Fill(dsMSSQL.UsersDataTable dataTable)
        {
            // ClearBeforeFill is false unless set, so by default Fill merges into the rows already
            // present.
            if (this.ClearBeforeFill) dataTable.Clear();
            return this.Adapter.Fill(dataTable);
        }

        internal int Update(dsMSSQL.UsersDataTable dataTable)
        {
            // Only an UpdateCommand is set, so only modified rows can be written.
            // DbDataAdapter.Update throws on an added or deleted row because there is no insert or
            // delete command.
            return this.Adapter.Update(dataTable);
        }
    }

    /// <summary>
    /// Writes the changed rows of dsMSSQL; this DataSet has only the Users table, so the other
    /// adapters stay null.
    /// </summary>
    public partial class TableAdapterManager : Component
    {
        public enum UpdateOrderOption { InsertUpdateDelete }

        public UpdateOrderOption UpdateOrder { get; set; }
        public bool BackupDataSetBeforeUpdate { get; set; }
        public UsersTableAdapter UsersTableAdapter { get; set; }
        public object InventoryTableAdapter { get; set; }
        public object ItemsTableAdapter { get; set; }
        public object LineCodeTableAdapter { get; set; }
        public object ProjectsTableAdapter { get; set; }

        /// <summary>
        /// Returns the number of rows written.
        /// </summary>
        public int UpdateAll(dsMSSQL dataSet)
        {
            // With no pending changes, the adapter is never built and no database call is made.
            if (!dataSet.HasChanges()) return 0;
            // Returns the count from the adapter's Update, which is the number of rows written.
            return this.UsersTableAdapter.Update(dataSet.Users);
        }
    }
}
