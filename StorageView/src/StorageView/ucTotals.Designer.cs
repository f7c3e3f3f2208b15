namespace StorageView {
   partial class ucTotals {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         this.lblHost = new System.Windows.Forms.Label();
         this.plVm = new System.Windows.Forms.Panel();
         this.flpTotals = new System.Windows.Forms.FlowLayoutPanel();
         this.lblCap1 = new System.Windows.Forms.Label();
         this.pbLink = new System.Windows.Forms.PictureBox();
         this.lblDS = new System.Windows.Forms.Label();
         this.lblCap2 = new System.Windows.Forms.Label();
         this.lblGotMore = new System.Windows.Forms.Label();
         this.pbSel1 = new System.Windows.Forms.PictureBox();
         this.pbSel2 = new System.Windows.Forms.PictureBox();
         this.pbSel3 = new System.Windows.Forms.PictureBox();
         this.pbSel4 = new System.Windows.Forms.PictureBox();
         this.pbSel5 = new System.Windows.Forms.PictureBox();
         this.fixItCa = new System.Windows.Forms.Button();
         this.lblNoSummary = new System.Windows.Forms.Label();
         this.flpTooltip = new System.Windows.Forms.ToolTip(this.components);
         this.ucVM9 = new ucVM();
         this.ucVM8 = new ucVM();
         this.ucVM7 = new ucVM();
         this.ucVM6 = new ucVM();
         this.ucVM4 = new ucVM();
         this.ucVM3 = new ucVM();
         this.ucVM2 = new ucVM();
         this.ucVM1 = new ucVM();
         this.flpToolTip2 = new System.Windows.Forms.ToolTip(this.components);
         this.plVm.SuspendLayout();
         this.flpTotals.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pbLink)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel5)).BeginInit();
         this.SuspendLayout();
         // 
         // lblHost
         // 
         this.lblHost.AutoSize = true;
         this.lblHost.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.lblHost.Location = new System.Drawing.Point(149, 10);
         this.lblHost.Margin = new System.Windows.Forms.Padding(4, 10, 0, 0);
         this.lblHost.Name = "lblHost";
         this.lblHost.Size = new System.Drawing.Size(68, 16);
         this.lblHost.TabIndex = 2;
         this.lblHost.Text = "127.0.0.1";
         // 
         // plVm
         // 
         this.plVm.Controls.Add(this.flpTotals);
         this.plVm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.plVm.Location = new System.Drawing.Point(0, 14);
         this.plVm.Margin = new System.Windows.Forms.Padding(4);
         this.plVm.Name = "plVm";
         this.plVm.Size = new System.Drawing.Size(478, 35);
         this.plVm.TabIndex = 3;
         this.plVm.Visible = false;
         this.plVm.Paint += new System.Windows.Forms.PaintEventHandler(this.plVm_Paint);
         // 
         // flpTotals
         // 
         this.flpTotals.Controls.Add(this.lblCap1);
         this.flpTotals.Controls.Add(this.lblHost);
         this.flpTotals.Controls.Add(this.pbLink);
         this.flpTotals.Controls.Add(this.lblDS);
         this.flpTotals.Controls.Add(this.lblCap2);
         this.flpTotals.Location = new System.Drawing.Point(0, 0);
         this.flpTotals.Name = "flpTotals";
         this.flpTotals.Size = new System.Drawing.Size(478, 34);
         this.flpTotals.TabIndex = 5;
         // 
         // lblCap1
         // 
         this.lblCap1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.lblCap1.AutoSize = true;
         this.lblCap1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.lblCap1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(144)))), ((int)(((byte)(29)))));
         this.lblCap1.Location = new System.Drawing.Point(0, 10);
         this.lblCap1.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
         this.lblCap1.Name = "lblCap1";
         this.lblCap1.Size = new System.Drawing.Size(145, 16);
         this.lblCap1.TabIndex = 3;
         this.lblCap1.Text = "Affected VMs for the";
         // 
         // pbLink
         // 
         this.pbLink.Image = resources.link;
         this.pbLink.Location = new System.Drawing.Point(218, 10);
         this.pbLink.Margin = new System.Windows.Forms.Padding(1, 10, 1, 0);
         this.pbLink.Name = "pbLink";
         this.pbLink.Size = new System.Drawing.Size(16, 16);
         this.pbLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pbLink.TabIndex = 6;
         this.pbLink.TabStop = false;
         // 
         // lblDS
         // 
         this.lblDS.AutoSize = true;
         this.lblDS.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.lblDS.Location = new System.Drawing.Point(235, 10);
         this.lblDS.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
         this.lblDS.Name = "lblDS";
         this.lblDS.Size = new System.Drawing.Size(30, 16);
         this.lblDS.TabIndex = 5;
         this.lblDS.Text = "NFS";
         this.lblDS.TextChanged += new System.EventHandler(this.lblDS_TextChanged);
         this.lblDS.SizeChanged += new System.EventHandler(this.lblDS_SizeChanged);
         // 
         // lblCap2
         // 
         this.lblCap2.AutoSize = true;
         this.lblCap2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.lblCap2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(144)))), ((int)(((byte)(29)))));
         this.lblCap2.Location = new System.Drawing.Point(265, 10);
         this.lblCap2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
         this.lblCap2.Name = "lblCap2";
         this.lblCap2.Size = new System.Drawing.Size(33, 16);
         this.lblCap2.TabIndex = 4;
         this.lblCap2.Text = "Link";
         // 
         // lblGotMore
         // 
         this.lblGotMore.AutoSize = true;
         this.lblGotMore.Location = new System.Drawing.Point(450, 137);
         this.lblGotMore.Name = "lblGotMore";
         this.lblGotMore.Size = new System.Drawing.Size(23, 16);
         this.lblGotMore.TabIndex = 111;
         this.lblGotMore.Text = "...";
         this.lblGotMore.Visible = false;
         // 
         // pbSel1
         // 
         this.pbSel1.Image = resources.selbottom1;
         this.pbSel1.Location = new System.Drawing.Point(67, 0);
         this.pbSel1.Name = "pbSel1";
         this.pbSel1.Size = new System.Drawing.Size(8, 15);
         this.pbSel1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pbSel1.TabIndex = 112;
         this.pbSel1.TabStop = false;
         // 
         // pbSel2
         // 
         this.pbSel2.Image = resources.selbottom1;
         this.pbSel2.Location = new System.Drawing.Point(217, 0);
         this.pbSel2.Name = "pbSel2";
         this.pbSel2.Size = new System.Drawing.Size(8, 15);
         this.pbSel2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pbSel2.TabIndex = 113;
         this.pbSel2.TabStop = false;
         // 
         // pbSel3
         // 
         this.pbSel3.Image = resources.selbottom1;
         this.pbSel3.Location = new System.Drawing.Point(368, 0);
         this.pbSel3.Name = "pbSel3";
         this.pbSel3.Size = new System.Drawing.Size(8, 15);
         this.pbSel3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pbSel3.TabIndex = 114;
         this.pbSel3.TabStop = false;
         // 
         // pbSel4
         // 
         this.pbSel4.Image = resources.selbottom1;
         this.pbSel4.Location = new System.Drawing.Point(370, 0);
         this.pbSel4.Name = "pbSel4";
         this.pbSel4.Size = new System.Drawing.Size(8, 15);
         this.pbSel4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pbSel4.TabIndex = 115;
         this.pbSel4.TabStop = false;
         // 
         // pbSel5
         // 
         this.pbSel5.Image = resources.selbottom1;
         this.pbSel5.Location = new System.Drawing.Point(372, 0);
         this.pbSel5.Name = "pbSel5";
         this.pbSel5.Size = new System.Drawing.Size(8, 15);
         this.pbSel5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.pbSel5.TabIndex = 116;
         this.pbSel5.TabStop = false;
         // 
         // fixItCa
         // 
         this.fixItCa.BackgroundImage = resources.helpmeanalyze;
         this.fixItCa.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.fixItCa.Cursor = System.Windows.Forms.Cursors.Hand;
         this.fixItCa.FlatAppearance.BorderSize = 0;
         this.fixItCa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.fixItCa.Location = new System.Drawing.Point(176, 162);
         this.fixItCa.Name = "fixItCa";
         this.fixItCa.Size = new System.Drawing.Size(126, 31);
         this.fixItCa.TabIndex = 117;
         this.fixItCa.UseVisualStyleBackColor = true;
         this.fixItCa.Click += new System.EventHandler(this.fixItCa_Click);
         // 
         // lblNoSummary
         // 
         this.lblNoSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.lblNoSummary.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.lblNoSummary.Location = new System.Drawing.Point(45, 44);
         this.lblNoSummary.Name = "lblNoSummary";
         this.lblNoSummary.Size = new System.Drawing.Size(399, 110);
         this.lblNoSummary.TabIndex = 118;
         this.lblNoSummary.Text = "Please click on the \"Show Details\" button to view the affected Virtual Machines. ";
         this.lblNoSummary.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.lblNoSummary.Visible = false;
         // 
         // ucVM9
         // 
         this.ucVM9.BackColor = System.Drawing.Color.Transparent;
         this.ucVM9.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.ucVM9.ForeColor = System.Drawing.Color.DimGray;
         this.ucVM9.Location = new System.Drawing.Point(248, 136);
         this.ucVM9.Margin = new System.Windows.Forms.Padding(5);
         this.ucVM9.Name = "ucVM9";
         this.ucVM9.Size = new System.Drawing.Size(196, 19);
         this.ucVM9.TabIndex = 109;
         // 
         // ucVM8
         // 
         this.ucVM8.BackColor = System.Drawing.Color.Transparent;
         this.ucVM8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.ucVM8.ForeColor = System.Drawing.Color.DimGray;
         this.ucVM8.Location = new System.Drawing.Point(248, 109);
         this.ucVM8.Margin = new System.Windows.Forms.Padding(5);
         this.ucVM8.Name = "ucVM8";
         this.ucVM8.Size = new System.Drawing.Size(227, 19);
         this.ucVM8.TabIndex = 108;
         // 
         // ucVM7
         // 
         this.ucVM7.BackColor = System.Drawing.Color.Transparent;
         this.ucVM7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.ucVM7.ForeColor = System.Drawing.Color.DimGray;
         this.ucVM7.Location = new System.Drawing.Point(248, 82);
         this.ucVM7.Margin = new System.Windows.Forms.Padding(5);
         this.ucVM7.Name = "ucVM7";
         this.ucVM7.Size = new System.Drawing.Size(227, 19);
         this.ucVM7.TabIndex = 107;
         // 
         // ucVM6
         // 
         this.ucVM6.BackColor = System.Drawing.Color.Transparent;
         this.ucVM6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.ucVM6.ForeColor = System.Drawing.Color.DimGray;
         this.ucVM6.Location = new System.Drawing.Point(248, 55);
         this.ucVM6.Margin = new System.Windows.Forms.Padding(5);
         this.ucVM6.Name = "ucVM6";
         this.ucVM6.Size = new System.Drawing.Size(227, 19);
         this.ucVM6.TabIndex = 106;
         // 
         // ucVM4
         // 
         this.ucVM4.BackColor = System.Drawing.Color.Transparent;
         this.ucVM4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.ucVM4.ForeColor = System.Drawing.Color.DimGray;
         this.ucVM4.Location = new System.Drawing.Point(15, 136);
         this.ucVM4.Margin = new System.Windows.Forms.Padding(4);
         this.ucVM4.Name = "ucVM4";
         this.ucVM4.Size = new System.Drawing.Size(227, 19);
         this.ucVM4.TabIndex = 104;
         // 
         // ucVM3
         // 
         this.ucVM3.BackColor = System.Drawing.Color.Transparent;
         this.ucVM3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.ucVM3.ForeColor = System.Drawing.Color.DimGray;
         this.ucVM3.Location = new System.Drawing.Point(15, 109);
         this.ucVM3.Margin = new System.Windows.Forms.Padding(4);
         this.ucVM3.Name = "ucVM3";
         this.ucVM3.Size = new System.Drawing.Size(227, 19);
         this.ucVM3.TabIndex = 100;
         // 
         // ucVM2
         // 
         this.ucVM2.BackColor = System.Drawing.Color.Transparent;
         this.ucVM2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.ucVM2.ForeColor = System.Drawing.Color.DimGray;
         this.ucVM2.Location = new System.Drawing.Point(15, 82);
         this.ucVM2.Margin = new System.Windows.Forms.Padding(4);
         this.ucVM2.Name = "ucVM2";
         this.ucVM2.Size = new System.Drawing.Size(227, 19);
         this.ucVM2.TabIndex = 99;
         // 
         // ucVM1
         // 
         this.ucVM1.BackColor = System.Drawing.Color.Transparent;
         this.ucVM1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.ucVM1.ForeColor = System.Drawing.Color.DimGray;
         this.ucVM1.Location = new System.Drawing.Point(15, 55);
         this.ucVM1.Margin = new System.Windows.Forms.Padding(4);
         this.ucVM1.Name = "ucVM1";
         this.ucVM1.Size = new System.Drawing.Size(227, 19);
         this.ucVM1.TabIndex = 98;
         // 
         // ucTotals
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.Transparent;
         this.Controls.Add(this.fixItCa);
         this.Controls.Add(this.pbSel5);
         this.Controls.Add(this.pbSel4);
         this.Controls.Add(this.pbSel3);
         this.Controls.Add(this.pbSel2);
         this.Controls.Add(this.pbSel1);
         this.Controls.Add(this.lblGotMore);
         this.Controls.Add(this.ucVM9);
         this.Controls.Add(this.ucVM8);
         this.Controls.Add(this.ucVM7);
         this.Controls.Add(this.ucVM6);
         this.Controls.Add(this.ucVM4);
         this.Controls.Add(this.ucVM3);
         this.Controls.Add(this.ucVM2);
         this.Controls.Add(this.ucVM1);
         this.Controls.Add(this.plVm);
         this.Controls.Add(this.lblNoSummary);
         this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
         this.Margin = new System.Windows.Forms.Padding(4);
         this.Name = "ucTotals";
         this.Size = new System.Drawing.Size(478, 199);
         this.plVm.ResumeLayout(false);
         this.flpTotals.ResumeLayout(false);
         this.flpTotals.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pbLink)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbSel5)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private System.Windows.Forms.Label lblHost;
      private System.Windows.Forms.Panel plVm;
      private ucVM ucVM1;
      private ucVM ucVM2;
      private ucVM ucVM3;
      private ucVM ucVM4;
      private System.Windows.Forms.Label lblCap2;
      private System.Windows.Forms.Label lblCap1;
      private ucVM ucVM9;
      private ucVM ucVM8;
      private ucVM ucVM7;
      private ucVM ucVM6;
      private System.Windows.Forms.Label lblGotMore;
      private System.Windows.Forms.PictureBox pbSel1;
      private System.Windows.Forms.PictureBox pbSel2;
      private System.Windows.Forms.PictureBox pbSel3;
      private System.Windows.Forms.PictureBox pbSel4;
      private System.Windows.Forms.PictureBox pbSel5;
      private System.Windows.Forms.FlowLayoutPanel flpTotals;
      private System.Windows.Forms.Label lblDS;
      private System.Windows.Forms.PictureBox pbLink;
      private System.Windows.Forms.Button fixItCa;
      private System.Windows.Forms.Label lblNoSummary;
      private System.Windows.Forms.ToolTip flpTooltip;
      private System.Windows.Forms.ToolTip flpToolTip2;
   }
}
