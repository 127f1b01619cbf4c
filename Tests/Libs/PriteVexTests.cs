/*
 * Exercises the priteVex helpers. A Setting subclass is saved to an XML file and loaded back into
 * a fresh instance, an INI helper writes and rereads Korean text, and a Log flushes a line to a
 * file named with today's date. Each test uses its own randomly named file under the temp folder,
 * so tests do not see each other's data.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace Tests.Libs
{
    public class PriteVexTests
    {
        /// <summary>
        /// Has one public property of each kind the round trip covers: string, bool, int, Color,
        /// Size and Point.
        /// </summary>
        public class SampleSetting : priteVex.Setting
        {
            public string Name { get; set; }
            public bool Enabled { get; set; }
            public int Count { get; set; }
            public Color Back { get; set; }
            public Size WindowSize { get; set; }
            public Point Origin { get; set; }
            public override void AfterLoad() { }
            public override void AfterSave() { }
        }

        public class ReadOnlySetting : priteVex.Setting
        {
            /// <summary>
            /// A get-only bool has nothing to set, so Load must pass over it and still reach the
            /// other properties and AfterLoad.
            /// </summary>
            public bool Ready { get { return true; } }
            public int Count { get; set; }
            public bool Loaded;
            public override void AfterLoad() { Loaded = true; }
            public override void AfterSave() { }
        }

        static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
        }

        [Fact]
        public void SettingSavesOnFreshFileAndLoadsEveryType()
        {
            string file = TempFile(".xml");
            // The saving instance is given an XMLHelper, while the loading one gets only the file
            // name.
            var saved = new SampleSetting { filename = file, Xml = new priteVex.XMLHelper(file) };
            // Hangul text checks that non-ASCII characters survive the file.
            saved.Name = "라인1"; saved.Enabled = true; saved.Count = 42; saved.Back = Color.FromArgb(255, 10, 20, 30);
            saved.WindowSize = new Size(800, 600); saved.Origin = new Point(3, 4);
            saved.Save();

            var loaded = new SampleSetting { filename = file };
            loaded.Load();
            Assert.Equal("라인1", loaded.Name);
            Assert.True(loaded.Enabled);
            Assert.Equal(42, loaded.Count);
            // Compared as ARGB because Color equality also looks at how the colour was made, not
            // only its value.
            Assert.Equal(saved.Back.ToArgb(), loaded.Back.ToArgb());
            Assert.Equal(new Size(800, 600), loaded.WindowSize);
            Assert.Equal(new Point(3, 4), loaded.Origin);
        }

        [Fact]
        public void SettingSavesNullStringAsEmpty()
        {
            string file = TempFile(".xml");
            new SampleSetting { filename = file, Xml = new priteVex.XMLHelper(file), Count = 7 }.Save();

            var loaded = new SampleSetting { filename = file };
            loaded.Load();
            // Name was never set, so it was null at Save and comes back as an empty string.
            Assert.Equal("", loaded.Name);
            Assert.Equal(7, loaded.Count);
        }

        [Fact]
        public void SettingLoadPassesOverGetOnlyBool()
        {
            string file = TempFile(".xml");
            new ReadOnlySetting { filename = file, Xml = new priteVex.XMLHelper(file), Count = 5 }.Save();

            var loaded = new ReadOnlySetting { filename = file };
            loaded.Load();
            Assert.Equal(5, loaded.Count);
            // Proves that Load ran the AfterLoad hook.
            Assert.True(loaded.Loaded);
        }

        [Fact]
        public void IniHelperWritesAndReadsKoreanText()
        {
            string file = TempFile(".ini");
            var ini = new priteVex.INIHelper(file);
            ini.CreateFile();
            ini.SetData("lang", "MSG0001", "종료하시겠습니까?");
            ini.Flush();

            // The reader starts on a different file and is pointed at the written one with
            // SetFileName.
            var read = new priteVex.INIHelper(TempFile(".ini"));
            read.SetFileName(file);
            Assert.Equal("종료하시겠습니까?", read.GetData("lang", "MSG0001", "none"));
            // A key that is not in the file yields the given default.
            Assert.Equal("none", read.GetData("lang", "MSG0002", "none"));
        }

        [Fact]
        public void LogFlushWritesTheLineToItsDatedFile()
        {
            var log = new priteVex.Log();
            log.Add("TEST", "log line " + Guid.NewGuid(), false);
            // The formatted line is read before Flush so it can be looked for in the file
            // afterwards.
            string line = log.ToString();
            Assert.True(log.Flush());
            Assert.Contains(DateTime.Now.ToString("yyyyMMdd"), log.FileName);
            Assert.Contains(line.Trim(), File.ReadAllText(log.FileName));
        }
    }
}
