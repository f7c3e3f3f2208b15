/*
 * A user control shows two summary sentences, one on VMs with impacted performance and one on VMs
 * with warnings. It builds them from a PerfStatus and logs them. Its designer-wired button opens a
 * URL through Process.Start.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace StorageView
{
    public partial class ucOverall : UserControl
    {
        public ucOverall()
        {
            InitializeComponent();
        }

        public void UpdateOverallTexts()
        {
            // Passes a newly constructed PerfStatus, so the labels show whatever its default
            // values produce.
            UpdateOverallTexts(new PerfStatus());
        }

        public void UpdateOverallTexts(PerfStatus status)
        {
            lblPermOther.Text = Utils.GetOverallText(status.PerfVMs, Consts.overallVMPerf, Consts.overallVMPerf1);
            lblWastedOther.Text = Utils.GetOverallText(status.WarnVMs, Consts.overallVMWarn, Consts.overallVMWarn1);

            // Logs the texts after they are assigned, so the log records exactly what the labels
            // display.
            Utils.LogInfo("Overall texts updated:");
            Utils.LogInfo(lblPermOther.Text);
            Utils.LogInfo(lblWastedOther.Text);
        }




        private void btnFixUsingCA_Click(object sender, EventArgs e)
        {
            Process.Start(Consts.PERFORMANCE_PROBLEMS_URL);
        }



        private void btnFixWithOP_Click(object sender, EventArgs e)
        {
            Process.Start(Consts.AVAILABLE_CAPACITY_URL);
        }
    }
}
