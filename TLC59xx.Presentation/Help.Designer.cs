namespace TLC59xx.Presentation
{
    partial class Help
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new System.Windows.Forms.Button();
            this.lblGUIAppHelp = new System.Windows.Forms.Label();
            this.lblProFrameworkHelp = new System.Windows.Forms.Label();
            this.lblBoardHelp = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(85, 130);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(112, 32);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // lblGUIAppHelp
            // 
            this.lblGUIAppHelp.AutoSize = true;
            this.lblGUIAppHelp.Location = new System.Drawing.Point(38, 22);
            this.lblGUIAppHelp.Name = "lblGUIAppHelp";
            this.lblGUIAppHelp.Size = new System.Drawing.Size(213, 13);
            this.lblGUIAppHelp.TabIndex = 1;
            this.lblGUIAppHelp.Text = "TLC594x GUI Application. Version + 2.0.1.0";
            // 
            // lblProFrameworkHelp
            // 
            this.lblProFrameworkHelp.AutoSize = true;
            this.lblProFrameworkHelp.Location = new System.Drawing.Point(63, 47);
            this.lblProFrameworkHelp.Name = "lblProFrameworkHelp";
            this.lblProFrameworkHelp.Size = new System.Drawing.Size(148, 13);
            this.lblProFrameworkHelp.TabIndex = 2;
            this.lblProFrameworkHelp.Text = "ProFramework version 1.0.0.0";
            // 
            // lblBoardHelp
            // 
            this.lblBoardHelp.AutoSize = true;
            this.lblBoardHelp.Location = new System.Drawing.Point(89, 97);
            this.lblBoardHelp.Name = "lblBoardHelp";
            this.lblBoardHelp.Size = new System.Drawing.Size(0, 13);
            this.lblBoardHelp.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(97, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "C2000Prog v 1.2";
            // 
            // Help
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 184);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblBoardHelp);
            this.Controls.Add(this.lblProFrameworkHelp);
            this.Controls.Add(this.lblGUIAppHelp);
            this.Controls.Add(this.OKButton);
            this.Name = "Help";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TLCHelp";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button OKButton;
        internal System.Windows.Forms.Label lblGUIAppHelp;
        internal System.Windows.Forms.Label lblProFrameworkHelp;
        internal System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblBoardHelp;
    }
}
