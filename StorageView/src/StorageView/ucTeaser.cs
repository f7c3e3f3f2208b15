/*
 * Shows an HTML string in a browser control that has no context menu, shortcuts or scrollbars.
 */
using System.Windows.Forms;

namespace StorageView
{
    public partial class ucTeaser : UserControl
    {
        public ucTeaser()
        {
            InitializeComponent();
        }
        public void SetTeaserDoc(string doc)
        {
            teaserMessage.DocumentText = doc;
        }
    }
}
