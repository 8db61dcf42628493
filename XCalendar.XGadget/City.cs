/*
 * Loads province and city tables from embedded comma-separated text resources, one record per
 * line, and answers lookups by province code, city name and city code. The lookup methods fill the
 * static cityall and provinceall caches on first use and then scan them in resource order.
 * ReadProvince and ReadCity reparse the resource on every call. GetUrlCity joins a city's province
 * code and city code into the path piece that Spider puts into its weather address.
 */
using System;
using System.Collections.Generic;

namespace XCalendar.XGadget
{
    public class Province
    {
        public string ProvinceCode { get; set; }

        public string FullName { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// One record of the city resource; its comma-separated fields map in order to Code, Name,
    /// ProvinceCode, Kind and CityCode. Code is the key GetUrlCity searches by, while CityCode is
    /// what it places into the path.
    /// </summary>
    public class City
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string ProvinceCode { get; set; }

        public string Kind { get; set; }

        public string CityCode { get; set; }

        //转换省信息
        private static City[] cityall;
        /// <summary>
        /// Both caches stay null until a lookup first needs them, and nothing here clears them, so
        /// they keep whatever the first read produced.
        /// </summary>
        private static Province[] provinceall;

        /// <summary>
        /// Each resource line is split on commas into code, full name and short name; a line with
        /// fewer than three fields throws. A '\r' before the '\n' is dropped with the line end.
        /// </summary>
        public static Province[] ReadProvince()
        {
            string inputprovince = XGadget.Properties.Resources.Province;
            string[] arraylineprovince = inputprovince.Split('\n');
            Province[] provinces=new Province[arraylineprovince.Length];
            for (int i = 0; i < arraylineprovince.Length; i++)
            {
                provinces[i] = new Province();
                string[] lineargs = arraylineprovince[i].TrimEnd('\r').Split(',');
                provinces[i].ProvinceCode = lineargs[0];
                provinces[i].FullName = lineargs[1];
                provinces[i].Name = lineargs[2];
            }
            return provinces;
        }

        //转换城市信息
        public static City[] ReadCity()
        {
            // Any negative kind takes the unfiltered branch of ReadCity(int), so -1 means no
            // filter.
            return ReadCity(-1);
        }

        //转换城市信息
        public static City[] ReadCity(int kind)
        {
            string input = Properties.Resources.City;
            string[] arrayline = input.Split('\n');
            List<City> arraycity = new List<City>();


            for (int i = 0; i < arrayline.Length; i++)
            {
                City city = new City();

                // Unlike ReadProvince, the line keeps any '\r', so with CRLF line ends the last
                // field, CityCode, carries it; GetUrlCity trims it off.
                string[] lineargs = arrayline[i].Split(',');
                // Kind is compared as text with kind.ToString(), so kind 2 matches "2" but not
                // "02". lineargs[4] is read only on a match or when unfiltered, so non-matching
                // lines need just four fields.
                if (kind >= 0)
                {
                    if (lineargs[3] == kind.ToString())
                    {
                        city.Code = lineargs[0];
                        city.Name = lineargs[1];
                        city.ProvinceCode = lineargs[2];
                        city.Kind = lineargs[3];
                        city.CityCode = lineargs[4];
                        arraycity.Add(city);
                    }
                }
                else
                {
                    city.Code = lineargs[0];
                    city.Name = lineargs[1];
                    city.ProvinceCode = lineargs[2];
                    city.Kind = lineargs[3];
                    city.CityCode = lineargs[4];
                    arraycity.Add(city);
                }
            }
            return arraycity.ToArray();
        }

        /// <summary>
        /// 通过省的编码得到市信息
        /// </summary>
        /// <param name="provinceCode"></param>
        /// <returns></returns>
        public static City[] GetCityByProvinceCode(string provinceCode)
        {
            List<City> cityList = new List<City>();
            // The cache holds every kind. Matching is exact string equality, and no match gives an
            // empty array rather than null.
            if (cityall == null) cityall = City.ReadCity();
            foreach (City cit in cityall)
            {
                if (cit.ProvinceCode == provinceCode)
                {
                    cityList.Add(cit);
                }
            }
            return cityList.ToArray();
        }
        /// <summary>
        /// 通过名字得到一个城市
        /// </summary>
        /// <param name="cityName"></param>
        /// <returns></returns>
        public static City GetCityByName(string cityName)
        {
            // Returns the first record in resource order with exactly this name, so later
            // duplicates are never returned; no match gives null.
            if (cityall == null) cityall = City.ReadCity();
            foreach (City cit in cityall)
            {
                if (cit.Name == cityName)
                {
                    return cit;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过省code得到省名字
        /// </summary>
        /// <param name="provinceCode"></param>
        /// <returns></returns>
        public static string GetProvinceByProvinceCode(string provinceCode)
        {

            // Returns the short Name, not FullName, and null for an unknown code.
            if (provinceall == null) provinceall = City.ReadProvince();
            foreach (Province pv in provinceall)
            {
                if (pv.ProvinceCode == provinceCode)
                {
                    return pv.Name;
                }
            }
            return null;
        }
        /// <summary>
        /// 通过市获得URL
        /// </summary>
        /// <param name="Citycode"></param>
        /// <returns></returns>
        public static string GetUrlCity(string Citycode)
        {
            if (cityall == null) cityall = City.ReadCity();
            foreach (City cit in cityall)
            {
                if (cit.Code == Citycode)
                {
                    // For example, province code "ab" and city code "12\r" give "ab/12"; Trim
                    // removes the carriage return and surrounding spaces.
                    return cit.ProvinceCode.Trim() + "/" + cit.CityCode.Trim();
                }
            }
            // An unknown code gives an empty path, so Spider's address becomes WeatherUrl followed
            // directly by ".html".
            return "";

        }

    }
}
