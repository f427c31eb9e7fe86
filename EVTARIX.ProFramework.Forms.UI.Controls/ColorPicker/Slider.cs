/*
 * A percentage slider control: dragging a pointer box along a bar sets a value from 0 to 100, and
 * setting Value moves the pointer to match. Pressing on the bar or the pointer sets the drag flag
 * and runs the move handler. That handler keeps the pointer between leftEnd and rightEnd, writes
 * the rounded percentage into the label and raises SliderChanged on the first move, then only when
 * the pointer's X changes. The label text is the only store of the value, and Value parses it
 * back.
 */
namespace EVTARIX.ProFramework.Forms.UI.Controls.ColorPicker
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  internal class Slider : System.Windows.Forms.UserControl
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox slideBar;
    private System.Windows.Forms.PictureBox slidePointer;
    private System.Windows.Forms.Label txtValue;
    private bool selected;
    private int rightEnd;
    private int leftEnd;
    #region Events
    internal delegate void onSliderChange(object sender, EventArgs e);

    internal event onSliderChange SliderChanged;
    #endregion
    private int? _mouseXPosition = null;
    public Slider()
    {
      InitializeComponent();
      // With the designer layout, leftEnd is 44 and rightEnd is 43+80-5-1 = 117, so the pointer's
      // left edge travels 73 pixels.
      leftEnd = slideBar.Location.X + 1;
      rightEnd = slideBar.Location.X + slideBar.Width - slidePointer.Width - 1;
      slidePointer.Location = new Point(rightEnd, slidePointer.Location.Y);
      txtValue.Text = "100%";
      txtValue.Enabled = false;
      txtValue.BackColor = Color.White;
    }

    internal Color BarColor
    {
      set
      {
        slideBar.BackColor = value;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.slideBar = new System.Windows.Forms.PictureBox();
      this.slidePointer = new System.Windows.Forms.PictureBox();
      this.txtValue = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.slideBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.slidePointer)).BeginInit();
      this.SuspendLayout();
      // 
      // slideBar
      // 
      this.slideBar.BackColor = System.Drawing.Color.Red;
      this.slideBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.slideBar.Location = new System.Drawing.Point(43, 7);
      this.slideBar.Name = "slideBar";
      this.slideBar.Size = new System.Drawing.Size(80, 8);
      this.slideBar.TabIndex = 0;
      this.slideBar.TabStop = false;
      this.slideBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.onMouseMoveEvent);
      this.slideBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onMouseDownEvent);
      this.slideBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.onMouseUpEvent);
      // 
      // slidePointer
      // 
      this.slidePointer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.slidePointer.Location = new System.Drawing.Point(50, 2);
      this.slidePointer.Name = "slidePointer";
      this.slidePointer.Size = new System.Drawing.Size(5, 18);
      this.slidePointer.TabIndex = 1;
      this.slidePointer.TabStop = false;
      this.slidePointer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.onMouseMoveEvent);
      this.slidePointer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onMouseDownEvent);
      this.slidePointer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.onMouseUpEvent);
      // 
      // txtValue
      // 
      this.txtValue.AutoSize = true;
      this.txtValue.BackColor = System.Drawing.Color.Transparent;
      this.txtValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtValue.Location = new System.Drawing.Point(-2, 5);
      this.txtValue.Name = "txtValue";
      this.txtValue.Size = new System.Drawing.Size(41, 13);
      this.txtValue.TabIndex = 2;
      this.txtValue.Text = "label1";
      // 
      // Slider
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.DarkGray;
      this.Controls.Add(this.txtValue);
      this.Controls.Add(this.slidePointer);
      this.Controls.Add(this.slideBar);
      this.Name = "Slider";
      this.Size = new System.Drawing.Size(136, 23);
      ((System.ComponentModel.ISupportInitialize)(this.slideBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.slidePointer)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    private void onMouseDownEvent(object sender, MouseEventArgs e)
    {
      // Running the move handler at once lets a single click jump the pointer there without
      // dragging.
      selected = true;
      onMouseMoveEvent(sender, e);
    }

    private void onMouseUpEvent(object sender, MouseEventArgs e)
    {
      selected = false;
    }

    internal double Value
    {
      get
      {
        // This only works while the label holds a number followed by "%", as both the setter and
        // the move handler write it.
        return Convert.ToDouble(txtValue.Text.Replace("%", ""));
      }
      set
      {
        txtValue.Text = value.ToString() + "%";
        decimal travelLength = rightEnd - leftEnd;
        // Value 50 gives 0.5*73 = 36.5, which is cut to 36, so the pointer sits at X 80 while the
        // label still shows the exact "50%".
        int pointerOffsetX = (int)(((decimal)value / 100) * travelLength);
        slidePointer.Location = new Point((leftEnd + pointerOffsetX), slidePointer.Location.Y);
        // The pointer's new X is recorded, so a drag back to the old one updates the value again.
        _mouseXPosition = slidePointer.Location.X;
      }
    }

    private void onMouseMoveEvent(object sender, MouseEventArgs e)
    {
      PictureBox pictureBox = (PictureBox)sender;
      if (selected)
      {
        // e.X is relative to whichever box raised the event, so adding that box's X turns it into
        // a position within this control.
        if ((e.X + pictureBox.Location.X) < rightEnd && (e.X + pictureBox.Location.X) > leftEnd)
        {
          slidePointer.Location = new Point((pictureBox.Location.X + e.X), slidePointer.Location.Y);
        }
        else
        {
          if ((e.X + pictureBox.Location.X) >= rightEnd)
            slidePointer.Location = new Point(rightEnd, slidePointer.Location.Y);
          else
            if ((e.X + pictureBox.Location.X) <= leftEnd)
            slidePointer.Location = new Point(leftEnd, slidePointer.Location.Y);
        }
        decimal moveEnd;
        decimal total;
        if (!_mouseXPosition.HasValue)
        {
          moveEnd = slidePointer.Location.X - leftEnd;
          total = rightEnd - leftEnd;
          // A pointer at X 80 gives (80-44)/73*100 = 49.315..., so the label shows "49.3%".
          txtValue.Text = Math.Round(((moveEnd / total) * 100), 1).ToString() + "%";
          _mouseXPosition = slidePointer.Location.X;
          if (SliderChanged != null)
            SliderChanged(this, new EventArgs());
        }
        else if (_mouseXPosition != slidePointer.Location.X)
        {
          moveEnd = slidePointer.Location.X - leftEnd;
          total = rightEnd - leftEnd;
          txtValue.Text = Math.Round(((moveEnd / total) * 100), 1).ToString() + "%";
          _mouseXPosition = slidePointer.Location.X;
          if (SliderChanged != null)
            SliderChanged(this, new EventArgs());
        }
      }
    }
   
  }
}
