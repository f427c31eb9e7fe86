/*
 * Holds the status of a Led's red, green and blue channels. The constructor sets all three values
 * and nothing can change them afterwards, so a Led's status changes only when it is given a new
 * LedStatus.
 */
using EVTARIX.ProFramework.Forms.UI.Controls.Led.Enumerations;

namespace EVTARIX.ProFramework.Forms.UI.Controls.Led
{
    /// <summary>
    /// The status of a Led's red, green and blue channels.
    /// </summary>
    public class LedStatus
    {
        readonly Status _red;
        readonly Status _green;
        readonly Status _blue;

        public LedStatus(Status red, Status green, Status blue)
        {
            _red = red;
            _green = green;
            _blue = blue;
        }

        public Status Red
        {
            get { return _red; }
        }

        public Status Green
        {
            get { return _green; }
        }

        public Status Blue
        {
            get { return _blue; }
        }
    }
}
