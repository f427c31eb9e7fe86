// Stand-in for WMI's result collection; see ManagementObjectSearcher.cs.
using System.Collections;

namespace System.Management
{
    /// <summary>
    /// The objects a query found, in the order they were announced.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly ArrayList _objects = new ArrayList();

        internal void Add(ManagementObject managementObject)
        {
            _objects.Add(managementObject);
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        /// <summary>
        /// Drops the objects; the stand-in holds nothing else to release.
        /// </summary>
        public void Dispose()
        {
            _objects.Clear();
        }
    }
}
