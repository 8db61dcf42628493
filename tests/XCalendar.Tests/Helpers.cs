using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using XCalendar.XGadget;

// the forms share one configuration, one database and one weather site: no two tests at once
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XCalendar.Tests
{
    /// <summary>
    /// The weather stand-in, started once in this process; Spider points at it.
    /// </summary>
    static class WeatherSiteFixture
    {
        private static string root;

        public static string Root
        {
            get
            {
                if (root == null)
                {
                    TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                    new WeatherSite.Site(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "forecast.txt")).Start();
                    root = "http://127.0.0.1:" + port + "/";
                }
                return root;
            }
        }

        /// <summary>
        /// Points Spider at the running stand-in.
        /// </summary>
        public static void Use()
        {
            Spider.IpUrl = Root;
            Spider.WeatherUrl = Root + "publish/forecast/";
        }
    }

    static class Ui
    {
        /// <summary>
        /// Pumps the message queue until the condition holds (10 s at most).
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        public static T Get<T>(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(target);
        }

        public static void Click(object form, string item)
        {
            Get<ToolStripItem>(form, item).PerformClick();
        }

        /// <summary>
        /// Acts on the modal dialog of type T as soon as it shows (inside its own message loop).
        /// </summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            OnDialog(typeof(T).Name, form => act((T)form));
        }

        /// <summary>
        /// The same for a form known by its type's name (Mono's file dialog and message box forms are not public).
        /// </summary>
        public static void OnDialog(string typeName, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == typeName && form.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(form);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
