// Stand-in for the WMI query of Windows' System.Management, which Mono does not implement.
// It answers "SELECT * FROM X" from the file X.wmi in the working directory, where the board
// emulator (stubs/board_emulator.py) writes one caption a line; an empty line is an object without a
// caption, and a missing file is an empty answer.
using System.ComponentModel;
using System.IO;

namespace System.Management
{
    /// <summary>
    /// Runs a WMI query against the objects announced in the working directory.
    /// </summary>
    public class ManagementObjectSearcher : Component
    {
        readonly string _className;

        public ManagementObjectSearcher(string queryString)
        {
            _className = queryString.Substring(queryString.LastIndexOf(" FROM ", StringComparison.OrdinalIgnoreCase) + 6).Trim();
        }

        /// <summary>
        /// Returns one object for each line of the class's file.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            var collection = new ManagementObjectCollection();
            string file = _className + ".wmi";
            if (File.Exists(file))
            {
                foreach (string caption in File.ReadAllLines(file))
                {
                    collection.Add(new ManagementObject(caption.Length > 0 ? caption : null));
                }
            }
            return collection;
        }
    }
}
