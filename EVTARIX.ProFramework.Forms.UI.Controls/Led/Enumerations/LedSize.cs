namespace EVTARIX.ProFramework.Forms.UI.Controls.Led.Enumerations
{
    /// <summary>
    /// Each value is the width and height of one Led in pixels.
    /// </summary>
    public enum LedSize
    {
        Small = 16,
        Large = 20
    }
}
