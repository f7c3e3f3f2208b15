/*
 * Shows five link gauges in a row, with a connector picture under whichever one is selected.
 * UpdateControlLinks hands the links to the gauges in screen order. Every gauge click goes through
 * SelectClicked. It clears all selection and connectors, reselects the clicked gauge only if it
 * holds a link, then raises VmClick and repaints. Selection lives only in each gauge's Selected
 * flag, which GetSelected reads back.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace StorageView
{
	public class ucBNStrip : ucRounded
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pbSel5;
		private System.Windows.Forms.PictureBox pbSel4;
		private System.Windows.Forms.PictureBox pbSel3;
		private System.Windows.Forms.PictureBox pbSel2;
		private System.Windows.Forms.PictureBox pbSel1;
		private StorageView.ucBN ucBN5;
		private StorageView.ucBN ucBN4;
		private StorageView.ucBN ucBN3;
		private StorageView.ucBN ucBN2;
		private StorageView.ucBN ucBN1;

		/// <summary>
		/// Left-to-right screen order; UpdateControlLinks hands out links in this order, so the
		/// first link goes to ucBN1.
		/// </summary>
		private List<ucBN> bns = new List<ucBN>(5);
		/// <summary>
		/// Maps each gauge's Name to its connector picture. HideConnectors walks every entry, so a
		/// connector missing here is never hidden.
		/// </summary>
		private Dictionary<string, PictureBox> connectors = new Dictionary<string, PictureBox>(5);

		/// <summary>
		/// Stays null until someone subscribes; SelectClicked checks for that before invoking.
		/// </summary>
		private event EventHandler _VmClick;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.pbSel5 = new System.Windows.Forms.PictureBox();
			this.pbSel4 = new System.Windows.Forms.PictureBox();
			this.pbSel3 = new System.Windows.Forms.PictureBox();
			this.pbSel2 = new System.Windows.Forms.PictureBox();
			this.pbSel1 = new System.Windows.Forms.PictureBox();
			this.ucBN5 = new StorageView.ucBN();
			this.ucBN4 = new StorageView.ucBN();
			this.ucBN3 = new StorageView.ucBN();
			this.ucBN2 = new StorageView.ucBN();
			this.ucBN1 = new StorageView.ucBN();
			((System.ComponentModel.ISupportInitialize)(this.pbSel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSel1)).BeginInit();
			this.SuspendLayout();
			// 
			// pbSel5
			// 
			this.pbSel5.BackColor = System.Drawing.Color.Transparent;

			this.pbSel5.Image = resources.selbottom4;

			this.pbSel5.Location = new System.Drawing.Point(383, 243);
			this.pbSel5.Name = "pbSel5";
			this.pbSel5.Size = new System.Drawing.Size(308, 32);
			this.pbSel5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbSel5.TabIndex = 107;
			this.pbSel5.TabStop = false;
			// 
			// pbSel4
			// 
			this.pbSel4.BackColor = System.Drawing.Color.Transparent;

			this.pbSel4.Image = resources.selbottom3;

			this.pbSel4.Location = new System.Drawing.Point(383, 243);
			this.pbSel4.Name = "pbSel4";
			this.pbSel4.Size = new System.Drawing.Size(156, 32);
			this.pbSel4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbSel4.TabIndex = 108;
			this.pbSel4.TabStop = false;
			// 
			// pbSel3
			// 
			this.pbSel3.Image = resources.selbottom1;

			this.pbSel3.Location = new System.Drawing.Point(381, 243);
			this.pbSel3.Name = "pbSel3";
			this.pbSel3.Size = new System.Drawing.Size(8, 32);
			this.pbSel3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbSel3.TabIndex = 109;
			this.pbSel3.TabStop = false;
			// 
			// pbSel2
			// 
			this.pbSel2.Image = resources.selbottom1;

			this.pbSel2.Location = new System.Drawing.Point(230, 243);
			this.pbSel2.Name = "pbSel2";
			this.pbSel2.Size = new System.Drawing.Size(8, 32);
			this.pbSel2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbSel2.TabIndex = 110;
			this.pbSel2.TabStop = false;
			// 
			// pbSel1
			// 
			this.pbSel1.Image = resources.selbottom1;

			this.pbSel1.Location = new System.Drawing.Point(81, 243);
			this.pbSel1.Name = "pbSel1";
			this.pbSel1.Size = new System.Drawing.Size(8, 32);
			this.pbSel1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbSel1.TabIndex = 111;
			this.pbSel1.TabStop = false;
			// 
			// ucBN5
			// 
			this.ucBN5.BackColor = System.Drawing.Color.Transparent;
			this.ucBN5.LatencyValue = null;
			this.ucBN5.Location = new System.Drawing.Point(614, 23);
			this.ucBN5.Name = "ucBN5";
			this.ucBN5.NeckWidth = 25;
			this.ucBN5.RedZone = 0F;
			this.ucBN5.Selected = false;
			this.ucBN5.Size = new System.Drawing.Size(144, 220);
			this.ucBN5.TabIndex = 4;
			this.ucBN5.YellowZone = 0F;
			this.ucBN5.Click += new System.EventHandler(this.ucBN5_Click);
			// 
			// ucBN4
			// 
			this.ucBN4.BackColor = System.Drawing.Color.Transparent;
			this.ucBN4.LatencyValue = null;
			this.ucBN4.Location = new System.Drawing.Point(464, 23);
			this.ucBN4.Name = "ucBN4";
			this.ucBN4.NeckWidth = 25;
			this.ucBN4.RedZone = 0F;
			this.ucBN4.Selected = false;
			this.ucBN4.Size = new System.Drawing.Size(144, 220);
			this.ucBN4.TabIndex = 3;
			this.ucBN4.YellowZone = 0F;
			this.ucBN4.Click += new System.EventHandler(this.ucBN4_Click);
			// 
			// ucBN3
			// 
			this.ucBN3.BackColor = System.Drawing.Color.Transparent;
			this.ucBN3.LatencyValue = null;
			this.ucBN3.Location = new System.Drawing.Point(314, 23);
			this.ucBN3.Name = "ucBN3";
			this.ucBN3.NeckWidth = 25;
			this.ucBN3.RedZone = 0F;
			this.ucBN3.Selected = false;
			this.ucBN3.Size = new System.Drawing.Size(144, 220);
			this.ucBN3.TabIndex = 2;
			this.ucBN3.YellowZone = 0F;
			this.ucBN3.Click += new System.EventHandler(this.ucBN3_Click);
			// 
			// ucBN2
			// 
			this.ucBN2.BackColor = System.Drawing.Color.Transparent;
			this.ucBN2.LatencyValue = null;
			this.ucBN2.Location = new System.Drawing.Point(164, 23);
			this.ucBN2.Name = "ucBN2";
			this.ucBN2.NeckWidth = 25;
			this.ucBN2.RedZone = 0F;
			this.ucBN2.Selected = false;
			this.ucBN2.Size = new System.Drawing.Size(144, 220);
			this.ucBN2.TabIndex = 1;
			this.ucBN2.YellowZone = 0F;
			this.ucBN2.Click += new System.EventHandler(this.ucBN2_Click);
			// 
			// ucBN1
			// 
			this.ucBN1.BackColor = System.Drawing.Color.Transparent;
			this.ucBN1.LatencyValue = null;
			this.ucBN1.Location = new System.Drawing.Point(14, 23);
			this.ucBN1.Name = "ucBN1";
			this.ucBN1.NeckWidth = 25;
			this.ucBN1.RedZone = 0F;
			this.ucBN1.Selected = false;
			this.ucBN1.Size = new System.Drawing.Size(144, 220);
			this.ucBN1.TabIndex = 0;
			this.ucBN1.YellowZone = 0F;
			this.ucBN1.Click += new System.EventHandler(this.ucBN1_Click);
			// 
			// ucBNStrip
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pbSel1);
			this.Controls.Add(this.pbSel2);
			this.Controls.Add(this.pbSel3);
			this.Controls.Add(this.pbSel4);
			this.Controls.Add(this.pbSel5);
			this.Controls.Add(this.ucBN5);
			this.Controls.Add(this.ucBN4);
			this.Controls.Add(this.ucBN3);
			this.Controls.Add(this.ucBN2);
			this.Controls.Add(this.ucBN1);
			this.Name = "ucBNStrip";
			this.Size = new System.Drawing.Size(792, 275);
			((System.ComponentModel.ISupportInitialize)(this.pbSel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSel1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Fires on every gauge click, even one with no link, so a handler should check GetSelected
		/// for null.
		/// </summary>
		public event EventHandler VmClick
		{
			add { _VmClick += value; }
			remove { _VmClick -= value; }
		}

		/// <summary>
		/// Returns the live list rather than a copy, so changes to it alter what UpdateControlLinks
		/// and GetSelected walk.
		/// </summary>
		public List<ucBN> BNs
		{
			get
			{
				return bns;
			}
		}

		public ucBNStrip()
		{
			InitializeComponent();
			bns.Add(ucBN1);
			bns.Add(ucBN2);
			bns.Add(ucBN3);
			bns.Add(ucBN4);
			bns.Add(ucBN5);

			// Keys must equal each gauge's designer Name, since SelectClicked finds the connector
			// by ubn.Name; a renamed gauge would show no connector.
			connectors.Add("ucBN5", pbSel5);
			connectors.Add("ucBN4", pbSel4);
			connectors.Add("ucBN3", pbSel3);
			connectors.Add("ucBN2", pbSel2);
			connectors.Add("ucBN1", pbSel1);
		}

		/// <summary>
		/// SelectClicked clears and reapplies the selection, so the first gauge ends up unselected
		/// if it has no link.
		/// </summary>
		public void SelFirst()
		{
			if (bns != null && bns.Count > 0)
			{
				bns[0].Selected = true;
				SelectClicked(bns[0], new EventArgs());
			}
		}

		/// <summary>
		/// Returns the first selected gauge in screen order, or null after UnselectAllNecks or a
		/// click on a gauge without a link.
		/// </summary>
		public ucBN GetSelected()
		{
			foreach (ucBN bn in bns)
			{
				if (bn.Selected == true)
					return bn;
			}
			return null;
		}

		private void UnselectAll()
		{
			foreach (ucBN bn in bns)
				bn.Selected = false;
		}

		/// <summary>
		/// Clears the selection without raising VmClick or repainting.
		/// </summary>
		public void UnselectAllNecks()
		{
			UnselectAll();
			HideConnectors();
		}

		/// <summary>
		/// Links past the fifth are ignored, and the current selection is left untouched. For
		/// example, with three links the last two gauges get null.
		/// </summary>
		public void UpdateControlLinks(List<Link> links)
		{
			try
			{
				this.SuspendLayout();
				LinkGetter lg = new LinkGetter(links);
				foreach (ucBN ubn in bns)
				{
					ubn.SetLink(lg.GetNext());
				}
			}
			finally { this.ResumeLayout(); }
		}

		private void HideConnectors()
		{
			foreach (KeyValuePair<string, PictureBox> pb in connectors)
				pb.Value.Visible = false;
		}

		/// <summary>
		/// Leaves at most one gauge selected. A gauge with no link stays unselected, yet listeners
		/// are still told of the click.
		/// </summary>
		private void SelectClicked(object sender, EventArgs e)
		{
			this.SuspendLayout();
			try
			{
				UnselectAll();
				HideConnectors();

				// A sender that is not a ucBN throws here. A null sender skips selection but still
				// reaches VmClick.
				ucBN ubn = (ucBN)sender;
				if (ubn != null)
				{
					if (ubn.GetLink() != null)
					{
						ubn.Selected = true;
						if (connectors.ContainsKey(ubn.Name))
							connectors[ubn.Name].Visible = true;
					}
					else
						ubn.Selected = false;
				}
			}
			finally { this.ResumeLayout(); }

			// Raised after ResumeLayout, so handlers see the final selection and connector state.
			if (_VmClick != null)
				_VmClick.Invoke(sender, e);
			// Repaints at once so the connector change shows before control returns.
			this.Refresh();
		}

		/// <summary>
		/// All five handlers pass the clicked gauge through as sender.
		/// </summary>
		private void ucBN5_Click(object sender, EventArgs e)
		{
			SelectClicked(sender, e);
		}

		private void ucBN4_Click(object sender, EventArgs e)
		{
			SelectClicked(sender, e);
		}

		private void ucBN3_Click(object sender, EventArgs e)
		{
			SelectClicked(sender, e);
		}

		private void ucBN2_Click(object sender, EventArgs e)
		{
			SelectClicked(sender, e);
		}

		private void ucBN1_Click(object sender, EventArgs e)
		{
			SelectClicked(sender, e);
		}

		private class LinkGetter
		{
			private List<Link> links;
			/// <summary>
			/// Starts at -1 so the first GetNext steps to index 0.
			/// </summary>
			private int pos = -1;

			public LinkGetter(List<Link> links)
			{
				this.links = links;
			}

			/// <summary>
			/// Returns the links in order, then null once they run out. With three links, gauges
			/// four and five get null, and a null list gives null to all five.
			/// </summary>
			public Link GetNext()
			{
				if (links == null)
					return null;
				pos++;
				if (pos < links.Count)
					return links[pos];
				return null;
			}
		}
	}
}
