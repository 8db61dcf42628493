using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pabo.Calendar;
using Xunit;
using XCalender.Common;
using XCalender.Component.Controls;
using XCalender.Component.Forms;
using XCalender.DataAccess.Dao;
using XCalender.DataAccess.Model;
using XCalendar.XGadget;

namespace XCalendar.Tests
{
    public class ComponentTests
    {
        /// <summary>
        /// The title is the first two characters of content, so content needs at least two. Callers
        /// find the row later by schedule.Id.
        /// </summary>
        private static Schedule SaveSchedule(DateTime day, ScheduleType type, string content, DateTime alarm)
        {
            Schedule schedule = new Schedule();
            schedule.Title = content.Substring(0, 2);
            schedule.Content = content;
            schedule.Type = type;
            schedule.ShowUpDate = day;
            schedule.AlarmTime = alarm;
            new ScheduleDao().Save(schedule);
            return schedule;
        }

        /// <summary>
        /// Single throws unless exactly one item has that day number, so Dates must hold only the
        /// active month's days; February 2024 gives 29.
        /// </summary>
        private static DateItem Day(XMonthCalender calender, int day)
        {
            return calender.Dates.Single(d => d.Date.Day == day);
        }

        [Fact]
        public void MonthGridShowsLunarDaysFestivalsMarksAndToday()
        {
            Anniversary anniversary = new Anniversary();
            anniversary.Title = "生日";
            anniversary.ShowUpDate = new DateTime(2024, 2, 20);
            new AnniversaryDao().Save(anniversary);
            // The same object is saved again for 21 February, where the schedule also falls. The
            // grid is expected to show the schedule's image there, not the anniversary's 4.
            anniversary.ShowUpDate = new DateTime(2024, 2, 21);
            new AnniversaryDao().Save(anniversary);
            Schedule schedule = SaveSchedule(new DateTime(2024, 2, 21), ScheduleType.Privacy, "看牙医记得带病历", new DateTime(2024, 2, 21, 8, 0, 0));

            using (XMonthCalender calender = new XMonthCalender())
            {
                calender.ActiveMonth.Year = 2024;
                calender.ActiveMonth.Month = 2;
                calender.LoadDays();
                Assert.Equal(29, calender.Dates.Count);
                // The lunar new year shows its festival name instead of the lunar day. A plain day
                // shows its lunar day, as 初二 does, and a Gregorian festival such as 情人节 also
                // replaces the text.
                Assert.Equal("春节", Day(calender, 10).Text);
                Assert.Equal("初二", Day(calender, 11).Text);
                Assert.Equal("情人节", Day(calender, 14).Text);
                // 4 marks an anniversary, the schedule type cast to int marks a schedule, and -1
                // means no image.
                Assert.Equal(4, Day(calender, 20).ImageListIndex);
                Assert.Equal((int)ScheduleType.Privacy, Day(calender, 21).ImageListIndex);
                Assert.Equal(-1, Day(calender, 22).ImageListIndex);

                // Changing the month does not rebuild the grid; LoadDays must run again.
                calender.ActiveMonth.Month = 10;
                calender.LoadDays();
                Assert.Equal("全国高血压", Day(calender, 8).Text);

                calender.ActiveMonth.Year = DateTime.Today.Year;
                calender.ActiveMonth.Month = DateTime.Today.Month;
                calender.LoadDays();
                Assert.Equal(Color.FromArgb(157, 185, 230), Day(calender, DateTime.Today.Day).BackColor1);
                // The neighbour is tomorrow when today is the 1st, otherwise yesterday, so it
                // stays in the loaded month. On the 1st it checks the 2nd; on the 15th it checks
                // the 14th. Only today's cell gets the colour.
                Assert.True(Day(calender, DateTime.Today.AddDays(DateTime.Today.Day == 1 ? 1 : -1).Day).BackColor1.IsEmpty);
            }
            new ScheduleDao().Delete(schedule);
        }

        [Fact]
        public void MonthGridHonoursItsSwitches()
        {
            Anniversary anniversary = new Anniversary();
            anniversary.Title = "纪念";
            anniversary.ShowUpDate = new DateTime(2025, 3, 3);
            new AnniversaryDao().Save(anniversary);
            Schedule schedule = SaveSchedule(new DateTime(2025, 3, 4), ScheduleType.Other, "其他事情", new DateTime(2025, 3, 4));
            Config.Instance().Main.ShowLunar = false;
            Config.Instance().Main.ShowAnniversaryImage = false;
            Config.Instance().Main.ShowScheduleImage = false;
            try
            {
                using (XMonthCalender calender = new XMonthCalender())
                {
                    calender.ActiveMonth.Year = 2025;
                    calender.ActiveMonth.Month = 3;
                    calender.LoadDays();
                    // With ShowLunar off, no text at all is expected on 8 March.
                    Assert.Null(Day(calender, 8).Text);
                    Assert.Equal(-1, Day(calender, 3).ImageListIndex);
                    Assert.Equal(-1, Day(calender, 4).ImageListIndex);

                    // The switches are read when LoadDays runs, so turning one back on and
                    // reloading restores the schedule image without a new control.
                    Config.Instance().Main.ShowScheduleImage = true;
                    calender.LoadDays();
                    Assert.Equal((int)ScheduleType.Other, Day(calender, 4).ImageListIndex);
                }
            }
            finally
            {
                Config.Instance().Main.ShowLunar = true;
                Config.Instance().Main.ShowAnniversaryImage = true;
                Config.Instance().Main.ShowScheduleImage = true;
                new ScheduleDao().Delete(schedule);
            }
        }

        [Fact]
        public void ScheduleBarListsSchedulesAndRemindsOnce()
        {
            // The alarm on due passed a minute ago and the one on later is an hour away. Only due
            // should pop up a note and be marked IsShown in the database.
            Schedule due = SaveSchedule(DateTime.Today, ScheduleType.Official, "提交周报给经理", DateTime.Now.AddMinutes(-1));
            Schedule later = SaveSchedule(DateTime.Today, ScheduleType.Official, "晚上健身", DateTime.Now.AddHours(1));
            using (XScheduleBar bar = new XScheduleBar())
            {
                ListView list = Ui.Get<ListView>(bar, "lvSchedule");
                // Each item's Tag holds the schedule id. Its text is the two-character title.
                // ImageIndex is 1 while the schedule is unfinished and 0 once it is finished, as
                // checked below.
                ListViewItem item = list.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == due.Id);
                Assert.Equal("提交", item.Text);
                Assert.Equal(1, item.ImageIndex);

                Func<Form[]> notes = () => Application.OpenForms.Cast<Form>().Where(f => f is FrmNotepad).ToArray();
                Ui.WaitFor(() => notes().Any(f => f.Text == "提交周报给经理"));
                Assert.True(new ScheduleDao().Select(due.Id).IsShown);
                Assert.False(new ScheduleDao().Select(later.Id).IsShown);
                // The note is placed 131 pixels above the bottom of the primary screen's working
                // area.
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Bottom - 131, notes().Single(f => f.Text == "提交周报给经理").Top);

                // Waiting and pumping messages gives the reminder a chance to fire again. A single
                // note still open shows that a shown schedule is not reminded twice.
                System.Threading.Thread.Sleep(1500);
                Application.DoEvents();
                Assert.Single(notes(), f => f.Text == "提交周报给经理");
                foreach (Form note in notes()) note.Close();

                due.IsFinished = true;
                new ScheduleDao().Update(due);
                // InitializeSchedule reloads from the database, so the finished flag saved just
                // before appears as image 0.
                bar.InitializeSchedule();
                Assert.Equal(0, list.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == due.Id).ImageIndex);
            }
            new ScheduleDao().Delete(due);
            new ScheduleDao().Delete(later);
        }

        [Fact]
        public void NotePagesThroughLongContent()
        {
            // 80 distinct characters, so the pages hold 35, 35 and 10 characters: Substring(0,
            // 35), Substring(35, 35) and Substring(70).
            string content = string.Concat(Enumerable.Range(0, 80).Select(i => (char)('一' + i)));
            Schedule schedule = SaveSchedule(DateTime.Today, ScheduleType.Other, content, DateTime.Now.AddDays(1));
            using (FrmNotepad note = new FrmNotepad(schedule.Id, 10, 10))
            {
                note.Show();
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Ui.Get<string>(note, "createdate"));
                Assert.Equal(content.Substring(0, 35), note.Text);
                // Left on the first page and right on the last page leave the page unchanged.
                Ui.Get<Button>(note, "btnLeft").PerformClick();
                Assert.Equal(content.Substring(0, 35), note.Text);
                Ui.Get<Button>(note, "btnRight").PerformClick();
                Assert.Equal(content.Substring(35, 35), note.Text);
                Ui.Get<Button>(note, "btnRight").PerformClick();
                Assert.Equal(content.Substring(70), note.Text);
                Ui.Get<Button>(note, "btnRight").PerformClick();
                Assert.Equal(content.Substring(70), note.Text);
                Ui.Get<Button>(note, "btnLeft").PerformClick();
                Assert.Equal(content.Substring(35, 35), note.Text);
            }
            new ScheduleDao().Delete(schedule);
        }

        [Fact]
        public void StatusBarShowsWeatherOrItsFailure()
        {
            Config.Instance().Gadget.Weather.City = null;
            using (Form form = new Form())
            using (XMainStatusStrip status = new XMainStatusStrip())
            {
                form.Controls.Add(status);
                form.Show();
                ToolStripItem weather = status.Items["lblWeather"];
                WeatherSiteFixture.Use();
                status.ShowWeather();
                // ShowWeather answers asynchronously, with the placeholder text showing until the
                // lookup ends.
                Ui.WaitFor(() => weather.Text != "正在查询天气信息...");
                Assert.Equal("深圳：晴转多云 24℃~15℃ 东北风3-4级", weather.Text);
                Assert.StartsWith(DateTime.Today.ToString("yyyy年M月d日"), status.Items["lblDate"].Text);
                Assert.Equal("农历" + new XCalender.Common.ToolKit.Lunar().LunarYearSexagenary, status.Items["lblLunar"].Text.Substring(0, 4));

                Spider.IpUrl = "http://127.0.0.1:1/";
                status.ShowWeather();
                Ui.WaitFor(() => weather.Text != "正在查询天气信息...");
                Assert.Equal("天气信息查询失败", weather.Text);
                WeatherSiteFixture.Use();
            }
        }

        [Fact]
        public void SkinIsAppliedAndSaved()
        {
            using (Form form = new Form())
            {
                ToolStrip strip = new ToolStrip();
                XMonthCalender calender = new XMonthCalender();
                form.Controls.Add(strip);
                form.Controls.Add(calender);
                // Setting Skin recolours the form, its tool strip and the calendar's weekday row,
                // and stores the choice in Config.Instance().Main.FormStyle.
                SkinEngine engine = new SkinEngine(form);

                engine.Skin = FormStyle.Calmness;
                Assert.Equal(FormStyle.Calmness, Config.Instance().Main.FormStyle);
                Assert.Equal(ColorTranslator.FromHtml("#EEF1F6"), form.BackColor);
                Assert.Equal(ColorTranslator.FromHtml("#4A6FA5"), strip.BackColor);
                Assert.Equal(ColorTranslator.FromHtml("#345D88"), calender.Weekdays.BackColor1);

                using (Form next = new Form())
                {
                    // A new engine on another form takes the saved style without Skin being set.
                    new SkinEngine(next);
                    Assert.Equal(ColorTranslator.FromHtml("#EEF1F6"), next.BackColor);
                }
                engine.Skin = FormStyle.Emerald;
                Assert.Equal(ColorTranslator.FromHtml("#E6F4EA"), form.BackColor);
                Assert.Equal(FormStyle.Emerald, Config.Instance().Main.FormStyle);
            }
        }
    }
}
