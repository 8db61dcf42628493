/*
 * Downloads web pages and pulls the user's city and the weather forecast out of their HTML.
 * GetPageText fetches and decodes a page, and GetLocalCity cuts the city name out of an IP lookup
 * page using fixed text markers. The GetWeather overloads build the forecast address from
 * WeatherUrl and City.GetUrlCity, then use RegexUtility to isolate the city body block and its day
 * blocks. Each day block goes to Weather.Parse. Both base addresses come from environment
 * variables when set, read once at type initialization.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

namespace XCalendar.XGadget
{
    internal class Spider
    {
        public static string IpUrl = Environment.GetEnvironmentVariable("XCALENDAR_IP_URL") ?? "http://www.123cha.com/";
        public static string WeatherUrl = Environment.GetEnvironmentVariable("XCALENDAR_WEATHER_URL") ?? "http://www.weather.gov.cn/publish/forecast/";
        /// <summary>
        /// 获取页面源代码
        /// </summary>
        /// <param name="url">链接</param>
        /// <param name="encoding">显示编码</param>
        /// <returns></returns>
        public static string GetPageText(string url, string encoding)
        {
            WebClient wc = new WebClient();

            try
            {
                byte[] pagedata = wc.DownloadData(url);
                string buffer = null;
                // Only "utf8" selects UTF-8; null or any other string decodes with
                // Encoding.Default, which GetWeather relies on by passing null.
                if (encoding == "utf8")
                {
                    buffer = System.Text.Encoding.UTF8.GetString(pagedata);
                }
                else
                {
                    buffer = System.Text.Encoding.Default.GetString(pagedata); 
                }
                return buffer;
            }
            catch (Exception ex)
            {
                // Any download or decoding failure surfaces as a plain Exception whose message is
                // a fixed prefix, a line break and the original message.
                throw new Exception("打开页面失败\r\n" + ex.Message);
            }
            finally
            {
                wc.Dispose();
            }
        }
        /// <summary>
        /// 获得城市
        /// </summary>
        /// <returns></returns>
        public static string GetLocalCity()
        {
            try
            {
                string resourceipcity = Spider.GetPageText(IpUrl, "utf8");
                
                // Adding 6 skips the six characters of the marker "您的ip:[", keeping the text after
                // it.
                resourceipcity = resourceipcity.Substring(resourceipcity.IndexOf("您的ip:[") + 6);
                // Adding 5 skips the five characters of "</a>]"; the second argument of Substring
                // is a length, so the text up to "++" is its index less the start.
                int start = resourceipcity.IndexOf("</a>]") + 5;
                resourceipcity = resourceipcity.Substring(start, resourceipcity.IndexOf("++") - start);
                resourceipcity = resourceipcity.Replace("&nbsp;", " ");
                // Splitting on ']', the full-width colon, 省, 市, 区 and spaces, dropping empty
                // pieces, turns the location into words; the third is the city. For example
                // "]X：Y省Z市" gives "X", "Y", "Z" and returns "Z".
                string[] parts = resourceipcity.Split(new Char[] { ']', '：', '省', '市', '区', ' ' },StringSplitOptions.RemoveEmptyEntries);
                return parts[2];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获得天气信息
        /// </summary>
        /// <param name="citycode"></param>
        /// <param name="city"></param>
        /// <param name="lstLifeTips">返回生活指数信息</param>
        /// <returns></returns>
        public static Weather GetWeather(string citycode, string city, out List<LifeTip> lstLifeTips)
        {
            string url = WeatherUrl + City.GetUrlCity(citycode) + ".html";
            try
            {
                string resourceweather = Spider.GetPageText(url, null);
                // Day blocks are searched only inside the first city body block, so similar blocks
                // elsewhere on the page are ignored.
                string cityBody = RegexUtility.RegexLoop(resourceweather, "id=\"city_body\" class=\"w365border city_body\"")[0];
                string[] days = RegexUtility.RegexLoop(cityBody, "class=\"weather_div\"");


                // If the first day block does not parse, the second is tried; the result is still
                // null when both fail.
                Weather weather = Weather.Parse(days[0]);
                if (weather == null)
                {
                    weather = Weather.Parse(days[1]);
                }
                // A life-tip failure still lets the forecast return, with lstLifeTips null to mark
                // it; the out parameter must be assigned on every path.
                try
                {
                    lstLifeTips = LifeTip.GetLifeTips(resourceweather);
                }
                catch
                {
                    lstLifeTips = null;
                }
                return weather;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// 获得最近天气信息
        /// </summary>
        /// <param name="citycode"></param>
        /// <param name="city"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static Weather[] GetWeather(string citycode, string city, int count)
        {
            // At most three days are read, so count 5 becomes 3; a count of zero or less yields an
            // empty array.
            if (count > 3) count = 3;
            string url = WeatherUrl + City.GetUrlCity(citycode) + ".html";
            try
            {
                string resourceweather = Spider.GetPageText(url, null);
                List<Weather> result = new List<Weather>();
                string cityBody = RegexUtility.RegexLoop(resourceweather, "id=\"city_body\" class=\"w365border city_body\"")[0];
                string[] days = RegexUtility.RegexLoop(cityBody, "class=\"weather_div\"");

                // Unparsable blocks are skipped, so the array may be shorter than count. Fewer
                // blocks than count makes days[i] throw, which is rethrown as a plain Exception.
                for (int i = 0; i < count; i++)
                {
                    Weather weather = Weather.Parse(days[i]);
                    if (weather != null) result.Add(weather);
                }
                return result.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            
        }
    }
}
