/*
 * Keeps a table of model records keyed by tag barcode, loaded from and saved to one
 * comma-separated text file. Load clears the data set and calls LoadModel, which maps each line to
 * columns by the file's header names; Save writes the table back through SaveModel in sorted
 * column and row order. The unread flag links the two: a file that exists but failed to read
 * blocks saving. The lookup, add and delete methods change only the in-memory table, so changes
 * reach the file only when Save runs.
 */
namespace Project.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Teach 파일 Load/Save를 관리해 주는 파일
    /// </summary>
    public class ModelManager
    {
        /// <summary>
        /// Holds the Model table. Load replaces its contents, and every lookup reads it.
        /// </summary>
        public DataSet1 dataSet;
        /// <summary>
        /// fnModel is the path that LoadModel reads and SaveModel writes.
        /// </summary>
        public ModelManager(string fnModel)
        {
            fn_Model = fnModel;
            dataSet = new DataSet1();
        }
        #region --> Field  "File Name" / Model Count

        private string fn_Model;
        // Set while the file exists but could not be read. SaveModel then leaves the file as it is,
        // so the empty table never replaces it.
        private bool unread;
        #endregion

        #region --> 기본 Model 영역
        /// <summary>
        /// A missing file is only logged; the table stays empty and unread is left as it was.
        /// </summary>
        public void LoadModel()
        {
            string filename = fn_Model;
            int i = 0;
            string strTextLine = string.Empty;
            string[] splitText;

            var fiModel = new FileInfo(filename);
            if (!fiModel.Exists)
            {
                Pub.log.AddE("▣ No Load Model-Data)");
                return;
            }
            i = 0;
            try
            {
                strTextLine = File.ReadAllText(fiModel.FullName, Encoding.Default);
                unread = false;
            }
            catch (Exception ex)
            {
                unread = true;
                Pub.log.AddE(string.Format("ModelData Error File={0},Message={1}", filename, ex.Message));
                return;
            }
            List<string> cols = new List<string>();
            foreach (DataColumn c in dataSet.Model.Columns) cols.Add(c.ColumnName);

            List<string> headers = new List<string>();


            // Lines are split on LF and any CR is stripped, so CRLF and LF files both read line by
            // line.
            foreach (var s in strTextLine.Split('\n'))
            {
                i++;
                string text = s.Replace("\r", "").Replace("\n", "");
                // Blank lines are skipped, and so are lines starting with ver, such as the ver
                // line SaveModel writes first.
                if (text.Trim() == "" || text.StartsWith("ver"))
                {
                    continue;
                }
                splitText = text.Split(',');

                // The first remaining line gives the header names, with empty names dropped.
                if (headers.Count < 1)
                {
                    foreach (string line in splitText)
                    {
                        if (line.isEmpty()) continue;
                        headers.Add(line);
                    }
                }
                else
                {
                    DataSet1.ModelRow newRow = dataSet.Model.NewModelRow();


                    // Values go by header name, so column order in the file does not matter.
                    // Headers unknown to the table and IDX are skipped, and a value that is
                    // missing or fails to convert is logged and left unset.
                    for (int index = 0; index < headers.Count; index++)
                    {
                        try
                        {
                            if (cols.IndexOf(headers[index]) == -1) continue;
                            if (headers[index].ToUpper() == "IDX") continue;
                            newRow[headers[index]] = splitText[index];
                        }
                        catch (Exception ex)
                        {
                            Pub.log.AddE("McData Load Error:" + ex.Message);
                        }
                    }
                    // A row without a TagBarcode is dropped, since every lookup keys on it.
                    if (newRow.TagBarcode.isEmpty()) continue;

                    try
                    {
                        // NewModelRow yields a Detached row, so it is added here. An add that
                        // throws is logged, and that row is not kept.
                        if (newRow.RowState == DataRowState.Detached)
                            dataSet.Model.AddModelRow(newRow); //DataRow가 detached상태일경우만 DataRow를 RowCollection에 Add함
                        else if (newRow.RowState != DataRowState.Deleted)
                            newRow.EndEdit();
                    }
                    catch (Exception ex)
                    {
                        Pub.log.AddE("Load McData file" + ex.Message);
                    }
                }
            }
            // Rows loaded from the file carry no pending changes.
            dataSet.Model.AcceptChanges();
        }
        #endregion

        public void Load()
        {
            // Clearing keeps the same DataSet1 instance for any code already holding dataSet.
            if (dataSet == null) dataSet = new DataSet1();
            else dataSet.Clear();

            LoadModel();

            dataSet.AcceptChanges();

            int modelCount = dataSet.Model.Rows.Count;
            Pub.log.AddI(string.Format("※ Model Manager : {0}", modelCount));

        }


        /// <summary>
        /// Creates the Model folder under Util.CurrentPath before writing. The file written is
        /// still fn_Model as given.
        /// </summary>
        public void Save()
        {
            dataSet.AcceptChanges();
            DirectoryInfo FidRoot = new DirectoryInfo(Util.CurrentPath + "\\Model");
            if (!FidRoot.Exists) FidRoot.Create();
            SaveModel();
        }

        #region // Model 영역
        public void SaveModel()
        {
            if (unread)
            {
                Util.MsgE("MCData Model Save Error\r\n" + fn_Model + " was not read");
                Pub.log.AddE("MCData Model Save Error :: " + fn_Model + " was not read");
                return;
            }
            StringBuilder sb = new StringBuilder();

            // The file starts with the ver line that LoadModel skips, then TagBarcode and
            // TapeBarcode, then the other columns sorted by name, with idx left out.
            sb.AppendLine("ver,:1");
            sb.Append("TagBarcode,TapeBarcode");
            List<string> headers = new List<string>();

            foreach (DataColumn dc in dataSet.Model.Columns)
            {
                var columnName = dc.ColumnName.ToLower();
                if (columnName == "tagbarcode" || columnName == "tapebarcode" || columnName == "idx") continue;
                headers.Add(dc.ColumnName);
            }

            var sortedHeaders = headers.OrderBy(t => t);
            foreach (string header in sortedHeaders)
                sb.Append("," + header);
            sb.AppendLine();
            // Only rows with a TagBarcode are written, ordered by tag barcode and then tape
            // barcode.
            foreach (DataRow dr in dataSet.Model.Select("isnull(TagBarcode,'') <> ''", "tagbarcode,tapebarcode"))
            {
                DataSet1.ModelRow mr = dr as DataSet1.ModelRow;
                sb.Append(mr.TagBarcode + "," + mr.TapeBarcode);
                var headers1 = headers.OrderBy(t => t);
                foreach (string header in headers1)
                {
                    sb.Append(",");
                    // A null field is written as False for bool columns and 0 for every other
                    // type, so each line has one value per header.
                    if (mr[header] != DBNull.Value)
                        sb.Append(mr[header].ToString());
                    else
                    {
                        if (dataSet.Model.Columns[header].DataType == typeof(double) ||
                            dataSet.Model.Columns[header].DataType == typeof(int) ||
                            dataSet.Model.Columns[header].DataType == typeof(uint) ||
                            dataSet.Model.Columns[header].DataType == typeof(float) ||
                            dataSet.Model.Columns[header].DataType == typeof(byte) ||
                            dataSet.Model.Columns[header].DataType == typeof(short) ||
                            dataSet.Model.Columns[header].DataType == typeof(ushort)
                            )
                            sb.Append("0");
                        else if (dataSet.Model.Columns[header].DataType == typeof(bool))
                            sb.Append("False");
                        else
                            sb.Append("0");
                    }
                }
                sb.AppendLine();
            }
            try
            {
                // Overwrites the whole file. A write error is shown and logged, and the table
                // stays as it is.
                File.WriteAllText(fn_Model, sb.ToString(), Encoding.Default);
                Pub.log.AddAT("Save Model Parameter - OK");
            }
            catch (Exception ex)
            {
                Util.MsgE("MCData Model Save Error\r\n" + ex.Message);
                Pub.log.AddE("MCData Model Save Error :: " + ex.Message);
            }
        }

        /// <summary>
        /// tag barcode검색
        /// </summary>
        /// <param name="tagBcd">tag barcode</param>
        /// <returns></returns>
        public DataSet1.ModelRow GetModelData(string tagBcd)
        {
            if (tagBcd.isEmpty()) return null;
            if (dataSet.Model == null || dataSet.Model.Rows.Count < 1) return null;
            // A row is returned only for exactly one match; no match and several matches both give
            // null.
            var result = dataSet.Model.Where(t => t.TagBarcode == tagBcd).ToArray();
            if (result.Length != 1) return null;
            return result[0];
        }

        /// <summary>
        /// The same lookup as GetModelData, run on a table the caller passes in.
        /// </summary>
        public DataSet1.ModelRow GetMcData(DataSet1.ModelDataTable srcTable, string tagBcd)
        {
            if (tagBcd.isEmpty()) return null;
            if (srcTable == null || srcTable.Rows.Count < 1) return null;
            var result = srcTable.Where(t => t.TagBarcode == tagBcd).ToArray();
            if (result.Length != 1) return null;
            return result[0];
        }

        /// <summary>
        /// Counts rows whose tagbarcode is neither null nor empty.
        /// </summary>
        public int GetMoelCount { get => dataSet.Model.Select("isnull(tagbarcode,'') <> '' ").Length; }

        /// <summary>
        /// modelTable에 입력
        /// </summary>
        /// <param name="data">입력할 model data</param>
        /// <returns></returns>
        public bool AddMcData(DataSet1.ModelRow data)
        {
            // Rejects a blank or whitespace-only TagBarcode, and any TagBarcode that GetModelData
            // already finds in the table.
            if (data.TagBarcode.Trim() == "") return false;
            DataSet1.ModelRow mr = GetModelData(data.TagBarcode);

            if (mr != null) return false;
            dataSet.Model.AddModelRow(data);
            return true;

        }

        /// <summary>
        /// 메인 데이터 테이블에서 지정한 tag barcode를 갖는 Row삭제(차후 저장시 저장되지 않음)
        /// </summary>
        /// <param name="_mccode">삭제 대상 tag barcode</param>
        /// <returns></returns>
        public bool DeleteMcData(string _mccode)
        {
            DataSet1.ModelRow mr = GetModelData(_mccode);
            if (mr == null) return false;
            // RemoveModelRow takes the row out of the table at once, so SaveModel no longer sees
            // it.
            dataSet.Model.RemoveModelRow(mr);
            return true;
        }

        #endregion

    }
}
