/*
 * Buffers result records in a typed table and writes them as comma-separated text files, one per
 * day, under a subdirectory laid out as year\month\day.txt, and reads those files back. Add queues
 * rows and calls Flush once the buffer passes its limit or when asked; Flush groups rows by the
 * day of their StartTime, creates each missing file with a header through MakeFile and appends to
 * it. Getfiles lists the existing day files in a date range, and GetDatas and FindStrip parse
 * them, taking the first line not starting with ';' as the field names. getDataColumnList fixes
 * the column order that the writer and the readers share.
 */
namespace Project.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;

    public class DatabaseManager
    {
        private string LastFileName;
        /// <summary>
        /// Buffer of rows not yet written. Flush empties it after a full write, or removes only the
        /// runs already appended when an append fails.
        /// </summary>
        DataSet1.ResultDataDataTable dt;
        /// <summary>
        /// Outcome of FindStrip: None when no usable matching row was found, otherwise OK or NG
        /// from the newest such row.
        /// </summary>
        public enum eStripSearchResult
        {
            None = 0,
            OK,
            NG,
        }

        public enum eFileSearchMode
        {
            Normal = 0,
            Project,
            Model,
            MCCode,
            Barcode,
            All,
        }
        /// <summary>
        /// Flush runs once the buffer holds more than this many rows, so with 100 the 101st Add
        /// writes.
        /// </summary>
        int MaxBufferCount = 100;

        string _subDirName = string.Empty;
        /// <summary>
        /// subDirName becomes the first path segment of every day file, both where Flush writes and
        /// where Getfiles looks.
        /// </summary>
        public DatabaseManager(string subDirName, int _MaxBufferCount = 100)
        {
            LastFileName = string.Empty;
            dt = new DataSet1.ResultDataDataTable();
            MaxBufferCount = _MaxBufferCount;
            _subDirName = subDirName;
        }

        /// <summary>
        /// Stamps the row with the current time and the logged-in user. That time alone decides
        /// which day file the row goes to.
        /// </summary>
        public void Add(string Result, string lot = "", string tape = "", string memo = "", byte input = 0, byte output = 0, bool autoFlush = false)
        {
            DataSet1.ResultDataRow row = dt.NewResultDataRow();
            row.StartTime = DateTime.Now;
            row.Result = Result;
            row.Lot = lot;
            row.Memo = memo;
            row.Tape = tape;
            row.Input = input;
            row.Output = output;
            row.UserName = Pub.LoginName;
            row.UserNo = Pub.LoginNo;

            dt.AddResultDataRow(row);

            if (autoFlush || dt.Rows.Count > MaxBufferCount)
            {
                Flush();
            }
        }

        /// <summary>
        /// Copies the fields named by getDataColumnList from a row that may belong to another
        /// table. StartTime is copied too, so the source row's time picks the day file.
        /// </summary>
        public void Add(DataSet1.ResultDataRow dataRow, bool autoFlush = false)
        {
            DataSet1.ResultDataRow row = dt.NewResultDataRow();

            string[] columns = getDataColumnList();
            foreach (var column in columns)
            {
                row[column] = dataRow[column];
            }
            dt.AddResultDataRow(row);

            if (autoFlush || dt.Rows.Count > MaxBufferCount)
            {
                Flush();
            }
        }


        /// <summary>
        /// Writes a new file holding a ';Time' line and then the column names. Readers skip ';'
        /// lines, so the name line is the one they take as the header. On failure only a log entry
        /// is made, and Flush still goes on to append to the path.
        /// </summary>
        private void MakeFile(string filename)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(";Time," + DateTime.Now.ToString("yy-MM-dd HH:mm:ss"));

            string[] columns = getDataColumnList();

            for (int i = 0; i < columns.Length; i++)
            {
                if (i > 0) sb.Append(",");

                // A comma inside a column name becomes '_', so the header line splits into exactly
                // one name per column.
                sb.Append(columns[i].Replace(',', '_'));
            }
            sb.AppendLine();
            try
            {
                File.WriteAllText(filename, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                Pub.log.AddE("DBMAN:MAKEFILE:" + ex.Message);
            }
        }
        /// <summary>
        /// The fixed names always come first, followed by any other table columns in table order.
        /// FindStrip reads fields by position (0, 2, 5), so reordering this list changes what it
        /// compares.
        /// </summary>
        public string[] getDataColumnList()
        {
            string[] headers = new string[] { "StartTime", "Lot", "Tape", "Input", "Output", "Result", "Memo", "UserNo", "UserName" };
            List<string> cols = new List<string>();
            cols.AddRange(headers);
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string col = dt.Columns[i].ColumnName;
                if (headers.Contains(col)) continue;
                cols.Add(col);
            }
            return cols.ToArray();
        }
        /// <summary>
        /// Rows are written in buffer order, and each time the day path changes, the text gathered
        /// for the previous day is appended before the new day starts. Example: rows dated day 1,
        /// day 1, day 2 give one append of two lines to the day 1 file, then one append of one line
        /// to the day 2 file. A row that goes back to an earlier day after another day has started
        /// begins a second append to that earlier file.
        /// </summary>
        public void Flush()
        {
            // With nothing buffered, no file is touched.
            if (dt.Rows.Count < 1) return;

            StringBuilder sb = new StringBuilder();


            string lastFileName = string.Empty;
            // Rows taken into sb, and how many of them are already in their files.
            int taken = 0, written = 0;

            foreach (DataSet1.ResultDataRow row in dt.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached) continue;

                // Path relative to Util.CurrentPath in the form subDirName\yyyy\MM\dd; ".txt" is
                // added when the file is opened.
                string filename = string.Format(@"{3}\{0:0000}\{1:00}\{2:00}", row.StartTime.Year, row.StartTime.Month, row.StartTime.Day, _subDirName);
                if (lastFileName != filename)
                {
                    if (lastFileName != "" && sb.Length > 0)
                    {
                        FileInfo fileInfo = new FileInfo(Util.CurrentPath + lastFileName + ".txt");
                        if (!fileInfo.Directory.Exists) fileInfo.Directory.Create();

                        if (!fileInfo.Exists)
                        {
                            MakeFile(fileInfo.FullName);
                        }

                        try
                        {
                            File.AppendAllText(fileInfo.FullName, sb.ToString(), Encoding.UTF8);
                        }
                        catch (Exception ex)
                        {
                            Pub.log.AddE("DBMAN:FLUSH:" + ex.Message);
                            // On failure the failed run and the rows after it are kept for the
                            // next Flush; the runs already appended leave the buffer.
                            for (int i = 0; i < written; i++) dt.Rows.RemoveAt(0);
                            return;
                        }
                        // Counts every row taken so far, including the run just appended, as
                        // written, so a later failure removes them from the buffer.
                        written = taken;
                        Pub.log.Add("DATABASE", string.Format("◆ Data Saved : {0}", fileInfo.Name), true);
                    }
                    sb.Clear();
                    lastFileName = filename;
                }

                //주의 : Column의 순서가 지켜지지 않는 경우 파일 파싱 시 오류 발생
                string[] columns = getDataColumnList();
                // The first column, StartTime, is written in its plain ToString form, which
                // FindStrip parses back with DateTime.TryParse. Later DateTime columns use the
                // fixed yyyy-MM-dd HH:mm:ss format.
                sb.Append(row[columns[0]].ToString());
                for (int i = 1; i < columns.Length; i++)
                {
                    // A value holding a comma is wrapped in double quotes so the readers' split
                    // keeps it as one field. For example, a Memo of a,b is written as "a,b".
                    if (dt.Columns[columns[i]].DataType == typeof(DateTime))
                        sb.Append("," + ((DateTime)row[columns[i]]).ToString("yyyy-MM-dd HH:mm:ss"));
                    else
                        sb.Append("," + (row[columns[i]].ToString().Contains(",") ? "\"" + row[columns[i]] + "\"" : row[columns[i]].ToString()));
                }

                sb.AppendLine();
                taken++;
            }

            // Appends the last day's run, which the loop leaves in sb because no later day change
            // writes it.
            if (lastFileName != "" && sb.Length > 0)
            {
                FileInfo fileInfo = new FileInfo(Util.CurrentPath + lastFileName + ".txt");
                if (!fileInfo.Directory.Exists) fileInfo.Directory.Create();

                if (!fileInfo.Exists)
                {
                    MakeFile(fileInfo.FullName);
                }

                try
                {
                    File.AppendAllText(fileInfo.FullName, sb.ToString(), Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    Pub.log.AddE("DBMAN:FLUSH:" + ex.Message);
                    for (int i = 0; i < written; i++) dt.Rows.RemoveAt(0);
                    return;
                }
                Pub.log.Add("DATABASE", string.Format("◆ Data Saved : {0}", fileInfo.Name), true);
            }


            sb.Clear();
            //모두 저장했으면 Flush
            dt.Clear();
            // Reached only after every append succeeded. AcceptChanges after Clear leaves the
            // emptied buffer with no pending changes.
            dt.AcceptChanges();

        }


        /// <summary>
        /// 지정한 파일들에서 결과 데이터를 읽어옴
        /// </summary>
        /// <param name="files">읽을 결과 파일 목록</param>
        public DataSet1.ResultDataDataTable GetDatas(List<FileInfo> files)
        {
            // A fresh table for the result. This local hides the buffer field, so reading never
            // touches pending rows.
            DataSet1.ResultDataDataTable dt = new DataSet1.ResultDataDataTable();

            StringBuilder sbb = new StringBuilder();

            foreach (FileInfo file in files)
            {
                List<string> fieldsNames = new List<string>();

                // FileShare.ReadWrite lets the file be read while it is open for writing
                // elsewhere, such as during a Flush append.
                FileStream fs = new FileStream(file.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
                StreamReader sr = new StreamReader(fs, Encoding.ASCII);

                int index = 0;
                // Peek returns -1 at the end of the stream, which ends the loop.
                while (sr.Peek() > 0)
                {
                    string line = sr.ReadLine();
                    index++;
                    // Blank lines and ';' lines, such as MakeFile's time line, are skipped.
                    if (line.isEmpty() || line.StartsWith(";")) continue;

                    // A field written in quotes keeps its commas.
                    string[] splitLine = System.Text.RegularExpressions.Regex.Split(line, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(t => t.Trim('"')).ToArray();

                    // The first remaining line of each file supplies the field names, so each file
                    // is mapped by its own header.
                    if (fieldsNames.Count < 1)
                    {
                        foreach (string fieldname in splitLine) fieldsNames.Add(fieldname);
                    }
                    else
                    {
                        DataSet1.ResultDataRow newRow = dt.NewResultDataRow();
                        // Each value is stored by field name. A name missing from the table, a
                        // value that does not convert, or more values than names throws and is
                        // swallowed, leaving that column at its default.
                        for (int i = 0; i < splitLine.Length; i++)
                        {
                            try
                            {
                                if (fieldsNames[i].ToLower() == "idx") continue;
                                newRow[fieldsNames[i]] = splitLine[i];
                            }
                            catch
                            {
                            }
                        }
                        dt.AddResultDataRow(newRow);
                    }

                }

                sr.Close();
                sr.Dispose();
                fs.Close();
                fs.Dispose();

            }
            // Rows come back Unchanged, so the table reports no pending changes.
            dt.AcceptChanges();
            if (sbb.Length > 0)
            {
                Util.MsgE(sbb.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Looks up strip in the Tape field (position 2) and returns the Result (position 5) of the
        /// newest matching row that is not FAIL.
        /// </summary>
        public eStripSearchResult FindStrip(List<FileInfo> files, string strip)
        {
            eStripSearchResult result = eStripSearchResult.None;

            StringBuilder sbb = new StringBuilder();
            DateTime maxTime = DateTime.Parse("1982-11-23");
            string ret = string.Empty;

            // Full paths end in yyyy\MM\dd.txt, so descending order visits the newest day first.
            foreach (FileInfo file in files.OrderByDescending(t => t.FullName))
            {
                bool isFinded_in_file = false;

                List<string> fieldsNames = new List<string>();

                FileStream fs = new FileStream(file.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);
                StreamReader sr = new StreamReader(fs, Encoding.ASCII);

                int index = 0;
                while (sr.Peek() > 0)
                {
                    string line = sr.ReadLine();
                    index++;
                    if (line.isEmpty() || line.StartsWith(";")) continue;

                    // Splits only on commas followed by an even number of quote characters up to
                    // the end of the line, that is, commas outside quotes. The line x,"a,b",y
                    // gives x, a,b and y once the quotes are trimmed.
                    string[] splitLine = System.Text.RegularExpressions.Regex.Split(line, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(t => t.Trim('"')).ToArray();

                    if (fieldsNames.Count < 1)
                    {
                        foreach (string fieldname in splitLine) fieldsNames.Add(fieldname);
                    }
                    else
                    {
                        if (splitLine[2] != strip)
                        {
                            continue;
                        }
                        // A row whose first field does not parse as a time is ignored.
                        if (DateTime.TryParse(splitLine[0], out DateTime dt))
                        {
                            ret = splitLine[5];

                            // FAIL in any letter case is skipped entirely, so an older OK or NG
                            // can still decide the result.
                            if (ret.ToUpper() != "FAIL")
                            {
                                if (dt > maxTime)
                                {
                                    maxTime = dt;
                                    // A newer non-FAIL row whose result is neither OK nor NG moves
                                    // maxTime forward but keeps the earlier result value.
                                    if (ret == "OK") result = eStripSearchResult.OK;
                                    else if (ret == "NG") result = eStripSearchResult.NG;
                                }
                                isFinded_in_file = true;
                            }

                        }
                    }

                }

                sr.Close();
                sr.Dispose();
                fs.Close();
                fs.Dispose();

                // Stops after the first file, newest first, that had any non-FAIL match. Older
                // files are not read.
                if (isFinded_in_file)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the existing day files from sdate through edate in date order, using the same
        /// subDirName\yyyy\MM\dd.txt layout that Flush writes.
        /// </summary>
        public List<FileInfo> Getfiles(DateTime sdate, DateTime edate)
        {
            List<FileInfo> files = new List<FileInfo>();

            string spDate = sdate.ToShortDateString();
            string epDate = edate.ToString("yyyy-MM-dd");

            int syear = sdate.Year;
            int eyear = edate.Year;
            int smonth = sdate.Month;
            int emonth = edate.Month;
            int sday = sdate.Day;
            int eday = edate.Day;
            bool stop = false;
            for (int year = syear; year <= eyear; year++)
            {
                for (int month = 1; month <= 12; month++)
                {
                    // Every month is tried with days 1 to 31. A name for a day the month lacks,
                    // such as day 31 of a 30-day month, matches no file and is passed over.
                    for (int day = 1; day <= 31; day++)
                    {
                        string filename = string.Format("{0:0000}-{1:00}-{2:00}", year, month, day);
                        // The end test runs before the start-date skips, and the end day's file is
                        // still added before the loops break, so edate is inclusive.
                        if (epDate == filename) stop = true;
                        if (year == syear && month < smonth) continue;

                        if (year == syear && month == smonth && day < sday) continue;

                        FileInfo fileInfo = new FileInfo(Util.CurrentPath + _subDirName + "\\" + filename.Replace("-", "\\") + ".txt");
                        if (fileInfo.Exists) files.Add(fileInfo);

                        if (stop) break;
                    }

                    if (stop) break;
                }
                if (stop)
                    break;
            }

            return files;
        }
    }
}
