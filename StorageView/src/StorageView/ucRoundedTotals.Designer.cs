namespace StorageView
{
    partial class ucRoundedTotals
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
            this.inprocessPanel = new System.Windows.Forms.Panel();
            this.inprocessImage = new System.Windows.Forms.PictureBox();
            this.inprocessLabel = new System.Windows.Forms.Label();
            this.statusTextPanel = new System.Windows.Forms.Panel();
            this.statusTextBox = new System.Windows.Forms.RichTextBox();
            this.ucDTeaser = new StorageView.ucTeaser();
            this.ucTotals1 = new StorageView.ucTotals();
            this.inprocessPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inprocessImage)).BeginInit();
            this.statusTextPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // inprocessPanel
            // 
            this.inprocessPanel.Controls.Add(this.inprocessImage);
            this.inprocessPanel.Controls.Add(this.inprocessLabel);
            this.inprocessPanel.Location = new System.Drawing.Point(10, 3);
            this.inprocessPanel.Name = "inprocessPanel";
            this.inprocessPanel.Size = new System.Drawing.Size(500, 198);
            this.inprocessPanel.TabIndex = 108;
            // 
            // inprocessImage
            // 
            this.inprocessImage.ErrorImage = global::StorageView.resources.inprocess;
            this.inprocessImage.Image = global::StorageView.resources.inprocess;
            this.inprocessImage.InitialImage = global::StorageView.resources.inprocess;
            this.inprocessImage.Location = new System.Drawing.Point(364, 79);
            this.inprocessImage.Name = "inprocessImage";
            this.inprocessImage.Size = new System.Drawing.Size(32, 32);
            this.inprocessImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.inprocessImage.TabIndex = 39;
            this.inprocessImage.TabStop = false;
            // 
            // inprocessLabel
            // 
            this.inprocessLabel.AutoSize = true;
            this.inprocessLabel.Font = new System.Drawing.Font("Tahoma", 10F);
            this.inprocessLabel.Location = new System.Drawing.Point(335, 117);
            this.inprocessLabel.Name = "inprocessLabel";
            this.inprocessLabel.Size = new System.Drawing.Size(99, 17);
            this.inprocessLabel.TabIndex = 38;
            this.inprocessLabel.Text = "Loading data...";
            // 
            // statusTextPanel
            // 
            this.statusTextPanel.Controls.Add(this.statusTextBox);
            this.statusTextPanel.Location = new System.Drawing.Point(20, 5);
            this.statusTextPanel.Name = "statusTextPanel";
            this.statusTextPanel.Size = new System.Drawing.Size(467, 198);
            this.statusTextPanel.TabIndex = 110;
            // 
            // statusTextBox
            // 
            this.statusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.statusTextBox.BackColor = System.Drawing.Color.White;
            this.statusTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.statusTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.statusTextBox.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.statusTextBox.Location = new System.Drawing.Point(0, 6);
            this.statusTextBox.Margin = new System.Windows.Forms.Padding(10);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.ReadOnly = true;
            this.statusTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.statusTextBox.Size = new System.Drawing.Size(480, 202);
            this.statusTextBox.TabIndex = 34;
            this.statusTextBox.TabStop = false;
            this.statusTextBox.Text = "";
            // 
            // ucDTeaser
            // 
            this.ucDTeaser.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ucDTeaser.Location = new System.Drawing.Point(498, 11);
            this.ucDTeaser.Name = "ucDTeaser";
            this.ucDTeaser.Size = new System.Drawing.Size(269, 194);
            this.ucDTeaser.TabIndex = 112;
            // 
            // ucTotals1
            // 
            this.ucTotals1.BackColor = System.Drawing.Color.Transparent;
            this.ucTotals1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ucTotals1.Location = new System.Drawing.Point(13, 3);
            this.ucTotals1.Margin = new System.Windows.Forms.Padding(0);
            this.ucTotals1.Name = "ucTotals1";
            this.ucTotals1.Size = new System.Drawing.Size(498, 199);
            this.ucTotals1.TabIndex = 111;
            // 
            // ucRoundedTotals
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ucDTeaser);
            this.Controls.Add(this.inprocessPanel);
            this.Controls.Add(this.statusTextPanel);
            this.Controls.Add(this.ucTotals1);
            this.Name = "ucRoundedTotals";
            this.Size = new System.Drawing.Size(776, 210);
            this.inprocessPanel.ResumeLayout(false);
            this.inprocessPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inprocessImage)).EndInit();
            this.statusTextPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel inprocessPanel;
        private System.Windows.Forms.PictureBox inprocessImage;
        private System.Windows.Forms.Label inprocessLabel;
        private System.Windows.Forms.Panel statusTextPanel;
        private System.Windows.Forms.RichTextBox statusTextBox;
        private ucTotals ucTotals1;
        private ucTeaser ucDTeaser;
      
    }
}
