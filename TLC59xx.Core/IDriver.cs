namespace TLC59xx.Core
{
    /// <summary>
    /// Minimal connection lifecycle; callers are expected to initialize before opening and to close
    /// when done.
    /// </summary>
    public interface IDriver
    {
        /// <summary>
        /// Initializes the driver
        /// </summary>
        void InitializeDriver();

        /// <summary>
        /// Opens the Driver connection.
        /// </summary>
        void OpenConnection();

        /// <summary>
        /// Closes the Driver connection.
        /// </summary>
        void CloseConnection();
    }
}
