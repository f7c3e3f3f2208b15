/*
 * Draws one link as a tile: a host label at the top, a datastore label near the bottom, a link
 * image colored by latency, an arrow, and the latency text. SetLink stores the link, and
 * UpdateData copies its rounded latency into NeckWidth and LatencyValue and fills the labels.
 * Invalidate then triggers ucBN_Paint, which reads those fields. The Selected property recolors
 * the labels and makes the paint add an orange border and a line down to the bottom edge. Clicking
 * the details button or calling SelClick raises the control's own Click event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace StorageView
{
    public partial class ucBN : UserControl
    {
        /// <summary>
        /// Rounded latency in milliseconds, or -1 when no link is set; the paint compares it with
        /// RedZone and YellowZone to choose the link image.
        /// </summary>
        public int NeckWidth { get; set; }
        /// <summary>
        /// Set only in the constructor, and never read.
        /// </summary>
        public float Tension { get; private set; }

        public float RedZone { get; set; }
        public float YellowZone { get; set; }

        private const int greenMargin = 25;
        private const int redMargin = 99;

        /// <summary>
        /// Added to 2 to give the arrow's top edge, y 26.
        /// </summary>
        private int barHeight = 24;

        /// <summary>
        /// Both fonts belong to the control and are disposed in Dispose when disposing is true.
        /// </summary>
        private Font barFont = new Font("Tahoma", 9.75F, FontStyle.Regular);
        private Font latFont = new Font("Tahoma", 10F, FontStyle.Bold);

        private Color redOne = Color.FromArgb(255, 164, 164);
        private Color yellowOne = Color.FromArgb(255, 234, 193);
        private Color greenOne = Color.FromArgb(203, 233, 192);
        private Color grayOne = Color.FromArgb(205, 205, 205);

        /// <summary>
        /// Color of the selection border and of the connecting line.
        /// </summary>
        private Color orangeSel = Color.FromArgb(243, 144, 29);

        private bool selected;
        private Link link;

        private const int yellowMin = 50;
        private const int redMin = 70;
        private const string latencyFormat = "{0} ms         latency";
        private const int linkHeight = 185;
        private const int linkXStep = 12;

        /// <summary>
        /// NeckWidth starts at -1, so a tile with no link set paints with the gray image.
        /// </summary>
        public ucBN()
        {
            InitializeComponent();
            NeckWidth = -1;
            Tension = 0.5f;
        }

        /// <summary>
        /// Sets the link, refreshes the labels and repaints the control. Passing null resets
        /// everything to "N/A".
        /// </summary>
        public void SetLink(Link link)
        {
            this.link = link;
            UpdateData();
            Invalidate();
        }

        public void SelClick()
        {
            // Raises the control's own Click event as if it had been clicked, so code that handles
            // Click also runs when selection is triggered from code.
            this.OnClick(new EventArgs());
        }

        public Link GetLink()
        {
            return link;
        }

        public bool Selected
        {
            get
            {
                return selected;
            }

            set
            {
                selected = value;
                // Without a link the tile cannot be selected: the setter stores false whatever
                // value is passed.
                if (link == null)
                {
                    selected = false;
                }

                if (selected)
                {
                    lblDS.ForeColor = Color.Black;
                    lblHost.ForeColor = Color.Black;
                }
                else
                {
                    lblDS.ForeColor = Color.DimGray;
                    lblHost.ForeColor = Color.DimGray;
                }
                // The border, arrow and latency text depend on the selection.
                Invalidate();
            }
        }

        public String LatencyValue { get; set; }

        private void UpdateData()
        {
            SuspendLayout();
            try
            {
                // update link
                if (link != null)
                {
                    // Rounded once and used for both the image band and the shown text, so they
                    // agree: 64.6 ms becomes 65 in each.
                    Int32 lat = (Int32)Math.Round(this.link.LinkLatency);
                    NeckWidth = lat;
                    LatencyValue = lat.ToString();
                    // A missing datastore or host puts the placeholder on that label alone.
                    lblDS.Text = link.ds == null ? Consts.na : link.ds.Name;
                    lblHost.Text = link.host == null ? Consts.na : link.host.Address;
                }
                else
                {
                    NeckWidth = -1;
                    LatencyValue = Consts.na;
                    lblDS.Text = Consts.na;
                    lblHost.Text = Consts.na;
                }
                // Each label's tooltip shows the label's own text.
                dsToolTip.SetToolTip(lblDS, lblDS.Text);
                hostToolTip.SetToolTip(lblHost, lblHost.Text);
            }
            finally
            {
                // The finally block keeps SuspendLayout and ResumeLayout paired even if a label
                // update throws.
                ResumeLayout();
            }
        }

        private void ucBN_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                SuspendLayout();
                // draw lines
                Graphics grfx = e.Graphics;

                // draw link
                Image lk = null;
                // Bands are checked from the top down with >=: with RedZone 70 and YellowZone 50,
                // 70 draws red, 65 yellow, 0 green, and the -1 of an empty tile gray.
                if (NeckWidth >= RedZone)
                {
                    lk = resources.redLink;
                }
                else if (NeckWidth >= YellowZone)
                {
                    lk = resources.yellowLink;
                }
                else if (NeckWidth >= 0)
                {
                    lk = resources.greenLink;
                }
                else
                {
                    lk = resources.grayLink;
                }
                grfx.DrawImage(lk, new Rectangle(new Point(8, 22), new Size(126, 135)));

                // draw border
                Rectangle latRect = new Rectangle(2, 2, this.Width - 4, linkHeight - 4);
                Image mg = null;
                if (Selected)
                {
                    mg = resources.blackarrow;
                    using (Pen pn = new Pen(orangeSel, Consts.selPenWidth))
                    {
                        // At the designer's 142 px width and a linkHeight of 185, the border is
                        // 138 by 172 and the line runs down from y 174 to 220 at x 71.
                        grfx.DrawRectangle(pn, new Rectangle(new Point(2, 2), new Size(Width - 4, linkHeight - 13)));
                        grfx.DrawLine(pn, new Point(Width / 2, linkHeight - 11), new Point(Width / 2, 220));
                    }
                }
                else
                {
                    mg = resources.whitearrow;
                }
                // The arrow is greenMargin (25 px) wide, centered horizontally, and 125 px tall.
                grfx.DrawImage(mg, new Rectangle(new Point((Width - greenMargin) / 2, barHeight + 2), new Size(greenMargin, 125)));

                if (LatencyValue != null)
                {
                    // The placeholder is drawn as it is, while a number is placed into
                    // latencyFormat, so 42 becomes "42 ms" followed by spaces and "latency". The
                    // text is centered in latRect, and WordBreak lets it wrap.
                    TextRenderer.DrawText(e.Graphics, LatencyValue == Consts.na ? Consts.na : string.Format(latencyFormat, LatencyValue), latFont, latRect,
                        selected ? Color.Black : Color.DimGray, TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                }
            }
            finally
            {
                ResumeLayout();
            }
        }

        private void fixItCa_Click(object sender, EventArgs e)
        {
        }

        private void btnShowDetails_Click(object sender, EventArgs e)
        {
            // Forwards a details button click as a Click on the whole control.
            this.OnClick(new EventArgs());
        }

    }
}
