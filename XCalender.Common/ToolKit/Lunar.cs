/*
 * Converts Gregorian dates to Chinese lunisolar dates and back with the .NET
 * ChineseLunisolarCalendar, and looks up display names for them. A Lunar instance holds one solar
 * date. LoadFromSolarDate runs from the constructor and from the SolarDate setter; it recomputes
 * the lunar year, the leap-adjusted month (1 to 12) and day, and the zodiac sign and birthstone,
 * and it clears every cached text. The text properties then fill their caches on first read. The
 * static methods go the other way: GetDateFromLunarDate counts days forward from the date
 * GetLunarNewYearDate returns, and the FromLunarDate overloads wrap that result in a new instance.
 * The three festival methods scan fixed string tables keyed by month and day digits.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace XCalender.Common.ToolKit
{
    /// <summary>
    /// 农历节气计算
    /// </summary>
    public class Lunar
    {
        /// <summary>
        /// 属性常量：农历生肖
        /// </summary>
        public const string Animals = "鼠牛虎兔龙蛇马羊猴鸡狗猪";

        /// <summary>
        /// 属性常量：数字的中文简写
        /// </summary>
        public const string ChineseNumber = "〇一二三四五六七八九";

        /// <summary>
        /// 属性常量：农历的天干
        /// </summary>
        public const string CelestialStem = "甲乙丙丁戊己庚辛壬癸";

        /// <summary>
        /// 属性常量：农历的地支
        /// </summary>
        public const string TerrestrialBranch = "子丑寅卯辰巳午未申酉戌亥";

        /// <summary>
        /// 农历对象实例的_DateTime对象引用
        /// </summary>
        private System.DateTime m_SolarDate;
        /// <summary>
        /// 农历对象实例的农历年
        /// </summary>
        private int m_LunarYear;
        /// <summary>
        /// 农历对象实例的农历月
        /// </summary>
        private int m_LunarMonth;
        /// <summary>
        /// 农历对象实例的农历日
        /// </summary>
        private int m_LunarDay;
        /// <summary>
        /// 农历对象实例的农历月是否为闰月
        /// </summary>
        private bool m_IsLeapMonth = false;

        /// <summary>
        /// 农历对象实例的农历年次及干支年
        /// </summary>
        private string m_LunarYearSexagenary = null;
        /// <summary>
        /// 农历对象实例的农历年属
        /// </summary>
        private string m_LunarYearAnimal = null;

        /// <summary>
        /// 农历对象实例的农历年字符串
        /// </summary>
        private string m_LunarYearText = null;
        /// <summary>
        /// 农历对象实例的农历月字符串
        /// </summary>
        private string m_LunarMonthText = null;
        /// <summary>
        /// 农历对象实例的农历日字符串
        /// </summary>
        private string m_LunarDayText = null;
        /// <summary>
        /// 农历对象实例的阳历星期
        /// </summary>
        private string m_SolarWeekText = null;
        /// <summary>
        /// 农历对象实例的阳历星座
        /// </summary>
        private string m_SolarConstellation = null;
        /// <summary>
        /// 农历对象实例的阳历诞生石
        /// </summary>
        private string m_SolarBirthStone = null;

        /// <summary>
        /// 农历阴历对象
        /// </summary>
        static private ChineseLunisolarCalendar calendar = new ChineseLunisolarCalendar();

        /// <summary>
        /// 属性常量：一周中文星期
        /// </summary>
        public static readonly string[] ChineseWeekName = { "星期天", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
        /// <summary>
        /// 属性常量：30天中文日期
        /// </summary>
        public static readonly string[] ChineseDayName = {
                          "初一", "初二", "初三", "初四", "初五", "初六", "初七", "初八", "初九", "初十",
                          "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十",
                          "廿一", "廿二", "廿三", "廿四", "廿五", "廿六", "廿七", "廿八", "廿九", "三十"};
        /// <summary>
        /// 属性常量：12个月中文日期
        /// </summary>
        public static readonly string[] ChineseMonthName = {
                            "正", "二", "三", "四", "五", "六",
                            "七", "八", "九", "十", "十一", "十二"};
        /// <summary>
        /// 属性常量：阳历星座
        /// </summary>
        public static readonly string[] Constellations = {"白羊座","金牛座","双子座","巨蟹座","狮子座",
                                "处女座","天秤座","天蝎座","射手座",
                               "摩羯座","水瓶座","双鱼座"};
        /// <summary>
        /// 属性常量：阳历诞生石
        /// </summary>
        public static readonly string[] BirthStones = {"钻石","蓝宝石","玛瑙","珍珠","红宝石","红条纹玛瑙",
                                "蓝宝石","猫眼石","黄宝石","土耳其玉",
                                "紫水晶","月长石，血石"};
        /// <summary>
        /// 属性常量：二十四节气
        /// </summary>
        static string[] solarTerm = {"小寒","大寒","立春","雨水","惊蛰","春分",
                              "清明","谷雨","立夏","小满","芒种","夏至","小暑",
                              "大暑","立秋","处暑","白露","秋分","寒露","霜降",
                              "立冬","小雪","大雪","冬至"};
        /// <summary>
        /// 属性常量：阳历固定节日
        /// </summary>
        static string[] sFtv = {
                             "0101*元旦",
                             "0202 世界湿地日",
                             "0210 国际气象节",
                             "0214 情人节",
                             "0301 国际海豹日",
                             "0303 全国爱耳日",
                             "0305 学雷锋纪念日",
                             "0308 妇女节",
                             "0312 植树节",
                             "0314 国际警察日",
                             "0315 消费者权益日",
                             "0321 世界森林日",
                             "0322 世界水日",
                             "0323 世界气象日",
                             "0401 愚人节",
                             "0407 世界卫生日",
                             "0422 世界地球日",
                             "0501*劳动节",
                             "0502*劳动节假日",
                             "0503*劳动节假日",
                             "0504 青年节",
                             "0508 世界红十字日",
                             "0512 国际护士节",
                             "0515 国际家庭日",
                             "0517 国际电信日",
                             "0518 国际博物馆日",
                             "0520 全国学生营养日",
                             "0523 国际牛奶日",
                             "0531 世界无烟日",
                             "0601 国际儿童节",
                             "0605 世界环境保护日",
                             "0606 全国爱眼日",
                             "0623 国际奥林匹克日",
                             "0625 全国土地日",
                             "0626 国际禁毒日",
                             "0701 香港回归纪念日",
                             "0702 国际体育记者日",
                             "0707 抗日战争纪念日",
                             "0711 世界人口日",
                             "0801 建军节",
                             "0808 中国男子节(爸爸节)",
                             "0815 抗日战争胜利纪念",
                             "0903 抗战胜利纪念日",
                             "0908 国际扫盲日",
                             "0910 中国教师节",
                             "0914 世界清洁地球日",
                             "0916 国际臭氧层保护日",
                             "0918 九一八事变纪念日",
                             "0920 国际爱牙日",
                             "0927 世界旅游日",
                             "0928 孔子诞辰",
                             "1001*国庆节",
                             "1002*国际和平与民主自由斗争日",
                             "1004 世界动物日",
                             "1006 老人节",
                             "1008 全国高血压日世界视觉日",
                             "1009 世界邮政日万国邮联日",
                             "1010 辛亥革命纪念日世界精神卫生日",
                             "1013 世界保健日国际教师节",
                             "1014 世界标准日",
                             "1015 国际盲人节",
                             "1016 世界粮食日",
                             "1017 世界消除贫困日",
                             "1022 世界传统医药日",
                             "1024 联合国日",
                             "1031 世界勤俭日",
                             "1108 中国记者日",
                             "1110 世界青年节",
                             "1117 世界学生节",
                             "1201 世界艾滋病日",
                             "1203 世界残疾人日",
                             "1209 世界足球日",
                             "1210 世界人权日",
                             "1212 西安事变纪念日",
                             "1213 国耻日",
                             "1220 澳门回归纪念",
                             "1221 国际篮球日",
                             "1224 平安夜",
                             "1225 圣诞节",
    };
        /// <summary>
        /// 属性常量：农历固定假日阴历节日
        /// </summary>
        static string[] lFtv = {
                             "0101*春节",
                             "0115 元宵节",
                             "0505 端午节",
                             "0624*火把节",
                             "0707 七夕",
                             "0715 中元节",
                             "0815 中秋节",
                             "0909 重阳节",
                             "1208 腊八节",
                             "1224 小年",
                             "0100 除夕"
    };
        /// <summary>
        /// 属性常量：按月份、第几个星期几计算的节日
        /// </summary>
        static string[] twFtv = {
                             "0150 世界麻风日",
                             "0351 全国中小学生安全教育日",
                             "0520 国际母亲节",
                             "0530 全国助残日",
                             "0630 父亲节",
                             "0730 被奴役国家周",
                             "0932 国际和平日",
                             "0940 国际聋人节世界儿童日",
                             "0950 世界海事日",
                             "1011 国际住房日",
                             "1013 减灾日",
                             "1144 感恩节"}; //母亲节:5月的第2个星期日,父亲节:6月的第3个星期日,感恩节:11月的第4个星期四
        /// <summary>
        /// 农历对象实例方法：指定阳历日期构造农历对象实例
        /// </summary>
        /// <param name="date">指定的阳历日期</param>
        public Lunar(System.DateTime date)
        {
            // The date is stored before LoadFromSolarDate runs, because every derived field is
            // computed from m_SolarDate.
            m_SolarDate = date;
            // After this call the numeric lunar fields, the constellation and the birthstone are
            // set. The text properties are still null and are built lazily when first read.
            LoadFromSolarDate();
        }
        /// <summary>
        /// 农历对象实例方法：以当前日期构造农历对象实例
        /// </summary>
        public Lunar() : this(System.DateTime.Now.Date) { }
        /// <summary>
        /// 农历对象实例私有方法：由阳历日期计算农历年月日
        /// </summary>
        private void LoadFromSolarDate()
        {
            // Every cached text is reset to null here. The lazy getters treat null or empty as not
            // yet computed, so after a date change they rebuild from the new date instead of
            // returning old text.
            m_IsLeapMonth = false;
            m_LunarYearSexagenary = null;
            m_LunarYearAnimal = null;
            m_LunarYearText = null;
            m_LunarMonthText = null;
            m_LunarDayText = null;
            m_SolarWeekText = null;
            m_SolarConstellation = null;
            m_SolarBirthStone = null;
            // These calendar calls throw ArgumentOutOfRangeException for dates outside the range
            // the ChineseLunisolarCalendar supports, so construction fails for such dates.
            m_LunarYear = calendar.GetYear(m_SolarDate);
            // In a lunar year with a leap month, GetMonth returns 1 to 13, with the leap month
            // counted as its own calendar month. The branches below fold this back to 1 to 12.
            m_LunarMonth = calendar.GetMonth(m_SolarDate);
            // GetLeapMonth returns 0 when the year has no leap month. Otherwise it returns the
            // calendar month number of the leap month, which is one above the month it repeats.
            int lMonth = calendar.GetLeapMonth(m_LunarYear);
            // Example: the leap month repeats the fourth month, so lMonth is 5. Calendar month 5
            // becomes leap month 4, and calendar month 6 falls to the next branch and becomes
            // month 5.
            if (lMonth == m_LunarMonth)
            {
                m_IsLeapMonth = true;
                m_LunarMonth--;
            }
            else if (lMonth > 0 && lMonth < m_LunarMonth)
            {
                // Months after the leap month shift down by one, so the normal months keep their
                // traditional numbers 1 to 12.
                m_LunarMonth--;
            }
            m_LunarDay = calendar.GetDayOfMonth(m_SolarDate);
            // The constellation and birthstone use the solar date only. The lunar result has no
            // effect on them.
            CalcConstellation(m_SolarDate, out m_SolarConstellation, out m_SolarBirthStone);
        }
        /// <summary>
        /// 农历对象静态成员方法：由阳历日期计算阳历星座
        /// </summary>
        /// <param name="date">指定的阳历日期</param>
        /// <param name="constellation">阳历星座</param>
        /// <param name="birthstone">阳历诞生石</param>
        public static void CalcConstellation(System.DateTime date, out string constellation, out string birthstone)
        {
            // The month and day are packed into one integer for range checks. For example, March
            // 21 becomes "0321", which is 321, and December 25 becomes 1225.
            int d = Convert.ToInt32(date.ToString("MMdd"));
            // The same index selects from both Constellations and BirthStones, so those two arrays
            // must stay in the same order.
            int index;
            // Each range runs from the first day of a sign through the day before the next sign
            // starts. Capricorn (index 9) wraps the year end with d >= 1222 || d <= 119, so
            // January 5 (105) lands at index 9.
            if (d >= 321 && d <= 419) index = 0;
            else if (d >= 420 && d <= 520) index = 1;
            else if (d >= 521 && d <= 621) index = 2;
            else if (d >= 622 && d <= 722) index = 3;
            else if (d >= 723 && d <= 822) index = 4;
            else if (d >= 823 && d <= 922) index = 5;
            else if (d >= 923 && d <= 1023) index = 6;
            else if (d >= 1024 && d <= 1121) index = 7;
            else if (d >= 1122 && d <= 1221) index = 8;
            else if (d >= 1222 || d <= 119) index = 9;
            else if (d >= 120 && d <= 218) index = 10;
            else if (d >= 219 && d <= 320) index = 11;
            else
            {
                constellation = "未知星座"; birthstone = "未知诞生石";
                return;
            }
            constellation = Constellations[index];
            birthstone = BirthStones[index];
        }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的_DateTime对象引用
        /// </summary>
        public System.DateTime SolarDate
        {
            get { return m_SolarDate; }
            set
            {
                // Setting the same date returns early and skips a full recomputation. Any other
                // value reloads all derived fields and clears the caches.
                if (m_SolarDate.Equals(value)) return;
                m_SolarDate = value;
                LoadFromSolarDate();
            }
        }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的阳历星期
        /// </summary>
        public string SolarWeekText
        {
            get
            {
                if (String.IsNullOrEmpty(m_SolarWeekText))
                {
                    // DayOfWeek counts Sunday as 0, which matches ChineseWeekName, whose first
                    // entry is Sunday.
                    int w = (int)m_SolarDate.DayOfWeek;
                    m_SolarWeekText = ChineseWeekName[w];
                }
                return m_SolarWeekText;
            }
        }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的阳历星座
        /// </summary>
        public string SolarConstellation { get { return m_SolarConstellation; } }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的阳历诞生石
        /// </summary>
        public string SolarBirthStone { get { return m_SolarBirthStone;} }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的农历年
        /// </summary>
        public int LunarYear { get { return m_LunarYear;} }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的农历月
        /// </summary>
        public int LunarMonth { get { return m_LunarMonth;} }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的农历月是否为闰月
        /// </summary>
        public bool IsLeapMonth { get { return m_IsLeapMonth; } }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的农历日
        /// </summary>
        public int LunarDay { get { return m_LunarDay; } }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的干支年
        /// </summary>
        public string LunarYearSexagenary
        {
            get
            {
                if (String.IsNullOrEmpty(m_LunarYearSexagenary))
                {
                    // GetSexagenaryYear returns 1 to 60 for the lunar year that contains
                    // SolarDate.
                    int SexagenaryYear = calendar.GetSexagenaryYear(SolarDate);
                    // The position in the 60-year cycle is reduced with modulo 10 for the stem and
                    // modulo 12 for the branch. For example, 41 gives (41-1)%10 = 0 and (41-1)%12
                    // = 4, so the first stem is paired with the fifth branch.
                    m_LunarYearSexagenary = CelestialStem.Substring((SexagenaryYear - 1) % 10, 1) + TerrestrialBranch.Substring((SexagenaryYear - 1) % 12, 1);
                }
                return m_LunarYearSexagenary;
            }
        }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的属相
        /// </summary>
        public string LunarYearAnimal
        {
            get
            {
                if (String.IsNullOrEmpty(m_LunarYearAnimal))
                {
                    int SexagenaryYear = calendar.GetSexagenaryYear(SolarDate);
                    // The animal follows the same modulo 12 cycle as the earthly branch, so
                    // Animals must be ordered in parallel with TerrestrialBranch.
                    m_LunarYearAnimal = Animals.Substring((SexagenaryYear - 1) % 12, 1);
                }
                return m_LunarYearAnimal;
            }
        }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的农历年字符串
        /// </summary>
        public string LunarYearText
        {
            get
            {
                if (String.IsNullOrEmpty(m_LunarYearText))
                {
                    m_LunarYearText = Animals.Substring((calendar.GetSexagenaryYear(new System.DateTime(m_LunarYear, 1, 1)) - 1) % 12, 1);
                    System.Text.StringBuilder y = new System.Text.StringBuilder();
                    // The year's digits are mapped one at a time through ChineseNumber. For
                    // example, 2024 yields 4, 2, 0, 2 from the low end, and each is inserted at
                    // the front, so the text reads in the order 2, 0, 2, 4.
                    int x = LunarYear;
                    // A do-while is used so that a value of 0 still produces one digit character.
                    do
                    {
                        int v = x % 10;
                        y.Insert(0, ChineseNumber[v]);
                        x = x / 10;
                    } while (x > 0);
                    m_LunarYearText = y.ToString();
                }
                return m_LunarYearText;
            }
        }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的农历月字符串
        /// </summary>
        public string LunarMonthText
        {
            get
            {
                if (String.IsNullOrEmpty(m_LunarMonthText))
                {
                    // LunarMonth is already leap-adjusted to 1 to 12, so subtracting one gives a
                    // valid index. A leap month gets its prefix added in front of the normal month
                    // name.
                    m_LunarMonthText = (IsLeapMonth ? "闰" : "") + ChineseMonthName[LunarMonth - 1];
                }
                return m_LunarMonthText;
            }
        }
        /// <summary>
        /// 农历对象实例属性：返回农历对象实例的农历日字符串
        /// </summary>
        public string LunarDayText
        {
            get
            {
                if (String.IsNullOrEmpty(m_LunarDayText))
                    m_LunarDayText = ChineseDayName[LunarDay - 1];
                return m_LunarDayText;
            }
        }
        /// <summary>
        /// 农历对象实例私有方法：获取阴历年的第一天
        /// </summary>
        /// <param name="year">指定的年份</param>
        private static DateTime GetLunarNewYearDate(int year)
        {
            // This method relies on January 1 of the Gregorian year lying in the lunar year before
            // that year's lunar new year. It counts the days left in that lunar year.
            DateTime dtNewYear = new DateTime(year, 1, 1);//该阳历年的第一天
            // The lunar year is read from January 1 because the month count and month lengths
            // below must come from the year being finished, not the one that starts.
            int lunarYear = calendar.GetYear(dtNewYear);
            int lunarMonth = calendar.GetMonth(dtNewYear);
            int TotalDays = 0;
            // A lunar leap year has 13 calendar months, so the countdown starts at the last actual
            // month.
            int lunarMonthStart = calendar.IsLeapYear(lunarYear) ? 13 : 12;
            // The loop sums the lengths of calendar months from the last month down to January 1's
            // own month, inclusive.
            while (lunarMonthStart >= lunarMonth)
            {
                TotalDays += calendar.GetDaysInMonth(lunarYear, lunarMonthStart--);
            }
            // Days already passed in the current month are removed. Example: January 1 is day 20
            // of month 11 (29 days), and month 12 has 30 days. The total is 59, then 59 - 20 + 1 =
            // 40, so the new year falls on January 1 + 40 days, February 10.
            TotalDays = TotalDays - calendar.GetDayOfMonth(dtNewYear) + 1;
            return dtNewYear.AddDays(TotalDays);
        }

        /// <summary>
        /// 农历对象静态方法：指定阴历年月日得到阳历日期
        /// </summary>
        /// <param name="year">指定的农历年</param>
        /// <param name="month">指定的农历月</param>
        /// <param name="day">指定的农历日</param>
        /// <param name="IsLeapMonth">指定的1-12中的月份是否为闰月</param>
        /// <returns>农历对应的阳历日期</returns>
        public static DateTime GetDateFromLunarDate(int year, int month, int day, bool IsLeapMonth)
        {
            // Years outside 1902–2100, months outside 1–12 and days past the month's end are
            // rejected with a plain Exception.
            if (year < 1902 || year > 2100)
                throw new Exception("只支持1902～2100期间的农历年");
            if (month < 1 || month > 12)
                throw new Exception("表示月份的数字必须在1～12之间");

            // totalDays collects the lengths of all lunar calendar months that come before the
            // target month in the given year.
            int totalDays = 0;
            int startMonth = 0; //阴历开始处的月份数 
            //1.求得公历年期初到指定阴历月的天数 
            int leapMonth = calendar.GetLeapMonth(year);
            // startMonth is the number of calendar months before the target. It equals month when
            // the target is the leap copy (leapMonth == month + 1 with IsLeapMonth set) or when a
            // leap month comes earlier (0 < leapMonth <= month), and month - 1 otherwise. If
            // IsLeapMonth names a month the year does not repeat, the flag has no effect.
            if ((leapMonth != month + 1 || !IsLeapMonth) && (leapMonth <= 0 || leapMonth > month))
                startMonth = month - 1;
            else
                startMonth = month;
            // The day limit is that of calendar month startMonth + 1, the leap copy counted.
            if (day < 1 || day > calendar.GetDaysInMonth(year, startMonth + 1))
                throw new Exception("农历日期输入有误");
            // This loop adds calendar months startMonth down to 1. For example, startMonth 3 with
            // lengths 30, 29 and 30 gives 89 days.
            for (; startMonth > 0; totalDays += calendar.GetDaysInMonth(year, startMonth--));

            //2.求得公历年指定月的期初到指定阴历日期的天数 
            DateTime dtBaseNewYearDay = GetLunarNewYearDate(year);
            // Day 1 of the target month lies totalDays after new year, so the day offset is day -
            // 1. For 89 days and day 10, the result is new year + 98 days.
            return dtBaseNewYearDay.AddDays(totalDays + day - 1);
        }
        /// <summary>
        /// 农历对象静态方法：指定阴历日期得到阳历日期
        /// </summary>
        /// <param name="date">指定的农历日期</param>
        /// <param name="IsLeapMonth">指定的1-12中的月份是否为闰月</param>
        /// <returns>农历对应的阳历日期</returns>
        public static DateTime GetDateFromLunarDate(System.DateTime date, bool IsLeapMonth)
        {
            // The DateTime only carries the lunar year, month and day, so these fields must also
            // form a valid Gregorian date to be passed in this form.
            return GetDateFromLunarDate(date.Year, date.Month, date.Day, IsLeapMonth);
        }
        /// <summary>
        /// 农历对象静态方法：获取指定农历年月日的农历对象
        /// </summary>
        /// <param name="year">指定的阴历年</param>
        /// <param name="month">指定的阴历月</param>
        /// <param name="day">指定的阴历日</param>
        /// <param name="IsLeapMonth">指定的1-12中的月份是否为闰月</param>
        /// <returns>指定的农历对象</returns>
        public static Lunar FromLunarDate(int year, int month, int day, bool IsLeapMonth)
        {
            // This method checks its input only through GetDateFromLunarDate, which throws on
            // years, months or days out of range before any instance is built.
            DateTime dtSolar = GetDateFromLunarDate(year, month, day, IsLeapMonth);
            return new Lunar(dtSolar);
        }
        /// <summary>
        /// 农历对象静态方法：获取指定农历年月日的农历对象
        /// </summary>
        /// <param name="date">指定的农历日期</param>
        /// <param name="IsLeapMonth">指定的1-12中的月份是否为闰月</param>
        /// <returns>指定的农历对象</returns>
        public static Lunar FromLunarDate(System.DateTime date, bool IsLeapMonth)
        {
            return FromLunarDate(date.Year, date.Month, date.Day, IsLeapMonth);
        }
        /// <summary>
        /// 农历对象静态方法：获取指定农历年月日的农历对象
        /// </summary>
        /// <param name="date">指定的农历年月日字符串</param>
        /// <param name="IsLeapMonth">指定的1-12中的月份是否为闰月</param>
        /// <returns>指定的农历对象</returns>
        public static Lunar FromLunarDate(string date, bool IsLeapMonth)
        {
            // The pattern accepts exactly eight digits, read as yyyyMMdd. Any other length or
            // character throws.
            Regex regex = new Regex(@"^\d{7}(\d)$");
            Match match = regex.Match(date);
            if (!match.Success)
            {
                throw new Exception("日期字符串输入有误！");
            }
            // For example, "20240815" becomes "2024-08-15". That is parsed and then read back as
            // lunar year 2024, month 8, day 15. Because the string passes through DateTime.Parse,
            // the digits must also form a valid Gregorian date.
            DateTime datetime = DateTime.Parse(String.Format("{0}-{1}-{2}", date.Substring(0, 4), date.Substring(4, 2), date.Substring(6, 2)));
            return Lunar.FromLunarDate(datetime, IsLeapMonth);
        }
        /// <summary>
        /// 农历对象实例方法：查询阳历日期节日
        /// </summary>
        /// <param name="month">指定的月份</param>
        /// <param name="day">指定的日数</param>
        /// <returns>节假日字符串</returns>
        public string Fete(int month, int day)
        {
            // Regex.Split keeps captured groups in its result. "0101*元旦" splits into "", "01",
            // "01", "*", the name and "", so index 1 is the month, index 2 the day and index 4 the
            // name.
            string pattern = @"(\d{2})(\d{2})([\s\*])(.+)$";
            Regex r = new Regex(pattern);
            // The table is scanned in order and the first entry matching the date wins. This
            // method reads only the static table, not this instance's date.
            for (int i = 0; i < sFtv.Length; i++)
            {
                string[] vsplit = r.Split(sFtv[i]);
                if (System.Convert.ToInt32(vsplit[1]) == month && System.Convert.ToInt32(vsplit[2]) == day)
                {
                    return vsplit[4];
                }
            }
            // Null means that no entry matches the given month and day.
            return null;
        }
        /// <summary>
        /// 农历对象实例方法：查询农历节日
        /// </summary>
        /// <param name="lunarMonth">指定的农历月份</param>
        /// <param name="lunarDay">指定的农历日数</param>
        /// <returns>节假日字符串</returns>
        public string LunarFete(int lunarMonth, int lunarDay)
        {
            // The lunar table uses the same four-group layout as the solar one, with the name at
            // index 4.
            string pattern = @"(\d{2})(\d{2})([\s\*])(.+)$";
            Regex r = new Regex(pattern);
            for (int i = 0; i < lFtv.Length; i++)
            {
                string[] vsplit = r.Split(lFtv[i]);
                // The entry "0100" has day 00, so it matches only when lunarDay 0 is passed.
                if (System.Convert.ToInt32(vsplit[1]) == lunarMonth && System.Convert.ToInt32(vsplit[2]) == lunarDay)
                {
                    return vsplit[4];
                }
            }
            return null;
        }
        /// <summary>
        /// 农历对象实例方法：查询世界阳历节日
        /// </summary>
        /// <param name="month">指定的月份</param>
        /// <param name="num">指定得阳历月份的第几个</param>
        /// <param name="week">指定的星期数</param>
        /// <returns>节假日字符串</returns>
        public string WorldFete(int month, int num, int week)
        {
            // Each entry here has a two-digit month, a one-digit ordinal and a one-digit weekday.
            // "1144 感恩节" splits into "", "11", "4", "4", " ", the name and "", so the name is at
            // index 5.
            string pattern = @"(\d{2})(\d{1})(\d{1})([\s\*])(.+)$";
            Regex r = new Regex(pattern);
            for (int i = 0; i < twFtv.Length; i++)
            {
                string[] vsplit = r.Split(twFtv[i]);
                // The weekday digit is compared directly with the week argument. The table's own
                // note puts Sunday at 0, as in "0520" for the second Sunday of May.
                if (System.Convert.ToInt32(vsplit[1]) == month && System.Convert.ToInt32(vsplit[2]) == num && System.Convert.ToInt32(vsplit[3]) == week)
                {
                    return vsplit[5];
                }
            }
            // Null means that no month, ordinal and weekday combination matched.
            return null;
        }
    }
}
