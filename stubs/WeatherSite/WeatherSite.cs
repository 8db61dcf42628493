// Stand-in for the weather and IP-lookup web sites that XGadget's Spider reads (unreachable here).
// An HttpListener on 127.0.0.1 serves "/" (the IP page: the caller's address and its place from the
// table in forecast.txt) and "/publish/forecast/<ProvinceCode>/<CityCode>.html" (the forecast page,
// days counted from today); any other page is a 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace WeatherSite
{
    /// <summary>
    /// Reads forecast.txt once in the constructor, one space-separated record per line: ip lines
    /// map an address to a place name, and each city line opens a city code whose later day and tip
    /// lines are listed under it in file order. Start runs Serve on a background thread that
    /// answers one request at a time until Stop ends the listener. On a forecast page, day i of the
    /// list is dated today plus i days, and tip i is coloured by i modulo three.
    /// </summary>
    public class Site
    {
        private static readonly string[] WeekNames = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
        private static readonly string[] TipColors = { "#0000FF", "#33CC00", "#FF0000" };

        private readonly Dictionary<string, string> places = new Dictionary<string, string>();
        private readonly Dictionary<string, List<string[]>> days = new Dictionary<string, List<string[]>>();
        private readonly Dictionary<string, List<string[]>> tips = new Dictionary<string, List<string[]>>();
        private readonly Dictionary<string, string> names = new Dictionary<string, string>();
        private readonly HttpListener listener = new HttpListener();

        public Site(int port, string dataFile)
        {
            string city = null;
            foreach (string line in File.ReadAllLines(dataFile, Encoding.UTF8))
            {
                string[] f = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0 || f[0].StartsWith("#")) continue;
                if (f[0] == "ip") places[f[1]] = f[2];
                else if (f[0] == "city")
                {
                    city = f[1];
                    names[city] = f[2];
                    days[city] = new List<string[]>();
                    tips[city] = new List<string[]>();
                }
                else if (f[0] == "day") days[city].Add(f);
                else if (f[0] == "tip") tips[city].Add(f);
            }
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "forecast.txt");
            new Site(port, data).Start();
            Console.WriteLine("weather stand-in on http://127.0.0.1:" + port + "/");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering requests on a background thread.
        /// </summary>
        public void Start()
        {
            listener.Start();
            System.Threading.Thread thread = new System.Threading.Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string path = context.Request.Url.AbsolutePath;
                string page = null;
                if (path == "/")
                {
                    page = IpPage(context.Request.RemoteEndPoint.Address.ToString());
                }
                else if (path.StartsWith("/publish/forecast/") && path.EndsWith(".html"))
                {
                    page = ForecastPage(path.Substring(18, path.Length - 18 - 5));
                }
                byte[] body = Encoding.UTF8.GetBytes(page ?? "<html><body>404 Not Found</body></html>");
                context.Response.StatusCode = page == null ? 404 : 200;
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private string IpPage(string address)
        {
            string place;
            if (!places.TryGetValue(address, out place)) place = "未知";
            return "<html><head><meta charset=\"utf-8\"><title>IP查询</title></head><body>\n" +
                "<p>您的ip:[<a href=\"/?q=" + address + "\">" + address + "</a>]&nbsp;来自：" + place + "&nbsp;电信++</p>\n" +
                "<p>本站数据仅供参考，查询结果以当地运营商为准。</p>\n</body></html>\n";
        }

        private string ForecastPage(string city)
        {
            if (!days.ContainsKey(city)) return null;
            StringBuilder html = new StringBuilder();
            html.Append("<html><head><meta charset=\"utf-8\"><title>" + names[city] + "天气预报</title></head><body>\n");
            html.Append("<div id=\"city_body\" class=\"w365border city_body\">\n");
            for (int i = 0; i < days[city].Count; i++)
            {
                string[] d = days[city][i];
                DateTime date = DateTime.Today.AddDays(i);
                html.Append("<div class=\"weather_div\">\n");
                html.Append("<div class=\"name\">" + date.Month + "月" + date.Day + "日<br>" + WeekNames[(int)date.DayOfWeek] + "</div>\n");
                html.Append("<ul class=\"ui_top\">\n<li class=\"weather_desc\">" + d[1] + "</li>\n");
                html.Append("<li class=\"temp font_high\">高温" + d[2] + "℃</li>\n<li class=\"wind\">" + d[3] + "</li>\n</ul>\n");
                html.Append("<ul class=\"ui_bottom\">\n<li class=\"weather_desc\">" + d[4] + "</li>\n");
                html.Append("<li class=\"temp\">低温" + d[5] + "℃</li>\n<li class=\"wind\">" + d[6] + "</li>\n</ul>\n");
                html.Append("</div>\n");
            }
            html.Append("</div>\n<div class=\"life\">\n");
            for (int i = 0; i < tips[city].Count; i++)
            {
                string[] t = tips[city][i];
                string block = i == 0 ? "life_top" : (i == tips[city].Count - 1 ? "life_bottom" : "life_row");
                html.Append("<div class=\"" + block + "\"><strong>" + t[1] + "<font color=\"" + TipColors[i % 3] + "\">" + t[2] +
                    "</font></strong><br>" + t[3] + "</div>\n");
            }
            html.Append("</div>\n</body></html>\n");
            return html.ToString();
        }
    }
}
