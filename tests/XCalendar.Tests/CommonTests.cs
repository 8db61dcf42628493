/*
 * Checks XCalender.Common against fixed expectations: lunar text and festivals for known Gregorian
 * days, leap months in both directions, constellation edges, the saved config file, the first-run
 * database copy and the bytes of a created shortcut. The config and shortcut tests write real
 * files. The first-run test changes the process-wide environment and working directory, and
 * restores both in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Xunit;
using XCalender.Common;
using XCalender.Common.ToolKit;

namespace XCalendar.Tests
{
    public class CommonTests
    {
        [Fact]
        public void LunarGivesDateTextAndFestivals()
        {
            Lunar lunar = new Lunar(new DateTime(2024, 2, 10));
            Assert.Equal("正", lunar.LunarMonthText);
            Assert.Equal("初一", lunar.LunarDayText);
            Assert.Equal("甲辰", lunar.LunarYearSexagenary);
            Assert.Equal("龙", lunar.LunarYearAnimal);
            Assert.Equal("春节", lunar.LunarFete(lunar.LunarMonth, lunar.LunarDay));
            // Fete takes a Gregorian month and day and gives null where there is no festival, as
            // for 2 January.
            Assert.Equal("国庆节", lunar.Fete(10, 1));
            Assert.Equal("感恩节", lunar.WorldFete(11, 4, 4));
            Assert.Null(lunar.Fete(1, 2));
        }

        [Fact]
        public void LunarLeapMonthAndConversionBack()
        {
            // 2023 has a leap second month: 22 March 2023 is 闰二月初一, and the month after is 三月
            Lunar leap = new Lunar(new DateTime(2023, 3, 22));
            Assert.True(leap.IsLeapMonth);
            Assert.Equal("闰二", leap.LunarMonthText);
            Lunar after = new Lunar(new DateTime(2023, 4, 20));
            Assert.False(after.IsLeapMonth);
            Assert.Equal(3, after.LunarMonth);
            // The last argument picks between the two second months of 2023: 闰二月初一 is 22 March and
            // the ordinary 二月初一 is 20 February, 30 days earlier.
            Assert.Equal(new DateTime(2023, 3, 22), Lunar.GetDateFromLunarDate(2023, 2, 1, true));
            Assert.Equal(new DateTime(2023, 2, 20), Lunar.GetDateFromLunarDate(2023, 2, 1, false));
            // Assert.Throws wants exactly Exception, not a subclass, so an out-of-range year must
            // raise the base type.
            Assert.Throws<Exception>(() => Lunar.GetDateFromLunarDate(1900, 1, 1, false));
            // the day limit is the asked month's own: 闰二月 has 29 days, 四月 has 30
            Assert.Throws<Exception>(() => Lunar.GetDateFromLunarDate(2023, 2, 30, true));
            // Round trip: 四月三十 converted to a date and back must still read month 4, day 30.
            Lunar fourth = new Lunar(Lunar.GetDateFromLunarDate(2023, 4, 30, false));
            Assert.Equal(4, fourth.LunarMonth);
            Assert.Equal(30, fourth.LunarDay);
        }

        [Fact]
        public void ConstellationSpansTheYearEnd()
        {
            string constellation, stone;
            Lunar.CalcConstellation(new DateTime(2024, 12, 25), out constellation, out stone);
            Assert.Equal("摩羯座", constellation);
            // The sign wraps the year end, so both 25 December and 19 January are 摩羯座, while 20
            // January already moves on to 水瓶座.
            Lunar.CalcConstellation(new DateTime(2024, 1, 19), out constellation, out stone);
            Assert.Equal("摩羯座", constellation);
            Lunar.CalcConstellation(new DateTime(2024, 1, 20), out constellation, out stone);
            Assert.Equal("水瓶座", constellation);
        }

        [Fact]
        public void ConfigIsSavedAndReadBack()
        {
            Config config = Config.Instance();
            config.Gadget.Weather.City = "上海";
            config.Gadget.Weather.CityCode = "58367";
            config.Gadget.Clock.Style = ClockStyle.Modern;
            config.Gadget.Weather.Alpha = 204;
            config.Save();

            using (Stream stream = File.OpenRead(Defines.ConfigFile))
            {
                // Reading the file with a fresh serializer, not through Instance, checks what Save
                // actually wrote to disk.
                Config read = (Config)new XmlSerializer(typeof(Config)).Deserialize(stream);
                Assert.Equal("上海", read.Gadget.Weather.City);
                Assert.Equal("58367", read.Gadget.Weather.CityCode);
                Assert.Equal(ClockStyle.Modern, read.Gadget.Clock.Style);
                Assert.Equal(204, read.Gadget.Weather.Alpha);
            }
        }

        [Fact]
        public void FirstRunReleasesTheDatabaseWhateverTheWorkingDirectory()
        {
            // A fresh folder per run, so the database file cannot already exist and the first-run
            // path has to run.
            string home = Path.Combine(Path.GetTempPath(), "xcalendar-first-run-" + Guid.NewGuid().ToString("N"));
            string oldHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string oldDirectory = Environment.CurrentDirectory;
            // Static fields belong to one AppDomain, so a new domain loads Defines afresh.
            // Environment variables and the current directory are process-wide, so the domain sees
            // the values set below.
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain firstRun = AppDomain.CreateDomain("first run", null, setup);
            try
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
                // The working directory is moved elsewhere to show that the database location
                // follows XDG_CONFIG_HOME, not the current directory.
                Environment.CurrentDirectory = Path.GetTempPath();
                // DoCallBack needs a static method. Touching Defines.DataBase in the new domain
                // sets off the first-run copy, which must leave a non-empty XCalender.db under
                // home.
                firstRun.DoCallBack(ReadDataBaseName);
                Assert.True(new FileInfo(Path.Combine(home, "XCalender", "XCalender.db")).Length > 0);
            }
            finally
            {
                Environment.CurrentDirectory = oldDirectory;
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldHome);
                AppDomain.Unload(firstRun);
            }
        }

        private static void ReadDataBaseName()
        {
            Assert.NotNull(Defines.DataBase);
        }

        [Fact]
        public void ShortcutNamesItsTarget()
        {
            string target = typeof(Config).Assembly.Location;
            string link = Path.Combine(Path.GetTempPath(), "小小桌面日历-test.lnk");
            new ShortcutLink(link, target).Create();

            byte[] bytes = File.ReadAllBytes(link);
            // Shell link layout: a header size of 0x4C in the first four bytes, then the link
            // class ID.
            Assert.Equal(0x4C, BitConverter.ToInt32(bytes, 0));
            Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(bytes.Skip(4).Take(16).ToArray()));
            // LinkInfo starts straight after the 0x4C-byte header. Its LocalBasePathOffset field
            // sits 16 bytes in and counts from the start of LinkInfo. The path is a
            // zero-terminated ANSI string.
            int linkInfo = 0x4C;
            int basePath = linkInfo + BitConverter.ToInt32(bytes, linkInfo + 16);
            int end = Array.IndexOf(bytes, (byte)0, basePath);
            Assert.Equal(target, Encoding.Default.GetString(bytes, basePath, end - basePath));
            // The file must end with LinkInfo's own size plus four bytes, leaving room only for
            // the closing terminal block.
            Assert.Equal(bytes.Length, linkInfo + BitConverter.ToInt32(bytes, linkInfo) + 4);
        }
    }
}
