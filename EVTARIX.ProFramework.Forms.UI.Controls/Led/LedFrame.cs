using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVTARIX.ProFramework.Drawing;
using EVTARIX.ProFramework.Forms.UI.Controls.Led.Enumerations;

namespace EVTARIX.ProFramework.Forms.UI.Controls.Led
{
    public partial class LedFrame : UserControl
    {
        #region Delegates and Events

        /// <summary>
        /// Raised when the Led size changes.
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="NewSize">The new size.</param>
        public delegate void onLedFrameLedSizeChange(object sender, LedSize NewSize);

        /// <summary>
        /// Raised when the repeat changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void onLedFrameRepeatChanged(LedFrame sender, EventArgs e);

        /// <summary>
        /// Raised when the current selection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void onLedFrameSelectionChanged(LedFrame sender, EventArgs e);

        /// <summary>
        /// Raised before a Led is clicked. 
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="led">The Led.</param>
        /// <param name="e">The arguments.</param>
        public delegate void onLedFrameBeforeLedClicked(LedFrame sender, Led led, EventArgs e);

        /// <summary>
        /// Raised when the Enter key is presed for Repeats.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void onLedFrame_Repeat_EnterKeyPressed(LedFrame sender, EventArgs e);

        /// <summary>
        /// Raised when the Led size changes.
        /// </summary>
        public event onLedFrameLedSizeChange LedSizeChanged;

        /// <summary>
        /// Raised when the repeat changes.
        /// </summary>
        public event onLedFrameRepeatChanged LedFrameRepeatChanged;

        /// <summary>
        /// Raised when the current selection changes.
        /// </summary>
        public event onLedFrameSelectionChanged LedFrameSelectionChanged;

        /// <summary>
        /// Raised before a Led is clicked. 
        /// </summary>
        public event onLedFrameBeforeLedClicked LedFrameBeforeLedClicked;

        /// <summary>
        /// Raised when the Enter key is presed for Repeats.
        /// </summary>
        public event onLedFrame_Repeat_EnterKeyPressed LedFrame_Repeat_EnterKeyPressed;


        #endregion

        #region Fields

        bool _frameSelected;

        /// <summary>
        /// Handler attached to the BeforeLedClicked event of every Led in this frame.
        /// </summary>
        Led.beforeLedClicked BeforeLedClickedEventHandler;

        /// <summary>
        /// Handler attached to the LedSelectionChanged event of every Led in this frame.
        /// </summary>
        Led.onLedSelctionChanged LedSelectionChangedHandler;

        /// <summary>
        /// An exposed list of the Leds in this frame that are selected.
        /// </summary>
        internal List<Led> SelectedLedList;

        /// <summary>
        /// A list of the Leds in this frame, regardless of selection state. In order from left to right.
        /// </summary>
        internal List<Led> LedList;

        LedSize _ledSize;

        /// <summary>
        /// The display mode
        /// </summary>
        DisplayMode _displayMode;

        /// <summary>
        /// Determines whether the repeat text box is visible.
        /// </summary>
        private bool _showRepeat;

        #region Async Constraints

        /// <summary>
        /// The status entries kept for the Leds of this frame.
        /// </summary>
        private List<LedStatus> LedStatusList;

        #endregion Async Constraints

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the number of leds per frame.
        /// </summary>
        /// <value>The leds per frame.</value>
        [System.ComponentModel.DefaultValue(16)]
        public int LedsPerFrame
        {
            get { return _ledsPerFrame; }
            set
            {
                _ledsPerFrame = value;
                // The status list only ever grows to at least the new count. It is not trimmed
                // when the count falls.
                while (LedStatusList.Count < value)
                {
                    LedStatusList.Add(new LedStatus(Status.GOOD,
                                                    Status.GOOD,
                                                    Status.GOOD));
                }
                // This adds or removes Led controls to match the new count and recomputes the
                // width.
                DrawFrame();

            }
        }

        /// <summary>
        /// Gets or sets the title that is displayed next to the check box.
        /// </summary>
        /// <value>The frame title.</value>
        public string FrameTitle
        {
            get
            {
               return chkBoxSelectFrame.Text;
            }
            set
            {
                chkBoxSelectFrame.Text = value;
                // The check box auto-sizes to its text, so a new title changes its width and
                // shifts the Leds and the text box.
                ScaleFrame();

            }

        }

        private string _ledToolTipTitle = "Led Color";

        /// <summary>
        /// Gets or sets the led tool tip title.
        /// </summary>
        /// <value>The led tool tip title.</value>
        public string LedToolTipTitle
        {
            get
            {
                return _ledToolTipTitle;
            }
            set
            {
                _ledToolTipTitle = value;
                foreach (Led l in LedList)
                {
                    l.ToolTipTitle = _ledToolTipTitle;
                }
            }
        }
        /// <summary>
        /// Gets the led.
        /// </summary>
        /// <value>The led.</value>
        /// <returns></returns>
        public Led this[int i]
        {
            get { return this.LedList[i]; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show repeat].
        /// </summary>
        /// <value><c>true</c> if [show repeat]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowRepeat
        {
            get { return _showRepeat; }
            set
            {
                _showRepeat = value; 
                txtRepeat.Visible = value; 
                // This redraws because the frame width depends on whether the repeat box shows.
                DrawFrame();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether tool tip is enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [enable tool tip]; otherwise, <c>false</c>.
        /// </value>
        public bool EnableToolTipForLED
        {
            get
            {
                return _enableToolTip;
            }
            set
            {
                _enableToolTip = value;
                foreach (Led l in LedList)
                {
                    l.EnableToolTip = value;
                }
            }
        }

        private bool _enableToolTip = true;
      

        /// <summary>
        /// Gets or sets the repeat.
        /// </summary>
        /// <value>The repeat.</value>
        public int Repeat
        {
            // This throws while the box is empty or not numeric. That can happen during typing,
            // before Leave fills it in.
            get { return int.Parse(txtRepeat.Text); }
            set
            {
                txtRepeat.Text = value.ToString();

            }
        }

        #region Async Constraints

        

        private int _ledsPerFrame = 16;

        /// <summary>
        /// Sets the Led status
        /// </summary>
        /// <param name="IndexOfLed"></param>
        /// <param name="_ledStatus">The _led status.</param>
        public void SetLedStatus(int IndexOfLed, LedStatus _ledStatus)
        {
            // This writes to the Led itself, not to LedStatusList. The index must lie within 0 to
            // LedList.Count - 1.
            LedList[IndexOfLed].Status = _ledStatus;
        }

        /// <summary>
        /// Gets or sets the display mode.
        /// </summary>
        /// <value>The display mode.</value>
        public DisplayMode DisplayMode
        {
            get { return _displayMode; }
            set
            {
                _displayMode = value;
                foreach (Led l in LedList)
                {
                    l.DisplayMode = value;
                }
            }
        }

        private int _maxRepeatValue = 0;

        /// <summary>
        /// Gets or sets the max repeat value.
        /// </summary>
        /// <value>The max repeat value.</value>
        public int MaxRepeatValue
        {
            get { return _maxRepeatValue; }
            set
            {
                _maxRepeatValue = value;
                // The limits are mirrored into the text box as well as being kept here for the
                // checks in KeyUp.
                txtRepeat.MaxRepeatValue = value;
            }
        }
        private int _minRepeatValue = 0;

        /// <summary>
        /// Gets or sets the min repeat value.
        /// </summary>
        /// <value>The min repeat value.</value>
        public int MinRepeatValue
        {
            get { return _minRepeatValue; }
            set { _minRepeatValue = value; txtRepeat.MinRepeatValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="LedFrame"/> is selected.
        /// </summary>
        /// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
        public bool Selected
        {
            get
            {
                return chkBoxSelectFrame.Checked;
            }
            set
            {
                chkBoxSelectFrame.Checked = value;
            }
        }

        /// <summary>
        /// Gets the leds.
        /// </summary>
        /// <value>The leds.</value>
        public Led[] Leds
        {
            // This returns a copy of the list. Changing the array does not change the frame, but
            // the Led objects are shared.
            get { return LedList.ToArray(); }
        }

        public Color LedColor
        {
            set
            {
                // Only Leds whose own Selected flag is set are recoloured, whatever
                // SelectedLedList holds.
                foreach (Led l in LedList)
                {
                    if (l.Selected)
                    {
                        l.LedColor = value;

                    }
                }
            }
        }

        /// <summary>
        /// Gets selected led.
        /// </summary>
        /// <value>The selected leds.</value>
        public Led[] SelectedLeds
        {
            get
            {
                // This returns a copy, so callers cannot change the selection list through it.
                return SelectedLedList.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the size of the led.
        /// </summary>
        /// <value>The size of the led.</value>
        public LedSize LedSize
        {
            get { return _ledSize; }
            set
            {
                _ledSize = value;
                foreach (Led l in LedList)
                {
                    l.LedSize = value;
                }

                DrawFrame();
                if (LedSizeChanged != null)
                    LedSizeChanged(this, value);
            }
        }

        #endregion

        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LedFrame"/> class.
        /// </summary>
        public LedFrame()
        {
            InitializeComponent();
            LedSelectionChangedHandler = new Led.onLedSelctionChanged(this.LedSelectionChanged);
            BeforeLedClickedEventHandler = new Led.beforeLedClicked(this.Led_BeforeLedClicked);
            SelectedLedList = new List<Led>();
            LedStatusList = new List<LedStatus>(); 
            LedList = new List<Led>();
            _frameSelected = false;
            _ledSize = LedSize.Small;


        }

        #endregion

        #region Methods

        #region Public Methods
        /// <summary>
        /// Draws the frame.
        /// </summary>
        public void DrawFrame()
        {
           
            // LedList is assigned only after InitializeComponent returns, so this skips drawing
            // until the constructor has finished.
            if (LedList != null)
            {
                AddOrRemoveLedsFromFrame();
                ScaleFrame();
                foreach (Led l in LedList)
                {
                    // Leds are laid side by side after the check box. With a 29-pixel check box
                    // and 20-pixel Leds, index 3 sits at x = 29 + 60 = 89.
                    l.Location = new System.Drawing.Point(this.chkBoxSelectFrame.Width + LedList.IndexOf(l) * l.Width, 0);
                    l.Draw();
                }
            }
        }

        /// <summary>
        /// Re draws this LedFrame
        /// </summary>
        internal void ReDraw()
        {
            foreach (Led l in LedList)
            {
                // Only the back colour is synced here; positions and sizes are left unchanged.
                l.BackColor = this.BackColor;
            }
        }


        /// <summary>
        /// Rotates the frame to the left.
        /// </summary>
        /// <returns>The leds as they appear after the rotation.</returns>
        public Led[] RotateLeft()
        {
            // An empty frame returns null rather than an empty array.
            if (LedList.Count == 0) return null;
           // Statuses are captured by position before the reorder and written back by position
           // afterwards. Status therefore stays with the slot while the Led and its colour move.
           List<LedStatus> _statusList = GetLedStatusList();
           Led _firstLed = LedList[0];
            LedList.Remove(_firstLed);
            LedList.Add(_firstLed);
            RestoreLedStatus(_statusList);
            DrawFrame();
            return LedList.ToArray();
        }
        /// <summary>
        /// Sets the color all.
        /// </summary>
        /// <param name="color">The color.</param>
        public void SetColorAll(Color color)
        {
            foreach (Led l in LedList)
            {
                l.LedColor = color;
            }
        }

        /// <summary>
        /// Rotates the frame to the right.
        /// </summary>
        /// <returns>The leds as they appear after the rotation.</returns>
        public Led[] RotateRight()
        {
            // An empty frame returns null rather than an empty array.
            if (LedList.Count == 0) return null;
            List<LedStatus> _statusList = GetLedStatusList();
            Led _lastLed = LedList[LedList.Count - 1];
            LedList.Remove(_lastLed);
            LedList.Insert(0, _lastLed);
            RestoreLedStatus(_statusList);
            DrawFrame();
            return LedList.ToArray();
        }

        /// <summary>
        /// Shifts the frame to the left.
        /// </summary>
        /// <returns>The leds as they appear after the rotation.</returns>
        public Led[] ShiftLeft()
        {
            if (LedList.Count == 0) return null;
            List<LedStatus> _statusList = GetLedStatusList();
            Led _firstLed = LedList[0];
            LedList.Remove(_firstLed);
            // The Led leaving the left edge is reused as the new rightmost Led. It is blanked to
            // black, keeping its colour depth.
            _firstLed.LedColor = new Color(0, 0, 0, _firstLed.LedColor.ColorDepth);
            LedList.Add(_firstLed);
            RestoreLedStatus(_statusList);
            DrawFrame();
            return LedList.ToArray();
        }

        /// <summary>
        /// Shifts the frame to the right.
        /// </summary>
        /// <returns>The leds as they appear after the rotation.</returns>
        public Led[] ShiftRight()
        {
            if (LedList.Count == 0) return null;
            List<LedStatus> _statusList = GetLedStatusList();
            Led _lastLed = LedList[LedList.Count - 1];
            LedList.Remove(_lastLed);
            // The Led leaving the right edge is reused at the left, blanked to black with the same
            // colour depth.
            _lastLed.LedColor = new Color(0, 0, 0, _lastLed.LedColor.ColorDepth);

            // The Led entering at the left is left selected.
            _lastLed.Selected = true;
            LedList.Insert(0, _lastLed);
            RestoreLedStatus(_statusList);
            _lastLed.Draw();
            DrawFrame();
            return LedList.ToArray();
        }

        #endregion

        #region Private Methods



        /// <summary>
        /// Gets the LED status list.
        /// </summary>
        /// <returns></returns>
        private List<LedStatus> GetLedStatusList()
        {
            List<LedStatus> _statusList = new List<LedStatus>();

            foreach (Led l in LedList)
            {
                _statusList.Add(new LedStatus(l.Status.Red, l.Status.Green, l.Status.Blue));

            }

            return _statusList;
        }

        /// <summary>
        /// Restores the LED status list.
        /// </summary>
        /// <param name="_statusList">The _status list.</param>
        private void RestoreLedStatus(List<LedStatus> _statusList)
        {
            foreach (LedStatus status in _statusList)
            {
                // Entry i of the snapshot goes back to LedList[i]. The snapshot must come from
                // this same list with no Leds added or removed in between, or the positions no
                // longer line up.
                LedList[_statusList.IndexOf(status)].Status = status;
            }
        }

        private void ScaleFrame()
        {
            // The enum value of LedSize is used directly as one Led's width in pixels. The text
            // box sits 15 pixels past the last Led; with a value of 16, 16 Leds and a 29-pixel
            // check box, that is x = 300.
            this.txtRepeat.Location = new System.Drawing.Point((int)this.LedSize * LedsPerFrame + 
                chkBoxSelectFrame.Width + 15, this.Height/2 - txtRepeat.Height/2);
            this.chkBoxSelectFrame.Location = new System.Drawing.Point(0, this.Height / 2 - chkBoxSelectFrame.Height / 2);
           // Convert.ToInt32 turns _showRepeat into 1 or 0, so twice the text box width is
           // reserved only while the repeat box shows. For example, with a LedSize value of 16, 16
           // Leds, a 29-pixel check box and a 46-pixel text box, the width is 256 + 29 + 92 = 377.
           this.Width = ((int)this.LedSize * LedsPerFrame + this.chkBoxSelectFrame.Width + this.txtRepeat.Width * Convert.ToInt32( this._showRepeat) * 2);
            this.Height = (int)this.LedSize;
        }

        /// <summary>
        /// Adds or removes the LEDS from frame.
        /// </summary>
        private void AddOrRemoveLedsFromFrame()
        {
            if (LedsPerFrame < LedList.Count)
            {
                while (LedList.Count > LedsPerFrame)
                {
                    // Leds are removed from the right end. They are also dropped from the
                    // selection and the child controls so they stop painting, then disposed.
                    Led l = LedList[LedList.Count - 1];
                    LedList.Remove(l);
                    SelectedLedList.Remove(l);
                    this.Controls.Remove(l);
                    l.Dispose();
                }
            }
            else if (LedsPerFrame > LedList.Count)
            {
                while (LedList.Count < LedsPerFrame)
                {
                    // Each new Led takes the current frame settings. Later changes reach it only
                    // through the property setters that loop over LedList.
                    Led l = new Led();
                    l.EnableToolTip = _enableToolTip;
                    l.LedSize = this.LedSize;
                    l.ToolTipTitle = _ledToolTipTitle;
                    l.DisplayMode = this.DisplayMode;
                    l.BackColor = this.BackColor;
                    l.TabStop = false;
                    l.LedSelectionChanged += LedSelectionChangedHandler;
                    l.BeforeLedClicked += BeforeLedClickedEventHandler;
                    LedList.Add(l);
                    this.Controls.Add(l);
                    l.Draw();
                }
            }
            }

        #endregion 

        #region Event Handlers
        #region Form
        private void LedFrame_Load(object sender, EventArgs e)
        {
            // Parent must be set by Load. Leds copy this back colour only when they are created,
            // so Leds made earlier keep the old colour until ReDraw runs.
            this.BackColor = this.Parent.BackColor;
            DrawFrame();
        } 

        private void PaintPanel(object sender, PaintEventArgs e)
        {
            // Every paint re-syncs the Led count, the layout and the Leds. Repeated calls write
            // the same sizes once the Height has settled.
            DrawFrame();
        }
        #endregion

        #region LED
        private void Led_BeforeLedClicked(object sender, EventArgs e)
        {
            if (LedFrameBeforeLedClicked != null)
                LedFrameBeforeLedClicked(this, (Led)sender, e);
        }
        private void LedSelectionChanged(object sender, EventArgs e)
        {
            Led l = (Led)sender;
            if (l.Selected)
            {
                if (!this.SelectedLedList.Contains(l))
                {
                    SelectedLedList.Add(l);
                }
                foreach (Led _led in LedList)
                {
                    // If any Led is still unselected, the frame box is left as it is.
                    if (!_led.Selected) return; //A Led is not selected so stop checking. 
                }
                //All Leds are selected so this frame must be. 
                this.chkBoxSelectFrame.CheckedChanged -= new EventHandler(this.chkBoxSelectFrame_CheckedChanged);
                Selected = true;
                this.chkBoxSelectFrame.CheckedChanged += new EventHandler(this.chkBoxSelectFrame_CheckedChanged);
            }
            else
            {
                // The handler is detached so that unticking the frame box does not deselect every
                // other Led as well. Only this Led leaves the selection.
                this.chkBoxSelectFrame.CheckedChanged -= new EventHandler(this.chkBoxSelectFrame_CheckedChanged);
                SelectedLedList.Remove(l);
                chkBoxSelectFrame.Checked = false;
                this.chkBoxSelectFrame.CheckedChanged += new EventHandler(this.chkBoxSelectFrame_CheckedChanged);
            }

        }
        #endregion

        #region CheckBox

        private void chkBoxSelectFrame_CheckedChanged(object sender, EventArgs e)
        {
            if (Selected)
            {
                // The list is rebuilt from scratch, so the order of selected Leds is left to right
                // after ticking the frame box.
                SelectedLedList.Clear();
                foreach (Led l in LedList)
                {
                    l.Selected = true;
                    if (!SelectedLedList.Contains(l))
                    {
                        SelectedLedList.Add(l);
                    }
                }
            }
            else
            {
                SelectedLedList.Clear();
                foreach (Led l in LedList)
                {
                    l.Selected = false;

                }
            }
            if (LedFrameSelectionChanged != null)
                LedFrameSelectionChanged(this, new EventArgs());
        }

        #endregion

        #region Repeat
        private void txtRepeat_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtRepeat.Text != "")
            {
                // This runs before the keystroke changes the text, so KeyUp can restore the value
                // from before the key. An empty text is never stored.
                this.lastKnownGoodRepeatValue = txtRepeat.Text;
            }
        }
        string lastKnownGoodRepeatValue;

        private void txtRepeat_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtRepeat.Text != string.Empty)
            {
                
                // int.Parse throws on an empty, non-numeric or overflowing value. This relies on
                // the text holding a whole number whenever it is not empty.
                if (int.Parse(txtRepeat.Text) > this.MaxRepeatValue ||
                    int.Parse(txtRepeat.Text) < this.MinRepeatValue)
                {
                    // The message and the rollback happen when either limit is non-zero. With the
                    // default limits of 0, an out-of-range value is kept and the change event below
                    // still fires.
                    if (this.MaxRepeatValue != 0 || this.MinRepeatValue != 0)
                    {
                            MessageBox.Show(this, string.Format(@"An integer between {0} and {1} is required.", this.MinRepeatValue, this.MaxRepeatValue), @"Led Panel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtRepeat.Text = this.lastKnownGoodRepeatValue;
                    }
                    // This fires whether or not the value was rolled back.
                    if (LedFrameRepeatChanged != null) LedFrameRepeatChanged(this, new EventArgs());
                }
                else
                {
                    if (LedFrameRepeatChanged != null) LedFrameRepeatChanged(this, new EventArgs());
                }
                if (e.KeyCode == Keys.Return)
                {
                    if (LedFrame_Repeat_EnterKeyPressed != null)
                    {
                        LedFrame_Repeat_EnterKeyPressed(this, new EventArgs());
                    }
                }
            }
        }

        private void txtRepeat_Leave(object sender, EventArgs e)
        {
            if (txtRepeat.Text == string.Empty)
            {
                // An empty box is filled with MinRepeatValue when focus leaves, which is "0" with
                // the default limits.
                txtRepeat.Text = MinRepeatValue.ToString();
                if (LedFrameRepeatChanged != null)
                    LedFrameRepeatChanged(this, new EventArgs());
            }
        }

        #endregion
        #endregion

        #endregion

    }
}
