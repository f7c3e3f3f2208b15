using System.Windows.Forms;

namespace StorageView
{
    /// <summary>
    /// The box at the top right of the status window: the configured vCenter or ESX address.
    /// </summary>
    public class ucVELabel : UserControl
    {
        private Label lblAddress;

        public ucVELabel()
        {
            InitializeComponent();
        }

        public void SetAddress(string address)
        {
            lblAddress.Text = address;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAddress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAddress
            // 
            this.lblAddress.AutoEllipsis = true;
            this.lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblAddress.ForeColor = System.Drawing.Color.DimGray;
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.TabIndex = 0;
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucVELabel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblAddress);
            this.Name = "ucVELabel";
            this.Size = new System.Drawing.Size(192, 34);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
