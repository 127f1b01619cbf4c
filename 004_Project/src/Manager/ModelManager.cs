/*
 * Keeps the program's model tables in one typed DataSet and stores each table as a CSV file in a
 * Model folder under the application's base directory. The constructor fixes one file path per
 * table, indexed by the enum value, so the enum order and the path array must match. Load empties
 * the set and reads every table through LoadData. Save and SaveData write the tables back, and the
 * Add, Update and UpdateInventoryQty methods change rows and then rewrite only that table's file
 * at once. The unread set links the two sides: a read failure in LoadData blocks SaveData for that
 * table.
 */
using CMSControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Project.Manager
{
    public class ModelManager
    {
        /// <summary>
        /// Each value names a table in dataSet through ToString and, cast to int, indexes fn; Users
        /// maps to User.csv.
        /// </summary>
        public enum eModelType
        {
            Slot,
            Item,
            Inventory,
            Users,
            Vender,
        }
        public ModelManager()
        {
            String path = AppDomain.CurrentDomain.BaseDirectory + "Model";
            if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
            // Order follows eModelType: fn[(int)eModelType.Vender] is element 4, Vender.csv.
            fn = new string[]{path + "\\Slot.csv"
                             ,path+"\\Item.csv"
                             ,path+ "\\Inventory.csv"
                             ,path+"\\User.csv"
                             ,path + "\\Vender.csv" };

            dataSet = new DataSet1();
        }

        public DataSet1 dataSet;
        private String[] fn;
        // Tables whose file exists but could not be read. SaveData leaves those files as they are,
        // so the empty table never replaces them.
        private HashSet<eModelType> unread = new HashSet<eModelType>();
        /// <summary>
        /// Reads one CSV into its table, adding rows to whatever the table already holds. The first
        /// line that is neither blank nor starts with "ver" is the header, and each later line
        /// becomes one row. Fields are matched to header names and copied only into columns the
        /// table has. A missing file is logged and left alone, and unread is not changed.
        /// </summary>
        public void LoadData(eModelType model)
        {
            String fileName = fn[(int)model];
            int line = 0;

            String msgHeader = String.Empty;

            Pub.log.Add("ModelData Load : " + model.ToString() + "fn="+ fileName, true);

            System.IO.FileInfo f = new System.IO.FileInfo(fileName);
            if (!f.Exists)
            {
                Pub.log.AddE(String.Format("▣ No Data", model));
                return;
            }
            line = 0;
            String file;

            try
            {
                file = System.IO.File.ReadAllText(f.FullName,System.Text.Encoding.Default);   //원래 기본 인코딩을 사용하면, CUI GUI 한글 인코딩이 달라지는 이슈가 있다.
                unread.Remove(model);
            }
            catch (Exception ex)
            {
                unread.Add(model);
                file = String.Empty;
                Pub.log.AddE(String.Format("ItemData Error File={0},Message={1}", fileName, ex.Message));
                return;
            }


            // Column names of the target table; header names not in this list are ignored.
            List<String> hf = new List<string>();
            foreach (DataColumn col in dataSet.Tables[model.ToString()].Columns)
            {
                hf.Add(col.ColumnName);
            }
            List<String> header = new List<string>();
            // Splitting on '\n' leaves the '\r' of a CRLF pair at the end of the piece, and the
            // next line strips it.
            foreach (var r in file.Split('\n'))
            {
                line++;
                msgHeader = r.Replace("\r", "").Replace("\n", "");
                // Skips the "ver,:Name" line that SaveData writes first.
                if (msgHeader.Trim() == "" || msgHeader.StartsWith("ver")) continue;
                // A field written in quotes keeps its commas.
                var fields = System.Text.RegularExpressions.Regex.Split(msgHeader, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(t => t.Trim('"')).ToArray();
                // The header line from SaveData starts with a comma, so its first field is empty
                // and is dropped here; header[0] is then the first real name.
                if (header.Count < 1)
                {
                    foreach (var name in fields)
                    {
                        if (name.isEmpty()) continue;
                        header.Add(name);
                    }
                    continue;
                }
                DataRow row = dataSet.Tables[model.ToString()].NewRow();
                for (int i = 0; i < header.Count; i++)
                {
                    try
                    {
                        // Header names with no matching column, and IDX in any letter case, are
                        // skipped, so idx is never taken from the file.
                        if (hf.IndexOf(header[i]) == -1) continue;
                        if (header[i].ToUpper() == "IDX") continue;
                        // Data lines also start with a comma, so fields[0] is empty and the value
                        // for header[i] sits at fields[i + 1]. For the header ",UID,VLot" and the
                        // line ",A1,V9", header[0] "UID" gets fields[1] "A1". A short line or a
                        // value the column type rejects throws here; the error is logged and only
                        // that cell is left unset.
                        row[header[i]] = fields[i + 1];
                    }
                    catch (Exception ex)
                    {
                        Pub.log.AddE("Item Load Error:" + ex.Message);
                    }
                }
                try
                {
                    // A row from NewRow is still detached, so it is added here; a row the table
                    // rejects is logged and dropped.
                    if (row.RowState == DataRowState.Detached)
                        dataSet.Tables[model.ToString()].Rows.Add(row);
                    else if (row.RowState != DataRowState.Deleted)
                        row.EndEdit();
                }
                catch (Exception ex)
                {
                    Pub.log.AddE("Load Item file" + ex.Message);
                }
            }
            // Marks the loaded rows as unchanged.
            dataSet.AcceptChanges();
        }

        /// <summary>
        /// Empties every table first, so rows come only from the files, and a table whose file is
        /// missing ends up empty. Afterward it logs the row count of each table except one named
        /// resultdata.
        /// </summary>
        public void Load()
        {
            if (dataSet == null) dataSet = new DataSet1();
            else dataSet.Clear();

            LoadData(eModelType.Inventory);
            LoadData(eModelType.Item);
            LoadData(eModelType.Slot);
            LoadData(eModelType.Users);
            LoadData(eModelType.Vender);
            dataSet.AcceptChanges();

            StringBuilder sb = new StringBuilder();
            sb.Append("model data list");
            for (int i = 0; i < dataSet.Tables.Count; i++)
            {
                DataTable t = dataSet.Tables[i];
                if (t.TableName.ToLower() == "resultdata") continue;
                sb.AppendLine(t.TableName + " : " + t.Rows.Count.ToString() + "건");
            }
            Pub.log.AddI(sb.ToString());
        }

        public void Save()
        {
            // Commits pending row changes, which also removes rows marked deleted, before the
            // files are written.
            dataSet.AcceptChanges();
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Util.CurrentPath + "\\Model");
            if (!di.Exists) di.Create();
            SaveData(eModelType.Inventory);
            SaveData(eModelType.Item);
            SaveData(eModelType.Slot);
            SaveData(eModelType.Users);
            SaveData(eModelType.Vender);
        }

        /// <summary>
        /// Rewrites one table's whole file: a "ver" line, a header, then one line per row ordered
        /// by idx, each line starting with a comma as LoadData expects. When the file failed to
        /// load, it shows a message, logs it and returns without writing.
        /// </summary>
        public void SaveData(eModelType model)
        {
            if (unread.Contains(model))
            {
                Util.MsgE("Save Error\r\n" + fn[(int)model] + " was not read");
                Pub.log.AddE("Save Error :: " + fn[(int)model] + " was not read");
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ver,:" + model.ToString());

            List<String> headers = new List<string>();
            // Fixed leading columns per table; every other column is appended after them in
            // alphabetical order.
            if (model == eModelType.Inventory)
            {
                headers.AddRange(new String[] { "Slot", "UID", "VLot", "Qty"
                });
            }
            else if (model == eModelType.Item)
            {
                headers.AddRange(new String[] { "UID", "VLot", "ItemName"
                                                , "Model", "Serial", "DefQty", "Memo" });
            }
            else if (model == eModelType.Slot)
            {
                headers.AddRange(new String[] { "Slot", "Name", "Enable", "BackColor", "Memo" });
            }
            else if (model == eModelType.Users)
            {
                headers.AddRange(new String[] { "No", "Name", "Memo" });
            }
            else if (model == eModelType.Vender)
            {
                headers.AddRange(new String[] { "VLot", "Name", "Memo" });
            }

            List<String> excepts = new List<string>();
            foreach (DataColumn col in dataSet.Tables[model.ToString()].Columns)
            {
                var col2 = col.ColumnName.ToLower();
                // idx and columns whose names start with an underscore are never written.
                if (col2 == "idx" || col2.StartsWith("_"))
                    continue;

                if (headers.IndexOf(col.ColumnName) >= 0) continue;
                excepts.Add(col.ColumnName);
            }
            // For the Users table with extra columns "Tel" and "Dept", the header becomes
            // ",No,Name,Memo,Dept,Tel", the same on every save.
            var t = from p in excepts orderby p select p;
            headers.AddRange(t);
            foreach (var col in headers)
            {
                var c = col;
                sb.Append("," + c);
            }

            sb.AppendLine();

            DataTable dt = dataSet.Tables[model.ToString()];
            // Rows are written sorted by the idx column.
            DataRow[] rows = dt.Select("", "idx");
            foreach (DataRow row in rows)
            {
                foreach (var col in headers)
                {
                    var c = col;
                    sb.Append(",");
                    // A value with a comma is written in quotes, which LoadData reads as one field.
                    if (row[c] != DBNull.Value)
                        sb.Append(row[c].ToString().Contains(",") ? "\"" + row[c] + "\"" : row[c].ToString());
                    else
                    {
                        // A null in a numeric or bool column is written as 0 or False, so reading
                        // the file back gives a value the column type accepts; other nulls become
                        // an empty field.
                        if (dt.Columns[c].DataType == typeof(double)
                            || dt.Columns[c].DataType == typeof(int)
                               || dt.Columns[c].DataType == typeof(uint)
                               || dt.Columns[c].DataType == typeof(float)
                               || dt.Columns[c].DataType == typeof(byte)
                               || dt.Columns[c].DataType == typeof(bool)
                               || dt.Columns[c].DataType == typeof(short)
                               || dt.Columns[c].DataType == typeof(ushort)
                        )
                        {
                            if (dt.Columns[c].DataType == typeof(bool))
                                sb.Append("False");
                            else
                                sb.Append("0");
                        }
                        else sb.Append("");
                    }
                }
                sb.AppendLine();
            }
            try
            {
                // Encoding.Default matches the encoding LoadData reads with. A write failure is
                // shown to the user and logged, and the table in memory stays as it is.
                System.IO.File.WriteAllText(fn[(int)model], sb.ToString(), Encoding.Default);
                Pub.log.AddAT("Save " + model.ToString() + " Parameter - OK");
            }
            catch (Exception err)
            {
                Util.MsgE("Save Error\r\n" + err.Message);
                Pub.log.AddE("Save Error :: " + err.Message);
            }
        }

        /// <summary>
        /// Returns null for an empty name, an empty table, no match or more than one match, so
        /// duplicate names read as not found.
        /// </summary>
        public DataSet1.SlotRow GetSlotData(String slotName)
        {
            if (slotName.isEmpty()) return null;
            if (dataSet.Slot == null || dataSet.Slot.Rows.Count < 1) return null;
            var t = (from p in dataSet.Slot where p.Name == slotName select p).ToArray();
            if (t.Length != 1) return null;
            return t[0];
        }

        public DataSet1.SlotRow GetSlotData(int slotIndex)
        {
            if (slotIndex < 0) return null;
            if (dataSet.Slot == null || dataSet.Slot.Rows.Count < 1) return null;
            // slotIndex is zero-based while the Slot column is one-based: index 0 finds the row
            // with Slot 1.
            var t = (from p in dataSet.Slot where p.Slot == slotIndex + 1 select p).ToArray();
            if (t.Length != 1) return null;
            return t[0];
        }

        /// <summary>
        /// Returns null rather than an empty array when the slot holds nothing.
        /// </summary>
        public DataSet1.InventoryRow[] GetInventory(int slotNo)
        {
            if (slotNo < 0) return null;
            if (dataSet.Inventory == null || dataSet.Inventory.Rows.Count < 1) return null;
            var t = (from p in dataSet.Inventory
                     where p.Slot == slotNo
                     select p).ToArray();
            if (t.Length == 0) return null;
            return t;
        }
        /// <summary>
        /// Returns the first row matching slot, UID and VLot, or null.
        /// </summary>
        public DataSet1.InventoryRow GetInventory(int slotNo, String sid, String vlot)
        {
            var t = from p in dataSet.Inventory
                    where p.Slot == slotNo
                    && p.UID == sid
                    && p.VLot == vlot
                    select p;
            if (t == null || t.Count() == 0) return null;
            return t.First();
        }
        public DataSet1.InventoryRow[] GetInventory(String sid, String vlot)
        {
            var t = from p in dataSet.Inventory
                    where p.UID == sid
                    && p.VLot == vlot
                    select p;
            if (t == null || t.Count() == 0) return null;
            return t.ToArray();
        }

        /// <summary>
        /// Adds addQty to the matching row's Qty, so a negative value lowers it, and writes the
        /// Inventory file at once. With Qty 5 and addQty -2 the row holds 3. When no row matches,
        /// nothing changes and nothing is saved.
        /// </summary>
        public void UpdateInventoryQty(int slotNo, String sid, String vlot, int addQty)
        {
            var t = from p in dataSet.Inventory
                    where p.Slot == slotNo
                    && p.UID == sid
                    && p.VLot == vlot
                    select p;
            if (t == null || t.Count() == 0) return;
            var row = t.First();
            row.Qty = row.Qty + addQty;
            row.EndEdit();

            SaveData(eModelType.Inventory);
        }

        public DataSet1.UsersRow GetUser(String no)
        {
            var t = from p in dataSet.Users
                    where p.No == no
                    select p;
            if (t.Count() < 1) return null;
            return t.First();
        }
        /// <summary>
        /// Returns all users sorted by No, or null when there are none.
        /// </summary>
        public DataSet1.UsersRow[] GetUsers()
        {

            var t = dataSet.Users.Select("", "No");
            if (t.Length < 1) return null;

            return t as DataSet1.UsersRow[];
        }

        public DataSet1.ItemRow GetItem(String sid, String vlot)
        {
            if (dataSet.Item == null) return null;
            var items = from p in dataSet.Item where p.UID == sid && p.VLot == vlot select p;
            var arr = items.ToArray();
            if (arr.Length == 0) return null;
            return arr[0];
        }

        /// <summary>
        /// Adds a row only when no item has this UID and VLot; otherwise it returns without
        /// changing or saving anything.
        /// </summary>
        public void AddItem(String sid, String vlot, String name, int defqty)
        {
            var t = GetItem(sid, vlot);
            if (t != null) return;
            DataSet1.ItemRow i = dataSet.Item.NewItemRow();
            i.VLot = vlot;
            i.UID = sid;
            i.ItemName = name;
            i.DefQty = defqty;
            dataSet.Item.AddItemRow(i);

            SaveData(eModelType.Item);
        }

        public void UpdateItem(String sid, String vlot, String newName, int newDefqty)
        {
            var t = GetItem(sid, vlot);
            if (t == null) return;
            // Updates every row with this key, not only the first one GetItem found, then saves
            // the Item file.
            var rows = from p in dataSet.Item where p.UID == sid && p.VLot == vlot select p;

            foreach (var r in rows)
            {
                r.ItemName = newName;
                r.DefQty = newDefqty;
                r.EndEdit();
            }
            SaveData(eModelType.Item);
        }

        /// <summary>
        /// Stores VLot and Name trimmed; when the code already exists, nothing is added or saved.
        /// </summary>
        public void AddVender(String vlot, String vname)
        {
            var t = GetVender(vlot);
            if (t != null) return;
            DataSet1.VenderRow i = dataSet.Vender.NewVenderRow();
            i.VLot = vlot.Trim();
            i.Name = vname.Trim();
            dataSet.Vender.AddVenderRow(i);

            SaveData(eModelType.Vender);
        }

        public DataSet1.VenderRow GetVender(String vlot)
        {
            if (dataSet.Item == null) return null;
            var items = from p in dataSet.Vender where p.VLot == vlot select p;
            var arr = items.ToArray();
            if (arr.Length == 0) return null;
            return arr[0];
        }

        /// <summary>
        /// Renames every vender row with this code and saves the Vender file; an unknown code
        /// changes nothing.
        /// </summary>
        public void UpdateVender(String vlot, String newName)
        {
            var t = GetVender(vlot);
            if (t == null) return;
            var rows = from p in dataSet.Vender where p.VLot == vlot select p;

            foreach (var r in rows)
            {
                r.Name = newName;
                r.EndEdit();
            }
            SaveData(eModelType.Vender);
        }
    }
}
