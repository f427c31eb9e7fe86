namespace EVTARIX.ProFramework.Forms.UI.Controls.Led
{
    partial class LedFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkBoxSelectFrame = new System.Windows.Forms.CheckBox();
            this.txtRepeat = new EVTARIX.ProFramework.Forms.UI.Controls.Led.LedFrameTextBox();
            this.SuspendLayout();
            // 
            // chkBoxSelectFrame
            // 
            this.chkBoxSelectFrame.AutoSize = true;
            this.chkBoxSelectFrame.Location = new System.Drawing.Point(0, 14);
            this.chkBoxSelectFrame.Name = "chkBoxSelectFrame";
            this.chkBoxSelectFrame.Size = new System.Drawing.Size(29, 17);
            this.chkBoxSelectFrame.TabIndex = 0;
            this.chkBoxSelectFrame.Text = " ";
            this.chkBoxSelectFrame.UseVisualStyleBackColor = true;
            this.chkBoxSelectFrame.CheckedChanged += new System.EventHandler(this.chkBoxSelectFrame_CheckedChanged);
            // 
            // txtRepeat
            // 
            this.txtRepeat.Location = new System.Drawing.Point(45, 11);
            this.txtRepeat.Name = "txtRepeat";
            this.txtRepeat.Size = new System.Drawing.Size(46, 20);
            this.txtRepeat.TabIndex = 1;
            this.txtRepeat.Text = "1";
            this.txtRepeat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRepeat_KeyDown);
            this.txtRepeat.Leave += new System.EventHandler(this.txtRepeat_Leave);
            this.txtRepeat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRepeat_KeyUp);
            // 
            // LedFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.txtRepeat);
            this.Controls.Add(this.chkBoxSelectFrame);
            this.Name = "LedFrame";
            this.Size = new System.Drawing.Size(172, 43);
            this.Load += new System.EventHandler(this.LedFrame_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintPanel);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.CheckBox chkBoxSelectFrame;
        internal LedFrameTextBox txtRepeat;

    }
}
