using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace StorageView{
    public partial class ucOverallHost : ucRounded
    {


        public ucOverallHost()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Resets the panel: a fresh PerfStatus with no worst link.
        /// </summary>
        public void UpdateOverallTexts()
        {
            UpdateOverallTexts(new PerfStatus(), null);

        }

        private void HideLinks()
        {
            pbGrayLink.Visible = false;
            pbRedLink.Visible = false;
            pbYellowLink.Visible = false;
            pbGreenLink.Visible = false;  
        }

        /// <summary>
        /// Exactly one of the four link images is left visible: gray for no data, otherwise by the
        /// worst link's state, with green when there is no such link or its state is neither ALARM
        /// nor WARNING.
        /// </summary>
        private void CheckOverallNeck(PerfStatus status, Link worstNotShown)
        {
            // All four images share one spot, so the others must be hidden first or an older color
            // could stay on top.
            HideLinks();
            if (status == null || status.noData())
            {
                pbGrayLink.Visible = true;
            }
            else
            {
                if (worstNotShown == null)
                {
                    pbGreenLink.Visible = true;
                }
                else
                {
                    if (worstNotShown.LinkState == LinkStates.ALARM)
                        pbRedLink.Visible = true;
                    else
                        if (worstNotShown.LinkState == LinkStates.WARNING)
                            pbYellowLink.Visible = true;
                        else
                            pbGreenLink.Visible = true;
                }
            }
        }


        /// <summary>
        /// This version of this routine takes  status object which contains
        /// The most important state and count for the whole app.  It is used to update numbers on the main "panel of lights"
        /// but it also takes a link - the worst link for the current context which will
        /// NOT be shown in the neck.  If there is no such link, we assume the neck is healthy and show a green link
        /// The intent is that the main widget never contradicts the overview page, so nothing on the overview page
        /// can be overlooked on the widget
        /// </summary>
        /// <param name="status"></param>
        /// <param name="worstNotShown"></param>
        public void UpdateOverallTexts(PerfStatus status, Link worstNotShown)
        {
            try
            {
                // Layout is suspended so the many visibility and text changes are applied in one
                // pass, and the finally block resumes it even if a step throws.
                this.SuspendLayout();
                CheckOverallNeck(status, worstNotShown);

                // For example, 3 problem links gives "Performance Problems on 3 Links", and 1 uses
                // the singular text.
                lblPerfLinks.Text = Utils.GetOverallText(status.PerfLinks
                            , Consts.overallLinkPerf
                            , Consts.overallLinkPerf1);

                // The alarm icon and the OK icon share one position; exactly one of each pair is
                // shown, and zero or a negative count counts as OK.
                if (status.PerfLinks <= 0)
                {
                    pbPerfs.Visible = false;
                    pbPerfOK.Visible = true;
                }
                else
                {
                    pbPerfOK.Visible = false;
                    pbPerfs.Visible = true;
                }

                lblWarnLinks.Text = Utils.GetOverallText(status.WarnLinks
                            , Consts.overallLinkWarn
                            , Consts.overallLinkWarn1);

                if (status.WarnLinks <= 0)
                {
                    pbWastes.Visible = false;
                    pbWarnOK.Visible = true;
                }
                else
                {
                    pbWarnOK.Visible = false;
                    pbWastes.Visible = true;
                }

                lblVMPerf.Text = Utils.GetOverallText(status.PerfVMs
                            , Consts.overallVMPerf
                            , Consts.overallVMPerf1);

                if (status.PerfVMs <= 0)
                {
                    pbVMPerfs.Visible = false;
                    pbVMPerfsOK.Visible = true;
                }
                else
                {
                    pbVMPerfsOK.Visible = false;
                    pbVMPerfs.Visible = true;
                }
                lblVMWarn.Text = Utils.GetOverallText(status.WarnVMs
                            , Consts.overallVMWarn
                            , Consts.overallVMWarn1);

                if (status.WarnVMs <= 0)
                {
                    pbVMWarn.Visible = false;
                    pbVMWarnOK.Visible = true;
                }
                else
                {
                    pbVMWarnOK.Visible = false;
                    pbVMWarn.Visible = true;
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        private void fixItCa_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the guidance page in the default browser; a failure is only logged so the
                // click never breaks the control.
                Process.Start(Consts.PERFORMANCE_PROBLEMS_URL);
            }
            catch (Exception ex)
            {
                Utils.LogError("Error opening URL", ex);
            }

        }

    }
}
