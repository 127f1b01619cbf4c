/*
 * Runs the Barcode device class against a scanner script that makes a port file for the class to
 * open and a gun file to write scans into. Each test gets its own temporary folder and script
 * process, started in the constructor and torn down in Dispose. The ReceiveData handler pushes
 * each scan into a blocking queue, and the test thread takes from that queue with a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Project.Device;
using Xunit;

namespace Tests.Devices
{
    // Scans through Barcode as the programs use it, with the scanner stand-in (stubs/scanner):
    // the run needs LD_PRELOAD=stubs/scanner/bin/ptyshim.so (test.sh sets it).
    public class BarcodeTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "scanner-" + Guid.NewGuid().ToString("N"));
        readonly Process scanner;
        readonly Barcode barcode = new Barcode();
        readonly BlockingCollection<string> scans = new BlockingCollection<string>();

        public BarcodeTests()
        {
            // Climbs five folders from the test output folder to the repository root that holds
            // the stubs folder.
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            scanner = Process.Start(new ProcessStartInfo("bash", $"\"{repo}/stubs/scanner/scanner.sh\" \"{dir}\"") { UseShellExecute = false });
            // Waits up to 200 * 50 ms = 10 s for both files; if they never appear, the test goes
            // on without them.
            for (int i = 0; i < 200 && !(File.Exists(dir + "/port") && File.Exists(dir + "/gun")); i++) Thread.Sleep(50);
            barcode.PortName = dir + "/port";
            // The handler is subscribed once per instance, so it must keep receiving after a Close
            // and a new Open.
            barcode.ReceiveData += (s, e) => scans.Add(e.StrValue);
        }

        public void Dispose()
        {
            barcode.Close(true);
            scanner.Kill();
            scanner.WaitForExit();
            Directory.Delete(dir, true);
        }

        void Scan(string text)
        {
            // ASCII gives one byte per character, so text.Length is the byte count.
            using (var gun = new FileStream(dir + "/gun", FileMode.Open, FileAccess.Write)) gun.Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
        }

        string Next()
        {
            Assert.True(scans.TryTake(out string s, 5000), "no scan arrived");
            return s;
        }

        [Fact]
        public void ScansArriveAsOneEventPerCrLf()
        {
            Assert.True(barcode.Open(true), barcode.errorMessage);
            Scan("ABC123\r\n");
            Assert.Equal("ABC123", Next());
            // Two lines in one write still arrive as two events, in order.
            Scan("LOT1\r\nTAPE2\r\n");
            Assert.Equal("LOT1", Next());
            Assert.Equal("TAPE2", Next());
        }

        [Fact]
        public void ScansArriveAfterThePortIsClosedAndOpenedAgain()
        {
            // As fMain does when the Barcode setting changes: Close(true), then Open(true).
            Assert.True(barcode.Open(true), barcode.errorMessage);
            barcode.Close(true);
            Assert.False(barcode.IsOpen);
            Assert.True(barcode.Open(true), barcode.errorMessage);
            Scan("XYZ\r\n");
            Assert.Equal("XYZ", Next());
            // The short wait shows that the reopened port raised the scan once, not twice.
            Assert.False(scans.TryTake(out _, 300));
        }

        [Fact]
        public void OpenOnAMissingPortReportsTheErrorAndReturnsFalse()
        {
            string message = null;
            barcode.Message += (s, e) => { if (e.IsError) message = e.Message; };
            barcode.PortName = dir + "/none";
            Assert.False(barcode.Open(true));
            Assert.False(string.IsNullOrEmpty(message));
            // The reported error text is also kept in errorMessage.
            Assert.Equal(message, barcode.errorMessage);
        }
    }
}
