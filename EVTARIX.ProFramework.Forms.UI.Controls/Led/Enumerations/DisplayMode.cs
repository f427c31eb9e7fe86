namespace EVTARIX.ProFramework.Forms.UI.Controls.Led.Enumerations
{
    /// <summary>
    /// What a Led paints: its colour or its status.
    /// </summary>
    public enum DisplayMode
    {
        Color,
        Status
    }
}
