using System;

namespace XCalender.Common.Configuration
{
    /// <summary>
    /// Defines Gadget Configuration
    /// </summary>
    [Serializable]
    public class GadgetConfig
    {
        /// <summary>
        /// Start Gadgets
        /// </summary>
        private bool start;
        /// <summary>
        /// Show Shortcut
        /// </summary>
        private bool shortcut;
        /// <summary>
        /// Clock
        /// </summary>
        private ClockConfig clock;
        /// <summary>
        /// System Information
        /// </summary>
        private SysInfoConfig sysInfo;
        /// <summary>
        /// Weather
        /// </summary>
        private WeatherConfig weather;
        /// <summary>
        /// Calender
        /// </summary>
        private CalenderConfig calender;
        /// <summary>
        /// Start Gadgets
        /// </summary>
        public bool Start
        {
            get { return start; }
            set { start = value; }
        }
        /// <summary>
        /// Show Shortcut
        /// </summary>
        public bool Shortcut
        {
            get { return shortcut; }
            set { shortcut = value; }
        }
        /// <summary>
        /// Clock
        /// </summary>
        public ClockConfig Clock
        {
            get { return clock; }
            set { clock = value; }
        }
        /// <summary>
        /// System Information
        /// </summary>
        public SysInfoConfig SysInfo
        {
            get { return sysInfo; }
            set { sysInfo = value; }
        }
        /// <summary>
        /// Weather
        /// </summary>
        public WeatherConfig Weather
        {
            get { return weather; }
            set { weather = value; }
        }
        /// <summary>
        /// Calender
        /// </summary>
        public CalenderConfig Calender
        {
            get { return calender; }
            set { calender = value; }
        }
        /// <summary>
        /// Create Gadget Configuration
        /// </summary>
        public GadgetConfig()
        {
            Start = true; Shortcut = true;
            Clock = new ClockConfig();
            SysInfo = new SysInfoConfig();
            Weather = new WeatherConfig();
            Calender = new CalenderConfig();
        }
    }
    /// <summary>
    /// Base of Gadget Configuration
    /// </summary>
    [Serializable]
    public class BaseGadgetConfig
    {
        /// <summary>
        /// X Coordinate
        /// </summary>
        private int lx;
        /// <summary>
        /// Y Coordinate
        /// </summary>
        private int ly;
        /// <summary>
        /// Alpha
        /// </summary>
        private int alpha;
        /// <summary>
        /// Start Gadget
        /// </summary>
        private bool start;
        /// <summary>
        /// X Coordinate
        /// </summary>
        public int LX
        {
            get { return lx; }
            set { lx = value; }
        }
        /// <summary>
        /// Y Coordinate
        /// </summary>
        public int LY
        {
            get { return ly; }
            set { ly = value; }
        }
        /// <summary>
        /// Alpha
        /// </summary>
        public int Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }
        /// <summary>
        /// Start Gadget
        /// </summary>
        public bool Start
        {
            get { return start; }
            set { start = value; }
        }
        /// <summary>
        /// Create Base Gadget Configuration
        /// </summary>
        public BaseGadgetConfig()
        {
            Alpha = 255; Start = true;
        }
    }
    /// <summary>
    /// Clock Configuration
    /// </summary>
    [Serializable]
    public class ClockConfig : BaseGadgetConfig
    {
        /// <summary>
        /// Clock Style
        /// </summary>
        private ClockStyle style;
        /// <summary>
        /// Clock Style
        /// </summary>
        public ClockStyle Style
        {
            get { return style; }
            set { style = value; }
        }

    }
    /// <summary>
    /// System Information Configuration
    /// </summary>
    [Serializable]
    public class SysInfoConfig : BaseGadgetConfig
    {
        private SysInfoStyle style;
        /// <summary>
        /// System Information Style
        /// </summary>
        public SysInfoStyle Style
        {
            get { return style; }
            set { style = value; }
        }
    }

    /// <summary>
    /// Calender Configuration
    /// </summary>
    [Serializable]
    public class CalenderConfig : BaseGadgetConfig
    {
        /// <summary>
        /// Calender Style
        /// </summary>
        private CalenderStyle style;
        /// <summary>
        /// Calender Style
        /// </summary>
        public CalenderStyle Style
        {
            get { return style; }
            set { style = value; }
        }
    }
    /// <summary>
    /// Weather Configuration
    /// </summary>
    [Serializable]
    public class WeatherConfig : BaseGadgetConfig
    {
        /// <summary>
        /// City Name
        /// </summary>
        private string city;
        /// <summary>
        /// City Code
        /// </summary>
        private string cityCode;
        /// <summary>
        /// City Name
        /// </summary>
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        /// <summary>
        /// City Code
        /// </summary>
        public string CityCode
        {
            get { return cityCode; }
            set { cityCode = value; }
        }
    }
}
