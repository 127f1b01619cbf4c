/*
 * Wraps a SerialPort so a caller can send bytes to a line-oriented device and receive its replies
 * split into messages by a chosen terminator: LF, CR, CRLF, STX/ETX framing, a fixed length, no
 * framing, or a subclass parser. Incoming bytes come through one of two paths. The port's
 * DataReceived event (or a polling thread under Mono) feeds barcode_DataReceived, while
 * WriteDataSync reads its own reply and sets _isSync so the event path stands aside. Both paths
 * collect bytes in the shared _buffer and pass finished messages to RaiseRecvData or back to the
 * caller. WriteData, and WriteDataSync with useReset, take turns through the AutoResetEvent _mre.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text; using System.IO.Ports;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
namespace Project.Device
{



    /// <summary>
    /// RS232C를 이용한 단순 버퍼링/파싱 처리 클래스
    /// 주로 바코드리더기나 간단한 통신용 토의기 통신용도로 사용됨.
    /// </summary>
    public class Barcode : IDisposable
    {

        /// <summary>
        /// 수신데이터 파싱용 종단기호 채집형태
        /// </summary>
        public enum eTerminal : byte
        {
            /// <summary>
            /// 줄바꿈 LF
            /// </summary>
            LF,
            /// <summary>
            /// 줄바꿈 CR
            /// </summary>
            CR,
            /// <summary>
            /// 줄바꿈 CRLF
            /// </summary>
            CrLf,
            /// <summary>
            /// 데이터위치정보 STX-ETX
            /// </summary>
            ETX,
            /// <summary>
            /// 설정된 길이만큼 수신
            /// </summary>
            Length,

            /// <summary>
            /// 수신되는 모든 데이터를 그대로 통보
            /// </summary> 
            None,
            /// <summary>
            /// 파서를 사용하지 않음. (담당 클래스에서 파싱 처리함)
            /// </summary>
            CustomParser
        }
        #region 이벤트 및 클래스 처리

        /// <summary>
        /// 수신데이터용 이벤트 클래스
        /// </summary>
        public class ReceiveDataEventArgs : EventArgs
        {
            /// <summary>
            /// [READ-ONLY] 처리된 수신 내용
            /// </summary>
            public Byte[] Value
            {
                get
                {
                    return _buffer;
                }
            }
            /// <summary>
            /// [READ-ONLY] 처리된 수신 내용 (단순문자인 경우)
            /// </summary>
           
            public string StrValue
            {
                get
                {
                   
                    // Returns an empty string for a null or empty buffer. Any other buffer is
                    // decoded with Encoding.Default, which depends on the runtime and machine, so
                    // non-ASCII bytes may decode differently between hosts.
                    if (_buffer == null || _buffer.Length < 1) return string.Empty;
                    return Encoding.Default.GetString(_buffer);
                   

                }
            }

            /// <summary>
            /// The constructor stores the caller's array reference without copying it, and Value
            /// returns that same array. A handler that edits it therefore changes what later
            /// handlers of the same event see.
            /// </summary>
            Byte[] _buffer = null;

            public ReceiveDataEventArgs(Byte[] buffer)
            {
                _buffer = buffer;
            }
        }

        /// <summary>
        /// 메세지용 이벤트 클래스
        /// </summary>
        public class MessageEventArgs : EventArgs
        {
            /// <summary>
            /// [READ-ONLY] 오류여부
            /// </summary>
            public bool IsError
            {
                get
                {
                    return _isError;
                }
            }
            /// <summary>
            /// [READ-ONLY] 메세지
            /// </summary>
            public string Message
            {
                get
                {
                    return _message;
                }

            }

            bool _isError = false;
            string _message = string.Empty;

            public MessageEventArgs(bool isError, string Message)
            {
                _isError = isError;
                _message = Message;
            }
        }
        #endregion
        #region 장치 이벤트

        /// <summary>
        /// 수신데이터 이벤트함수 변수
        /// </summary>
        public event EventHandler<ReceiveDataEventArgs> ReceiveData_Raw;
        /// <summary>
        /// Raised once per complete message after terminator parsing and, if RemoveCRLFNULL is set,
        /// after RemoveCRLF. ReceiveData_Raw instead receives every unparsed chunk read by
        /// barcode_DataReceived, and is not raised by the WriteDataSync path.
        /// </summary>
        public event EventHandler<ReceiveDataEventArgs> ReceiveData;

        /// <summary>
        /// Raised by RaiseSendData, and also after a successful write when EnableTxMessage is true.
        /// It reuses ReceiveDataEventArgs to carry the bytes that were sent.
        /// </summary>
        public event EventHandler<ReceiveDataEventArgs> SendData;
        /// <summary>
        /// 메세지 이벤트 함수 변수.
        /// </summary>
        public event EventHandler<MessageEventArgs> Message;

        /// <summary>
        /// 송신시 이벤트 실행 여부(기본:false)
        /// </summary>
        public bool EnableTxMessage { get; set; }

        /// <summary>
        /// 사용자 임의 아이템
        /// </summary>
        [DisplayName("Device No")]
        [Description("이 장치의 식별 ID(임의 지정가능)")]
        [Category("설정")]
        public int ID { get; set; }

        /// <summary>
        /// Consulted only when Terminal is eTerminal.ETX. Reaching this byte completes a message.
        /// The constructor sets it to 0x03.
        /// </summary>
        [Description("종단기호형식이 ETX일때 사용하는 데이터의 종료문자값입니다. 바이트값이므로 0~255 사이로 입력하세요.")]
        [Category("설정")]
        [DisplayName("Data End Byte")]
        public Byte ETX { get; set; }

        /// <summary>
        /// In ETX mode a byte equal to STX discards everything collected so far, so the message is
        /// the bytes between the last STX and the next ETX. For example, 0x02 'A' 0x02 'B' 0x03
        /// yields "B". The constructor sets it to 0x02.
        /// </summary>
        [Description("종단기호형식이 ETX일때 사용하는 데이터의 시작문자값입니다. 바이트값이므로 0~255 사이로 입력하세요.")]
        [Category("설정")]
        [DisplayName("Data Start Byte")]
        public byte STX { get; set; }

        /// <summary>
        /// When true, RaiseRecvData runs each message through RemoveCRLF. That strips the fixed
        /// values 0x00, 0x0D, 0x0A, 0x02 and 0x03, not whatever the STX and ETX properties
        /// currently hold.
        /// </summary>
        [DisplayName("CRLF 제거")]
        [Description("내장분석기(Parser)를 사용할 경우 최종 데이터에서 CR.LF를 제거할지 선택합니다.")]
        [Category("기타")]
        public bool RemoveCRLFNULL { get; set; }
        #endregion

        #region 시리얼포트 설정

        /// <summary>
        /// Created in the constructor. The setting properties below forward straight to it, so they
        /// can be assigned before Open.
        /// </summary>
        protected SerialPort _device;

        /// <summary>
        /// Read per byte by both parsing loops. Changing it while bytes sit in _buffer keeps those
        /// bytes, and they become the start of the next message under the new rule.
        /// </summary>
        [DisplayName("종단기호")]
        [Description("데이터의 종단기호를 설정합니다. 지정한 데이터가 올경우")]
        [Category("설정")]
        public eTerminal Terminal
        {
            get
            {
                return _term;
            }
            set
            {
                _term = value;
            }
        }
        /// <summary>
        /// The constructor overwrites this initial LF with CrLf, so a new instance frames on CRLF.
        /// </summary>
        private eTerminal _term = eTerminal.LF;

        /// <summary>
        /// These pass-through properties do no validation of their own, so an invalid value
        /// surfaces as the SerialPort's own exception.
        /// </summary>
        [Category("설정")]
        public Parity Parity
        {
            get
            {
                return _device.Parity;
            }
            set
            {
                _device.Parity = value;
            }
        }
        [Category("설정")]
        public int DataBits
        {
            get
            {
                return _device.DataBits;
            }
            set
            {
                _device.DataBits = value;
            }
        }
        [Category("설정")]
        public StopBits StopBits
        {
            get
            {
                return _device.StopBits;
            }
            set { _device.StopBits = value; }
        }
        [Category("설정")]
        public System.IO.Ports.Handshake Handshake
        {
            get { return _device.Handshake; }
            set { _device.Handshake = value; }
        }

        /// <summary>
        /// Data Terminal Ready 신호의 사용여부
        /// 바코드 통신에서는 이 신호가 이용되지 않으며, 
        /// 대신 수신확인(ACK)신호가 사용된다.
        /// </summary>
        [Category("PIN")]
        [Description("Data Terminal Ready 신호의 사용여부")]
        public bool DtrEnable
        {
            get
            {
                return _device.DtrEnable;
            }
            set
            {
                _device.DtrEnable = value;
            }
        }
        /// <summary>
        /// Request to Send 신호의 사용여부
        /// 바코드통신에서는 일정량의 데이터를 수신하기 곤란한경우
        /// 송선을 일시적으로 중단하기 위함에 사용함. (주로 RTS-CTS 통신방식에 사용)
        /// 장비에서는 이 신호가 이용되지 않으며, 
        /// 대신 수신확인(ACK)신호의 경우 반응이 늦어질경우 송신자는 ACK신호를 수신할때까지 
        /// 재전송을 수행함.
        /// </summary>
        [Category("PIN")]
        [Description("Request to Send 신호의 사용여부")]
        public bool RtsEnable
        {
            get
            {
                return _device.RtsEnable;
            }
            set
            {
                _device.RtsEnable = value;
            }
        }
        /// <summary>
        /// Data Set Ready 신호 상태
        /// 장비는 이 신호를 사용하지 않음.
        /// </summary>
        [Category("PIN")]
        [Description("Data Set Ready 신호 상태")]
        public bool PIN_DSR
        {
            get
            {
                // Returns false instead of touching the port when it is closed, so a closed port
                // reads the same as a low signal.
                if (!IsOpen) return false;
                return _device.DsrHolding;
            }
        }

        /// <summary>
        /// Carrier Detect 신호 상태
        /// 장비는 이 신호를 사용하지 않음.
        /// </summary>
        /// 
        [Category("PIN")]
        [Description("Carrier Detect 신호 상태")]
        public bool PIN_CD
        {
            get
            {
                if (!IsOpen) return false;
                return _device.CDHolding;
            }
        }


        /// <summary>
        /// Clear to Send 신호 상태
        /// 장비는 이 신호를 사용하지 않음.
        /// </summary>
        /// 
        [Category("PIN")]
        [Description("Clear to Send 신호 상태")]
        public bool PIN_CTS
        {
            get
            {
                if (!IsOpen) return false;
                return _device.CtsHolding;
            }
        }
        /// <summary>
        /// 중단신호 상태
        /// </summary>
        [Category("PIN")]
        [Description("중단신호 상태")]
        public bool PIN_BreakState
        {
            get
            {
                if (!IsOpen) return false;
                return _device.BreakState;
            }
        }

        public event EventHandler<SerialPinChangedEventArgs> serialPinchanged;


        #endregion
        #region 장비정보

        /// <summary>
        /// [READ-ONLY] 현재 시리얼포트가 열려있는지 확인합니다
        /// </summary>
        [Category("정보")]
        [DisplayName("Port Open")]
        [Description("현재 시리얼포트가 열려있는지 확인합니다")]
        public virtual bool IsOpen
        {
            get
            {
                // Also false before construction has assigned _device. The property is virtual, so
                // subclasses may widen what counts as open.
                if (_device == null) return false;
                return _device.IsOpen;
            }
        }
        /// <summary>
        /// [READ-ONLY] 초기화성공여부
        /// 별도의 초기화 코드가없다면 isOpen 과 동일합니다.
        /// </summary>
        [Category("정보")]
        [DisplayName("Init OK?")]
        [Description("초기화성공여부 별도의 초기화 코드가없다면 isOpen 과 동일합니다.")]
        public virtual bool IsInit
        {
            get
            {
                // Needs both a currently open port and the _isinit flag set by Init. If the port
                // is closed some other way, this reports false even though _isinit is still true.
                if (!IsOpen || !_isinit) return false;
                return true;
            }
        }

        /// <summary>
        /// 쓰기명령어의 최대대기시간(단위:ms)
        /// 지정 시간을 초과할 경우 오류가 발생합니다.
        /// </summary>
        [Description("쓰기명령어의 최대대기시간(단위:ms)\r\n지정 시간을 초과할 경우 오류가 발생합니다.")]
        [Category("설정")]
        [DisplayName("쓰기 제한시간")]
        public int WriteTimeout
        {
            // Besides limiting SerialPort.Write, WriteDataSync uses this value as the whole budget
            // in ms to wait for a complete reply. The constructor sets it to 2000.
            get { return _device.WriteTimeout; }
            set { _device.WriteTimeout = value; }
        }

        /// <summary>
        /// 읽기명령어의 최대대기시간(단위:ms)
        /// 지정 시간을 초과할 경우 오류가 발생합니다.
        /// </summary>
        [DisplayName("읽기 제한시간")]
        [Description("읽기명령어의 최대대기시간(단위:ms)\r\n지정 시간을 초과할 경우 오류가 발생합니다.")]
        [Category("설정")]
        public int ReadTimeout
        {
            // The constructor sets this to 2000 ms.
            get { return _device.ReadTimeout; }
            set { _device.ReadTimeout = value; }
        }

        [DisplayName("Port Name")]
        [Description("시리얼 포트 이름")]
        [Category("설정")]
        public string PortName
        {
            get { return _device.PortName; }
            set { _device.PortName = value; }
        }
        [Description("시리얼 포트 전송 속도")]
        [Category("설정")]
        [DisplayName("Baud Rate")]
        public int BaudRate
        {
            get { return _device.BaudRate; }
            set { _device.BaudRate = value; }
        }
        #endregion

        #region 내부함수 인터페이스
        /// <summary>
        /// Set by Init during Open. Cleared by Close and Dispose.
        /// </summary>
        protected bool _isinit = false;
        /// <summary>
        /// Holds the last error text. RaiseMessage overwrites it for error messages, Open and the
        /// write paths set it on failure, and WriteDataSync clears it at entry.
        /// </summary>
        public string errorMessage = string.Empty;
        /// <summary>
        /// Exact message size in eTerminal.Length mode. With 13, the 13th byte collected completes
        /// a message. A count above this value occurs only if it is lowered while _buffer already
        /// holds more bytes, which raises "Buffer Length Error" and discards them.
        /// </summary>
        public int MaxDataLength = 13;
        public DateTime lastRecvTime = DateTime.Parse("1982-11-23");
        /// <summary>
        /// Set by both write methods just before sending, whether or not the write then succeeds.
        /// </summary>
        public DateTime lastSendTime;
        /// <summary>
        /// Resized to exactly the outgoing length and filled with a copy of it, so it always holds
        /// the most recent attempted send.
        /// </summary>
        public byte[] lastSendBuffer;
        /// <summary>
        /// Shared collector for the event handler, WriteDataSync, setRecvBuffer and CustomParser
        /// overrides. _isSync decides which reader is feeding it at a given time.
        /// </summary>
        protected List<byte> _buffer = new List<byte>();


        /// <summary>
        /// Does nothing when the port is closed, because SerialPort's Discard methods throw
        /// InvalidOperationException on a closed port.
        /// </summary>
        public void ClearWriteBuffer()
        {
            if (_device.IsOpen)
                _device.DiscardOutBuffer();
        }
        public void ClearReadBuffer()
        {
            if (_device.IsOpen)
                _device.DiscardInBuffer();
        }

        /// <summary>
        /// The base version just mirrors the open state into _isinit. Open returns _isinit, so an
        /// override that leaves it false makes Open report failure even though the port stays open.
        /// </summary>
        protected virtual void Init()
        {
            if (!IsOpen)  //포트가 닫혀있을 경우
                _isinit = false;
            else _isinit = true;

        }
        /// <summary>
        /// SelfParser 인 경우 외부에서 파싱작업 수행
        /// </summary>
        /// <param name="buf">수신 버퍼</param>
        /// <param name="remainBuffer">출력 버퍼</param>
        /// <returns>재귀 처리 여부</returns>
        protected virtual bool CustomParser(Byte[] buf, out byte[] remainBuffer)
        {
            remainBuffer = new byte[0];
            return true;
        }
        public void RaiseSendData(string data)
        {
            // ASCIIEncoding.Default is the static Encoding.Default reached through a derived type,
            // so the text is encoded with the default encoding, not ASCII.
            RaiseSendData(ASCIIEncoding.Default.GetBytes(data));
        }
        public void RaiseSendData(byte[] data)
        {
            // Exceptions thrown by SendData handlers are caught here and reported through Message
            // as errors instead of reaching the caller.
            try
            {
                if (this.SendData != null)
                {
                    this.SendData(this, new ReceiveDataEventArgs(data));
                }
            }
            catch (Exception e)
            {
                RaiseMessage("RaiseSendData:" + e.Message, true);
            }
        }
        public void RaiseRecvData(byte[] b)
        {
            Byte[] m;

            // Strips control bytes before subscribers see the message. The strip produces a new
            // array, so with RemoveCRLFNULL on, handlers never get the caller's array.
            if (RemoveCRLFNULL) m = this.RemoveCRLF(b);
            else m = b;

            try
            {
                // Handler exceptions are caught and reported as an error Message, so a failing
                // subscriber does not stop the parsing loop that called this.
                if (this.ReceiveData != null) ReceiveData(this, new ReceiveDataEventArgs(m));
            }
            catch (Exception e)
            {

                RaiseMessage("RaiseDataMessage:" + e.Message, true);
            }
        }

        public void RaiseRecvData(string data)
        {
            RaiseRecvData(ASCIIEncoding.Default.GetBytes(data));
        }

        /// <summary>
        /// Only error messages update errorMessage. Handler exceptions here are not caught, so they
        /// reach whoever called RaiseMessage.
        /// </summary>
        public void RaiseMessage(string message, bool isError = false)
        {
            if (isError) errorMessage = message;
            if (this.Message != null) Message(this, new MessageEventArgs(isError, message));
        }
        #endregion

        #region RS232FUNC

        /// <summary>
        /// Opens the port, runs Init and returns _isinit. The runInit argument is not read. Any
        /// exception, such as a missing or busy port, is stored in errorMessage, reported through
        /// Message, and turned into a false return.
        /// </summary>
        public virtual bool Open(bool runInit = true)
        {
            try
            {
                _device.Open();
                if (_device.IsOpen)
                {
                    Init();
                    // Mono never raises DataReceived: there a background thread polls the port until this opening of it closes.
                    var stream = _device.BaseStream;
                    // Type.GetType("Mono.Runtime") is non-null only under Mono. The poller calls
                    // barcode_DataReceived with null event args whenever bytes are waiting,
                    // checking every 20 ms. Reading BaseStream after the port closes throws
                    // InvalidOperationException, which ends the thread through the catch. After a
                    // reopen the stream differs, so an old poller exits instead of reading
                    // alongside the new one.
                    if (Type.GetType("Mono.Runtime") != null)
                        new Thread(() => { try { while (_device.BaseStream == stream) { if (_device.BytesToRead > 0) barcode_DataReceived(_device, null); Thread.Sleep(20); } } catch (InvalidOperationException) { } }) { IsBackground = true }.Start();
                }
                else
                {
                    _isinit = false;
                }
                return _isinit;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                RaiseMessage(e.Message, true);
                return false;
            }
        }
        /// <summary>
        /// Clears _isinit and both driver buffers but leaves _buffer, so a partial message survives
        /// into the next session. With PortClose false the port stays open, yet IsInit reports
        /// false until Init runs again.
        /// </summary>
        public virtual void Close(bool PortClose = true)
        {

            if (_device != null && _device.IsOpen)
            {
                _isinit = false;

                _device.DiscardInBuffer();
                _device.DiscardOutBuffer();
                if (PortClose)
                    _device.Close();
            }
        }


        /// <summary>
        /// 바이너리 배열의 CR.LF 를 제거
        /// </summary>
        /// <param name="src">원본 바이너리</param>
        /// <returns>CR.LF가 제거된 바이너리</returns>
        protected byte[] RemoveCRLF(byte[] src)
        {
            // Removes matching bytes anywhere in the message, not just at its ends. For example,
            // {0x02,'A',0x0D,'B',0x0A} becomes {'A','B'}, and an input of only such bytes becomes
            // an empty array.
            List<byte> temp = new List<byte>();
            foreach (byte b in src)
            {
                if (b == 0x00 || b == 0x0D || b == 0x0A ||
                    b == 0x02 || b == 0x03)
                    continue;

                temp.Add(b);
            }
            return temp.ToArray();
        }

        /// <summary>
        /// 바코드리더기에 명령을 전송시 비동기 방식으로 전송(결과수신 비동기 처리.)
        /// </summary>
        /// <param name="data">전송 데이터</param>
        /// <returns></returns>
        public virtual bool WriteData(string data)
        {
            // Encodes with Encoding.Default and then follows the byte overload, including its 3000
            // ms wait for the write gate.
            byte[] b = System.Text.Encoding.Default.GetBytes(data);
            return WriteData(b);
        }

        /// <summary>
        /// 바코드리더기에 명령 전송시 동기방식으로 개시(결과수신까지 블럭)
        /// </summary>
        /// <param name="data">전송 데이터</param>
        /// <returns>수신받은 데이터(실패시 null)</returns>
        public virtual byte[] WriteDataSync(string data)
        {
            // Encodes with Encoding.Default and calls the byte overload with useReset true.
            byte[] b = System.Text.Encoding.Default.GetBytes(data);
            return WriteDataSync(b);
        }


        /// <summary>
        /// Replaces the contents of _buffer with a copy of buf. Callers raise _buffer after a true
        /// CustomParser return, so a CustomParser override can leave its parsed message here.
        /// </summary>
        public void setRecvBuffer(byte[] buf)
        {
            _buffer.Clear();
            _buffer.AddRange(buf);

        }
        /// <summary>
        /// True while WriteDataSync runs. barcode_DataReceived returns at once in that time,
        /// leaving the bytes in the driver for the synchronous loop to read.
        /// </summary>
        protected bool _isSync = false;
        /// <summary>
        /// Times the reply wait in WriteDataSync. It is restarted for every exchange.
        /// </summary>
        Stopwatch _wat = new Stopwatch();

        /// <summary>
        /// 바코드리더기에 명령 전송시 동기방식으로 개시(결과수신까지 블럭)
        /// </summary>
        /// <param name="data">전송할 데이터</param>
        /// <param name="useReset">누락되는 명령을 방지하기 위한 mre리셋사용여부</param>
        /// <returns>수신받은 데이터(실패시 null)</returns>
        public virtual byte[] WriteDataSync(byte[] data, bool useReset = true)
        {
            errorMessage = string.Empty;


            // Set before the open check so no event-driven read can start. Every return path below
            // clears it again.
            _isSync = true;


            byte[] result = null;

            if (!IsOpen)
            {
                errorMessage = "Port Closed";
                _isSync = false;
                return null;
            }
            // With useReset false the gate is skipped entirely, so this exchange can overlap a
            // concurrent WriteData.
            if (useReset)
            {
                if (!_mre.WaitOne(3000))
                {
                    errorMessage = string.Format("WriteDataSync:MRE:WaitOne:TimeOut 3000ms");
                    RaiseMessage(errorMessage, true);
                    _isSync = false;
                    return null;
                }
                // The successful WaitOne has already closed the gate, so a parallel WriteData
                // waits until this exchange ends; Reset keeps it closed.
                _mre.Reset();
            }
            lastSendTime = DateTime.Now;
            if (lastSendBuffer == null) lastSendBuffer = new byte[data.Length];
            else Array.Resize(ref lastSendBuffer, data.Length);
            Array.Copy(data, lastSendBuffer, data.Length);
            bool isWrited = false;
            try
            {
                // Clears the driver buffers and _buffer before writing, so bytes from earlier
                // traffic are not taken as the start of this reply.
                _device.DiscardInBuffer();
                _device.DiscardOutBuffer();
                _buffer.Clear();
                _device.Write(data, 0, data.Length);
                // WriteError counts consecutive failed writes across both write methods, and any
                // successful write sets it back to zero.
                WriteError = 0;
                WriteErrorMessage = string.Empty;
                isWrited = true;
            }
            catch (Exception e)
            {
                WriteError++;
                WriteErrorMessage = e.Message;
                errorMessage = e.Message;
            }
            if (isWrited)
            {
                try
                {
                    if (EnableTxMessage)
                        if (SendData != null) SendData(this, new ReceiveDataEventArgs(data));
                    _wat.Restart();
                    bool timeout = false;
                    // The loop polls BytesToRead without sleeping, so it spins until a terminator
                    // is seen or WriteTimeout ms have passed.
                    _buffer.Clear();
                    bool wf = false;
                    while (!wf)
                    {

                        // With the default 2000, if no terminator arrives within 2000 ms the loop
                        // exits, result stays null and errorMessage becomes "(Sync)WriteTimeOut".
                        // Any partial bytes remain in _buffer.
                        if (_wat.ElapsedMilliseconds > this.WriteTimeout)
                        {
                            errorMessage = "(Sync)WriteTimeOut";
                            timeout = true;
                            break;

                        }
                        int len = _device.BytesToRead;
                        if (len > 0)
                        {
                            Byte[] packet = new Byte[len];
                            _device.Read(packet, 0, packet.Length);

                            // Each true return raises the current _buffer through ReceiveData and
                            // marks the reply done. Unlike the event path, _buffer is not cleared
                            // between rounds here, and the returned result is whatever _buffer
                            // holds after the loop.
                            if (_term == eTerminal.CustomParser)
                            {
                                byte[] remain;
                                while (CustomParser(packet, out remain))
                                {
                                    RaiseRecvData(_buffer.ToArray());
                                    wf = true;
                                    if (remain == null || remain.Length < 1) break;
                                    packet = new byte[remain.Length];
                                    Array.Copy(remain, packet, packet.Length);
                                }
                            }
                            else
                            {
                                // In these modes the terminator only ends the wait. The reply is
                                // returned to the caller, not raised through ReceiveData.
                                foreach (Byte b in packet)
                                {

                                    switch (_term)
                                    {
                                        case eTerminal.CR:

                                            if (b != 13) _buffer.Add(b);
                                            else
                                            {

                                                wf = true;
                                            }
                                            break;
                                        case eTerminal.LF:
                                            if (b != 0x0A) _buffer.Add(b);
                                            else
                                            {

                                                wf = true;
                                            }
                                            break;
                                        // CR bytes are dropped wherever they appear and LF ends
                                        // the reply, so "AB\r\n" yields "AB".
                                        case eTerminal.CrLf:
                                            if (b == 0x0A)
                                            {

                                                wf = true;
                                            }
                                            else if (b != 0x0D) _buffer.Add(b);
                                            break;
                                        // The reply ends when exactly MaxDataLength bytes have
                                        // been collected. With the default 13, a 13-byte reply
                                        // completes it, and a shorter one waits until the timeout.
                                        case eTerminal.Length:
                                            _buffer.Add(b);
                                            if (_buffer.Count == MaxDataLength)
                                            {

                                                wf = true;

                                            }
                                            else if (_buffer.Count > MaxDataLength)
                                            {
                                                RaiseMessage("Buffer Length Error " + _buffer.Count.ToString() + "/" + MaxDataLength.ToString(), true);
                                                _buffer.Clear();
                                            }
                                            break;
                                        // An STX byte restarts collection, and an ETX byte ends
                                        // the wait. Neither framing byte is kept in the reply.
                                        case eTerminal.ETX:
                                            if (b == STX)
                                            {
                                                _buffer.Clear();
                                            }
                                            else if (b == ETX)
                                            {
                                                wf = true;
                                            }
                                            else _buffer.Add(b);
                                            break;
                                    }

                                }

                            }
                        }
                    }
                    _wat.Stop();
                    // Only a finished reply produces a result. Timeouts and read exceptions both
                    // return null, with the reason left in errorMessage.
                    if (!timeout)
                    {
                        result = _buffer.ToArray();
                    }
                }
                catch (Exception e)
                {
                    errorMessage = e.Message;
                }
            }
            // Reopens the gate whether the exchange succeeded or not, because every failure above
            // is caught before this point.
            if (useReset) _mre.Set();
            _isSync = false;
            return result;

        }
        protected bool isDisposed = false;
        /// <summary>
        /// 데이터 송신하기
        /// </summary>
        /// <param name="data">송신할 데이터</param>
        public virtual bool WriteData(byte[] data)
        {

            // The gate is an AutoResetEvent created signalled; a successful WaitOne takes it and the
            // finally reopens it, so concurrent writers wait up to 3000 ms each.
            bool r = false;
            if (!_mre.WaitOne(3000))
            {
                errorMessage = string.Format("WriteData:MRE:WaitOne:TimeOut 3000ms");
                RaiseMessage(errorMessage, true);
                return false;
            }
            _mre.Reset();
            try
            {
                lastSendTime = DateTime.Now;
                if (lastSendBuffer == null) lastSendBuffer = new byte[data.Length];
                else Array.Resize(ref lastSendBuffer, data.Length);
                Array.Copy(data, lastSendBuffer, data.Length);
                // Write blocks for up to WriteTimeout ms. A TimeoutException or any other failure
                // lands in the catch below.
                _device.Write(data, 0, data.Length);

                if (EnableTxMessage)
                    if (SendData != null) SendData(this, new ReceiveDataEventArgs(data));
                r = true;
                WriteError = 0;
                WriteErrorMessage = string.Empty;
            }
            catch (Exception e)
            {

                // A failure is reported through Message, counted in WriteError and returned as
                // false. The finally block still reopens the gate.
                RaiseMessage(e.Message, true);
                r = false;
                WriteError++;
                WriteErrorMessage = e.Message;
            }
            finally
            {
                _mre.Set();
            }
            return r;

        }
        public int WriteError = 0;
        public string WriteErrorMessage = string.Empty;

        #endregion

        #region 폼 상하관계

        /// <summary>
        /// Object Lock 처리용 IObject
        /// </summary>
        protected AutoResetEvent _mre;

        #endregion



        /// <summary>
        /// Reports the SerialError type as an error Message. Unlike RaiseMessage, this does not
        /// update errorMessage.
        /// </summary>
        void barcode_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            if (this.Message != null) this.Message(this, new MessageEventArgs(true, e.EventType.ToString()));
        }
        /// <summary>
        /// 바코드리더기의 버퍼 처리.
        /// 종단기호가 처리될때, 모니터링 이벤트에 수신된 데이터 값을 처리합니다.
        /// 종단기호 미처리(RAW)인 경우에는 수신될 때마다 처리됩니다.
        /// </summary>
        private void barcode_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            if (_isSync) return;
            _isSync = false;
            // In None mode the handler waits 200 ms before reading, so bytes that arrive during
            // that pause are read and delivered in the same message. It also drops anything left
            // in _buffer.
            if (_term == eTerminal.None)
            {
                Thread.Sleep(200);
                _buffer.Clear();
            }
            try
            {
                // Reads exactly the bytes buffered at this moment. SerialPort raises DataReceived
                // on a secondary thread, so ReceiveData handlers run there, not on a UI thread.
                int len = _device.BytesToRead;
                Byte[] all = new Byte[len];
                _device.Read(all, 0, all.Length);
                if (ReceiveData_Raw != null) this.ReceiveData_Raw(this, new ReceiveDataEventArgs(all));

                if (Terminal == eTerminal.CustomParser)
                {
                    byte[] remain;
                    // Every true return raises _buffer and clears it, so each parsed message
                    // starts from an empty collector. Parsing continues on any remainder.
                    while (CustomParser(all, out remain))
                    {
                        RaiseRecvData(_buffer.ToArray());
                        _buffer.Clear();
                        if (remain == null || remain.Length < 1) break;
                        all = new byte[remain.Length];
                        Array.Copy(remain, all, all.Length);
                    }
                }
                else
                {
                    // Each terminator raises the bytes collected before it, and one chunk can
                    // raise several messages. A trailing partial message stays in _buffer for the
                    // next event; for example, in LF mode the chunk "12\n34" raises "12" and keeps
                    // "34".
                    foreach (Byte b in all)
                    {

                        switch (_term)
                        {
                            case eTerminal.CR:
                                if (b == 13)
                                {
                                    RaiseRecvData(_buffer.ToArray());
                                    _buffer.Clear();
                                }
                                else _buffer.Add(b);
                                break;
                            case eTerminal.LF:
                                if (b == 0x0A)
                                {
                                    RaiseRecvData(_buffer.ToArray());
                                    _buffer.Clear();
                                }
                                else _buffer.Add(b);
                                break;
                            case eTerminal.CrLf:
                                if (b == 0x0A)
                                {
                                    RaiseRecvData(_buffer.ToArray());
                                    _buffer.Clear();
                                }
                                else if (b != 0x0D) _buffer.Add(b);
                                break;
                            case eTerminal.Length:
                                _buffer.Add(b);
                                if (_buffer.Count == MaxDataLength)
                                {
                                    RaiseRecvData(_buffer.ToArray());
                                    _buffer.Clear();

                                }
                                else if (_buffer.Count > MaxDataLength)
                                {
                                    RaiseMessage("Buffer Length Error " + _buffer.Count.ToString() + "/" + MaxDataLength.ToString(), true);
                                    _buffer.Clear();
                                }
                                break;
                            case eTerminal.ETX:
                                if (b == STX)
                                {
                                    _buffer.Clear();
                                }
                                else if (b == ETX)
                                {
                                    RaiseRecvData(_buffer.ToArray());
                                    _buffer.Clear();
                                }
                                else _buffer.Add(b);
                                break;
                            case eTerminal.None:

                                _buffer.Add(b);

                                break;
                        }

                    }
                    // None mode raises the whole chunk as a single message once the loop has
                    // collected it.
                    if (_term == eTerminal.None)
                    {
                        RaiseRecvData(_buffer.ToArray());
                        _buffer.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // Read and parsing exceptions are stored in errorMessage and reported through
                // Message. Bytes already added to _buffer are kept.
                errorMessage = ex.Message;
                RaiseMessage(ex.Message, true);

            }
        }
        /// <summary>
        /// Creates an instance with ID 0.
        /// </summary>
        public Barcode() : this(0) { }
        public Barcode(int id)
        {
            // Created signalled, so the first writer passes the gate at once.
            _mre = new AutoResetEvent(true);
            ID = id;
            _device = new SerialPort();
            // Handlers are attached once here and detached in Dispose. The Mono poller calls the
            // same barcode_DataReceived method directly.
            _device.DataReceived += new SerialDataReceivedEventHandler(barcode_DataReceived);
            _device.ErrorReceived += new SerialErrorReceivedEventHandler(barcode_ErrorReceived);
            // Defaults: 2000 ms timeouts, CRLF framing, STX 0x02 and ETX 0x03, control bytes kept,
            // and no SendData events on write.
            this._device.ReadTimeout = 2000;
            _device.WriteTimeout = 2000;
            _term = eTerminal.CrLf;
            this.STX = 0x02;
            this.ETX = 0x03;
            RemoveCRLFNULL = false;
            EnableTxMessage = false;

        }
        /// <summary>
        /// The finalizer runs the same Dispose, which only detaches handlers and sets flags.
        /// </summary>
        ~Barcode()
        {
            this.Dispose();
        }

        /// <summary>
        /// Detaches the port event handlers and clears _isinit, using isDisposed so repeated calls
        /// do nothing. The SerialPort and _mre are left as they are, so Close is what closes the
        /// port.
        /// </summary>
        public virtual void Dispose()
        {
            if (!isDisposed)
            {
                _isinit = false;

                _device.DataReceived -= new SerialDataReceivedEventHandler(barcode_DataReceived);
                _device.ErrorReceived -= new SerialErrorReceivedEventHandler(barcode_ErrorReceived);
                isDisposed = true;
            }
        }


    }
}
