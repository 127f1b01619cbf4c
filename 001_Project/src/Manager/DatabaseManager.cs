/*
 * Buffers result rows in memory and stores them as comma-separated text, one file per day of each
 * row's JobStart, under Util.CurrentPath and a subfolder given at construction. Add copies rows
 * into the buffer and calls Flush when the buffer grows past its limit. Flush groups rows by day,
 * creates each file with a time line and header through MakeFile, and appends the lines. Getfiles
 * lists the existing day files in a date range; GetDatas loads them into a fresh table by header
 * name, and FindStrip scans them newest first for one strip's latest non-FAIL result.
 */
namespace Project.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;

    public partial class DatabaseManager
    {
        private string LastFileName;
        /// <summary>
        /// Rows waiting to be written; Add fills it and a fully successful Flush empties it.
        /// </summary>
        private DataSet1.ResultDataDataTable dt;
        /// <summary>
        /// Add flushes once the buffer holds more than this many rows, so with 100 the flush
        /// happens on the 101st row.
        /// </summary>
        private int MaxBufferCount = 100;
        /// <summary>
        /// First folder level under Util.CurrentPath, used both for writing and for locating day
        /// files.
        /// </summary>
        private string _subDirName = string.Empty;

        public enum eFileSearchMode
        {
            Normal,
            Project,
            Model,
            MCCode,
            Barcode,
            All
        }


        /// <summary>
        /// None means no record for the strip decided the result.
        /// </summary>
        public enum eStripSearchResult
        {
            None,
            OK,
            NG
        }

        public DatabaseManager(string subDirName, int _MaxBufferCount = 100)
        {
            LastFileName = string.Empty;
            dt = new DataSet1.ResultDataDataTable();
            MaxBufferCount = _MaxBufferCount;
            _subDirName = subDirName;
            
        }

        /// <summary>
        /// Copies by name only the columns from getDataColumnList, so idx is not copied, and the
        /// source row must expose every other named column.
        /// </summary>
        public void Add(DataSet1.ResultDataRow dataRow, bool autoFlush = false)
        {
            DataSet1.ResultDataRow dr = dt.NewResultDataRow();


            string[] sdata = getDataColumnList();
            foreach (string _sdata in sdata)
            {
                dr[_sdata] = dataRow[_sdata];
            }

            dt.AddResultDataRow(dr); 
            if (autoFlush || dt.Rows.Count > MaxBufferCount)
            {   
                this.Flush();
            }

        }

        /// <summary>
        /// 지정한 이름으로 CSV 파일을 만들고 칼럼을 생성한다.
        /// </summary>
        /// <param name="filename"></param>
        private void MakeFile(string filename)
        {
            // The first line starts with ';', which GetDatas and FindStrip skip, so the creation
            // time is never taken as the header; the column names form the second line.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(";Time," + DateTime.Now.ToString("yy-MM-dd HH:mm:ss"));
            string[] colData = this.getDataColumnList();
            for (int i = 0; i < colData.Length; i++)
            {
                if (i > 0) sb.Append(",");
                // Commas in column names become underscores so the header splits into as many
                // fields as the data lines.
                sb.Append(colData[i].Replace(',', '_'));
            }

            sb.AppendLine("");

            try
            {

                File.WriteAllText(filename, sb.ToString(), Encoding.UTF8);
            }
            catch (Exception e)
            {
                // A failure here is only logged; Flush still tries to append to the file
                // afterwards.
                Pub.log.AddE("DBMAN:MAKEFILE:" + e.Message);
                return;
            }
        }

        /// <summary>
        /// 출력해야 할 데이터가 가진 열 정보를 반환한다.
        /// 단, idx 열은 출력하지 않는다.
        /// </summary>
        /// <returns></returns>
        public string[] getDataColumnList()
        {
            // Always empty, so only the idx test below drops a column. Names keep the table's
            // column order, which fixes the field order of every written line.
            string[] exceptColumns = new string[0];
            List<string> ListCols = new List<string>();

            ListCols.AddRange(exceptColumns);

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string colname = dt.Columns[i].ColumnName;
                if (exceptColumns.Contains(colname))
                {
                    continue;
                }
                // Compared lower-cased, so IDX or Idx is dropped too.
                if (colname.ToLower() == "idx")
                {
                    continue;
                }
                ListCols.Add(colname);
            }
            return ListCols.ToArray();
        }



        /// <summary>
        /// 현재 담겨져있는 데이터를 날짜별로 묶어 CSV 파일로 저장한다.
        /// 다른날짜에 대해 최초 1건을 받으면 지정한 폴더에 파일을 생성하고 데이터를 추가한다.
        /// 추가 되는 데이터들이 당일자가 아닌경우 이전 날짜에 대해서도 파일을 보유하고 각각의 파일을 순차 생성한다.
        /// </summary>
        public void Flush()
        {
            // An empty buffer writes nothing, not even a new file.
            if (dt.Rows.Count < 1) return;

            StringBuilder sb = new StringBuilder();
            string lastDateString = string.Empty;
            // Rows taken into sb, and how many of them are already in their files.
            int taken = 0, written = 0;


            foreach (DataSet1.ResultDataRow dr in dt.Rows)
            {

                if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
                {
                    continue;
                }
                   
                // Key of the form {sub}\yyyy\MM\dd, zero-padded so month 3 gives 03. It doubles as
                // the relative file path, so all rows of one day go to one file.
                string currDateString = string.Format(@"{3}\{0:0000}\{1:00}\{2:00}", dr.JobStart.Year, dr.JobStart.Month, dr.JobStart.Day, _subDirName);
                
                #region 이전 작업인지 파악한다.
                // A group ends whenever the day differs from the previous row. Rows of days A, B,
                // A therefore give three appends, and the last one goes to A's file again.
                if (lastDateString != currDateString)
                {
                    #region Process - 이전 작업을 파일에 쓴다.
                    // Nothing is written on the first row, while lastDateString is still empty.
                    if (lastDateString != "" && sb.Length > 0)
                    {
                        FileInfo fi = new FileInfo(Util.CurrentPath + lastDateString + ".txt");
                        if (!fi.Directory.Exists) fi.Directory.Create();
                        // A new file gets its time line and header before the first append.
                        if (!fi.Exists) this.MakeFile(fi.FullName);
                        try
                        {
                            File.AppendAllText(fi.FullName, sb.ToString(), Encoding.UTF8);
                        }
                        catch (Exception e)
                        {
                            Pub.log.AddE("DBMAN:FLUSH:" + e.Message);
                            // The rows of the failed group and after it stay in the buffer for the
                            // next flush; the groups already appended leave it.
                            for (int i = 0; i < written; i++) dt.Rows.RemoveAt(0);
                            return;
                        }
                        // At this point taken still excludes the current row, so written counts
                        // the rows of all groups appended so far. Example: groups of 3 and 2 rows
                        // where the second append fails give written = 3, so three rows leave the
                        // buffer and two stay.
                        written = taken;

                        Pub.log.Add("DATABASE", string.Format("◆ Data Saved : {0}", fi.Name), true);
                    }

                    #endregion

                    sb.Clear();
                    lastDateString = currDateString;
                }
                #endregion
                #region Process - 현재값 처리
                // The first field is written with plain ToString, without the date format or
                // quoting used for the later fields.
                string[] colData = this.getDataColumnList();
                sb.Append(dr[colData[0]].ToString());
                
                for (int i = 1; i < colData.Length; i++)
                {
                    DataColumn dataColumn = dt.Columns[colData[i]];
                    if (dataColumn.DataType == typeof(DateTime))
                        sb.Append("," + ((DateTime)dr[colData[i]]).ToString("yyyy-MM-dd HH:mm:ss"));
                    else
                        sb.Append("," + (dr[colData[i]].ToString().Contains(",") ? "\"" + dr[colData[i]] + "\"" : dr[colData[i]].ToString()));
                }

                sb.AppendLine("");
                // Counted once the row's text is in sb.
                taken++;
                #endregion

            }

            #region Process - 최종날짜값을 쓴다.
            // The last group has no following day change to trigger its write, so it is written
            // here.
            if (lastDateString != "" && sb.Length > 0)
            {
                FileInfo fi = new FileInfo(Util.CurrentPath + lastDateString + ".txt");
                if (!fi.Directory.Exists) fi.Directory.Create();
                if (!fi.Exists) this.MakeFile(fi.FullName);
                try
                {
                    File.AppendAllText(fi.FullName, sb.ToString(), Encoding.UTF8);
                }
                catch (Exception e)
                {
                    Pub.log.AddE("DBMAN:FLUSH:" + e.Message);
                    // The final group stays buffered; only the rows of groups already appended are
                    // removed.
                    for (int i = 0; i < written; i++) dt.Rows.RemoveAt(0);
                    return;
                }
                Pub.log.Add("DATABASE", string.Format("◆ Data Saved : {0}", fi.Name), true);
            }
            #endregion

            sb.Clear();
            // Reached only when every group was appended; the whole buffer is cleared, including
            // rows skipped as deleted.
            dt.Clear();
            dt.AcceptChanges();
            
        }

        /// <summary>
        /// 지정한 파일들 목록에 대해 데이터를 읽고 Data Table로 반환한다.
        /// </summary>
        /// <param name="files">파일 정보 리스트</param>
        /// <returns></returns>
        public DataSet1.ResultDataDataTable GetDatas(List<FileInfo> files)
        {
            // A new local table that hides the buffer field of the same name, so reading never
            // touches unflushed rows.
            DataSet1.ResultDataDataTable dt = new DataSet1.ResultDataDataTable();
            StringBuilder sb = new StringBuilder();

            foreach (FileInfo fi in files)
            {
                List<string> csvHeaders = new List<string>();
                // FileShare.ReadWrite lets the file be read while it is also open for writing.
                FileStream fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                int row = 0;
                while (sr.Peek() > 0)
                {
                    string buf = sr.ReadLine();
                    row++;
                    // Skips blank lines and the ';' time line written by MakeFile.
                    if (buf.isEmpty() || buf.StartsWith(";"))
                    {
                        #region ignor
                        continue;
                        #endregion
                    }
                    // A field written in quotes keeps its commas.
                    string[] splt = System.Text.RegularExpressions.Regex.Split(buf, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(t => t.Trim('"')).ToArray();
                    // The first remaining line of each file is its header, read per file, so files
                    // with different column orders still map by name.
                    if (csvHeaders.Count < 1)
                    {
                        #region 헤더 추가
                        foreach (string s in splt) csvHeaders.Add(s);
                        #endregion
                    }
                    else
                    {
                        DataSet1.ResultDataRow newRow = dt.NewResultDataRow() ;

                        for (int i = 0; i < splt.Length; i++)
                        {
                            try
                            {
                                // Values are set by header name. An idx column, an unknown name, a
                                // field beyond the header count or a value the column type rejects
                                // is dropped by the empty catch, which leaves that field unset.
                                if (csvHeaders[i].ToLower() == "idx") continue;
                                newRow[csvHeaders[i]] = splt[i];
                            }
                            catch { }
                           
                        }

                        dt.AddResultDataRow(newRow);
                        
                    }

                }
                sr.Close();
                sr.Dispose();
                fs.Close();
                fs.Dispose();
            }
            // Marks all rows unchanged, so the returned table reports no pending additions.
            dt.AcceptChanges();


            if (sb.Length > 0)
            {
                Util.MsgE(sb.ToString());
            }

            return dt;
        }

        /// <summary>
        /// 지정한 바코드에 대해 파일 목록과 매칭한다. Project 파일인 Strip data.에 대해 작업을 수행한다.
        /// 스트립 데이터가 작성된 csv 는 다음과 같다.
        /// StripNo, Strip, Project, JobStart, PickResult, PlaceResult, PartNo, MCCode, Barcode, RCSResult, ErrCode (idx is not written)
        /// 이번 바코드의 가장 최근 결과가 OK인지 NG인지 반환한다.
        /// </summary>
        public eStripSearchResult FindStrip(List<FileInfo> files, string strip)
        {

            eStripSearchResult eSSR = eStripSearchResult.None;

            StringBuilder sb = new StringBuilder();
            DateTime latestDate = DateTime.Parse("1982-11-23");
            string checkResult = string.Empty;
            // Full names end in a zero-padded yyyy\MM\dd.txt, so when all files share one folder,
            // descending order visits later days first.
            foreach (FileInfo fi in files.OrderByDescending(t => t.FullName)) //On리스트로 돌면서 시간값을 검색 후 OrderByDecending 으로 날짜만 뽑아서
            {
                bool exitFlag = false;


                List<string> csvHeaders = new List<string>();

                FileStream fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader sr = new StreamReader(fs, Encoding.UTF8);
                int row = 0;
                while (sr.Peek() > 0)
                {
                    string buf = sr.ReadLine();
                    row++;
                    if (buf.isEmpty() || buf.StartsWith(";"))
                    {
                        #region ignor
                        continue;
                        #endregion
                    }
                    string[] splt = System.Text.RegularExpressions.Regex.Split(buf, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Select(t => t.Trim('"')).ToArray();
                    if (csvHeaders.Count < 1)
                    {
                        #region 헤더 추가
                        foreach (string s in splt) csvHeaders.Add(s);
                        #endregion
                    }
                    else
                    {
                        // Uses fixed positions: field 1 is Strip, field 3 is JobStart and field 4
                        // is the result. Any header order is ignored here, and a line with fewer
                        // than 5 fields throws.
                        if(splt[1] != strip)
                        {
                            continue;
                        }

                        #region 칼럼내용을 추가

                        DateTime jobdatetime;

                        // Lines whose JobStart field does not parse as a date are ignored
                        // entirely.
                        if (DateTime.TryParse(splt[3], out jobdatetime))
                        {
                            checkResult = splt[4];

                            //1. 기록중 Fail이 아닌게 있으면 
                            if (checkResult.ToUpper() !="FAIL")
                            {
                                // Among a strip's non-FAIL lines in a file, the latest JobStart
                                // wins, wherever the line sits. FAIL is matched
                                // case-insensitively, but OK and NG only exactly, so a newer "ok"
                                // moves latestDate while the earlier result stays.
                                if (jobdatetime > latestDate)
                                {
                                    latestDate = jobdatetime;
                                    if (checkResult == "OK") eSSR = eStripSearchResult.OK;
                                    else if(checkResult == "NG") eSSR = eStripSearchResult.NG;
                                }
                                 // The file is still read to its end, but no older file is opened
                                 // afterwards. The newest file with a non-FAIL match decides, and
                                 // files holding only FAIL lines lead on to the next older file.
                                 exitFlag = true;                             
                            }
                        }                        
                        #endregion
                    }

                }
                sr.Close();
                sr.Dispose();
                fs.Close();
                fs.Dispose();

                if(exitFlag)
                {
                    break;
                }
            }           
            // None when no file holds a parseable non-FAIL line for the strip, or when every
            // deciding result was neither OK nor NG.
            return eSSR;
        }

        /// <summary>
        /// Walks the day strings from sdate to edate inclusive, ignoring time of day, and returns
        /// the day files that exist in ascending order.
        /// </summary>
        public List<FileInfo> Getfiles(DateTime sdate, DateTime edate)
        {
            List<FileInfo> Result = new System.Collections.Generic.List<FileInfo>();

            string tempSdate = sdate.ToShortDateString();
            string tempEdate = edate.ToString("yyyy-MM-dd");

            int syear = sdate.Year;
            int eyear = edate.Year;

            int smonth = sdate.Month;
            int emonth = edate.Month;

            int sday = sdate.Day;
            int eday = edate.Day;

            bool exitFlag = false;
            // An end year before the start year runs no iteration and returns an empty list.
            for (int cYear = syear; cYear <= eyear; cYear++)
            {
                for (int cMonth = 1; cMonth <= 12; cMonth++)
                {
                    // Every month runs to day 31; an impossible day such as the 30th of month 2
                    // only names a file that never exists.
                    for (int cDay = 1; cDay <= 31; cDay++)
                    {
                        string compStr = string.Format("{0:0000}-{1:00}-{2:00}", cYear, cMonth, cDay);
                        // Set before the skips below and tested only after the existence check, so
                        // the end day's own file is included. Example: starting on day 28 of month
                        // 2 and ending on day 2 of month 3 of the same year checks 02-28 to 02-31,
                        // then 03-01 and 03-02, and stops.
                        if (tempEdate == compStr) exitFlag = true;

                        if (cYear == syear && cMonth < smonth)
                        {
                            continue;
                        }
                        if (cYear == syear && cMonth == smonth && cDay < sday)
                        {
                            continue;
                        }
                        // Same layout Flush writes: Util.CurrentPath, the subfolder, then
                        // yyyy\MM\dd.txt.
                        FileInfo fi = new FileInfo(Util.CurrentPath + _subDirName + @"\" + compStr.Replace("-", @"\") + ".txt"); //해당 날짜 폴더의 파일 텍스트 불러오기
                        if (fi.Exists) Result.Add(fi);
                        if (exitFlag)
                        {
                            break;
                        }
                    }
                    if (exitFlag)
                    {
                        break;
                    }
                }
                if (exitFlag)
                {
                    break;
                }
            }


            return Result;

        }

    }
}
