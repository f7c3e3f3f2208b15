namespace StorageView
{
    partial class ucOverall
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pbPerfs = new System.Windows.Forms.PictureBox();
            this.pbWastes = new System.Windows.Forms.PictureBox();
            this.lblPermOther = new System.Windows.Forms.Label();
            this.lblWastedOther = new System.Windows.Forms.Label();
            this.fixItCa = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbPerfs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWastes)).BeginInit();
            this.SuspendLayout();
            // 
            // pbPerfs
            // 
            this.pbPerfs.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbPerfs.Image = resources.perf_alarm;
            this.pbPerfs.Location = new System.Drawing.Point(0, 18);
            this.pbPerfs.Name = "pbPerfs";
            this.pbPerfs.Size = new System.Drawing.Size(20, 20);
            this.pbPerfs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbPerfs.TabIndex = 1;
            this.pbPerfs.TabStop = false;
            // 
            // pbWastes
            // 
            this.pbWastes.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbWastes.Image = resources.waste_alarm;
            this.pbWastes.Location = new System.Drawing.Point(1, 63);
            this.pbWastes.Name = "pbWastes";
            this.pbWastes.Size = new System.Drawing.Size(20, 20);
            this.pbWastes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbWastes.TabIndex = 2;
            this.pbWastes.TabStop = false;
            // 
            // lblPermOther
            // 
            this.lblPermOther.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPermOther.Location = new System.Drawing.Point(25, 18);
            this.lblPermOther.Name = "lblPermOther";
            this.lblPermOther.Size = new System.Drawing.Size(193, 33);
            this.lblPermOther.TabIndex = 3;
            this.lblPermOther.Text = "Performance of N/A VMs is being Adversely Impacted";
            // 
            // lblWastedOther
            // 
            this.lblWastedOther.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblWastedOther.Location = new System.Drawing.Point(25, 63);
            this.lblWastedOther.Name = "lblWastedOther";
            this.lblWastedOther.Size = new System.Drawing.Size(184, 33);
            this.lblWastedOther.TabIndex = 4;
            this.lblWastedOther.Text = "N/A VMs may be Experiencing Issues";
            // 
            // fixItCa
            // 
            this.fixItCa.BackgroundImage = resources.ca;
            this.fixItCa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fixItCa.FlatAppearance.BorderSize = 0;
            this.fixItCa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fixItCa.Location = new System.Drawing.Point(3, 99);
            this.fixItCa.Name = "fixItCa";
            this.fixItCa.Size = new System.Drawing.Size(208, 33);
            this.fixItCa.TabIndex = 85;
            this.fixItCa.UseVisualStyleBackColor = true;
            this.fixItCa.Click += new System.EventHandler(this.btnFixUsingCA_Click);
            // 
            // ucOverall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.fixItCa);
            this.Controls.Add(this.lblWastedOther);
            this.Controls.Add(this.lblPermOther);
            this.Controls.Add(this.pbWastes);
            this.Controls.Add(this.pbPerfs);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucOverall";
            this.Size = new System.Drawing.Size(229, 142);
            ((System.ComponentModel.ISupportInitialize)(this.pbPerfs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWastes)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pbPerfs;
        private System.Windows.Forms.PictureBox pbWastes;
        private System.Windows.Forms.Label lblPermOther;
        private System.Windows.Forms.Label lblWastedOther;
        private System.Windows.Forms.Button fixItCa;
    }
}
