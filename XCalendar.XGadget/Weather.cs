/*
 * Holds one day's forecast as day and night halves and builds it from an HTML day block. Parse
 * first reads the date, then the day half from the block's ui_top section and the night half from
 * its ui_bottom section. Each value comes through RegexUtility.ParseTagValue and is trimmed. Once
 * all text is read, GetImage maps each condition text to an icon. Spider calls Parse once per day
 * block and treats a null result as an unusable block.
 */
using System;
using System.Drawing;

namespace XCalendar.XGadget
{
    /// <summary>
    /// Plain public fields, all set by Parse; an image stays null only when its condition text is
    /// empty.
    /// </summary>
    public class Weather
    {
        public string Date;
        public string InfoDay;
        public string InfoNight;

        public System.Drawing.Bitmap ImageDay;
        public System.Drawing.Bitmap ImageNight;

        public string WindDay;
        public string WindNight;
        public string TempNight;
        public string TempDay;

        /// <summary>
        /// Parses one day block. It returns null when the date, the day condition, the day
        /// temperature, the night section, the night condition or the night temperature is
        /// missing; a missing wind becomes an empty string instead.
        /// </summary>
        public static Weather Parse(string input)
        {
            // Parts are read in page order, and the first required part found missing returns null
            // at once, discarding the partial object.
            Weather weather = new Weather();
            weather.Date = RegexUtility.ParseTagValue(input, "div", "class=\"name\"");
            if (weather.Date == null)
            {
                return null;
            }
            else
            {
                // The HTML line break becomes a space, so "A<br>B" turns into "A B", then outer
                // whitespace is trimmed.
                weather.Date = weather.Date.Replace("<br>", " ").Trim();
            }

            string[] weatherDays = RegexUtility.RegexLoop(input, "class=\"ui_top\"");
            if (weatherDays.Length == 0)
            {
                return null;
            }
            // Only the first ui_top section is used, as is only the first ui_bottom section below;
            // any later ones are ignored.
            string weatherDay = weatherDays[0];

            weather.InfoDay = RegexUtility.ParseTagValue(weatherDay, "li", "class=\"weather_desc\"");
            if (weather.InfoDay == null)
            {
                return null;
            }
            else
            {
                weather.InfoDay = weather.InfoDay.Trim();
            }

            // Day and night temperatures use different class strings, "temp font_high" here and
            // "temp" below, each passed unchanged to ParseTagValue.
            weather.TempDay = RegexUtility.ParseTagValue(weatherDay, "li", "class=\"temp font_high\"");
            if (weather.TempDay == null)
            {
                return null;
            }
            else
            {
                weather.TempDay = weather.TempDay.Trim();
            }

            weather.WindDay = RegexUtility.ParseTagValue(weatherDay, "li", "class=\"wind\"");

            if (weather.WindDay == null)
            {
                weather.WindDay = "";
            }
            else
            {
                weather.WindDay = weather.WindDay.Trim();
            }

            string[] weatherNights = RegexUtility.RegexLoop(input, "class=\"ui_bottom\"");
            if (weatherNights.Length == 0)
            {
                return null;
            }
            string weatherNight = weatherNights[0];
            weather.InfoNight = RegexUtility.ParseTagValue(weatherNight, "li", "class=\"weather_desc\"");
            if (weather.InfoNight == null)
            {
                return null;
            }
            else
            {
                weather.InfoNight = weather.InfoNight.Trim();
            }

            weather.TempNight = RegexUtility.ParseTagValue(weatherNight, "li", "class=\"temp\"");
            if (weather.TempNight == null)
            {
                return null;
            }
            else
            {
                weather.TempNight = weather.TempNight.Trim();
            }

            weather.WindNight = RegexUtility.ParseTagValue(weatherNight, "li", "class=\"wind\"");
            if (weather.WindNight == null)
            {
                weather.WindNight = "";
            }
            else
            {
                weather.WindNight = weather.WindNight.Trim();
            }

            // Icons are picked last, from the trimmed texts, so surrounding spaces cannot defeat
            // an exact case match.
            weather.ImageDay = GetImage(weather.InfoDay, true);

            weather.ImageNight = GetImage(weather.InfoNight, false);

            return weather;
        }

        /// <summary>
        /// Maps a condition text to an icon through ordered checks: an exact known condition, then
        /// text containing 雷, then 雨, then 雪, then a fallback. For example "小雨转中雨" has no exact
        /// case and no 雷 but contains 雨, so by day it gets shower2.
        /// </summary>
        static Bitmap GetImage(string weather, bool isDay)
        {
            // Null or empty text gives no icon, leaving ImageDay or ImageNight null.
            if (weather == null || weather == "")
            {
                return null;
            }
            if (isDay)
            {
                switch (weather)
                {
                    case "阴": return Properties.Resources.overcast;
                    case "晴": return Properties.Resources.sunny;
                    case "多云": return Properties.Resources.cloudy4;
                    case "阵雨":
                    case "小雨": return Properties.Resources.shower1;
                    case "中雨": return Properties.Resources.shower2;
                    case "大雨":
                    case "暴雨": return Properties.Resources.shower4;
                    case "雾": return Properties.Resources.fog;
                    case "薄雾": return Properties.Resources.mist;
                    case "冰雹": return Properties.Resources.hail;
                    case "雨夹雪": return Properties.Resources.sleet;
                    case "小雪": return Properties.Resources.snow1;
                    case "中雪": return Properties.Resources.snow3;
                    case "大雪": return Properties.Resources.snow5;
                    case "暴雪": return Properties.Resources.snow6;
                    case "阵雪": return Properties.Resources.snow2;
                    case "雷雨": return Properties.Resources.tstorm1;
                    default:
                        // Only text without an exact case gets here; 雷 is tested before 雨, so
                        // "雷阵雨" gets the thunderstorm icon rather than a shower.
                        if (weather.IndexOf("雷") != -1)
                        {
                            return Properties.Resources.tstorm2;
                        }
                        break;
                }
                // Text holding both 雨 and 雪 without an exact case, such as "雨雪", gets the rain
                // icon because 雨 is tested first.
                if (weather.IndexOf("雨") != -1)
                {
                    return Properties.Resources.shower2;
                }
                else if (weather.IndexOf("雪") != -1)
                {
                    return Properties.Resources.snow2;
                }
                else
                {
                    // Text with none of the tested characters falls back to the dunno icon.
                    return Properties.Resources.dunno;
                }
            }
            else
            {
                // The night branch mirrors the day branch case for case with the _night icon
                // variants; its fallback is not_night.
                switch (weather)
                {
                    case "阴": return Properties.Resources.overcast_night;
                    case "晴": return Properties.Resources.sunny_night;
                    case "多云": return Properties.Resources.cloudy4_night;
                    case "阵雨":
                    case "小雨": return Properties.Resources.shower1_night;
                    case "中雨": return Properties.Resources.shower2_night;
                    case "大雨":
                    case "暴雨": return Properties.Resources.shower4_night;
                    case "雾": return Properties.Resources.fog_night;
                    case "薄雾": return Properties.Resources.mist_night;
                    case "冰雹": return Properties.Resources.hail_night;
                    case "雨夹雪": return Properties.Resources.sleet_night;
                    case "小雪": return Properties.Resources.snow1_night;
                    case "阵雪": return Properties.Resources.snow2_night;
                    case "中雪": return Properties.Resources.snow3_night;
                    case "大雪": return Properties.Resources.snow5_night;
                    case "暴雪": return Properties.Resources.snow6_night;
                    case "雷雨": return Properties.Resources.tstorm1_night;
                    default:
                        if (weather.IndexOf("雷") != -1)
                        {
                            return Properties.Resources.tstorm2_night;
                        }
                        break;
                }
                if (weather.IndexOf("雨") != -1)
                {
                    return Properties.Resources.shower2_night;
                }
                else if (weather.IndexOf("雪") != -1)
                {
                    return Properties.Resources.snow2_night;
                }
                else
                {
                    return Properties.Resources.not_night;
                }
            }
        }
    }
}
