/*
 * Keeps two tables of a typed DataSet, Users and Model, in CSV files under a Model folder and
 * answers lookups on them. Load clears the data set and has LoadData fill each table from its
 * file. Save commits pending changes and has SaveData rewrite each file. Both sides share one
 * layout: a 'ver' line first, then a header line and data lines that each begin with a comma, so
 * the first split field is always empty. The unread set links the two paths, and the Get methods
 * read only the rows already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using priteVex;
namespace Project.Manager
{
    public class ModelManager
    {
        /// <summary>
        /// Each value is an index into fn, and its name is the name of a table in dataSet, so the
        /// order must follow fn and the names must match the tables.
        /// </summary>
        public enum eModelType
        {
            Users, Model
        }
        public DataSet1 dataSet;
        /// <summary>
        /// File paths indexed by (int)eModelType: 0 is Users.csv and 1 is Model.csv.
        /// </summary>
        string[] fn;
        // Tables whose file exists but could not be read. SaveData leaves those files as they are,
        // so the empty table never replaces them.
        HashSet<eModelType> unread = new HashSet<eModelType>();
        public ModelManager()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "Model";
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            fn = new string[] {
                path + "\\Users.csv",
                path + "\\Model.csv"
            };
            dataSet = new DataSet1();
        }
        public void LoadData(eModelType model)
        {
            string fileName = fn[(int)model];
            int nLine = 0;
            string buffer = string.Empty;
            Pub.log.Add("ModelData Load : " + model.ToString() + "fn=" + fileName, true);
            FileInfo fi = new FileInfo(fileName);
            // A missing file only logs and returns, so the table keeps the rows it had. The model
            // is not added to unread either, so a later save creates the file.
            if (!fi.Exists)
            {
                Pub.log.AddE(string.Format("▣ No Data", model));
                return;
            }
            nLine = 0;
            try
            {
                buffer = File.ReadAllText(fi.FullName, Encoding.Default);
                unread.Remove(model);
            }
            catch (Exception ex)
            {
                buffer = string.Empty;
                unread.Add(model);
                Pub.log.AddE(string.Format("ItemData Error File={0},Message={1}", fileName, ex.Message));
                return;
            }
            List<string> fieldList = new List<string>();
            // Column names of the target table; a header name not found here (compared
            // case-sensitively) is ignored.
            foreach (DataColumn dc in dataSet.Tables[model.ToString()].Columns)
                fieldList.Add(dc.ColumnName);
            List<string> headerList = new List<string>();
            // Splits on '\n' and strips the leftover '\r' below, so LF and CRLF endings both
            // read line by line.
            foreach (string lines in buffer.Split('\n'))
            {
                nLine++;
                string items = lines.Replace("\r", "").Replace("\n", "");
                // Skips blank lines and the 'ver,:' line that SaveData writes first.
                if (items.Trim() == "" || items.StartsWith("ver")) continue;
                // A field written in quotes keeps its commas.
                string[] itemsA = System.Text.RegularExpressions.Regex.Split(items, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(t => t.Trim('"')).ToArray();
                // The first line left after the skip is taken as the header. Empty names, such as
                // the one before SaveData's leading comma, are dropped, so headerList[0] is the
                // first real column.
                if (headerList.Count < 1)
                {
                    foreach (string sh in itemsA)
                    {
                        if (sh.isEmpty()) continue;
                        headerList.Add(sh);
                    }
                    continue;
                }
                DataRow row = dataSet.Tables[model.ToString()].NewRow();
                for (int n = 0; n < headerList.Count; n++)
                {
                    try
                    {
                        // Columns the table lacks are skipped, and so is IDX in any letter case,
                        // so idx is never read from the file.
                        if (fieldList.IndexOf(headerList[n]) == -1)
                        {
                            continue;
                        }
                        else if (headerList[n].ToUpper() == "IDX")
                        {
                            continue;
                        }
                        // Data lines also begin with a comma, so itemsA[0] is empty and the value
                        // for headerList[n] sits at n + 1. For the header ,No,Name,Memo and the
                        // line ,7,A,x, the value 7 goes into No. A short line, or a value the
                        // column type cannot take, throws here; the error is logged and the loop
                        // moves on to the next field.
                        row[headerList[n]] = itemsA[n + 1];
                    }
                    catch (Exception ex)
                    {
                        Pub.log.AddE("Item Load Error:" + ex.Message);
                    }
                }
                try
                {
                    // A row from NewRow is Detached until it is added, so the first branch is the
                    // one taken for each line. A failed Add is logged and that line is dropped.
                    if (row.RowState == System.Data.DataRowState.Detached)
                        dataSet.Tables[model.ToString()].Rows.Add(row);
                    else if (row.RowState == System.Data.DataRowState.Deleted)
                    {
                    }
                    else
                        row.EndEdit();
                }
                catch (Exception ex)
                {
                    Pub.log.AddE("Load Item file" + ex.Message);
                }
            }
            // Marks the loaded rows Unchanged so they don't count as pending edits.
            dataSet.AcceptChanges();
        }
        public void Load()
        {
            // Clear empties every table before reading, so a reload replaces rows instead of
            // adding to them.
            if (dataSet == null)
                dataSet = new DataSet1();
            else
                dataSet.Clear();
            LoadData(eModelType.Users);
            LoadData(eModelType.Model);
            dataSet.AcceptChanges();
            StringBuilder sb = new StringBuilder();
            sb.Append("model data list");
            for (int n = 0; n < dataSet.Tables.Count; n++)
            {
                DataTable dt = dataSet.Tables[n];
                // The summary lists the row count of each table except one named resultdata, in
                // any letter case.
                if (dt.TableName.ToLower() == "resultdata")
                {
                }
                else
                    sb.AppendLine(dt.TableName + " : " + dt.Rows.Count.ToString() + "건");
            }
            Pub.log.AddI(sb.ToString());
        }
        public void Save()
        {
            // Committing first removes rows marked deleted and makes edits current, so the files
            // hold the data as it stands now.
            dataSet.AcceptChanges();
            DirectoryInfo di = new DirectoryInfo(Util.CurrentPath + "\\Model");
            if (!di.Exists) di.Create();
            SaveData(eModelType.Users);
            SaveData(eModelType.Model);
        }
        public void SaveData(eModelType model)
        {
            if (unread.Contains(model))
            {
                Util.MsgE("Save Error\r\n" + fn[(int)model] + " was not read");
                Pub.log.AddE("Save Error :: " + fn[(int)model] + " was not read");
                return;
            }
            StringBuilder sb = new StringBuilder();
            // Begins with 'ver', which LoadData skips.
            sb.AppendLine("ver,:" + model.ToString());
            List<string> headerList = new List<string>();
            // These are the fixed leading columns for each table. Each name must be a column of
            // the table, since row[hdrName] below throws on an unknown name.
            if (model == eModelType.Users)
            {
                headerList.AddRange(new string[] { "No", "Name", "Memo" });
            }
            else if (model == eModelType.Model)
            {
                headerList.AddRange(new string[] { "Group","Asset"});
            }
            List<string> headerStrList = new List<string>();
            foreach (DataColumn dc in dataSet.Tables[model.ToString()].Columns)
            {
                string fName = dc.ColumnName.ToLower();
                // The other columns follow in name order, leaving out idx (any case), names
                // starting with '_' and names already listed. For Users with extra columns B and
                // A, the header is ,No,Name,Memo,A,B.
                if (fName == "idx" || fName.StartsWith("_")) continue;
                if (headerList.IndexOf(dc.ColumnName) >= 0) continue;
                headerStrList.Add(dc.ColumnName);
            }
            var Leader = headerStrList.OrderBy(t => t);
            headerList.AddRange(Leader);
            foreach (string sh in headerList)
            {
                string hdrName = sh;
                // Each name is prefixed by a comma, which gives the leading comma LoadData
                // expects.
                sb.Append("," + hdrName);
            }
            sb.AppendLine();
            DataTable dt = dataSet.Tables[model.ToString()];
            // Rows are written in idx order.
            DataRow[] rows = dt.Select("", "idx");
            foreach (DataRow row in rows)
            {
                foreach (string sh in headerList)
                {
                    string hdrName = sh;
                    sb.Append(",");
                    // A value with a comma is written in quotes, which LoadData reads as one field.
                    if (row[hdrName] != DBNull.Value)
                        sb.Append(row[hdrName].ToString().Contains(",") ? "\"" + row[hdrName] + "\"" : row[hdrName].ToString());
                    else
                    {
                        // A null in a numeric column is written as 0, and in a bool column as
                        // False, so the field reads back as a value of that type. Columns of any
                        // other type get an empty field.
                        if ((dt.Columns[hdrName].DataType == typeof(double) || dt.Columns[hdrName].DataType == typeof(int) ||
                            dt.Columns[hdrName].DataType == typeof(UInt32) || dt.Columns[hdrName].DataType == typeof(float) ||
                            dt.Columns[hdrName].DataType == typeof(byte) || dt.Columns[hdrName].DataType == typeof(bool) ||
                            dt.Columns[hdrName].DataType == typeof(short) || dt.Columns[hdrName].DataType == typeof(ushort)))
                        {
                            if (dt.Columns[hdrName].DataType == typeof(bool))
                                sb.Append("False");
                            else
                                sb.Append("0");
                        }
                        else
                            sb.Append("");
                    }
                }
                sb.AppendLine();
            }
            try
            {
                // A write failure is shown and logged, and nothing is thrown to the caller.
                File.WriteAllText(fn[(int)model], sb.ToString(), Encoding.Default);
                Pub.log.AddAT("Save " + model.ToString() + " Parameter - OK");
            }
            catch (Exception ex)
            {
                Util.MsgE("Save Error\r\n" + ex.Message);
                Pub.log.AddE("Save Error :: " + ex.Message);
            }
        }
        public DataSet1.UsersRow GetUser(string no)
        {
            // Returns the first user whose No matches, or null.
            var srt = dataSet.Users.Where(t => t.No == no);
            if (srt.Count() < 1) return null;
            return srt.First();
        }
        public DataSet1.UsersRow[] GetUsers()
        {
            // Rows are sorted by No. When there are no users the method returns null rather than
            // an empty array.
            DataRow[] r = dataSet.Users.Select("", "No");
            if (r.Length < 1) return null;
            return r as DataSet1.UsersRow[];
        }
        public DataSet1.ModelRow GetModel(string qrData)
        {
            if (qrData.isEmpty()) return null;
            if (dataSet.Model == null || dataSet.Model.Rows.Count < 1) return null;
            var rows =  dataSet.Model.Where(t => t.QRCode == qrData).ToArray();
            // A QR code that matches no row, or more than one row, gives null, so a duplicate code
            // never picks one of its rows.
            if (rows.Length != 1) return null;
            return rows[0];
        }
        public sModelInfo GetModelInfo(string qrData)
        {
            // Always returns a value; when GetModel gives null, the fields stay as Clear left
            // them.
            var info = new sModelInfo();
            info.Clear();
            var model = GetModel(qrData);
            if(model != null)
            {
                info.Group = model.Group;
                info.QRCode = model.QRCode;
                info.QRx = model.QRx;
                info.QRy = model.QRy;
                info.Asset = model.Asset;
                info.Memo = model.Memo;
            }
            return info;
        }
    }
}
