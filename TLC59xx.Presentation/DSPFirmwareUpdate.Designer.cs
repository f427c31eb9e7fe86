namespace TLC59xx.Presentation {
    partial class DSPFirmwareUpdate {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.NextStepButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.MessageText = new System.Windows.Forms.Label();
            this.FirstPanel = new System.Windows.Forms.Panel();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.ExternalFWUpdate = new System.Windows.Forms.Button();
            this.FirstPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // NextStepButton
            // 
            this.NextStepButton.Location = new System.Drawing.Point(23, 67);
            this.NextStepButton.Name = "NextStepButton";
            this.NextStepButton.Size = new System.Drawing.Size(263, 37);
            this.NextStepButton.TabIndex = 0;
            this.NextStepButton.Text = "Next Step >>";
            this.NextStepButton.UseVisualStyleBackColor = true;
            this.NextStepButton.Click += new System.EventHandler(this.NextStepButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(23, 36);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(263, 25);
            this.progressBar1.TabIndex = 5;
            this.progressBar1.Visible = false;
            // 
            // MessageText
            // 
            this.MessageText.AutoSize = true;
            this.MessageText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MessageText.Location = new System.Drawing.Point(20, 9);
            this.MessageText.Name = "MessageText";
            this.MessageText.Size = new System.Drawing.Size(41, 13);
            this.MessageText.TabIndex = 6;
            this.MessageText.Text = "label1";
            // 
            // FirstPanel
            // 
            this.FirstPanel.Controls.Add(this.UpdateButton);
            this.FirstPanel.Controls.Add(this.ExternalFWUpdate);
            this.FirstPanel.Location = new System.Drawing.Point(0, 0);
            this.FirstPanel.Name = "FirstPanel";
            this.FirstPanel.Size = new System.Drawing.Size(307, 110);
            this.FirstPanel.TabIndex = 7;
            // 
            // UpdateButton
            // 
            this.UpdateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateButton.Location = new System.Drawing.Point(3, 9);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(301, 52);
            this.UpdateButton.TabIndex = 0;
            this.UpdateButton.Text = "Recommended: Update Firmware with this application";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // ExternalFWUpdate
            // 
            this.ExternalFWUpdate.Location = new System.Drawing.Point(40, 71);
            this.ExternalFWUpdate.Name = "ExternalFWUpdate";
            this.ExternalFWUpdate.Size = new System.Drawing.Size(218, 28);
            this.ExternalFWUpdate.TabIndex = 1;
            this.ExternalFWUpdate.Text = "Update firmware with external application ";
            this.ExternalFWUpdate.UseVisualStyleBackColor = true;
            this.ExternalFWUpdate.Click += new System.EventHandler(this.ExternalFWUpdate_Click);
            // 
            // DSPFirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 110);
            this.Controls.Add(this.FirstPanel);
            this.Controls.Add(this.MessageText);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.NextStepButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DSPFirmwareUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DSP Firmware Update";
            this.Load += new System.EventHandler(this.DSPFirmwareUpdate_Load);
            this.FirstPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button NextStepButton;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label MessageText;
        private System.Windows.Forms.Panel FirstPanel;
        private System.Windows.Forms.Button UpdateButton;
        private System.Windows.Forms.Button ExternalFWUpdate;
        private int CurrentStep;
    }
}
