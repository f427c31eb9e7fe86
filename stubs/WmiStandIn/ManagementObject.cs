// Stand-in for a WMI object; see ManagementObjectSearcher.cs. It holds only the Caption property.
namespace System.Management
{
    /// <summary>
    /// One announced device, read by property name.
    /// </summary>
    public class ManagementObject
    {
        readonly string _caption;

        internal ManagementObject(string caption)
        {
            _caption = caption;
        }

        /// <summary>
        /// Gets the named property; only "Caption" is known, any other name gives null.
        /// </summary>
        public object this[string propertyName]
        {
            get { return propertyName == "Caption" ? _caption : null; }
        }
    }
}
