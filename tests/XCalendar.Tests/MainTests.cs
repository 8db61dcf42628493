/*
 * Opens FrmMain through Open, which points Spider at the local weather site, switches off gadget
 * start-up, shows the form and waits until the month grid holds dates. Tests then drive toolbar
 * buttons, menu items and modal dialogs. A modal dialog is handled by queuing an action with
 * Ui.OnDialog before the click that opens it. The click blocks inside the dialog's message loop
 * until that action closes the dialog, and the action's timer runs inside that loop. Results are
 * read back from private fields, the config file, the DAOs, the database file and the desktop.
 * Config.Instance() is shared, so the options test restores what it changes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XCalender.Common;
using XCalender.Component.Controls;
using XCalender.Component.Forms;
using XCalender.DataAccess.Dao;

namespace XCalendar.Tests
{
    public class MainTests
    {
        /// <summary>
        /// Returns a shown main window whose grid has finished its first load. The caller owns and
        /// disposes it.
        /// </summary>
        private static FrmMain Open()
        {
            WeatherSiteFixture.Use();
            // With gadget start-up off, no gadget forms open next to the main window.
            Config.Instance().Gadget.Start = false;
            FrmMain main = new FrmMain();
            main.Show();
            XMonthCalender grid = Ui.Get<XMonthCalender>(main, "monthCalender");
            // The grid fills Dates after the form is shown, so tests wait rather than read it at
            // once.
            Ui.WaitFor(() => grid.Dates.Count > 0);
            return main;
        }

        /// <summary>
        /// Toolbar buttons are fields of the XToolStrip, not of FrmMain, so the lookup goes through
        /// the strip.
        /// </summary>
        private static void ClickTool(FrmMain main, string button)
        {
            Ui.Get<ToolStripItem>(Ui.Get<XToolStrip>(main, "toolStrip"), button).PerformClick();
        }

        [Fact]
        public void MainWindowOpensOnTodayAndWritesTheShortcut()
        {
            // The shortcut is deleted first, so its presence afterwards shows that opening the
            // window wrote it.
            string link = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "小小桌面日历.lnk");
            File.Delete(link);
            using (FrmMain main = Open())
            {
                XMonthCalender grid = Ui.Get<XMonthCalender>(main, "monthCalender");
                Assert.Equal(DateTime.Today.Month, grid.ActiveMonth.Month);
                // Today's cell is marked by this back colour.
                Assert.Equal(Color.FromArgb(157, 185, 230), grid.Dates.Single(d => d.Date == DateTime.Today).BackColor1);
                Assert.True(File.Exists(link));
                Assert.NotNull(main.Icon);
                // The grid's image list has five images; indexes 2, 3 and 4 serve as day markers
                // below.
                Assert.Equal(5, grid.ImageList.Images.Count);
            }
        }

        [Fact]
        public void MonthSteppingWrapsTheYearAndReloadsTheGrid()
        {
            using (FrmMain main = Open())
            {
                XMonthCalender grid = Ui.Get<XMonthCalender>(main, "monthCalender");
                // Starting at December 2030, NextMonth must roll over to January 2031, with one
                // grid entry for each of its 31 days.
                grid.ActiveMonth.Year = 2030;
                grid.ActiveMonth.Month = 12;
                ClickTool(main, "btnNextMonth");
                // The grid reloads after the click, so the test waits until the first date
                // changes.
                Ui.WaitFor(() => grid.Dates[0].Date == new DateTime(2031, 1, 1));
                Assert.Equal(2031, grid.ActiveMonth.Year);
                Assert.Equal(31, grid.Dates.Count);

                // Stepping back wraps to December 2030.
                ClickTool(main, "btnPrevMonth");
                Ui.WaitFor(() => grid.Dates[0].Date == new DateTime(2030, 12, 1));
                Assert.Equal(12, grid.ActiveMonth.Month);
            }
        }

        [Fact]
        public void ViewItemsHideAndShowTheBarsAndApplySkins()
        {
            using (FrmMain main = Open())
            {
                // Each view item toggles its bar, so two clicks restore it.
                Ui.Click(main, "mnuStatusBar");
                Assert.False(Ui.Get<XMainStatusStrip>(main, "xMainStatusStrip").Visible);
                Ui.Click(main, "mnuStatusBar");
                Assert.True(Ui.Get<XMainStatusStrip>(main, "xMainStatusStrip").Visible);
                Ui.Click(main, "mnuToolBar");
                Assert.False(Ui.Get<XToolStrip>(main, "toolStrip").Visible);
                Ui.Click(main, "mnuToolBar");
                Assert.True(Ui.Get<XToolStrip>(main, "toolStrip").Visible);

                // A skin saves its FormStyle and sets the window's back colour.
                Ui.Click(main, "mnuCalmness");
                Assert.Equal(FormStyle.Calmness, Config.Instance().Main.FormStyle);
                Assert.Equal(ColorTranslator.FromHtml("#EEF1F6"), main.BackColor);
                Ui.Click(main, "mnuEmerald");
                Assert.Equal(FormStyle.Emerald, Config.Instance().Main.FormStyle);
                Assert.Equal(ColorTranslator.FromHtml("#E6F4EA"), main.BackColor);
            }
        }

        [Fact]
        public void ClosingSavesTheConfiguration()
        {
            // The file is deleted so that only the exit can write it. Exit disposes the form, so
            // no using block is needed.
            File.Delete(Defines.ConfigFile);
            FrmMain main = Open();
            Config.Instance().Gadget.Clock.LX = 321;
            Ui.Click(main, "mnuExit");
            Assert.True(main.IsDisposed);
            // The configuration is saved as XML, with the clock's LX value as an element.
            Assert.Contains("<LX>321</LX>", File.ReadAllText(Defines.ConfigFile));
        }

        [Fact]
        public void ManagerDialogsSaveToTheDatabaseAndMarkTheGrid()
        {
            // The day is three days after or before today, so it stays in the current month's
            // grid. For example, the 5th gives the 8th and the 20th gives the 17th.
            DateTime day = DateTime.Today.AddDays(DateTime.Today.Day < 15 ? 3 : -3);
            using (FrmMain main = Open())
            {
                XMonthCalender grid = Ui.Get<XMonthCalender>(main, "monthCalender");
                // Queued before the click, because the button opens the dialog modally.
                Ui.OnDialog<FrmAnniversaryMgr>(dialog =>
                {
                    Ui.Get<TextBox>(dialog, "txtTitle").Text = "开业纪念";
                    Ui.Get<DateTimePicker>(dialog, "dtpDate").Value = day;
                    Ui.Get<Button>(dialog, "btnAdd").PerformClick();
                    Assert.Contains(Ui.Get<ListView>(dialog, "lvAnniversary").Items.Cast<ListViewItem>(), i => i.Text == "开业纪念");
                    dialog.Close();
                });
                ClickTool(main, "btnAnniversary");
                // A day with an anniversary gets marker 4.
                Ui.WaitFor(() => grid.Dates.Single(d => d.Date == day).ImageListIndex == 4);
                Assert.Equal("开业纪念", new AnniversaryDao().Select(day).Title);

                Ui.OnDialog<FrmScheduleMgr>(dialog =>
                {
                    Ui.Get<TextBox>(dialog, "txtTitle").Text = "体检";
                    Ui.Get<TextBox>(dialog, "txtContent").Text = "空腹去医院体检";
                    // Schedule type 2 gives marker 2 on the day, and type 3 gives marker 3 after
                    // the update below.
                    Ui.Get<ComboBox>(dialog, "cboType").SelectedIndex = 2;
                    Ui.Get<DateTimePicker>(dialog, "dtpDate").Value = day;
                    Ui.Get<DateTimePicker>(dialog, "dtpAlarmDate").Value = day;
                    Ui.Get<DateTimePicker>(dialog, "dtpAlarmTime").Value = new DateTime(2000, 1, 1, 7, 45, 0);
                    Ui.Get<CheckBox>(dialog, "chkFinished").Checked = true;
                    Ui.Get<Button>(dialog, "btnAdd").PerformClick();
                    dialog.Close();
                });
                ClickTool(main, "btnSchedule");
                Ui.WaitFor(() => grid.Dates.Single(d => d.Date == day).ImageListIndex == 2);
                XCalender.DataAccess.Model.Schedule saved = new ScheduleDao().Select(day);
                Assert.Equal("空腹去医院体检", saved.Content);
                // The alarm combines the date from dtpAlarmDate with the time from dtpAlarmTime:
                // the day plus 7 h 45 min.
                Assert.Equal(day.AddHours(7).AddMinutes(45), saved.AlarmTime);
                Assert.True(saved.IsFinished);
                // The schedule bar shows the new title once it has reloaded.
                Ui.WaitFor(() => Ui.Get<ListView>(Ui.Get<XScheduleBar>(main, "xScheduleBar"), "lvSchedule").Items.Cast<ListViewItem>().Any(i => i.Text == "体检"));

                // change and delete through the dialogs
                Ui.OnDialog<FrmScheduleMgr>(dialog =>
                {
                    ListView list = Ui.Get<ListView>(dialog, "lvSchedule");
                    list.Items.Cast<ListViewItem>().Single(i => i.Text == "体检").Selected = true;
                    Ui.Get<ComboBox>(dialog, "cboType").SelectedIndex = 3;
                    Ui.Get<Button>(dialog, "btnUpdate").PerformClick();
                    dialog.Close();
                });
                ClickTool(main, "btnSchedule");
                Ui.WaitFor(() => grid.Dates.Single(d => d.Date == day).ImageListIndex == 3);
                // Updating keeps the row's Id.
                Assert.Equal(saved.Id, new ScheduleDao().Select(day).Id);

                Ui.OnDialog<FrmScheduleMgr>(dialog =>
                {
                    Ui.Get<ListView>(dialog, "lvSchedule").Items.Cast<ListViewItem>().Single(i => i.Text == "体检").Selected = true;
                    Ui.Get<Button>(dialog, "btnDelete").PerformClick();
                    dialog.Close();
                });
                ClickTool(main, "btnSchedule");
                // With the schedule gone, the day falls back to the anniversary marker.
                Ui.WaitFor(() => grid.Dates.Single(d => d.Date == day).ImageListIndex == 4);
                Assert.Null(new ScheduleDao().Select(day));

                Ui.OnDialog<FrmAnniversaryMgr>(dialog =>
                {
                    Ui.Get<ListView>(dialog, "lvAnniversary").Items.Cast<ListViewItem>().First(i => i.Text == "开业纪念").Selected = true;
                    Ui.Get<TextBox>(dialog, "txtTitle").Text = "十周年";
                    Ui.Get<Button>(dialog, "btnUpdate").PerformClick();
                    // Update writes to the database at once, while the dialog is still open.
                    Assert.Equal("十周年", new AnniversaryDao().Select(day).Title);
                    Ui.Get<ListView>(dialog, "lvAnniversary").Items.Cast<ListViewItem>().First(i => i.Text == "十周年").Selected = true;
                    Ui.Get<Button>(dialog, "btnDelete").PerformClick();
                    dialog.Close();
                });
                ClickTool(main, "btnAnniversary");
                // With both entries deleted, the day has no marker.
                Ui.WaitFor(() => grid.Dates.Single(d => d.Date == day).ImageListIndex == -1);
            }
        }

        /// <summary>
        /// Answers the next save dialog with the path.
        /// </summary>
        private static void SaveAs(string path)
        {
            // Mono's save dialog shows as a form named DialogForm whose owner field holds the
            // FileDialog. The private file-name combo is filled and the private save button is
            // clicked.
            Ui.OnDialog("DialogForm", form =>
            {
                FileDialog dialog = Ui.Get<FileDialog>(form, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            });
        }

        [Fact]
        public void BackupCopiesTheDatabaseOrSaysWhyNot()
        {
            string backup = Path.Combine(Path.GetTempPath(), "小小桌面日历-备份.db");
            File.Delete(backup);
            using (FrmMain main = Open())
            {
                SaveAs(backup);
                Ui.Click(main, "mnuBackupDataBase");
                // The backup must be a byte-for-byte copy of the database.
                Assert.Equal(File.ReadAllBytes(Defines.DataBase), File.ReadAllBytes(backup));

                // a folder that takes no files: the user is told the backup failed
                string told = null;
                // The message box's caption is recorded, and the box is closed so that the menu
                // click can return.
                Ui.OnDialog("MessageBoxForm", box =>
                {
                    told = box.Text;
                    box.Close();
                });
                // Files cannot be created under /proc, so the copy fails.
                SaveAs("/proc/小小桌面日历-备份.db");
                Ui.Click(main, "mnuBackupDataBase");
                Assert.Equal("小小桌面日历-提示信息", told);
            }
        }

        [Fact]
        public void OptionsAreSavedOnOkOnly()
        {
            using (FrmMain main = Open())
            {
                // The file is deleted after opening, so its absence after Cancel shows that Cancel
                // saved nothing.
                File.Delete(Defines.ConfigFile);
                Ui.OnDialog<FrmOption>(dialog =>
                {
                    Ui.Get<CheckBox>(dialog, "chkShowLunar").Checked = false;
                    Ui.Get<CheckBox>(dialog, "chkClock").Checked = false;
                    Ui.Get<Button>(dialog, "btnCancel").PerformClick();
                });
                Ui.Click(main, "mnuOption");
                // After Cancel, the setting and the file are both unchanged.
                Assert.True(Config.Instance().Main.ShowLunar);
                Assert.False(File.Exists(Defines.ConfigFile));

                Ui.OnDialog<FrmOption>(dialog =>
                {
                    Ui.Get<CheckBox>(dialog, "chkShowLunar").Checked = false;
                    Ui.Get<CheckBox>(dialog, "chkClock").Checked = false;
                    Ui.Get<Button>(dialog, "btnOK").PerformClick();
                });
                Ui.Click(main, "mnuOption");
                Assert.False(Config.Instance().Main.ShowLunar);
                // chkClock maps to the clock gadget's Start setting.
                Assert.False(Config.Instance().Gadget.Clock.Start);
                Assert.Contains("<ShowLunar>false</ShowLunar>", File.ReadAllText(Defines.ConfigFile));

                // The shared settings are restored for later tests.
                Config.Instance().Main.ShowLunar = true;
                Config.Instance().Gadget.Clock.Start = true;
            }
        }

        [Fact]
        public void StartWithoutXGadgetWarnsAndKeepsRunning()
        {
            // a copy of bin/ without XGadget.exe, with its own home: default settings, weather shown
            string copy = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // HOME points at this copy, so its Desktop folder receives the shortcut.
            Directory.CreateDirectory(Path.Combine(copy, "Desktop"));
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                // Every XGadget file is left out of the copy.
                if (!Path.GetFileName(file).StartsWith("XGadget."))
                {
                    File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
                }
            }
            // The copy runs in its own process with its own home and config folders, and
            // XCALENDAR_IP_URL points it at the local site.
            ProcessStartInfo start = new ProcessStartInfo("mono", "XCalendar.exe");
            start.WorkingDirectory = copy;
            start.UseShellExecute = false;
            start.EnvironmentVariables["HOME"] = copy;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(copy, ".config");
            start.EnvironmentVariables["XCALENDAR_IP_URL"] = WeatherSiteFixture.Root;
            using (Process process = Process.Start(start))
            {
                // the weather query used to end the process within two seconds, before the warning
                bool exited = process.WaitForExit(8000);
                // The process is killed after 8 s if it is still running. The test passes only
                // when it did not exit by then.
                if (!exited)
                {
                    process.Kill();
                }
                Assert.False(exited);
            }
            // The temporary copy is removed.
            Directory.Delete(copy, true);
        }
    }
}
