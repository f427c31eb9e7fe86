using System;
using System.Drawing;
using System.Windows.Forms;
using EVTARIX.ProFramework.Forms.UI.Controls.Led.Enumerations;

namespace EVTARIX.ProFramework.Forms.UI.Controls.Led
{
    /// <summary>
    /// One Led of a LedFrame: a round lamp that shows its colour or its status, and that a click
    /// selects or clears.
    /// </summary>
    public partial class Led : UserControl
    {
        #region Delegates and Events

        /// <summary>
        /// Raised before a click changes the selection.
        /// </summary>
        public delegate void beforeLedClicked(object sender, EventArgs e);

        /// <summary>
        /// Raised when Selected changes.
        /// </summary>
        public delegate void onLedSelctionChanged(object sender, EventArgs e);

        /// <summary>
        /// Raised before a click changes the selection.
        /// </summary>
        public event beforeLedClicked BeforeLedClicked;

        /// <summary>
        /// Raised when Selected changes.
        /// </summary>
        public event onLedSelctionChanged LedSelectionChanged;

        #endregion

        #region Fields

        bool _selected;
        EVTARIX.ProFramework.Drawing.Color _ledColor;
        LedStatus _status = new LedStatus(Enumerations.Status.GOOD, Enumerations.Status.GOOD, Enumerations.Status.GOOD);
        LedSize _ledSize = LedSize.Small;
        DisplayMode _displayMode;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Led"/> class, black and unselected.
        /// </summary>
        public Led()
        {
            InitializeComponent();
            LedColor = new EVTARIX.ProFramework.Drawing.Color(0, 0, 0, EVTARIX.ProFramework.Drawing.ColorDepth.EightBit);
        }

        #region Properties

        /// <summary>
        /// Gets or sets whether this Led is selected; a change raises LedSelectionChanged.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value) return;
                _selected = value;
                Invalidate();
                if (LedSelectionChanged != null)
                    LedSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the colour; the tool tip shows its red, green and blue values.
        /// </summary>
        public EVTARIX.ProFramework.Drawing.Color LedColor
        {
            get { return _ledColor; }
            set
            {
                _ledColor = value;
                toolTip.SetToolTip(this, string.Format("Red: {0}\nGreen: {1}\nBlue: {2}", value.Red, value.Green, value.Blue));
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the status of the Led's three channels.
        /// </summary>
        public LedStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the size; the Led is as wide and as high as its value in pixels.
        /// </summary>
        public LedSize LedSize
        {
            get { return _ledSize; }
            set
            {
                _ledSize = value;
                Size = new Size((int)value, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets whether the Led paints its colour or its status.
        /// </summary>
        public DisplayMode DisplayMode
        {
            get { return _displayMode; }
            set
            {
                _displayMode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether the colour tool tip shows.
        /// </summary>
        public bool EnableToolTip
        {
            get { return toolTip.Active; }
            set { toolTip.Active = value; }
        }

        /// <summary>
        /// Gets or sets the title of the colour tool tip.
        /// </summary>
        public string ToolTipTitle
        {
            get { return toolTip.ToolTipTitle; }
            set { toolTip.ToolTipTitle = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the size and repaints the Led.
        /// </summary>
        public void Draw()
        {
            LedSize = _ledSize;
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            if (BeforeLedClicked != null)
                BeforeLedClicked(this, e);
            Selected = !Selected;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Color fill;
            if (_displayMode == DisplayMode.Color)
            {
                fill = _ledColor.ToSystemColor();
            }
            else
            {
                // Green while all three channels are GOOD, red otherwise.
                bool good = _status.Red == Enumerations.Status.GOOD && _status.Green == Enumerations.Status.GOOD
                            && _status.Blue == Enumerations.Status.GOOD;
                fill = good ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            }
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(fill))
            {
                e.Graphics.FillEllipse(brush, 2, 2, Width - 5, Height - 5);
            }
            // A selected Led has a white ring, an unselected one a grey ring.
            using (var pen = new Pen(_selected ? System.Drawing.Color.White : System.Drawing.Color.Gray, 2))
            {
                e.Graphics.DrawEllipse(pen, 1, 1, Width - 3, Height - 3);
            }
        }

        #endregion
    }
}
