namespace StorageView
{
    partial class ucOverallHost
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
            this.fixItCa = new System.Windows.Forms.Button();
            this.lblWarnLinks = new System.Windows.Forms.Label();
            this.lblPerfLinks = new System.Windows.Forms.Label();
            this.pbWastes = new System.Windows.Forms.PictureBox();
            this.pbPerfs = new System.Windows.Forms.PictureBox();
            this.lblVMWarn = new System.Windows.Forms.Label();
            this.lblVMPerf = new System.Windows.Forms.Label();
            this.pbVMWarn = new System.Windows.Forms.PictureBox();
            this.pbVMPerfs = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pbGrayLink = new System.Windows.Forms.PictureBox();
            this.pbRedLink = new System.Windows.Forms.PictureBox();
            this.pbYellowLink = new System.Windows.Forms.PictureBox();
            this.pbGreenLink = new System.Windows.Forms.PictureBox();
            this.pbPerfOK = new System.Windows.Forms.PictureBox();
            this.pbWarnOK = new System.Windows.Forms.PictureBox();
            this.pbVMPerfsOK = new System.Windows.Forms.PictureBox();
            this.pbVMWarnOK = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbWastes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPerfs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVMWarn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVMPerfs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrayLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRedLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYellowLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGreenLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPerfOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVMPerfsOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVMWarnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // fixItCa
            // 
            this.fixItCa.BackgroundImage = resources.helpmeanalyze;
            this.fixItCa.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fixItCa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fixItCa.FlatAppearance.BorderSize = 0;
            this.fixItCa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fixItCa.Location = new System.Drawing.Point(33, 465);
            this.fixItCa.Name = "fixItCa";
            this.fixItCa.Size = new System.Drawing.Size(126, 31);
            this.fixItCa.TabIndex = 90;
            this.fixItCa.UseVisualStyleBackColor = true;
            this.fixItCa.Click += new System.EventHandler(this.fixItCa_Click);
            // 
            // lblWarnLinks
            // 
            this.lblWarnLinks.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWarnLinks.ForeColor = System.Drawing.Color.DimGray;
            this.lblWarnLinks.Location = new System.Drawing.Point(39, 263);
            this.lblWarnLinks.Name = "lblWarnLinks";
            this.lblWarnLinks.Size = new System.Drawing.Size(118, 61);
            this.lblWarnLinks.TabIndex = 89;
            this.lblWarnLinks.Text = "Potential Performance Issues with N/A Links";
            // 
            // lblPerfLinks
            // 
            this.lblPerfLinks.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPerfLinks.ForeColor = System.Drawing.Color.DimGray;
            this.lblPerfLinks.Location = new System.Drawing.Point(40, 185);
            this.lblPerfLinks.Name = "lblPerfLinks";
            this.lblPerfLinks.Size = new System.Drawing.Size(98, 67);
            this.lblPerfLinks.TabIndex = 88;
            this.lblPerfLinks.Text = "Performance Problems      on N/A Links";
            // 
            // pbWastes
            // 
            this.pbWastes.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbWastes.Image = resources.waste_alarm;
            this.pbWastes.Location = new System.Drawing.Point(15, 263);
            this.pbWastes.Name = "pbWastes";
            this.pbWastes.Size = new System.Drawing.Size(20, 20);
            this.pbWastes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbWastes.TabIndex = 87;
            this.pbWastes.TabStop = false;
            this.pbWastes.Visible = false;
            // 
            // pbPerfs
            // 
            this.pbPerfs.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbPerfs.Image = resources.perf_alarm;
            this.pbPerfs.Location = new System.Drawing.Point(15, 185);
            this.pbPerfs.Name = "pbPerfs";
            this.pbPerfs.Size = new System.Drawing.Size(20, 20);
            this.pbPerfs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbPerfs.TabIndex = 86;
            this.pbPerfs.TabStop = false;
            this.pbPerfs.Visible = false;
            // 
            // lblVMWarn
            // 
            this.lblVMWarn.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblVMWarn.ForeColor = System.Drawing.Color.DimGray;
            this.lblVMWarn.Location = new System.Drawing.Point(39, 409);
            this.lblVMWarn.Name = "lblVMWarn";
            this.lblVMWarn.Size = new System.Drawing.Size(142, 50);
            this.lblVMWarn.TabIndex = 92;
            this.lblVMWarn.Text = "N/A VMs may be Experiencing Issues";
            // 
            // lblVMPerf
            // 
            this.lblVMPerf.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblVMPerf.ForeColor = System.Drawing.Color.DimGray;
            this.lblVMPerf.Location = new System.Drawing.Point(39, 338);
            this.lblVMPerf.Name = "lblVMPerf";
            this.lblVMPerf.Size = new System.Drawing.Size(131, 61);
            this.lblVMPerf.TabIndex = 91;
            this.lblVMPerf.Text = "Performance of N/A VMs is being Adversely Impacted";
            // 
            // pbVMWarn
            // 
            this.pbVMWarn.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbVMWarn.Image = resources.waste_alarm;
            this.pbVMWarn.Location = new System.Drawing.Point(15, 409);
            this.pbVMWarn.Name = "pbVMWarn";
            this.pbVMWarn.Size = new System.Drawing.Size(20, 20);
            this.pbVMWarn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbVMWarn.TabIndex = 93;
            this.pbVMWarn.TabStop = false;
            this.pbVMWarn.Visible = false;
            // 
            // pbVMPerfs
            // 
            this.pbVMPerfs.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbVMPerfs.Image = resources.perf_alarm;
            this.pbVMPerfs.Location = new System.Drawing.Point(15, 338);
            this.pbVMPerfs.Name = "pbVMPerfs";
            this.pbVMPerfs.Size = new System.Drawing.Size(20, 20);
            this.pbVMPerfs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbVMPerfs.TabIndex = 94;
            this.pbVMPerfs.TabStop = false;
            this.pbVMPerfs.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(24, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 18);
            this.label1.TabIndex = 96;
            this.label1.Text = "ALL OTHER HOSTS";
            // 
            // pbGrayLink
            // 
            this.pbGrayLink.Image = resources.grayLink;
            this.pbGrayLink.Location = new System.Drawing.Point(38, 37);
            this.pbGrayLink.Name = "pbGrayLink";
            this.pbGrayLink.Size = new System.Drawing.Size(128, 136);
            this.pbGrayLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbGrayLink.TabIndex = 97;
            this.pbGrayLink.TabStop = false;
            // 
            // pbRedLink
            // 
            this.pbRedLink.Image = resources.redLink;
            this.pbRedLink.Location = new System.Drawing.Point(38, 37);
            this.pbRedLink.Name = "pbRedLink";
            this.pbRedLink.Size = new System.Drawing.Size(128, 136);
            this.pbRedLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbRedLink.TabIndex = 98;
            this.pbRedLink.TabStop = false;
            this.pbRedLink.Visible = false;
            // 
            // pbYellowLink
            // 
            this.pbYellowLink.Image = resources.yellowLink;
            this.pbYellowLink.Location = new System.Drawing.Point(38, 37);
            this.pbYellowLink.Name = "pbYellowLink";
            this.pbYellowLink.Size = new System.Drawing.Size(128, 136);
            this.pbYellowLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbYellowLink.TabIndex = 99;
            this.pbYellowLink.TabStop = false;
            this.pbYellowLink.Visible = false;
            // 
            // pbGreenLink
            // 
            this.pbGreenLink.Image = resources.greenLink;
            this.pbGreenLink.Location = new System.Drawing.Point(38, 37);
            this.pbGreenLink.Name = "pbGreenLink";
            this.pbGreenLink.Size = new System.Drawing.Size(128, 136);
            this.pbGreenLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbGreenLink.TabIndex = 100;
            this.pbGreenLink.TabStop = false;
            this.pbGreenLink.Visible = false;
            // 
            // pbPerfOK
            // 
            this.pbPerfOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbPerfOK.Image = resources.overallok;
            this.pbPerfOK.Location = new System.Drawing.Point(15, 185);
            this.pbPerfOK.Name = "pbPerfOK";
            this.pbPerfOK.Size = new System.Drawing.Size(20, 20);
            this.pbPerfOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbPerfOK.TabIndex = 101;
            this.pbPerfOK.TabStop = false;
            // 
            // pbWarnOK
            // 
            this.pbWarnOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbWarnOK.Image = resources.overallok;
            this.pbWarnOK.Location = new System.Drawing.Point(15, 263);
            this.pbWarnOK.Name = "pbWarnOK";
            this.pbWarnOK.Size = new System.Drawing.Size(20, 20);
            this.pbWarnOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbWarnOK.TabIndex = 102;
            this.pbWarnOK.TabStop = false;
            // 
            // pbVMPerfsOK
            // 
            this.pbVMPerfsOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbVMPerfsOK.Image = resources.overallok;
            this.pbVMPerfsOK.Location = new System.Drawing.Point(15, 338);
            this.pbVMPerfsOK.Name = "pbVMPerfsOK";
            this.pbVMPerfsOK.Size = new System.Drawing.Size(20, 20);
            this.pbVMPerfsOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbVMPerfsOK.TabIndex = 103;
            this.pbVMPerfsOK.TabStop = false;
            // 
            // pbVMWarnOK
            // 
            this.pbVMWarnOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbVMWarnOK.Image = resources.overallok;
            this.pbVMWarnOK.Location = new System.Drawing.Point(15, 409);
            this.pbVMWarnOK.Name = "pbVMWarnOK";
            this.pbVMWarnOK.Size = new System.Drawing.Size(20, 20);
            this.pbVMWarnOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbVMWarnOK.TabIndex = 104;
            this.pbVMWarnOK.TabStop = false;
            // 
            // ucOverallHost
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pbVMWarnOK);
            this.Controls.Add(this.pbVMPerfsOK);
            this.Controls.Add(this.pbWarnOK);
            this.Controls.Add(this.pbPerfOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbVMPerfs);
            this.Controls.Add(this.pbVMWarn);
            this.Controls.Add(this.lblVMWarn);
            this.Controls.Add(this.lblVMPerf);
            this.Controls.Add(this.fixItCa);
            this.Controls.Add(this.lblWarnLinks);
            this.Controls.Add(this.lblPerfLinks);
            this.Controls.Add(this.pbWastes);
            this.Controls.Add(this.pbPerfs);
            this.Controls.Add(this.pbYellowLink);
            this.Controls.Add(this.pbRedLink);
            this.Controls.Add(this.pbGrayLink);
            this.Controls.Add(this.pbGreenLink);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucOverallHost";
            this.Size = new System.Drawing.Size(191, 527);
            ((System.ComponentModel.ISupportInitialize)(this.pbWastes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPerfs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVMWarn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVMPerfs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGrayLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRedLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYellowLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGreenLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPerfOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVMPerfsOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVMWarnOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button fixItCa;
        private System.Windows.Forms.Label lblWarnLinks;
        private System.Windows.Forms.Label lblPerfLinks;
        private System.Windows.Forms.PictureBox pbWastes;
        private System.Windows.Forms.PictureBox pbPerfs;
        private System.Windows.Forms.Label lblVMWarn;
        private System.Windows.Forms.Label lblVMPerf;
        private System.Windows.Forms.PictureBox pbVMWarn;
        private System.Windows.Forms.PictureBox pbVMPerfs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pbGrayLink;
        private System.Windows.Forms.PictureBox pbRedLink;
        private System.Windows.Forms.PictureBox pbYellowLink;
        private System.Windows.Forms.PictureBox pbGreenLink;
        private System.Windows.Forms.PictureBox pbPerfOK;
        private System.Windows.Forms.PictureBox pbWarnOK;
        private System.Windows.Forms.PictureBox pbVMPerfsOK;
        private System.Windows.Forms.PictureBox pbVMWarnOK;
    }
}
