/*
 * Paints a rounded white frame from bitmap pieces in `resources` on every Paint, placing them from
 * the control's current Width and Height so the frame follows resizing. The four corners are drawn
 * at their native size, while the top and left bars are stretched to fill the gap between corners.
 * One shared ImageAttributes is passed to every draw call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace StorageView
{
    public class ucRounded : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Native pixel size of each piece in its source image; corner destination rectangles reuse
        /// these sizes, so corners are never scaled.
        /// </summary>
        readonly static int ulWidth = 12;
        readonly static int ulHeight = 11;

        readonly static int urWidth = 16;
        readonly static int urHeight = 15;

        readonly static int drWidth = 13;
        readonly static int drHeight = 12;

        readonly static int dlWidth = 12;
        readonly static int dlHeight = 11;

        readonly static int ubWidth = 180;
        readonly static int ubHeight = 4;

        readonly static int dbWidth = 108;
        readonly static int dbHeight = 3;

        readonly static int rbWidth = 3;
        readonly static int rbHeight = 83;

        readonly static int lbWidth = 3;
        readonly static int lbHeight = 210;

        private readonly Point ulPoint = new Point(0, 0);
        /// <summary>
        /// Default ImageAttributes, created once per control and reused on every paint.
        /// </summary>
        ImageAttributes ulAttrs = new ImageAttributes();

        private System.ComponentModel.IContainer components;

        public ucRounded()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, so derived controls also get the frame drawn
            // when they paint.
            this.Paint += new PaintEventHandler(this.ucRounded_Paint);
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
            this.SuspendLayout();
            // 
            // ucRounded
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "ucRounded";
            this.ResumeLayout(false);

        }
        #endregion

        private void ucRounded_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Upper-Left corner

            Rectangle ulRect = new Rectangle(ulPoint, new Size(ulWidth, ulHeight));

            g.DrawImage(resources.ul, ulRect, 0, 0, ulWidth, ulHeight, GraphicsUnit.Pixel, ulAttrs);


            // Upper-Right corner

            Point urPoint = new Point(this.Width - urWidth, 0);
            Rectangle urRect = new Rectangle(urPoint, new Size(urWidth, urHeight));

            g.DrawImage(resources.ur, urRect, 0, 0, urWidth, urHeight, GraphicsUnit.Pixel, ulAttrs);

            // Bottom-Right corner

            Point drPoint = new Point(this.Width - drWidth, this.Height - drHeight);
            Rectangle drRect = new Rectangle(drPoint, new Size(drWidth, drHeight));

            g.DrawImage(resources.dr, drRect, 0, 0, drWidth, drHeight, GraphicsUnit.Pixel, ulAttrs);

            // Bottom-Left corner

            Point dlPoint = new Point(0, this.Height - dlHeight);
            Rectangle dlRect = new Rectangle(dlPoint, new Size(dlWidth, dlHeight));

            g.DrawImage(resources.dl, dlRect, 0, 0, dlWidth, dlHeight, GraphicsUnit.Pixel, ulAttrs);

            // UpperBar

            Point ubPoint = new Point(ulWidth, 0);
            // Width is the gap between corners plus 3; with Width 280 the bar spans x 12 to 267,
            // overlapping the upper-right corner (from 264) by 3 pixels, and since it is drawn
            // later it covers that strip.
            Rectangle ubRect = new Rectangle(ubPoint, new Size(this.Width - ulWidth - urWidth + 3, ubHeight));

            // The 180 by 4 source is stretched horizontally to the computed width.
            g.DrawImage(resources.ub, ubRect, 0, 0, ubWidth, ubHeight, GraphicsUnit.Pixel, ulAttrs);

            // LeftBar

            Point lbPoint = new Point(0, ulHeight);
            // With Height 78 the bar runs from y 11 for 57 pixels to 68, overlapping the
            // bottom-left corner (from 67) by one pixel.
            Rectangle lbRect = new Rectangle(lbPoint, new Size(lbWidth, this.Height - ulHeight - dlHeight + 1));

            g.DrawImage(resources.lb, lbRect, 0, 0, lbWidth, lbHeight, GraphicsUnit.Pixel, ulAttrs);
        }


    }
}
