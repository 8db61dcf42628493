// Stand-in for WMI's System.Management under Mono: only the members FrmSysInfo calls.
// A "SELECT ... FROM Win32_Processor" query answers one processor whose DataWidth is the running
// machine's word size; any other class answers no objects.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// One WMI object: named properties.
    /// </summary>
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(Dictionary<string, object> properties)
        {
            foreach (KeyValuePair<string, object> pair in properties) this.properties[pair.Key] = pair.Value;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value)) throw new ArgumentException("Not found", "propertyName");
                return value;
            }
        }
    }

    /// <summary>
    /// The objects a query answered.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    /// <summary>
    /// Runs a WQL query against the running machine; a component, so it can be disposed.
    /// </summary>
    public class ManagementObjectSearcher : System.ComponentModel.Component
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> result = new List<ManagementObject>();
            string[] words = queryString.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            int from = Array.FindIndex(words, w => w.Equals("FROM", StringComparison.OrdinalIgnoreCase));
            if (from < 0 || from + 1 >= words.Length) throw new ArgumentException("Invalid query");
            if (words[from + 1].Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, object> processor = new Dictionary<string, object>();
                processor["DataWidth"] = (ushort)(Environment.Is64BitOperatingSystem ? 64 : 32);
                result.Add(new ManagementObject(processor));
            }
            return new ManagementObjectCollection(result);
        }
    }
}
