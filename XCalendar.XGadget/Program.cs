/*
 * Starts a gadget for each Start flag set in the configuration, runs one message loop with no main
 * form, and ends that loop when the last gadget closes. It then saves the configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XCalender.Common;

namespace XCalendar.XGadget
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：显示配置中启用的小部件，最后一个关闭后保存配置
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Config config = Config.Instance();
            List<Form> gadgets = new List<Form>();
            if (config.Gadget.Clock.Start) gadgets.Add(new FrmClock());
            if (config.Gadget.Calender.Start) gadgets.Add(new FrmCalender());
            if (config.Gadget.SysInfo.Start) gadgets.Add(new FrmSysInfo());
            if (config.Gadget.Weather.Start) gadgets.Add(new FrmWeather());

            int opened = gadgets.Count;
            foreach (Form gadget in gadgets)
            {
                // The anonymous handlers share the captured counter opened. With two gadgets, the
                // first close leaves 1, and the second reaches 0 and ends the loop.
                gadget.FormClosed += delegate
                {
                    if (--opened == 0) Application.ExitThread();
                };
                gadget.Show();
            }
            // When no gadget is enabled, the loop is skipped, because Run without a form would
            // have nothing to end it. Main then goes straight to saving.
            if (opened > 0) Application.Run();

            config.Save();
        }
    }
}
