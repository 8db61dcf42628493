/*
 * Drives the clock, calendar page, system info and weather gadget forms through their menu items
 * and checks each result in two places: in the shared Config singleton and in private form fields
 * read by reflection through Ui.Get. Ui.Click finds a ToolStripItem field by name and calls
 * PerformClick, so the click runs the form's own handler. Weather tests first call
 * WeatherSiteFixture.Use, so that Spider queries the local HTTP site that serves forecast.txt.
 * Config.Instance() is one object for every test, so a test that saves a weather city clears it
 * again at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XCalender.Common;
using XCalendar.XGadget;
using XCalendar.XGadget.Properties;

namespace XCalendar.Tests
{
    public class GadgetTests
    {
        /// <summary>
        /// Reads Config.Instance() on every access, so each assertion sees the same object the
        /// forms write to.
        /// </summary>
        private static Config Config
        {
            get { return Config.Instance(); }
        }

        [Fact]
        public void ClockDrawsEachStyleAndSavesChoices()
        {
            using (FrmClock clock = new FrmClock())
            {
                // For each style, Draw must produce an imgDial bitmap the size of the form, and
                // its corner pixel must equal the background image's. This shows that the drawn
                // dial is the form's background.
                foreach (string style in new[] { "Trad", "Flower", "System", "Modern", "Novelty" })
                {
                    Ui.Click(clock, "mnuStyle" + style);
                    Assert.Equal(style, Config.Gadget.Clock.Style.ToString());
                    clock.Draw();
                    Bitmap face = Ui.Get<Image>(clock, "imgDial") as Bitmap;
                    Assert.Equal(face.Size, clock.Size);
                    Assert.Equal(face.GetPixel(1, 1), ((Bitmap)clock.BackgroundImage).GetPixel(1, 1));
                }
                // This is the size left by the last style drawn, Novelty.
                Assert.Equal(new Size(145, 180), clock.Size);

                // The clock maps a percentage to 0–255 with integer arithmetic: 255*50/100 =
                // 12750/100 = 127, and 100% gives 255 on the form itself.
                Ui.Click(clock, "mnuAlpha50");
                Assert.Equal(127, Config.Gadget.Clock.Alpha);
                Ui.Click(clock, "mnuAlpha100");
                Assert.Equal(255, clock.Alpha);
            }
        }

        [Fact]
        public void CalendarPageDrawsEachStyleAndSteps()
        {
            using (FrmCalender calender = new FrmCalender())
            {
                DateTime today = DateTime.Today;
                // These three styles put two spaces between the year and the month in the heading,
                // and OldPaper puts none, so the format depends on the style.
                foreach (string style in new[] { "BlackBg", "Brooch", "CardSon" })
                {
                    Ui.Click(calender, "mnuStyle" + style);
                    Assert.Equal(today.Year + "年  " + today.Month + "月", Ui.Get<string>(calender, "strYearMonth"));
                }
                // Only the last style clicked stays saved.
                Assert.Equal(CalenderStyle.CardSon, Config.Gadget.Calender.Style);

                Ui.Click(calender, "mnuStyleOldPaper");
                Assert.Equal(today.Year + "年" + today.Month + "月", Ui.Get<string>(calender, "strYearMonth"));
                // OldPaper sizes the form to its page image.
                Assert.Equal(Resources.OldPaper.Size, calender.Size);

                // After Tomorrow and then NextMonth, curDate holds today plus one day plus one
                // month. For example, 10 March becomes 11 March and then 11 April.
                Ui.Click(calender, "mnuTomorrow");
                Assert.Equal(today.AddDays(1).Day.ToString(), Ui.Get<string>(calender, "strDay"));
                Ui.Click(calender, "mnuNextMonth");
                Assert.Equal(today.AddDays(1).AddMonths(1), Ui.Get<DateTime>(calender, "curDate"));
                Ui.Click(calender, "mnuPrevMonth");
                Ui.Click(calender, "mnuYesterday");
                // The expected value is the lunar day text for today, compared with the last two
                // characters of strCnYearInfo.
                Assert.Equal(new XCalender.Common.ToolKit.Lunar(today).LunarDayText,
                    Ui.Get<string>(calender, "strCnYearInfo").Substring(Ui.Get<string>(calender, "strCnYearInfo").Length - 2));

                Ui.Click(calender, "mnuAlpha80");
                // 255*80/100 = 204.
                Assert.Equal(204, Config.Gadget.Calender.Alpha);
            }
        }

        [Fact]
        public void SystemInfoReadsMemoryAndCoresAndDrawsBars()
        {
            using (FrmSysInfo sysInfo = new FrmSysInfo())
            {
                // The form sets IsInfoInited once its counters are ready. WaitFor pumps messages
                // until then and fails after 10 s.
                Ui.WaitFor(() => Ui.Get<bool>(sysInfo, "IsInfoInited"));
                Assert.Equal((uint)Environment.ProcessorCount, Ui.Get<uint>(sysInfo, "cpuNum"));
                // The width follows the operating system's bitness, not the process's.
                Assert.Equal(Environment.Is64BitOperatingSystem ? "64" : "32", Ui.Get<string>(sysInfo, "cpuWidthStr"));

                Ui.Click(sysInfo, "mnuStyleBlue");
                Assert.Equal(SysInfoStyle.Blue, Config.Gadget.SysInfo.Style);
                // the machine's own total, past 4 GB too
                string memTotal = File.ReadAllLines("/proc/meminfo").First(line => line.StartsWith("MemTotal:"));
                // MemTotal is given in kB, so the second field times 1024 gives bytes. For
                // example, 8000000 kB becomes 8192000000, which fits a ulong.
                Assert.Equal(ulong.Parse(memTotal.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]) * 1024, Ui.Get<ulong>(sysInfo, "totMem"));
                uint load = Ui.Get<uint>(sysInfo, "percMem");
                // The memory load must be a percentage from 1 to 100, and its text is that number
                // followed by "%".
                Assert.True(load > 0 && load <= 100);
                Assert.Equal(load + "%", Ui.Get<string>(sysInfo, "strPercMem"));
                // There is one CPU text per logical processor.
                Assert.Equal(Environment.ProcessorCount, Ui.Get<string[]>(sysInfo, "percCpuStr").Length);

                // the memory bar is filled in proportion to the load
                Bitmap bg = (Bitmap)sysInfo.BackgroundImage;
                Color fill = Resources.mem.GetPixel(0, 0);
                int width = Resources.mem.Width;
                // The bar starts at x = 67 on row 26 and fills width*load/100 pixels. With width
                // 100 and load 37, pixel 103 must be the fill colour and pixel 105 must not be.
                int filled = (int)(width * load / 100);
                Assert.Equal(fill, bg.GetPixel(67 + filled - 1, 26));
                Assert.NotEqual(fill, bg.GetPixel(67 + filled + 1, 26));

                Ui.Click(sysInfo, "mnuAlpha50");
                // The same 50% gives 122 here and 127 for the clock, so the two gadgets map alpha
                // differently.
                Assert.Equal(122, Config.Gadget.SysInfo.Alpha);

                // a skin picked while the counters are still being set up waits for them
                typeof(FrmSysInfo).GetField("IsInfoInited", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sysInfo, false);
                // Clearing the private fields puts the form back in its not-yet-initialized state.
                // The style click must still save Mo.
                typeof(FrmSysInfo).GetField("counters", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sysInfo, null);
                Ui.Click(sysInfo, "mnuStyleMo");
                Assert.Equal(SysInfoStyle.Mo, Config.Gadget.SysInfo.Style);
            }
        }

        [Fact]
        public void WeatherIsFetchedAndParsedFromTheSite()
        {
            // Spider must be pointed at the local site before any query.
            WeatherSiteFixture.Use();
            // The city is detected from the page at IpUrl.
            Assert.Equal("深圳", Spider.GetLocalCity());

            List<LifeTip> tips;
            // This overload returns today's weather and passes the life tips out through the list.
            // All values come from forecast.txt.
            Weather today = Spider.GetWeather("59493", "深圳", out tips);
            Assert.StartsWith(DateTime.Today.Month + "月" + DateTime.Today.Day + "日 星期", today.Date);
            Assert.Equal("晴", today.InfoDay);
            Assert.Equal("高温24℃", today.TempDay);
            Assert.Equal("多云", today.InfoNight);
            Assert.Equal("低温15℃", today.TempNight);
            Assert.Equal("东北风3-4级", today.WindDay);
            // Icons are compared by their top-left pixel against the expected resources.
            Assert.Equal(Resources.sunny.GetPixel(0, 0), today.ImageDay.GetPixel(0, 0));
            Assert.Equal(Resources.cloudy4_night.GetPixel(0, 0), today.ImageNight.GetPixel(0, 0));
            Assert.Equal(3, tips.Count);
            Assert.Equal("穿衣指数舒适（建议着长袖T恤、衬衫加单裤等服装。）", tips[0].ToString());

            // This overload returns one Weather per requested day, starting today, so days[2] is
            // two days ahead.
            Weather[] days = Spider.GetWeather("58367", "上海", 3);
            Assert.Equal(3, days.Length);
            Assert.Equal("中雨", days[1].InfoDay);
            Assert.StartsWith(DateTime.Today.AddDays(2).Month + "月" + DateTime.Today.AddDays(2).Day + "日", days[2].Date);

            // The query for this code is expected to throw, with the page-open failure text in the
            // message.
            Exception failure = Assert.ThrowsAny<Exception>(() => Spider.GetWeather("58238", "南京", 3));
            Assert.Contains("打开页面失败", failure.Message);

            // a day block without its night half does not parse
            Assert.Null(Weather.Parse("<div class=\"weather_div\">\n<div class=\"name\">12月13日<br>星期日</div>\n" +
                "<ul class=\"ui_top\">\n<li class=\"weather_desc\">晴</li>\n<li class=\"temp font_high\">高温24℃</li>\n</ul>\n</div>"));
        }
    
        [Fact]
        public void WeatherGadgetShowsTheDetectedCityAndTheOptionDialogsChoice()
        {
            WeatherSiteFixture.Use();
            // Clearing the saved city and code makes FrmWeather fall back to the city detected
            // from the IP page.
            Config.Gadget.Weather.City = null;
            Config.Gadget.Weather.CityCode = null;
            using (FrmWeather weather = new FrmWeather())
            {
                // The tooltip is filled only once the weather query has finished, so its text
                // signals that loading is done.
                Ui.WaitFor(() => Ui.Get<ToolTip>(weather, "toolTip").GetToolTip(weather).Length > 0);
                Assert.Equal("深圳", weather.City.Name);
                Assert.StartsWith("穿衣指数舒适（", Ui.Get<ToolTip>(weather, "toolTip").GetToolTip(weather));

                // ChangeCity on this weather form is bound by name and handed to the option dialog
                // as the callback it calls on OK.
                FrmWeather.ChangeCityDelegate changeCity = (FrmWeather.ChangeCityDelegate)Delegate.CreateDelegate(
                    typeof(FrmWeather.ChangeCityDelegate), weather, "ChangeCity");
                using (FrmWeatherOption option = new FrmWeatherOption(changeCity))
                {
                    option.Show();
                    ComboBox province = Ui.Get<ComboBox>(option, "cboProvince");
                    province.SelectedIndex = province.FindStringExact("上海");
                    // Choosing a province fills the city combo. Cancel must leave Config
                    // untouched.
                    Assert.Equal("上海", Ui.Get<ComboBox>(option, "cboCity").Text);
                    Ui.Get<Button>(option, "btnCancel").PerformClick();
                    Assert.Null(Config.Gadget.Weather.City);
                }
                using (FrmWeatherOption option = new FrmWeatherOption(changeCity))
                {
                    option.Show();
                    ComboBox province = Ui.Get<ComboBox>(option, "cboProvince");
                    province.SelectedIndex = province.FindStringExact("上海");
                    // OK calls ChangeCity, which switches the gadget's city and saves both the
                    // name and the code.
                    Ui.Get<Button>(option, "btnOK").PerformClick();
                }
                Assert.Equal("上海", weather.City.Name);
                Assert.Equal("上海", Config.Gadget.Weather.City);
                Assert.Equal("58367", Config.Gadget.Weather.CityCode);

                // The detail form queries three days when it is constructed. A null message means
                // the query succeeded.
                using (FrmWeatherDetail detail = new FrmWeatherDetail(weather.City))
                {
                    Weather[] days = Ui.Get<Weather[]>(detail, "weathers");
                    Assert.Equal(3, days.Length);
                    Assert.Equal("阴", days[0].InfoDay);
                    Assert.Null(Ui.Get<string>(detail, "message"));
                }
            }

            // after a restart the saved city is used, not the detected one
            using (FrmWeather weather = new FrmWeather())
            {
                // The new form reads the saved city, and cityWeather is set once its query
                // returns.
                Ui.WaitFor(() => Ui.Get<Weather>(weather, "cityWeather") != null);
                Assert.Equal("上海", weather.City.Name);
                Assert.Equal("阴", Ui.Get<Weather>(weather, "cityWeather").InfoDay);
                Ui.Click(weather, "mnuAlpha60");
                // 255*60/100 = 153.
                Assert.Equal(153, Config.Gadget.Weather.Alpha);
            }

            // a query that ends after the gadget is closed leaves the closed form alone
            FrmWeather closed = new FrmWeather();
            // DrawWeather is called on the closed form, as a late query result would be, and it
            // must not throw.
            closed.Close();
            closed.DrawWeather();
            // The saved city is cleared because Config is shared with later tests.
            Config.Gadget.Weather.City = null;
            Config.Gadget.Weather.CityCode = null;
        }

        [Fact]
        public void WeatherDetailShowsTheFailure()
        {
            WeatherSiteFixture.Use();
            // For Nanjing the site's query fails.
            City nanjing = City.GetCityByName("南京");
            using (FrmWeatherDetail detail = new FrmWeatherDetail(nanjing))
            {
                // On failure the detail form keeps an empty array and a message starting with the
                // failure text.
                Assert.Empty(Ui.Get<Weather[]>(detail, "weathers"));
                Assert.StartsWith("查询失败!", Ui.Get<string>(detail, "message"));
            }
        }
    }
}
