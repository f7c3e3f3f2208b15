namespace StorageView
{
    partial class ucTeaser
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
            this.teaserMessage = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // teaserMessage
            // 
            this.teaserMessage.IsWebBrowserContextMenuEnabled = false;
            this.teaserMessage.Location = new System.Drawing.Point(-16, -10);
            this.teaserMessage.Margin = new System.Windows.Forms.Padding(0);
            this.teaserMessage.Name = "teaserMessage";
            this.teaserMessage.ScriptErrorsSuppressed = true;
            this.teaserMessage.ScrollBarsEnabled = false;
            this.teaserMessage.Size = new System.Drawing.Size(290, 210);
            this.teaserMessage.TabIndex = 56;
            this.teaserMessage.WebBrowserShortcutsEnabled = false;
            // 
            // ucTeaser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.teaserMessage);
            this.Name = "ucTeaser";
            this.Size = new System.Drawing.Size(265, 200);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser teaserMessage;
    }
}
