/*
 * Buffers timestamped, typed log lines in memory and appends them to a text file whose folder and
 * name are built from each entry's DateTime, so entries are split into per-period files. Every Add
 * overload funnels into Add(DateTime, string, string, bool), which picks the target file, drops a
 * line identical to the previous one, appends the rest to the buffer and raises RaiseMsg. Flush
 * writes the buffer to the current file when a length or count threshold is passed, when the
 * target file changes, or when the component is disposed. The buffer, counter and current file are
 * shared by these methods without locking.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace priteVex
{
	public class Log : System.ComponentModel.Component
	{
		/// <summary>
		/// Time of the last successful write to disk, updated only by Flush.
		/// </summary>
		public DateTime FlushTime = Microsoft.VisualBasic.DateAndTime.Now;
		/// <summary>
		/// Entries added since the last successful flush; compared against AutoFlushCount.
		/// </summary>
		private int CurCount = 0;

		/// <summary>
		/// File name (with extension) of the file now being written; starts empty so the first Add
		/// always selects a file.
		/// </summary>
		private string setdate = "";
		private System.IO.FileInfo File;
		private StringBuilder buffer;
		private DateTime LAstTime = Microsoft.VisualBasic.DateAndTime.Now.AddSeconds(-100);
		/// <summary>
		/// Full formatted previous line, used to skip an exact repeat, including the same timestamp
		/// text.
		/// </summary>
		private string LastLogMessage = "";

		public enum ETYPE : int
		{
			STARTUP = 0,
			SHUTDOWN = 1,
			ERROR = 2,
			NORMAL = 3,
			NETWORK = 4,
			KEYBOARD = 5,
			MOUSE = 6,
			PROCESS = 7,
			USER = 8,
			BARCODE = 9,
			VISION = 10,
			PRINTER = 11,
			MOTION = 12,
			SQL = 13,
			RS232 = 14,
			DATABASE = 15,
			ETC = 16,
			CALC = 17,
			INFO = 18,
			ATTENTION = 19
		}
		/// <summary>
		/// Receives the entry's own time, its type text and the bare message, not the formatted
		/// line.
		/// </summary>
		public delegate void RaiseMsgEventHandler(DateTime LogTime, string TypeStr, string Message);
		public event RaiseMsgEventHandler RaiseMsg;

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Writes out any entries still buffered when the component is disposed.
			this.Flush();
		}


		/// <summary>
		/// Separator placed between the time, type and message columns; tab by default.
		/// </summary>
		public char DivChar { get { return _DivChar; } set { _DivChar = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private char _DivChar;
		/// <summary>
		/// 파일 저장하기 전에 규격출력.
		/// </summary>
		public string Header { get { return _Header; } set { _Header = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _Header;
		/// <summary>
		/// 기본값은 30건. 
		/// </summary>
		public uint AutoFlushCount { get { return _AutoFlushCount; } set { _AutoFlushCount = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private uint _AutoFlushCount;
		/// <summary>
		/// 기본값은 150자
		/// </summary>
		public uint AutoFlushLength { get { return _AutoFlushLength; } set { _AutoFlushLength = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private uint _AutoFlushLength;
		public string DefType { get { return _DefType; } set { _DefType = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _DefType;
		public string TimeFormat { get { return _TimeFormat; } set { _TimeFormat = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _TimeFormat;
		public string BaseDirectory { get { return _BaseDirectory; } set { _BaseDirectory = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _BaseDirectory;
		public string SubDirectory { get { return _SubDirectory; } set { _SubDirectory = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _SubDirectory;
		public string BaseExt { get { return _BaseExt; } set { _BaseExt = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _BaseExt;
		public string FileNameFormat { get { return _FileNameFormat; } set { _FileNameFormat = value; } }
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _FileNameFormat;
		/// <summary>
		/// Default folder is a Log subfolder of the application's directory, with .txt files.
		/// </summary>
		public Log() : this(priteVex.My.MyProject.Application.Info.DirectoryPath + "\\Log", ".txt")
		{
		}
		public Log(string BaseDir) : this(BaseDir, ".txt")
		{
		}
		public Log(string BaseDir, string _BaseExt)
		{
			this.DivChar = '\t';
			this.Header = string.Empty;
			this.AutoFlushCount = 30u;
			this.AutoFlushLength = 150u;
			this.DefType = "NORMAL";
			this.TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
			// An empty folder argument falls back to the same default as the parameterless
			// constructor.
			if (Operators.CompareString(BaseDir, "", false) == 0)
			{
				BaseDir = priteVex.My.MyProject.Application.Info.DirectoryPath + "\\Log";
			}
			this.BaseDirectory = BaseDir;
			this.BaseExt = _BaseExt;

			this.buffer = new StringBuilder();

			// Brace text is a DateTime format pattern; '|' in the result becomes a path separator,
			// so the default "{yyyyMMdd}" names one file per day.
			this.FileNameFormat = "{yyyyMMdd}";
			// The default gives nested year, month and day folders under BaseDirectory.
			this.SubDirectory = "{yyyy|MM|dd}";
		}

		/// <summary>
		/// 오류 상태의 로그 입력
		/// </summary>
		/// <param name="Message"></param>
		public void AddE(string Message)
		{
			this.Add(ETYPE.ERROR, Message, true);
		}
		/// <summary>
		/// 정보 상태의 로그 입력
		/// </summary>
		/// <param name="Message"></param>
		public void AddI(string Message)
		{
			this.Add(ETYPE.INFO, Message, true);
		}
		/// <summary>
		/// 주의 상태의 로그 입력
		/// </summary>
		/// <param name="Message"></param>
		public void AddAT(string Message)
		{
			this.Add(ETYPE.ATTENTION, Message, true);
		}

		/// <summary>
		/// Defaul Type 로그 입력.
		/// </summary>
		/// <param name="Message"></param>
		public void Add(string Message, bool RaiseLog = true)
		{
			this.Add(this.DefType, Message, RaiseLog);
		}
		/// <summary>
		/// ETYPE 로그 입력.
		/// </summary>
		/// <param name="Message"></param>
		public void Add(Log.ETYPE TYPE, string Message, bool RaiseLog = true)
		{
			this.Add(TYPE.ToString(), Message, RaiseLog);
		}

		/// <summary>
		/// String Type 로그 입력.
		/// </summary>
		/// <param name="Message"></param>
		public void Add(string TypeStr, string Message, bool RaiseLog = true)
		{
			this.Add(Microsoft.VisualBasic.DateAndTime.Now, TypeStr, Message, RaiseLog);
		}
		/// <summary>
		/// Defaul Type 로그 입력, DateTime 지정.
		/// </summary>
		/// <param name="DataTime"></param>
		/// <param name="Message"></param>
		public void Add(System.DateTime DataTime, string Message)
		{
			this.Add(DataTime, this.DefType, Message);
		}

		private string MakeSaveDirectory(System.DateTime DataTime)
		{
			string Result;
			string BaseDir = this.BaseDirectory;
			string strDir = this.SubDirectory;

			// A pattern without an explicit "{0:" gets "0:" inserted after its first '{' only, so
			// string.Format applies it to DataTime; for example "{yyyy|MM|dd}" becomes
			// "{0:yyyy|MM|dd}".
			if (strDir.IndexOf("{0:") == -1)
			{

				int Find = strDir.IndexOf("{");
				if (Find != -1)
				{
					strDir = strDir.Substring(0, Find + 1) + "0:" + strDir.Substring(Find + 1);
				}
			}
			// The '|' characters come through the date format unchanged, giving a four-digit year,
			// month and day joined by '|'.
			Result = string.Format(strDir, DataTime);


			string tmp = BaseDir;
			// Adds a backslash only when the formatted part does not already start with one, so
			// the joined path never has a doubled separator at that point.
			if (Result.StartsWith("\\"))
			{
				tmp += Result.Replace("|", "\\");
			}
			else
			{
				tmp += "\\" + Result.Replace("|", "\\");
			}

			return tmp;
		}

		private string MakeFileName(System.DateTime DataTime)
		{
			string strFilename = this.FileNameFormat;

			// Same "0:" insertion as MakeSaveDirectory, so "{yyyyMMdd}" formats as the eight-digit
			// date.
			if (strFilename.IndexOf("{0:") == -1)
			{

				int Find = strFilename.IndexOf("{");
				if (Find != -1)
				{
					strFilename = strFilename.Substring(0, Find + 1) + "0:" + strFilename.Substring(Find + 1);
				}
			}
			string Result = string.Format(strFilename, DataTime) + this._BaseExt;
			// A '|' in the name pattern puts the file into an extra subfolder.
			return Result.Replace("|", "\\");

		}
		/// <summary>
		/// 기본 로그 입력.
		/// </summary>
		/// <param name="DataTime"></param>
		/// <param name="TypeStr"></param>
		/// <param name="Msg"></param>
		public void Add(System.DateTime DataTime, string TypeStr, string Msg, bool RaiseLog = true)
		{
			string strBuf;

			string strname = this.MakeFileName(DataTime);

			// A different file name means the entry belongs to another period, so the old buffer
			// is flushed to the old file before switching.
			if (Operators.CompareString(setdate, strname, false) != 0)
			{
				this.Flush();
				this.setdate = strname;

				this.File = new System.IO.FileInfo(this.MakeSaveDirectory(DataTime) + "\\" + this.setdate);
				// Creates the whole folder chain for the new file if it is missing.
				if (!this.File.Directory.Exists) this.File.Directory.Create();
			}


			// Produces "time<DivChar>type<DivChar>message", with time formatted by TimeFormat to
			// the millisecond by default.
			strBuf = DataTime.ToString(this.TimeFormat) + "" + DivChar + "" + TypeStr + "" + DivChar + "" + Msg;

			// Case-sensitive comparison; a repeat of the previous line is neither stored nor
			// raised.
			if (Operators.CompareString(strBuf, this.LastLogMessage, false) != 0)
			{
				this.CurCount = this.CurCount + 1;

				this.buffer.AppendLine(strBuf);
				this.LastLogMessage = strBuf;

				//버퍼가 기준 길이 또는 건수를 넘으면 자동으로 로그를 파일에 기록한다.
				if (((this.buffer.Length > AutoFlushLength) == true) || ((this.CurCount > AutoFlushCount) == true)) Flush();

				// The event fires after any automatic flush, only for stored lines. With defaults,
				// a flush happens once the buffer exceeds 150 characters or on the 31st entry.
				if (RaiseLog)
				{
					// Copying the delegate first keeps a handler removed between the null check
					// and the call from causing a null call.
					RaiseMsgEventHandler handler = RaiseMsg;
					if (handler != null)
					{
						handler(DataTime, TypeStr, Msg);
					}
				}
			}
		}
		/// <summary>
		/// 현재 로그를 파일에 저장한다.
		/// </summary>
		public bool Flush()
		{
			bool Result;
			try
			{
				// An empty buffer returns success without touching the file.
				if (this.buffer.Length < 1)
				{
					return true;
				}
				// The header is written only when the file does not exist yet and Header is not
				// empty, so it appears once at the top of each new file.
				if (System.IO.File.Exists(this.File.FullName) == false && Operators.CompareString(this.Header, "", false) != 0)
				{
					priteVex.My.MyProject.Computer.FileSystem.WriteAllText(this.File.ToString(), this.Header + "\r\n", true);
				}

				priteVex.My.MyProject.Computer.FileSystem.WriteAllText(this.File.ToString(), this.buffer.ToString(), true);
				// The buffer and counter are reset only after the append succeeds, so on an
				// exception the entries stay buffered for the next Flush and the method returns
				// false.
				this.buffer = new StringBuilder();

				this.FlushTime = Microsoft.VisualBasic.DateAndTime.Now;

				this.CurCount = 0;
				Result = true;
			}
			catch (System.Exception EX)
			{
				ProjectData.SetProjectError(EX);
				Result = false;
				ProjectData.ClearProjectError();
			}
			return Result;
		}

		/// <summary>
		/// 현재 로그파일의 내용을 전부 표시한다.
		/// </summary>
		public override string ToString()
		{
			string Result;
			try
			{
				// Returns only what is already on disk; unflushed entries are available from
				// GetBuffer.
				Result = priteVex.My.MyProject.Computer.FileSystem.ReadAllText(this.File.FullName);
			}
			catch (System.Exception EX)
			{
				ProjectData.SetProjectError(EX);
				// Any read failure, such as a file not yet written, yields an empty string.
				Result = "";
				ProjectData.ClearProjectError();
			}
			return Result;
		}

		public string FileName
		{
			get
			{
				return this.File.FullName;
			}
		}
		public string GetBuffer()
		{
			// Text added since the last successful flush, one line per entry.
			return this.buffer.ToString();
		}
	}
}
