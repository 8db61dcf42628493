using System;

namespace XCalender.Common.Configuration
{
	/// <summary>
	/// Main Configuration
	/// </summary>
	[Serializable]
	public class MainConfig
	{
		/// <summary>
		/// Show Lunar
		/// </summary>
		private bool showLunar;

		/// <summary>
		/// Show Weather
		/// </summary>
		private bool showWeather;

		/// <summary>
		/// Form Style
		/// </summary>
		private FormStyle formStyle;

		/// <summary>
		/// Show Schedule Image
		/// </summary>
		private bool showScheduleImage;

		/// <summary>
		/// Show Anniversary Image
		/// </summary>
		private bool showAnniversaryImage;

		/// <summary>
		/// Show Lunar
		/// </summary>
		public bool ShowLunar
		{
			get {return showLunar;}
			set {showLunar = value;}
		}

		/// <summary>
		/// Show Weather
		/// </summary>
		public bool ShowWeather
		{
			get{return showWeather;}
			set{showWeather = value;}
		}
		
		/// <summary>
		/// Form Style
		/// </summary>
		public FormStyle FormStyle
		{
			get { return formStyle; }
			set { formStyle = value; }
		}

		/// <summary>
		/// Show Schedule Image
		/// </summary>
		public bool ShowScheduleImage
		{
			get { return showScheduleImage; }
			set { showScheduleImage = value; }
		}

		/// <summary>
		/// Show Anniversary Image
		/// </summary>
		public bool ShowAnniversaryImage
		{
			get { return showAnniversaryImage; }
			set { showAnniversaryImage = value; }
		}

		/// <summary>
		/// Create Main Configuration
		/// </summary>
		public MainConfig()
		{
			ShowLunar = true; ShowWeather = true;
			ShowScheduleImage = true; ShowAnniversaryImage = true;
		}
	}
}
