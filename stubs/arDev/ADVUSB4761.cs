// Stand-in for the Advantech USB-4761 digital I/O board (8 inputs, 8 outputs) behind arDev.ADVUSB4761.
// Inputs come from the text file named by ARDEV_INPUTS (one line of eight 0/1, DI0 first; no file:
// all off), polled by RunMonitor. Outputs are kept in memory and, when ARDEV_OUTPUTS names a file,
// written there the same way. IOValueChanged is raised for every input or output that changes.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace arDev
{
    public enum eIOPINDIR { INPUT, OUTPUT }

    public class ADVUSB4761 : IDisposable
    {
        public class IOValueEventArgs : EventArgs
        {
            public eIOPINDIR Direction { get; }
            public int ArrIDX { get; }
            public bool NewValue { get; }
            public IOValueEventArgs(eIOPINDIR direction, int idx, bool value) { Direction = direction; ArrIDX = idx; NewValue = value; }
        }

        public class MessageEventArgs : EventArgs
        {
            public bool IsError { get; }
            public string Message { get; }
            public MessageEventArgs(bool isError, string message) { IsError = isError; Message = message; }
        }

        public event EventHandler<IOValueEventArgs> IOValueChanged;
        public event EventHandler<MessageEventArgs> IOMessage;

        readonly bool[] di = new bool[8], dout = new bool[8];
        readonly object lockOut = new object();
        Thread monitor;
        volatile bool stop;

        public bool initOK { get; private set; }
        public string deviceDescription { get; private set; } = string.Empty;
        public string errorMessage { get; private set; } = string.Empty;
        public bool isRunIOMonitor => monitor != null && monitor.IsAlive;
        public bool isDisposed { get; private set; }

        public bool Init(string name)
        {
            deviceDescription = ("USB-4761 stand-in (8 DI / 8 DO) " + name).Trim();
            errorMessage = string.Empty;
            return initOK = true;
        }

        public void RunMonitor()
        {
            if (isRunIOMonitor) return;
            stop = false;
            monitor = new Thread(() => { while (!stop) { ReadInputs(); Thread.Sleep(50); } }) { IsBackground = true };
            monitor.Start();
        }

        void ReadInputs()
        {
            string path = Environment.GetEnvironmentVariable("ARDEV_INPUTS"), line = "00000000";
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path)) line = File.ReadAllText(path).Trim();
            }
            catch (Exception ex) { errorMessage = ex.Message; IOMessage?.Invoke(this, new MessageEventArgs(true, ex.Message)); return; }
            if (line.Length < 8) return; // the file is being rewritten: read it again next time
            for (int i = 0; i < 8; i++)
            {
                bool v = line[i] == '1';
                if (di[i] == v) continue;
                di[i] = v;
                IOValueChanged?.Invoke(this, new IOValueEventArgs(eIOPINDIR.INPUT, i, v));
            }
        }

        public bool INPUT(int idx, bool unused) => di[idx];

        public byte InputValue(int port)
        {
            int v = 0;
            if (port == 0) for (int i = 0; i < 8; i++) if (di[i]) v |= 1 << i;
            return (byte)v;
        }

        public void SetOutput(int port, byte value)
        {
            if (port != 0) return;
            lock (lockOut)
            {
                for (int i = 0; i < 8; i++) SetBit(i, (value & (1 << i)) != 0);
                WriteOutputs();
            }
        }

        public void SetOutput(int idx, bool value, int ms)
        {
            if (idx < 0 || idx >= dout.Length)
            {
                // The board has no such output: the call fails as a driver call does, with an error.
                errorMessage = "DO" + idx + ": no such output (0-" + (dout.Length - 1) + ")";
                IOMessage?.Invoke(this, new MessageEventArgs(true, errorMessage));
                return;
            }
            lock (lockOut) { SetBit(idx, value); WriteOutputs(); }
            if (ms > 0) Task.Delay(ms).ContinueWith(t => SetOutput(idx, false, 0));
        }

        public void DO_AllOFF() => SetOutput(0, 0);

        void SetBit(int idx, bool value)
        {
            if (dout[idx] == value) return;
            dout[idx] = value;
            IOValueChanged?.Invoke(this, new IOValueEventArgs(eIOPINDIR.OUTPUT, idx, value));
        }

        void WriteOutputs()
        {
            string path = Environment.GetEnvironmentVariable("ARDEV_OUTPUTS");
            if (string.IsNullOrEmpty(path)) return;
            char[] c = new char[8];
            for (int i = 0; i < 8; i++) c[i] = dout[i] ? '1' : '0';
            File.WriteAllText(path, new string(c) + "\n");
        }

        public void Dispose()
        {
            stop = true;
            if (monitor != null && monitor != Thread.CurrentThread) monitor.Join(1000);
            isDisposed = true;
        }
    }
}
