using System;
using System.Windows.Forms;
using StorageViewCommon;

namespace StorageView
{
    public partial class ucRoundedTotals : ucRounded
    {
        /// <summary>
        /// Show the explanation of the carousel.
        /// </summary>
        public void ShowTeaser()
        {
            ucDTeaser.Show();
        }

        /// <summary>
        /// Hide the status text box.
        /// </summary>
        public void HideStatus()
        {
            statusTextPanel.Hide();
        }

        /// <summary>
        /// Show the status text box.
        /// </summary>
        public void ShowStatus()
        {
            statusTextPanel.Show();
        }

        /// <summary>
        /// Show the intermediate screen while the storage object loads.
        /// </summary>
        public void ShowInProccess()
        {
            // The loading panel is added after the teaser and shares space with the status panel
            // and totals; showing it does not hide them, so callers pair it with HideInProccess.
            inprocessPanel.Show();
        }

        /// <summary>
        /// Hide the intermediate screen.
        /// </summary>
        public void HideInProccess()
        {
            inprocessPanel.Hide();
        }

        /// <summary>
        /// Set the carousel content from a message.
        /// </summary>
        public void SetTeaserDoc(string doc)
        {
            ucDTeaser.SetTeaserDoc(doc);           
        }

        /// <summary>
        /// Set the numbers in the totals panel.
        /// </summary>
        public void UpdateTotals(object sender, EventArgs e)
        {
            // Matches an event handler signature so it can be subscribed directly; sender and e
            // pass through unchanged to the inner totals control.
            ucTotals1.UpdateTotals(sender, e);
        }

        /// <summary>
        /// Set the text shown in the log window as straight text.
        /// </summary>
        public void SetStatusText(string txt)
        {
            this.statusTextBox.Text = txt;
        }

        /// <summary>
        /// Set the text shown in the log window.
        /// </summary>
        public void SetStatusRTF(string txt)
        {
            // Rtf expects RTF markup; plain text goes through SetStatusText, which replaces the
            // formatted content with unformatted text.
            this.statusTextBox.Rtf = txt;
        }


        public ucRoundedTotals()
        {
            // Child controls are created here, so every other method depends on this having run
            // first.
            InitializeComponent();
        }

    }
}
