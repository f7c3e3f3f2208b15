/*
 * Window tests for the WinForms parts: the configuration dialog, the check between the warning and
 * alarm levels, the status window reading the data file the collector writes, and the link strip
 * showing a link's VMs. DataFolder gives each test an empty program folder and restores it
 * afterwards. Its Field and Call helpers reach private controls and event handlers by reflection,
 * so the control and method names used as strings here must match the forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StorageViewCommon;
using Xunit;

namespace StorageView.Tests
{
    public class WindowTests : DataFolder
    {
        /// <summary>
        /// Resolved five folders up from the test binaries' folder, to a data file kept under
        /// stubs.
        /// </summary>
        private static readonly string standInData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "StorageView.dat");

        [Fact]
        public void ConfigureDialogSavesTheNormalisedAddressAndEncryptedPassword()
        {
            // The using block disposes the dialog before the saved configuration is read back.
            using (ConfigureTool dialog = ConfigureTool.getConfigureTool())
            {
                Field<TextBox>(dialog, "webAdressText").Text = "vc.lab.local";
                Field<TextBox>(dialog, "userNameText").Text = "administrator";
                Field<TextBox>(dialog, "passwordText").Text = "vmware";
                // The private ConnectClick handler is invoked with no arguments.
                Call(dialog, "ConnectClick");
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            ConfigOptions saved = StorageViewConfig.loadConfig();
            Assert.Equal("http://vc.lab.local/", saved.urlAdress);
            Assert.Equal("administrator", saved.userName);
            Assert.NotEqual("vmware", saved.password);
            Assert.Equal("vmware", ConfigOptions.decryptString(saved.password));
            // Fields left untouched are saved with their defaults: period 1800000, warning 15 and
            // alarm 25.
            Assert.Equal(new[] { "1800000", "15", "25" }, new[] { saved.collectionPeriod, saved.minUtilization, saved.maxUtilization });
        }

        [Fact]
        public void WarningLevelNotBelowAlarmDisablesConnect()
        {
            using (ConfigureTool dialog = ConfigureTool.getConfigureTool())
            {
                ComboBox warning = Field<ComboBox>(dialog, "minUtilization");
                TextBox password = Field<TextBox>(dialog, "passwordText");
                Button connect = Field<Button>(dialog, "btnConnect");
                Field<TextBox>(dialog, "webAdressText").Text = "vc.lab.local";
                Field<TextBox>(dialog, "userNameText").Text = "administrator";
                password.Text = "vmware";
                // The dialog must be shown for focus changes and their validation to take effect.
                dialog.Show();
                warning.Focus();
                warning.SelectedIndex = 3; // 25 ms, the alarm level
                Assert.False(connect.Enabled);
                // Validating keeps focus on the warning level while the levels conflict.
                password.Focus();
                Assert.Same(warning, dialog.ActiveControl);
                // Enter does not save while the connect button is disabled.
                Call(dialog, "configureTool_KeyDown", warning, new KeyEventArgs(Keys.Return));
                // Nothing was saved, since DataFolder removed any configuration before the test.
                Assert.False(StorageViewConfig.configExists());
                // Index 2 is below the alarm level, so Connect is enabled again and focus can
                // leave the combo box.
                warning.SelectedIndex = 2;
                Assert.True(connect.Enabled);
                password.Focus();
                Assert.Same(password, dialog.ActiveControl);
            }
        }

        [Fact]
        public void StatusWindowShowsTheBusiestLinksOfTheDataFile()
        {
            SaveConfig("http://vc.lab.local/", "administrator");
            // The form is created without a using block, so it is disposed at the end of the test.
            mainForm form = mainForm.getMainForm(false);
            form.Show();
            // The collector service writes its file while the window is open.
            File.Copy(standInData, StorageViewStorage.getDefaultDataFileName());
            // The strip holds the busiest links in order.
            ucBNStrip strip = Field<ucBNStrip>(form, "ucBNStrip1");
            // Pumps window messages for up to 20 seconds until the fifth slot shows a link, giving
            // the form time to notice and load the copied file.
            DateTime until = DateTime.Now.AddSeconds(20);
            while (strip.BNs[4].GetLink() == null && DateTime.Now < until)
            {
                Application.DoEvents();
            }

            // Five of the eight links are shown, in descending latency as host address/datastore
            // name/latency.
            Assert.Equal(new[] { "esx01.lab.local/vmfs-prod-01/41", "esx02.lab.local/vmfs-prod-01/28", "esx01.lab.local/vmfs-prod-02/24",
                                 "esx02.lab.local/vmfs-prod-02/21", "esx01.lab.local/nfs-backup/19" },
                strip.BNs.Select(bn => bn.GetLink().host.Address + "/" + bn.GetLink().ds.Name + "/" + bn.LatencyValue));
            // The three links not shown: 17 ms is a warning, 12 and 6 ms are normal.
            Control overall = Field<Control>(form, "ucOverallHost1");
            Assert.Equal("Potential Performance Issues with 1 Link", overall.Controls["lblWarnLinks"].Text);
            Assert.Equal("Performance Problems on 0 Links", overall.Controls["lblPerfLinks"].Text);
            // The address label shows only the host name of the configured URL.
            Assert.Equal("vc.lab.local", Field<Control>(form, "ucVELabel1").Controls["lblAddress"].Text);
            form.Dispose();
        }

        [Fact]
        public void ClickingALinkListsItsVms()
        {
            // Links are built directly, with no data file, and their throughput values are passed
            // as the VM's third argument.
            var fast = new Link(new StorageView.Host("esx01", "h1"), new StorageView.Datastore("vmfs-1", "d1"));
            fast.Id2VMs.Add("vm-1", new Vm("fileserver-accounting-01", "vm-1", 2750000));
            fast.Id2VMs.Add("vm-2", new Vm("web01", "vm-2", 1500));
            var crowded = new Link(new StorageView.Host("esx02", "h2"), new StorageView.Datastore("vmfs-2", "d2"));
            for (int i = 1; i <= 10; i++) crowded.Id2VMs.Add("dev" + i, new Vm("dev" + i, "dev" + i, 100 * i));

            using (Form window = new Form())
            {
                ucBNStrip strip = new ucBNStrip();
                ucRoundedTotals totals = new ucRoundedTotals { Top = 300 };
                window.Controls.Add(strip);
                window.Controls.Add(totals);
                // Clicking a link in the strip raises VmClick, which fills the totals panel.
                strip.VmClick += totals.UpdateTotals;
                strip.UpdateControlLinks(new List<Link> { fast, crowded });
                window.Show();

                // Collects the label text of the visible rows ucVM1 to ucVM9.
                Func<IEnumerable<string>> rows = () => Enumerable.Range(1, 9).Select(i => totals.Controls.Find("ucVM" + i, true).FirstOrDefault())
                    .Where(vm => vm != null && vm.Visible).Select(vm => vm.Controls["lblVM"].Text).ToList();
                Control more = totals.Controls.Find("lblGotMore", true).Single();

                // BNs[0] is the first link passed in. The expected labels cut the long name to 18
                // characters plus "...", and show 2750000 as 2Gbps and 1500 as 1Mbps, i.e. scaled
                // in steps of 1000 and truncated.
                strip.BNs[0].SelClick();
                Assert.Equal(new[] { "fileserver-account...: 2Gbps", "web01: 1Mbps" }, rows());
                Assert.False(more.Visible);

                strip.BNs[1].SelClick();
                // Ten VMs give only eight rows. The first row is dev1 at 100Kbps, and the "more"
                // label becomes visible.
                Assert.Equal(8, rows().Count());
                Assert.Equal("dev1: 100Kbps", rows().First());
                Assert.True(more.Visible);
            }
        }
    }
}
