namespace StorageView
{
    partial class ucBN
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
            if (disposing)
            {
                barFont.Dispose();
                latFont.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.btnShowDetails = new System.Windows.Forms.Button();
            this.lblHost = new System.Windows.Forms.Label();
            this.lblDS = new System.Windows.Forms.Label();
            this.dsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.hostToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnShowDetails
            // 
            this.btnShowDetails.BackgroundImage = global::StorageView.resources.showdetails;
            this.btnShowDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShowDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShowDetails.FlatAppearance.BorderSize = 0;
            this.btnShowDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowDetails.Location = new System.Drawing.Point(8, 190);
            this.btnShowDetails.Name = "btnShowDetails";
            this.btnShowDetails.Size = new System.Drawing.Size(126, 31);
            this.btnShowDetails.TabIndex = 91;
            this.btnShowDetails.UseVisualStyleBackColor = true;
            this.btnShowDetails.Click += new System.EventHandler(this.btnShowDetails_Click);
            // 
            // lblHost
            // 
            this.lblHost.AutoEllipsis = true;
            this.lblHost.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHost.ForeColor = System.Drawing.Color.DimGray;
            this.lblHost.Location = new System.Drawing.Point(5, 4);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new System.Drawing.Size(132, 17);
            this.lblHost.TabIndex = 95;
            this.lblHost.Text = "127.0.0.1";
            this.lblHost.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDS
            // 
            this.lblDS.AutoEllipsis = true;
            this.lblDS.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDS.ForeColor = System.Drawing.Color.DimGray;
            this.lblDS.Location = new System.Drawing.Point(5, 156);
            this.lblDS.Name = "lblDS";
            this.lblDS.Size = new System.Drawing.Size(131, 17);
            this.lblDS.TabIndex = 96;
            this.lblDS.Text = "127.0.0.1";
            this.lblDS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucBN
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblDS);
            this.Controls.Add(this.lblHost);
            this.Controls.Add(this.btnShowDetails);
            this.Name = "ucBN";
            this.Size = new System.Drawing.Size(142, 220);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucBN_Paint);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnShowDetails;
        private System.Windows.Forms.Label lblHost;
        private System.Windows.Forms.Label lblDS;
        private System.Windows.Forms.ToolTip dsToolTip;
        private System.Windows.Forms.ToolTip hostToolTip;


    }
}
