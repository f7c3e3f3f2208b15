/*
 * Shows an HTML teaser inside the rounded frame by hosting a WebBrowser in a panel. The browser is
 * offset to (-15, -18) and is larger than the panel (303 by 94 against 266 by 67), so the panel
 * clips its edges. SetTeaserDoc replaces the shown HTML.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace StorageView
{
    public class ucTopTeaser : StorageView.ucRounded
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser teaserMessage;

        /// <summary>
        /// The base constructor runs first, so the frame's Paint handler is already attached.
        /// </summary>
        public ucTopTeaser()
        {
            InitializeComponent();
        }

        private void ucTopTeaser_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting DocumentText replaces the page with the given HTML string; the WebBrowser loads
        /// it asynchronously.
        /// </summary>
        public void SetTeaserDoc(String doc)
        {
            this.teaserMessage.DocumentText = doc;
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.teaserMessage = new System.Windows.Forms.WebBrowser();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.teaserMessage);
            this.panel1.Location = new System.Drawing.Point(8, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 67);
            this.panel1.TabIndex = 0;
            // 
            // teaserMessage
            // 
            this.teaserMessage.IsWebBrowserContextMenuEnabled = false;
            this.teaserMessage.Location = new System.Drawing.Point(-15, -18);
            this.teaserMessage.Margin = new System.Windows.Forms.Padding(0);
            this.teaserMessage.Name = "teaserMessage";
            this.teaserMessage.ScriptErrorsSuppressed = true;
            this.teaserMessage.ScrollBarsEnabled = false;
            this.teaserMessage.Size = new System.Drawing.Size(303, 94);
            this.teaserMessage.TabIndex = 57;
            this.teaserMessage.WebBrowserShortcutsEnabled = false;
            // 
            // ucTopTeaser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "ucTopTeaser";
            this.Size = new System.Drawing.Size(280, 78);
            this.Load += new System.EventHandler(this.ucTopTeaser_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
