using System.Windows.Forms;

namespace StorageView
{
    /// <summary>
    /// One row of the totals panel: the vm icon, then the VM's name and throughput, with the whole
    /// name in the tooltip.
    /// </summary>
    public class ucVM : UserControl
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pbVM;
        private Label lblVM;
        private ToolTip vmToolTip;

        public ucVM()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Names over 18 characters are cut; the throughput in Kbps is shown in the largest unit.
        /// </summary>
        public void SetVM(string name, double throughput)
        {
            string bps = Utils.GetBpsStringFromKbps((long)throughput);
            lblVM.Text = string.Format(Consts.namekbpsFormat, Utils.CheckLabelVmName(name), bps);
            vmToolTip.SetToolTip(lblVM, string.Format(Consts.tooltipFormat, name, bps));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.pbVM = new System.Windows.Forms.PictureBox();
            this.lblVM = new System.Windows.Forms.Label();
            this.vmToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbVM)).BeginInit();
            this.SuspendLayout();
            // 
            // pbVM
            // 
            this.pbVM.BackColor = System.Drawing.Color.Transparent;
            this.pbVM.Image = resources.vm;
            this.pbVM.Location = new System.Drawing.Point(Consts.iconShift, 1);
            this.pbVM.Name = "pbVM";
            this.pbVM.Size = new System.Drawing.Size(Consts.barIconWidth, Consts.barIconWidth);
            this.pbVM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbVM.TabIndex = 0;
            this.pbVM.TabStop = false;
            // 
            // lblVM
            // 
            this.lblVM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVM.BackColor = System.Drawing.Color.Transparent;
            this.lblVM.Location = new System.Drawing.Point(Consts.iconShift + Consts.barTextShift, 0);
            this.lblVM.Name = "lblVM";
            this.lblVM.Size = new System.Drawing.Size(227 - Consts.iconShift - Consts.barTextShift, 19);
            this.lblVM.TabIndex = 1;
            this.lblVM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucVM
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblVM);
            this.Controls.Add(this.pbVM);
            this.Name = "ucVM";
            this.Size = new System.Drawing.Size(227, 19);
            ((System.ComponentModel.ISupportInitialize)(this.pbVM)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
