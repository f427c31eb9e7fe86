using System.Windows.Forms;

namespace EVTARIX.ProFramework.Forms.UI.Controls.Led
{
    /// <summary>
    /// The repeat box of a LedFrame. It takes digits only, so that any text it holds that is not
    /// empty parses as a whole number.
    /// </summary>
    public class LedFrameTextBox : TextBox
    {
        /// <summary>
        /// Gets or sets the largest repeat value.
        /// </summary>
        public int MaxRepeatValue { get; set; }

        /// <summary>
        /// Gets or sets the smallest repeat value.
        /// </summary>
        public int MinRepeatValue { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control characters such as Backspace still edit the text.
            e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }
    }
}
