/*
 * Sets up shared settings: enums list the calendar, clock, form and system-info styles, and
 * Defines resolves the per-user data paths. Its static constructor creates the XCalender folder
 * under the roaming application data directory and fixes the database and config file paths. On
 * first run it copies the database embedded in XCalender.DataAccess.dll to disk. It then builds
 * the connection string from that path.
 */
using System;
using System.IO;
using System.Reflection;


namespace XCalender.Common
{
    [Serializable]
    public enum CalenderStyle
    {
        Brooch,
        BlackBg,
        CardSon,
        OldPaper,
    }

    [Serializable]
    public enum ClockStyle
    {
        System,
        Flower,
        Modern,
        Trad,
        Novelty,
    }

    [Serializable]
    public enum FormStyle
    {
        Emerald,
        Calmness,
    }


    [Serializable]
    public enum SysInfoStyle
    {
        Black,
        Mo,
        Blue,
        Green,
        // 跟随系统
        System
    }


    public class Defines
    {
        /// <summary>
        /// 程序数据目录
        /// </summary>
        public static readonly string AppData = null;
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static readonly string ConnStr = null;
        /// <summary>
        /// 数据库名
        /// </summary>
        public static readonly string DataBase = null;
        /// <summary>
        /// 配置文件名
        /// </summary>
        public static readonly string ConfigFile = null;


        /// <summary>
        /// Runs once, before any static member of Defines is first read, so callers see the paths
        /// and the database file already in place.
        /// </summary>
        static Defines()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            AppData = Path.Combine(appData, "XCalender");

            // The folder must exist before the database file is created inside it.
            if (!Directory.Exists(AppData)) Directory.CreateDirectory(AppData);

            DataBase = Path.Combine(AppData, "XCalender.db");
            ConfigFile = Path.Combine(AppData, "Config.xml");

            // Extraction runs only when no database file exists, so an existing one is never
            // overwritten.
            if (!File.Exists(DataBase))
            {//释放数据库
                // XCalender.DataAccess.dll sits beside this assembly, whatever the current directory;
                // the manifest resource name must match exactly or the returned stream is null.
                Assembly daAssembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(Defines).Assembly.Location), "XCalender.DataAccess.dll"));
                Stream dbStream = daAssembly.GetManifestResourceStream("XCalender.DataAccess.Db.XCalender.db");
                BinaryReader binReader = new BinaryReader(dbStream);
                // Reads the whole resource in one call; the cast requires its length to fit in an
                // int.
                byte[] bytes = binReader.ReadBytes((int)dbStream.Length);
                FileStream fs = new FileStream(DataBase, FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);

                dbStream.Close();
                fs.Close();
            }

            // The connection string is the literal prefix plus the full file path, for example
            // "Data Source=" followed by the roaming folder path ending in XCalender\XCalender.db.
            ConnStr = "Data Source=" + DataBase;
        }


        public delegate void Function();
    }
}
