namespace EVTARIX.ProFramework.Forms.UI.Controls.Led.Enumerations
{
    /// <summary>
    /// The state of one colour channel of a Led.
    /// </summary>
    public enum Status
    {
        GOOD,
        FAULT
    }
}
