/*
 * Shows one link's summary: its host address and datastore name in an orange-framed caption row,
 * up to eight VM rows with throughput, and a marker under whichever ucBN control sent the update.
 * UpdateTotals is the entry point. It moves itself onto the UI thread, hides everything, and then
 * refills the control from the sender's Link. Size and text changes on lblDS run CheckCaps, which
 * shortens long labels and centers the caption row. The init flag and the prevDS/prevHost fields
 * keep that resizing from feeding back into itself.
 */
namespace StorageView {
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;
   using StorageViewCommon;

   public partial class ucTotals : UserControl {
      /// <summary>
      /// Rows in on-screen order, left column (ucVM1-4) then right column (ucVM6-9); UpdateTotals
      /// fills them by index.
      /// </summary>
      private System.Collections.Generic.List<ucVM> vms = new List<ucVM>(8);
      private Color orangeSel = Color.FromArgb(243, 144, 29);
      /// <summary>
      /// Keyed by a ucBN control's Name; a sender whose Name is not a key gets no marker.
      /// </summary>
      private Dictionary<string, PictureBox> connectors = new Dictionary<string, PictureBox>(5);
      /// <summary>
      /// While true, the lblDS handlers return at once, so label changes made by the constructor or
      /// CheckCaps do not re-enter CheckCaps.
      /// </summary>
      private bool init = true;

      public ucTotals() {
         InitializeComponent();

         // vms list definition for easy load in a foreach
         vms.Add(ucVM1);
         vms.Add(ucVM2);
         vms.Add(ucVM3);
         vms.Add(ucVM4);
         vms.Add(ucVM6);
         vms.Add(ucVM7);
         vms.Add(ucVM8);
         vms.Add(ucVM9);

         HideVMs();

         // connectors list definition for easy load in a foreach
         connectors.Add("ucBN5", pbSel5);
         connectors.Add("ucBN4", pbSel4);
         connectors.Add("ucBN3", pbSel3);
         connectors.Add("ucBN2", pbSel2);
         connectors.Add("ucBN1", pbSel1);

         init = false;
      }


      private void HideConnectors() {
         foreach (var item in connectors) {
            item.Value.Visible = false;
         }
      }

      private void HideVMs() {
         foreach (var item in vms) {
            item.Visible = false;
         }
         lblGotMore.Visible = false;
      }

      private delegate void UpdateTotalsDel(object sender, EventArgs e);
      /// <summary>
      /// Safe to call from any thread: off the UI thread it re-invokes itself synchronously and
      /// returns. A sender that is not a ucBN, or one with no link, leaves only the "no summary"
      /// prompt visible.
      /// </summary>
      public void UpdateTotals(object sender, EventArgs e) {
         if (this.InvokeRequired) {
            UpdateTotalsDel d = new UpdateTotalsDel(UpdateTotals);
            this.Invoke(d, new object[] { sender, e });
            return;
         }

         try {
            this.SuspendLayout();

            lblNoSummary.Visible = true;

            HideVMs();
            HideConnectors();

            // reset tooltips
            flpTooltip.SetToolTip(flpTotals, null);
            flpToolTip2.SetToolTip(lblCap1, null);

            if (sender is ucBN) {
               ucBN aucBN = (ucBN)sender;
               Link link = aucBN.GetLink();
               if (link != null) {
                  lblNoSummary.Visible = false;

                  // change data values
                  if (connectors.ContainsKey(aucBN.Name)) {
                     connectors[aucBN.Name].Visible = true;
                  }

                  // A missing datastore or host falls back to Consts.na, so the labels and tooltip
                  // never get null.
                  string ds = (link.ds != null) ? link.ds.Name : Consts.na;
                  string host = (link.host != null) ? link.host.Address : Consts.na;

                  lblHost.Text = host;
                  lblDS.Text = ds;

                  // Centers the host label, for example (478 - 68) / 2 = 205; a label wider than
                  // the control stays at 0.
                  int left = 0;
                  if (this.Width > lblHost.Width) {
                     left = (this.Width - lblHost.Width) / 2;
                  }
                  lblHost.Left = left;




                  // One string serves as the tooltip for both the caption row and the first
                  // caption.
                  string txtDisplay = string.Format(Consts.affectedTemplate, host, ds);

                  flpTooltip.SetToolTip(flpTotals, txtDisplay);
                  flpToolTip2.SetToolTip(lblCap1, txtDisplay);



                  if (link.Id2VMs != null) {
                     // display only the first X (8) VMs 
                     int i = 0;
                     // The loop stops after filling every slot in vms, so at most eight VMs are
                     // shown; lblGotMore is set when the link has more VMs than that.
                     foreach (
                         KeyValuePair<string, Vm> kvp in
                             link.Id2VMs) {
                        ucVM vm = vms[i];
                        if (vm != null) {
                           vm.SetVM(kvp.Value.Name, kvp.Value.Throughput);
                           vm.Visible = true;
                        }

                        i++;
                        // With 10 VMs, i reaches 8 after the eighth row, so lblGotMore is shown
                        // (10 > 8); with exactly 8, it stays hidden.
                        if (i >= vms.Count) {
                           lblGotMore.Visible = link.Id2VMs.Count > i;
                           break;
                        }
                     }
                  }

                  // make the control visible again
                  plVm.Visible = true;
               } else {
                  // A ucBN without a link hides the caption row and keeps the prompt.
                  plVm.Visible = false;
               }
            } else {
               plVm.Visible = false;
            }
         } finally {
            // Balances SuspendLayout even if filling the rows throws.
            this.ResumeLayout();
         }

         this.Refresh();
      }

      private void fixItCa_Click(object sender, System.EventArgs e) {
         try {
            // A failure to open the page is logged instead of escaping the click handler.
            System.Diagnostics.Process.Start(Consts.PERFORMANCE_PROBLEMS_URL);
         } catch (Exception ex) {
            Utils.LogError("Error opening URL", ex);
         }
      }

      private void lblNoSummary_Click(object sender, EventArgs e) {

      }

      private void plVm_Paint(object sender, PaintEventArgs e) {
         // Frame inset 2 px on each side: a 478x35 panel gets a 474x31 rectangle at (2,2).
         using (System.Drawing.Pen pen = new System.Drawing.Pen(this.orangeSel, Consts.selPenWidth)) {
            e.Graphics.DrawRectangle(pen,
                new Rectangle(2, 2, plVm.Width - 4, plVm.Height - 4));
         }
      }

      /// <summary>
      /// Clamps the label to 130 px with an ellipsis and moves it to the left edge.
      /// </summary>
      private void forceShortLbl(Label lbl) {
         lbl.Width = maxWidth;
         lbl.AutoSize = false;
         lbl.AutoEllipsis = true;
         lbl.Left = 0;
      }
      private void forceShort() {
         forceShortLbl(lblDS);
      }

      private const int maxWidth = 130;
      private const int maxTxtLen = 15;

      /// <summary>
      /// Clamps when the label is wider than 130 px or its text exceeds 15 characters, even if
      /// narrow; otherwise restores auto-size. Returns whether it clamped.
      /// </summary>
      private bool checkLabel(Label lbl) {
         bool ret = false;
         if (lbl.Width > maxWidth || lbl.Text.Length > maxTxtLen) {
            ret = true;
            lbl.Width = maxWidth;
            lbl.AutoSize = false;
            lbl.AutoEllipsis = true;
            lbl.Left = 0;
         } else {
            ret = false;
            lbl.AutoSize = true;
            lbl.AutoEllipsis = false;
         }
         return ret;
      }


      private void CheckCaps() {
         try {
            // Raised so the resizing below does not re-trigger the lblDS handlers; finally clears
            // it even on error.
            init = true;
            checkLabel(lblHost);
            checkLabel(lblDS);
            // Half of the width left after captions, labels and icon, minus 6, becomes the row's
            // left offset: 478 - (145+33+30+68+16) = 186, /2 = 93, -6 = 87.
            int width = (flpTotals.Width - (lblCap1.Width + lblCap2.Width + lblDS.ClientSize.Width + lblHost.ClientSize.Width + pbLink.Width)) / 2 - 6;
            // Too little room: shorten lblDS and pin the offset at 4.
            if (width < 4) {
               forceShort();
               width = 4;
            }
            flpTotals.Left = width;
         } finally {
            init = false;
         }
      }

      /// <summary>
      /// Last label texts accepted by the handlers; only their lengths are compared.
      /// </summary>
      private string prevDS = null;
      private string prevHost = null;

      /// <summary>
      /// An early return that leaves prev unchanged happens when either label's text is shorter
      /// than recorded. Once a long name is recorded, shorter ones skip CheckCaps.
      /// </summary>
      private void lblDS_SizeChanged(object sender, EventArgs e) {
         if (init) { return; }
         bool shouldCheckCaps = false, shouldCheckCaps2 = false;

         if ((prevDS != null && prevDS.Length > lblDS.Text.Length)) {
            return;
         } else {
            prevDS = lblDS.Text;
            shouldCheckCaps = true;
         }

         if ((prevHost != null && prevHost.Length > lblHost.Text.Length)) {
            return;
         } else {
            prevHost = lblHost.Text;
            shouldCheckCaps2 = true;
         }
         if (shouldCheckCaps2 || shouldCheckCaps) {
            CheckCaps();
         }
      }

      /// <summary>
      /// Returns early when a text exceeds 15 characters and is not shorter than recorded. For
      /// example, prevDS of length 3 and a new 20-character name return without CheckCaps.
      /// </summary>
      private void lblDS_TextChanged(object sender, EventArgs e) {
         if (init) { return; }
         bool shouldCheckCaps = false, shouldCheckCaps2 = false;

         if ((lblDS.Text.Length > maxTxtLen) && (prevDS != null && prevDS.Length <= lblDS.Text.Length)) {
            return;
         } else {
            prevDS = lblDS.Text;
            shouldCheckCaps = true;
         }

         if ((lblHost.Text.Length > maxTxtLen) && (prevHost != null && prevHost.Length <= lblHost.Text.Length)) {
            return;
         } else {
            prevHost = lblHost.Text;
            shouldCheckCaps2 = true;
         }
         if (shouldCheckCaps2 || shouldCheckCaps) {
            CheckCaps();
         }
      }
   }
}
