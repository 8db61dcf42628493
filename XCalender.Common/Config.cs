using System;
using System.IO;
using System.Xml.Serialization;

using XCalender.Common.Configuration;

namespace XCalender.Common {
	/// <summary>
	/// application configuration
	/// </summary>
	[Serializable]
	public class Config {
		/// <summary>
		/// configuration instance
		/// </summary>
		private static Config config = null; 

		/// <summary>
		/// main configuration
		/// </summary>
		private MainConfig main;

		/// <summary>
		/// gadget configuration
		/// </summary>
		private GadgetConfig gadget;

		/// <summary>
		/// Main Configuration
		/// </summary>
		public MainConfig Main {
			get {return main;}
			set {main = value;}
		}

		/// <summary>
		/// Gadget Configuration
		/// </summary>
		public GadgetConfig Gadget {
			get {return gadget;}
			set {gadget = value;}
		}

		/// <summary>
		/// Save Configuration
		/// </summary>
		public void Save() {
			Config.Serialize(this);
		}

		/// <summary>
		/// Create Configuration
		/// </summary>
		private Config() {
			Main = new MainConfig();
			Gadget = new GadgetConfig();
		}

		/// <summary>
		/// Application Configuration
		/// </summary>
		/// <returns>Application Configuration</returns>
		public static Config Instance() {
			if (Config.config == null) {
				if (File.Exists(Defines.ConfigFile)) {
					Config.config = Config.Deserialize();
				} else {
					Config.config = new Config();
				}
			}
			return Config.config;
		}
		
		/// <summary>
		/// Serialize application configuration to file
		/// </summary>
		/// <param name="config">Application Configuration</param>
		private static void Serialize(Config config) {
			Stream stream = new FileStream(Defines.ConfigFile, FileMode.Create, FileAccess.Write);
			XmlSerializer serializer = new XmlSerializer(typeof(Config));
			serializer.Serialize(stream, config);
			stream.Close();
		}
		
		/// <summary>
		/// Deserialize application configuration from file
		/// </summary>
		/// <returns>Application Configuration</returns>
		private static Config Deserialize() {
			Stream stream = new FileStream(Defines.ConfigFile, FileMode.Open, FileAccess.Read);
			XmlSerializer serializer = new XmlSerializer(typeof(Config));
			try {
				return (Config)serializer.Deserialize(stream);
			} finally {
				stream.Close();
			}
		}
	}
}
