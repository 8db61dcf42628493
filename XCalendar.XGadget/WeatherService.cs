/*
 * Picks a city and fetches its weather and life tips. A configured city name is used first, then a
 * locally detected city, then a fixed fallback city; any exception returns null for the weather,
 * the city and the tips together.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using XCalender.Common;

namespace XCalendar.XGadget
{
    public class WeatherService
    {
        /// <summary>
        /// 获取天气预报信息
        /// </summary>
        /// <param name="city">所在城市</param>
        /// <param name="lstLifeTips">生活指数列表</param>
        /// <returns>天气信息，失败则返回 null</returns>
        public static Weather GetWeather(out City city, out List<LifeTip> lstLifeTips)
        {
            Weather weather = null;
            try
            {
                lstLifeTips = new List<LifeTip>();
                if (!string.IsNullOrEmpty(Config.Instance().Gadget.Weather.City))
                {
                    city = City.GetCityByName(Config.Instance().Gadget.Weather.City);
                    // The configured code replaces whatever code the name lookup produced, so the
                    // forecast uses the saved code.
                    city.Code = Config.Instance().Gadget.Weather.CityCode;
                    weather = Spider.GetWeather(city.Code, city.Name, out lstLifeTips);
                }
                else
                {
                    string localCity = Spider.GetLocalCity();

                    if (localCity != null)
                    {
                        city = City.GetCityByName(localCity);
                        weather = Spider.GetWeather(city.Code, city.Name, out lstLifeTips);
                    }
                    else
                    {
                        city = City.GetCityByName("北京");
                        // The code is passed as a literal here rather than read from the looked-up
                        // city.
                        weather = Spider.GetWeather("54511", "北京", out lstLifeTips);
                    }
                }

            }
            catch
            {
                // Both out parameters must be assigned on this path too. The weather is still
                // null, since each branch assigns it last.
                city = null;
                lstLifeTips = null;
            }

            return weather;
        }
    }
}
