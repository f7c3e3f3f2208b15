/*
 * Runs a tray-resident window that shows how busy the links between storage hosts and datastores
 * are. A thread-pool timer and a file watcher on the data file both call reloadData. It merges the
 * saved snapshot into one shared StorageData through VmDataState, then marshals the indicator
 * refresh onto the UI thread. A one-second UI timer turns the static flags inProcess, loadingData
 * and hasNewData, plus any queued status message, into what the totals panel and tray icon show. A
 * background worker collects environment statistics, and reloadData sends them to a counter
 * address at most once per reported day. ReinitUI reloads the config and restarts timers, both at
 * construction and after the configure dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using StorageViewCommon;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.IO;
using System.Reflection;
using System.Web;

namespace StorageView
{
    /// <summary>
    /// Single-instance form obtained through getMainForm; the constructor is private and FormClosed
    /// clears the static reference.
    /// </summary>
    public class mainForm : System.Windows.Forms.Form
    {

		#region singleton
		/// <summary>
		/// Holds the one live form; null until getMainForm first runs and again after FormClosed.
		/// </summary>
		static mainForm form = null;

		/// <summary>
		/// Static, so every form instance merges through the same lock.
		/// </summary>
		static VmDataState vmDataState = new VmDataState();
		/// <summary>
		/// Read when the window is opened from the tray to decide whether to restore the normal
		/// icon.
		/// </summary>
		static IndicatorState previousIndicators = new IndicatorState();

		/// <summary>
		/// Probed by SetTeaserDocs to choose between the embedded teaser page and the offline
		/// message.
		/// </summary>
		public static string VMS_TEASER_URL = "http://content.example/StorageView/Knowledge/index.php";
		
		/// <summary>
		/// Page loaded into the totals panel when the teaser address answers.
		/// </summary>
		public static string VMS_TEASER_HTML =
			"<html><body><iframe src='http://content.example/StorageView/Knowledge/index.php' width='100%' height='100%' frameborder='0' marginwidth='0px' marginheight='0px' scrolling='no' /></body></html>";

		/// <summary>
		/// Base of the statistics report built by reportVimStats; parameters are appended after the
		/// question mark.
		/// </summary>
		public static string VMS_COUNTER_URL = "http://license.example/cSVStats";
		/// <summary>
		/// Opened in the default browser by pbMFT_Click and moreFreeApps_Click.
		/// </summary>
		public static string FREEAPP_URL = "http://www.vendor.example/storageviewfreetools";
		public static string FREEDOWNLOAD_URL = "http://www.vendor.example/download/optimization-pack";
		/// <summary>
		/// Shown in both teaser panels when the teaser address cannot be reached.
		/// </summary>
		public static string NO_INET_ADVERT = "<p style='margin-left=10px;margin-right=10px' >Please enable the Internet connection to get the latest updates from TorvaRa.</p>";
		/// <summary>
		/// Opened by the support picture and support label click handlers.
		/// </summary>
		public static string SUPPORT_URL = "http://www.vendor.example/storageviewsupport";
		public static string VMS_TOP_TEASER_URL = "http://content.example/StorageView/Banner/index.php";

        /// <summary>
        /// Seconds used both as the teaser refresh throttle and as the background worker's sleep
        /// between checks.
        /// </summary>
        private const int setDelaySeconds = 5;
		
		/// <summary>
		/// Page for the top teaser control, set together with the main teaser.
		/// </summary>
		public static string VMS_TOP_TEASER_HTML =
			"<html><body><iframe src='http://content.example/StorageView/Banner/index.php' width='100%' height='100%' frameborder='0' marginwidth='0px' marginheight='0px' scrolling='no' /></body></html>";

        /// <summary>
        /// Cycled through by iconChangeTimer_Tick using pos; displayVimStatus clears it and opening
        /// from the tray removes the alert icon from it.
        /// </summary>
        private List<Icon> iconList = new List<Icon>();
        /// <summary>
        /// Number of loading frames; loadingIconChangeTimer_Tick shows frames 1 up to this value.
        /// </summary>
        private short initialPicturesCount = 6;
        /// <summary>
        /// Next loading frame to show, counted from 1.
        /// </summary>
        private short index = 1;

        /// <summary>
        /// Owns the tray icon, menu and timers so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NotifyIcon notifyIconMainForm;
        private ContextMenuStrip contextMenuTrayIcon;
        private ToolStripMenuItem viewChartsItem;
        private ToolStripMenuItem configureItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem turnOffItem;
        /// <summary>
        /// One-second UI timer driving displayInProcessState, displayStatusMessage and
        /// displayVimStatus.
        /// </summary>
        private System.Windows.Forms.Timer mainTimer;
        /// <summary>
        /// Two-second timer that steps through iconList.
        /// </summary>
        private System.Windows.Forms.Timer iconChangeTimer;
        private Panel virtualEnvironmentPanel;
        private ucBNStrip ucBNStrip1;
        private ucOverallHost ucOverallHost1;
        /// <summary>
        /// 200 ms timer, enabled by mainTimer_Tick only while loadingData is set.
        /// </summary>
        private System.Windows.Forms.Timer loadingIconChangeTimer;

        /// <summary>
        /// One-second timer toggling the alert or warning icon; started by CheckStartIconFlashing
        /// and stopped when the form is activated.
        /// </summary>
        private System.Windows.Forms.Timer flashingTimer;

        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pbSupport;
        private PictureBox pbMFT;
        private PictureBox pbSep;

        /// <summary>
        /// Merged model read by the UI; it is only assigned here and is otherwise updated in place
        /// by VmDataState under its lock.
        /// </summary>
        private StorageData data = new StorageData();
        /// <summary>
        /// Index of the next icon in iconList; wraps to 0 at the end.
        /// </summary>
        private short pos = 0;

        /// <summary>
        /// Serialises reloadData between the reload timer thread and file watcher threads.
        /// </summary>
        private object reloadSync = new object();
        /// <summary>
        /// Guards summary between the worker thread and reportVimStats.
        /// </summary>
        private object statSync = new object();
        /// <summary>
        /// Guards backProgress between worker events and reloadData.
        /// </summary>
        private object progressSync = new object();

        /// <summary>
        /// Reset by ReinitUI; displayVimStatus treats errors within 20 seconds of it as still
        /// loading.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        private ucRoundedTotals ucRT;
        private ucTopTeaser ucTopTeaser1;
        /// <summary>
        /// Thread-pool timer calling OnReloadTimer every configured period; recreated by ReinitUI.
        /// </summary>
        private System.Threading.Timer reloadTimer;
        private ucVELabel ucVELabel1;

        /// <summary>
        /// Pending plain and RTF status messages; static so setStatusMessage can be called without
        /// a form instance.
        /// </summary>
        private static string statusText = "";
        private static string statusRtf = "";

        /// <summary>
        /// Static UI flags written on reload threads and read on the UI timer: inProcess asks for
        /// the in-progress view, hasNewData asks displayVimStatus to redraw, loadingData drives the
        /// loading animation.
        /// </summary>
        public static bool inProcess = false;
        public static bool hasNewData = false;
        public static bool loadingData = false;

        /// <summary>
        /// Current flash phase; true while the flash icon is shown.
        /// </summary>
        private bool flashImage = false;

        /// <summary>
        /// Icon used on flash phases; CheckStartIconFlashing sets it to the alert or warning icon.
        /// </summary>
        private Icon flashIcon = resources.bt_alert;

        /// <summary>
        /// Icon restored between flash phases and when flashing stops.
        /// </summary>
        private Icon prevIcon = null;

        /// <summary>
        /// Tracks whether the form is the active window; flashing is not started while it is.
        /// </summary>
        private bool active = false;

        /// <summary>
        /// Warning and alarm thresholds parsed from the config in ReinitUI; both start at 0.
        /// </summary>
        private double warn;
        private double alarm;

        /// <summary>
        /// Watches the data file; disposed on FormClosed.
        /// </summary>
        private FileSystemWatcher watcher;

        /// <summary>
        /// Created once in InitESXStatReader and reused; cancelled on FormClosed.
        /// </summary>
        private BackgroundWorker backWorker;

        private DateTime lastBackReaderStart = DateTime.MinValue;

        /// <summary>
        /// Latest collected environment summary; replaced by the worker under statSync and read by
        /// reportVimStats.
        /// </summary>
        private StorageViewSummary summary = null;

        /// <summary>
        /// MAC of the first network interface, or empty; filled by InitApp and sent with the
        /// report.
        /// </summary>
        private static string macAddress = "";

        /// <summary>
        /// Worker progress in percent; reloadData reports activity only when it is above 0, which
        /// takes a success report (99) or worker completion (100).
        /// </summary>
        private double backProgress = 0.0;
        DateTime prevChange = DateTime.MinValue;

        /// <summary>
        /// Set by displayVimStatus just before its first service check.
        /// </summary>
        private bool serviceChecked = false;

        /// <summary>
        /// True only around the icon reset in displayVimStatus.
        /// </summary>
        public static bool updatingUi = false;

        /// <summary>
        /// Config loaded by ReinitUI; null if loading failed, in which case reporting, usage
        /// counting and the statistics reader do nothing.
        /// </summary>
        private ConfigOptions config;
        /// <summary>
        /// Time of the last successful teaser load, used for throttling.
        /// </summary>
        private DateTime prevSet = DateTime.MinValue;
        private DateTime prevDate = DateTime.Today;
        /// <summary>
        /// Set by the constructor; LoadCheck shows the configure dialog once when it is true.
        /// </summary>
        private bool showConfig = false;

        /// <summary>
        /// Set of health flags; every indicator starts true and worseThanPrevious starts false.
        /// </summary>
        public class IndicatorState
        {
            /// <summary>
            /// Checked and cleared when the window is opened from the tray.
            /// </summary>
            public bool worseThanPrevious = false;

            public bool insufficientCpu = true;
            public bool insufficientMemory = true;
            public bool insufficientStorage = true;

            public bool highLatency = true;

            public bool excessiveCpu = true;
            public bool excessiveMemory = true;
            public bool excessiveStorage = true;

            public bool vmsCanBeAdded = true;
            public bool grouthRemaining = true;

            public IndicatorState()
            {
                insufficientCpu = 
                insufficientMemory = 
                insufficientStorage =
                highLatency = 
                excessiveCpu =
                excessiveMemory =
                excessiveStorage =
                vmsCanBeAdded =
                grouthRemaining = true;

                worseThanPrevious = false;
            }

            /// <summary>
            /// True when any indicator is set here but cleared in the other state; indicators only
            /// compare as flags, so one flag going from true to false is enough.
            /// </summary>
            public bool wasBetter(IndicatorState than)
            {
                // Example: this.highLatency true and than.highLatency false returns true, even if
                // every other flag moved the opposite way.
                if (insufficientCpu && !than.insufficientCpu
                    || insufficientMemory && !than.insufficientMemory
                    || insufficientStorage && !than.insufficientStorage
                    || highLatency && !than.highLatency
                    || excessiveCpu && !than.excessiveCpu
                    || excessiveMemory && !than.excessiveMemory
                    || excessiveStorage && !than.excessiveStorage
                    || vmsCanBeAdded && !than.vmsCanBeAdded
                    || grouthRemaining && !than.grouthRemaining
                    )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Owns the lock used to merge loaded snapshots into StorageData.
        /// </summary>
        public class VmDataState
        {

            /// <summary>
            /// Lets callers hold the same lock that the merge uses.
            /// </summary>
            public object DataSync
            {
                get { return dataSync; }
            }

            private object dataSync = new object();

            /// <summary>
            /// Merges one loaded snapshot into curData under dataSync. Existing hosts, datastores,
            /// links and VMs are updated in place by uuid and never removed here, so entries that
            /// disappear from the source stay until a full clear.
            /// </summary>
            public void fillFromStorageViewData(StorageViewData data, StorageData curData, bool force)
            {

                // The whole merge, including the config read from disk, runs inside the lock.
                lock (dataSync)
                {
                    // A replacement created here is local only; the caller's object is not
                    // updated.
                    if (curData == null)
                    {
                        curData = new StorageData();
                    }

                    if (data == null)
                    {
                        return;
                    }

                    // State and error are copied before any check, so even a stale or rejected
                    // snapshot updates them.
                    curData.State = data.state;
                    curData.Error = data.error;

                    // Config is reloaded from disk on every merge rather than taken from the form.
                    ConfigOptions config = null;
                    try
                    {
                        config = StorageViewConfig.loadConfig();
                    }
                    catch (Exception e)
                    {
                        Utils.LogError("Error loading config", e);
                        config = null;
                    }

                    if (config != null)
                    {
                        char[] charsToTrim = { '/' };
                        string curEsx = config.urlAdress.Replace(@"http://", "").TrimEnd(charsToTrim);
                        if (curEsx != null && data.esx != null)
                        {
                            string esx = data.esx.Replace("https://", "").Replace("http://", "").Replace("/sdk", "").TrimEnd(charsToTrim);
                            // A snapshot from another server or user empties the data and resets
                            // the timestamp so the next matching snapshot is always accepted.
                            if (curEsx == esx && config.userName == data.loginName)
                            {
                                // Older or same-age snapshots are skipped unless force is set,
                                // which keeps repeated file events from reapplying data.
                                if (data.utcTimestamp <= curData.dataTimeStamp && !force)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                Utils.LogInfo("Recollect is needed!");
                                curData.Id2ds.Clear();
                                curData.Id2host.Clear();
                                curData.Links.Clear();
                                curData.dataTimeStamp = 0;
                                return;
                            }
                        }
                        if (curData != null)
                        {
                            // Login and server come from the config, not the snapshot;
                            // displayVimStatus compares Esx with getAddress to decide whether the
                            // data belongs to the current server.
                            curData.LoginName = config.userName;
                            curData.Esx = curEsx;
                        }
                    }
                    
                    // This second timestamp check covers the paths where the server comparison
                    // above was skipped, such as a missing config or snapshot server.
                    if ((!force) && (data.utcTimestamp <= curData.dataTimeStamp))
                    {
                        return;
                    }

                    // A snapshot without host/datastore pairs clears everything, so the UI shows
                    // the no-data state instead of stale links.
                    if (data.hostDatastores == null)
                    {
                        Utils.LogInfo("No data...");
                        curData.Id2ds.Clear();
                        curData.Id2host.Clear();
                        curData.Links.Clear();
                        curData.dataTimeStamp = 0;
                        return;
                    }

                    // Each pair is merged in order: datastore by uuid, host by uuid, then their
                    // shared link, then the link's VMs.
                    foreach (HostDatastore hostDs in data.hostDatastores)
                    {
                        Datastore ds = null;
                        Host host = null;

                        if (hostDs.datastore != null)
                        {
                            if (curData.Id2ds.ContainsKey(hostDs.datastore.uuid))
                            {
                                ds = curData.Id2ds[hostDs.datastore.uuid];
                                ds.Name = hostDs.datastore.name;
                            }
                            else
                            {
                                ds = new Datastore(hostDs.datastore.name, hostDs.datastore.uuid);
                                curData.Id2ds.Add(ds.Id, ds);
                            }
                        }

                        if (hostDs.host != null)
                        {
                            if (curData.Id2host.ContainsKey(hostDs.host.uuid))
                            {
                                host = curData.Id2host[hostDs.host.uuid];
                                // The host's name from the snapshot is stored as its Address.
                                host.Address = hostDs.host.name;
                            }
                            else
                            {
                                host = new Host(hostDs.host.name, hostDs.host.uuid);
                                curData.Id2host.Add(host.Id, host);
                            }
                        }

                        // Links are matched on both host and datastore uuid; a pair with a null
                        // side never matches and gets a new link on every merge.
                        Link dsLink = null;
                        foreach (Link lnk in curData.Links)
                        {
                            if (lnk.ds != null && hostDs.datastore != null && lnk.ds.Id == hostDs.datastore.uuid
                                && lnk.host != null && hostDs.host != null && lnk.host.Id == hostDs.host.uuid)
                            {
                                dsLink = lnk;
                                break;
                            }
                        }

                        if (dsLink == null)
                        {
                            // Either side of the new link is null when the snapshot pair lacked
                            // it.
                            dsLink = new Link(host, ds);
                            curData.Links.Add(dsLink);
                        }

                        if (hostDs.vms != null)
                        {
                            foreach (VirtualMachine vm in hostDs.vms)
                            {
                                Vm newVm = null;
                                // VMs are keyed per link, so one VM uuid can appear under several
                                // links.
                                if (dsLink.Id2VMs.ContainsKey(vm.uuid))
                                {
                                    newVm = dsLink.Id2VMs[vm.uuid];
                                    newVm.Name = vm.name;
                                    newVm.Throughput = vm.throughput;
                                }
                                else
                                {
                                    newVm = new Vm(vm.name, vm.uuid, vm.throughput);
                                    dsLink.Id2VMs.Add(newVm.Id, newVm);
                                }
                            }
                        }
                        // Latency is overwritten on every merge, even when the link already
                        // existed.
                        dsLink.LinkLatency = hostDs.latency;
                    }
                    // Merged before any server is configured, the snapshot keeps the timestamp unset,
                    // so it is taken again, with its server, once a configuration exists.
                    if (config != null)
                    {
                        curData.dataTimeStamp = data.utcTimestamp;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the address, login and still-encrypted password for the worker; DoWork decrypts
        /// the password when connecting.
        /// </summary>
        private class ESCCreds
        {
            public string address { get; set; }
            public string login { get; set; }
            public string password { get; set; }

            public ESCCreds(ConfigOptions config)
            {
                address = config.urlAdress;
                login = config.userName;
                password = config.password;
            }
        }

        /// <summary>
        /// Returns the configured address without the http prefix and trailing slashes, or empty
        /// with no config; used in the connection error text and to match data.Esx.
        /// </summary>
        public string getAddress()
        {
			string address = "";

			try
			{
				char[] charsToTrim = { '/' };

				if (config == null)
				{
				    address = "";
				}
				else
				{
				    address = config.urlAdress.Replace(@"http://", "").TrimEnd(charsToTrim);
				}
			}
			catch (Exception e)
			{
				Utils.LogError("Error loading ESX address", e);
			}

            return address;
        }

        /// <summary>
        /// Status from the previous refresh; compared with the new one to start flashing, and read
        /// by reloadData and reportVimStats.
        /// </summary>
        private PerfStatus curStatus = null;

        /// <summary>
        /// UI controls must exist before InitApp wires events and ReinitUI fills them.
        /// </summary>
        private mainForm(bool config)
        {
            InitializeComponent();
            InitApp();
            ReinitUI();
            // Assigned after ReinitUI, so it only matters at Load time through LoadCheck.
            showConfig = config;
        }

        /// <summary>
        /// Returns without starting anything when config is null; otherwise creates the summary and
        /// the worker on first use.
        /// </summary>
        private void InitESXStatReader(ConfigOptions config)
        {
            if (config == null)
            {
                return;
            }

            if (summary == null)
            {
                summary = new StorageViewSummary();
            }

            if (backWorker == null)
            {
                backWorker = new BackgroundWorker();
                backWorker.WorkerSupportsCancellation = true;
                backWorker.WorkerReportsProgress = true;
                backWorker.DoWork += backWorker_DoWork;
                backWorker.RunWorkerCompleted += backWorker_RunWorkerCompleted;
                backWorker.ProgressChanged += backWorker_ProgressChanged;
            }

            // lastReportDate holds the day of year as text, so statistics are collected at most
            // once per reported day; "lastReportDate" differing by year but equal in day will also
            // skip.
            if (!DateTime.Now.DayOfYear.ToString().Equals(config.lastReportDate))
            {
                try
                {
                    // RunWorkerAsync throws if the worker is already running, so a running
                    // collection is left alone.
                    if (!backWorker.IsBusy)
                    {
                        backWorker.RunWorkerAsync(new ESCCreds(config));
                        lastBackReaderStart = DateTime.Now;
                    }
                }
                catch (Exception e)
                {
                    Utils.LogError("Error collecting statistics ", e);
                }
            }
        }

        /// <summary>
        /// Stores the reported percentage for reloadData, which reads it under the same lock.
        /// </summary>
        private void backWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lock (progressSync)
            {
                backProgress = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Completion sets progress to 100 however the loop ended, so reloadData can report
        /// activity afterwards.
        /// </summary>
        private void backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lock (progressSync)
            {
                backProgress = 100;
            }
        }

        /// <summary>
        /// Runs on the worker thread and loops until cancellation, polling every setDelaySeconds
        /// seconds; the summary is replaced under statSync so reportVimStats never reads a
        /// half-assigned reference.
        /// </summary>
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ESCCreds creds = (ESCCreds)e.Argument;

            DateTime lastRun = DateTime.MinValue;
            int dayInMs = 60 * 60 * 24 * 1000;
            // One connector serves every pass of the loop.
            VimConnector connector = new VimConnector();
            // The loop ends once DeinitBackWorker requests cancellation; the request is only seen
            // between passes, after each sleep.
            while (!e.Cancel && !backWorker.CancellationPending)
            {
                // A new collection starts whenever the day of year differs from the last run, so
                // the first pass (lastRun is MinValue) always collects.
                if ((DateTime.Now - lastRun).TotalSeconds >= dayInMs || lastRun.DayOfYear != DateTime.Today.DayOfYear)
                {
                    try
                    {
                        // A fresh summary is filled each pass; if loading fails or throws, the
                        // empty one still replaces the previous summary below.
                        StorageViewSummary sum = new StorageViewSummary();
                        try
                        {
                            lock (statSync)
                            {
                                Utils.LogInfo("Collect. Data before collect\n" + summary);
                            }
                            Utils.LogInfo("Collect. Loading data from VC or ESX...");

                            bool loaded = connector.getESXVCStats(creds.address, creds.login, ConfigOptions.decryptString(creds.password), sum);
                            if (loaded)
                            {
                                Utils.LogInfo("Collect. Loading data from VC or ESX succeeded");

                                Utils.LogInfo("Collect. Saving data...");
                                // Progress 99 marks a successful load; reloadData only reports
                                // activity once backProgress is above zero.
                                backWorker.ReportProgress(99);
                            }
                            else
                            {
                                Utils.LogInfo("Collect. Loading data from VC or ESX failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            Utils.LogInfo(String.Format("Collect. Error collecting and patching data: {0}.\n\tStack - {1}", ex.Message, ex.StackTrace));
                        }

                        // Runs even after a caught failure, so the shared summary always reflects
                        // the latest attempt.
                        lock (statSync)
                        {
                            summary = sum;
                            Utils.LogInfo("Collect. Data after collect\n" + summary);
                        }
                    }
                    finally
                    {
                        // Set in finally so a failing collection is not retried until the next
                        // day.
                        lastRun = DateTime.Now;
                    }
                }

                // With a five-second sleep, stopping can take that long plus any collection in
                // progress.
                Thread.Sleep(setDelaySeconds * 1000);
            }
            Utils.LogInfo("ESX stats reader is stopped...");
        }

        /// <summary>
        /// Only requests cancellation; the worker stops at its next loop check.
        /// </summary>
        private void DeinitBackWorker()
        {
            if (backWorker != null)
            {
                backWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Raised on a file-watcher thread for both created and changed events; force bypasses the
        /// timestamp check.
        /// </summary>
        private void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            reloadData(true);
        }

        /// <summary>
        /// Starts flashing only when the form is not active and the count of alarm links, or
        /// failing that warning links, has grown; alarm takes priority over warning.
        /// </summary>
        private void CheckStartIconFlashing(PerfStatus curStatus, PerfStatus newStatus)
        {
            if (active)
            {
                return;
            }

            if (curStatus == null || newStatus == null)
            {
                return;
            }

            // The icon is captured only before flashing starts so the restored icon is never the
            // flash icon.
            if (!flashingTimer.Enabled)
            {
                prevIcon = notifyIconMainForm.Icon;
            }

            // Example: alarm links going from 1 to 2 flash the alert icon, even if warning links
            // rose as well.
            if (newStatus.PerfLinks > curStatus.PerfLinks)
            {
                flashIcon = resources.bt_alert;
                this.flashingTimer.Enabled = true;
            }
            else if (newStatus.WarnLinks > curStatus.WarnLinks)
            {
                flashIcon = resources.bt_warn;
                this.flashingTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Creates the single form on first call; the config flag is ignored on later calls.
        /// FormClosed resets it so a new form can be made.
        /// </summary>
        public static mainForm getMainForm(bool config)
        {
            if (form == null)
            {
                form = new mainForm(config);
            }
            return form;
        }

        /// <summary>
        /// Throttled to once per setDelaySeconds after a successful load; the offline message is
        /// not throttled and prevSet is not advanced for it.
        /// </summary>
        private void SetTeaserDocs()
        {
            // Example: a call 3 seconds after a successful load returns without probing.
            if ((DateTime.Now - prevSet).TotalSeconds < setDelaySeconds)
            {
                return;
            }
            // A blocking HTTP request; it runs on the reload timer thread as well as on the UI
            // thread from LoadCheck and displayVimStatus.
            if (connectionAvailable(VMS_TEASER_URL))
            {
                prevSet = DateTime.Now;
                // The MAC address is encrypted and URL-encoded before being passed to the format
                // call.
                ucRT.SetTeaserDoc(String.Format(VMS_TEASER_HTML, HttpUtility.UrlEncode(StorageViewCommon.ConfigOptions.encryptString(macAddress))));
                ucTopTeaser1.SetTeaserDoc(VMS_TOP_TEASER_HTML);

            }
            else
            {
                ucRT.SetTeaserDoc(NO_INET_ADVERT);
                ucTopTeaser1.SetTeaserDoc(NO_INET_ADVERT);
            }
        }

        /// <summary>
        /// Called on a thread-pool thread by the System.Threading timer, not the UI thread.
        /// </summary>
        private void OnReloadTimer(object stateInfo)
        {
            reloadData(false);
            SetTeaserDocs();
        }

        private void InitApp()
        {
            // Init mac address
            try
            {
                // Only the first interface reported is used; the MAC is empty if none exist or the
                // lookup fails.
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
                if (interfaces != null && interfaces.Length > 0)
                {
                    macAddress = interfaces[0].GetPhysicalAddress().ToString();
                }
            }
            catch (Exception e)
            {
                Utils.LogError("Error getting mac", e);
                macAddress = "";
            }

            // Init tray menu title
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            notifyIconMainForm.Text = String.Format("TorvaRa StorageVIEW v{0}.{1}\r\nBuild {2}.{3}", ver.Major, ver.Minor, ver.Build, ver.Revision);

            // Update labels
            ucBNStrip1.VmClick += ucRT.UpdateTotals;

            // Any write or size change of the data file triggers a forced reload, even when its
            // timestamp has not advanced.
            watcher = new FileSystemWatcher(StorageViewConfig.getDefaultConfigFileDir(), "StorageView.dat");
            watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size;
            watcher.Created += watcher_Changed;
            watcher.Changed += watcher_Changed;

            // Events start only after the handlers are attached; they arrive on thread-pool
            // threads.
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Resets the UI into the loading state, reloads the config, restarts the reload timer with
        /// the configured period and reapplies thresholds. Also called after the configure dialog
        /// returns OK.
        /// </summary>
        private void ReinitUI()
        {
            // Restarting the clock reopens the 20-second grace period in displayVimStatus.
            startTime = DateTime.Now;
            ucRT.ShowTeaser();
            ucRT.HideStatus();
            ucRT.ShowInProccess();
            // Both flags go on so the next UI tick shows the in-progress view and runs the loading
            // animation.
            loadingData = true;
            inProcess = true;

            try
            {
                config = StorageViewConfig.loadConfig();
            }
            catch (Exception e)
            {
                Utils.LogError("Error loading config", e);
                config = null;
            }

            String esx = "";

            if (config == null)
            {
                esx = "";
            }
            else
            {
                char[] charsToTrim = { '/' };
                esx = config.urlAdress.Replace(@"http://", "").TrimEnd(charsToTrim);
            }
            // The label shows the trimmed address, or empty without config.
            ucVELabel1.SetAddress(esx);

			// The period is in milliseconds as passed to the timer; a missing config falls back to
			// the default.
			long period = config == null ? ConfigOptions.PERIOD_DEFAULT : ConfigOptions.parseValue(config.collectionPeriod, ConfigOptions.PERIOD_DEFAULT);

            // Passing null first clears the strip before it is filled with the current busiest
            // links.
            ucBNStrip1.UpdateControlLinks(null);
            ucBNStrip1.UpdateControlLinks(Analyzer.GetMostBusy(data.Links));
            // The old timer is disposed so only one periodic reload runs after a reconfigure.
            if (this.reloadTimer != null)
            {
                // Dispose does not wait for a callback already running, so a last reload from the
                // old timer can overlap the first from the new one; reloadSync serialises them.
                this.reloadTimer.Dispose();
                this.reloadTimer = null;
            }
            if (this.reloadTimer == null)
            {
				TimerCallback callback = new TimerCallback(OnReloadTimer);
				// Due time 0 makes the first reload start at once.
				this.reloadTimer = new System.Threading.Timer(callback, null, 0, (int)period);
            }
            ucOverallHost1.UpdateOverallTexts();

            try
            {
                // On a parse failure the previous warn value is kept; on first run it stays 0.
                warn = double.Parse(config.minUtilization);
            }
            catch(Exception e)
            {
                Utils.LogError("Error parsing min latency", e);
            }

            try
            {
                // With no config the member access throws and is caught here as well, leaving
                // alarm unchanged.
                alarm = double.Parse(config.maxUtilization);
            } 
            catch (Exception e)
            {
                Utils.LogError("Error parsing max latency", e);
            }

            // Thresholds are read before the bottleneck controls are updated so both use the same
            // values.
            PerfPair pair = Analyzer.CheckStates(data.Links, warn, alarm, null);
            foreach (ucBN bn in ucBNStrip1.BNs)
            {
                bn.YellowZone = (float)warn;
                bn.RedZone = (float)alarm;
            }
            ucBNStrip1.UnselectAllNecks();
            
            ucOverallHost1.UpdateOverallTexts(pair.Other, null);

            InitESXStatReader(config);
            // Makes displayVimStatus redraw on the next tick.
            hasNewData = true;
        }

        /// <summary>
        /// Marshals to the UI thread because reloadData runs on timer and file-watcher threads;
        /// skipped until the window handle exists, since Invoke needs it.
        /// </summary>
        private void RefreshIndicators()
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            RefreshDel del = new RefreshDel(IntRefreshIndicators);
            // Invoke blocks the caller until the UI thread has run the refresh, so reloadData
            // holds reloadSync for the whole refresh.
            this.Invoke(del);
        }

        /// <summary>
        /// Runs on the UI thread: recomputes the busiest links, updates the strip, the overall
        /// panel and the totals, then checks whether to flash.
        /// </summary>
        private void IntRefreshIndicators()
        {
            Link overLink = null;
            List<Link> mostBuzy = Analyzer.GetMostBusy(data.Links);
            // With more than five busy links the last one is passed on as the overflow link for
            // the overall panel.
            if (mostBuzy.Count > Consts.MostBusyNumber)
            {
                overLink = mostBuzy[mostBuzy.Count - 1];
            }
            ucBNStrip1.UpdateControlLinks(mostBuzy);
            PerfPair newStatuses = Analyzer.CheckStates(data.Links, warn, alarm, mostBuzy);
            ucOverallHost1.UpdateOverallTexts(newStatuses.Other, overLink);
            ucRT.UpdateTotals(ucBNStrip1.GetSelected(), new EventArgs());
			// Compared before curStatus is replaced so flashing reacts to the change since the
			// last refresh.
			CheckStartIconFlashing(curStatus, newStatuses.All);
			curStatus = newStatuses.All;

			Refresh();
		}

        private delegate void RefreshDel();

        /// <summary>
        /// Serialized by reloadSync because the reload timer and file watcher can call it at the
        /// same time.
        /// </summary>
        private void reloadData(bool force)
        {
            lock (reloadSync)
            {
                inProcess = true;
                loadingData = true;

                StorageViewData sdata = StorageViewStorage.loadData();

                try
                {
                    Utils.LogInfo("loading data...");

					try
					{
						// Layout is suspended around the merge, and the finally resumes it even
						// when the merge throws.
						SuspendLayout();

						vmDataState.fillFromStorageViewData(sdata, data, force);
					}
					finally
					{
						ResumeLayout();
					}

					// reportActivity runs inside this lock, so worker progress events wait while a
					// report is sent.
					lock (progressSync)
					{
						if (backProgress > 0.0)
						{
							reportActivity();
						}
						else
						{
							Utils.LogInfo("No ESX stats data.");
						}
					}

                    hasNewData = true;

                    Utils.LogInfo("data loaded");

                    if (data != null)
                    {
                        Utils.LogInfo(String.Format("Hosts: {0}", data.Id2host.Count));
                        Utils.LogInfo(String.Format("Datastores: {0}", data.Id2ds.Count));
                        Utils.LogInfo(String.Format("Links: {0}", data.Links.Count));
                    }

                }
                catch (Exception e)
                {
                    Utils.LogError("Error loading data", e);
                    // On failure the data is force-filled from an empty snapshot, which clears it,
                    // and the connection error text is queued.
                    vmDataState.fillFromStorageViewData(new StorageViewData(), data, true);
                    // The message is only queued; mainTimer shows it on its next tick.
                    setStatusMessage(GetSocketExceptionString(), true);
                }

                // Loading stays on while the collector is busy or no server is known, unless the
                // current status already reports no data.
                loadingData = (data.State == Consts.collecting || data.Esx == null) && (curStatus == null || !curStatus.noData());
                // Example: state collecting with curStatus null gives true; once curStatus reports
                // no data the result is false whatever the state.
                inProcess = loadingData;

                // Runs after a failed load too, so the cleared data is drawn.
                RefreshIndicators();
            }
        }

        /// <summary>
        /// RTF and plain messages are kept apart; displayStatusMessage shows RTF first and clears
        /// both.
        /// </summary>
        public static void setStatusMessage(string msg, bool isRtf)
        {
            if (isRtf)
            {
                statusRtf = msg;
            }
            else
            {
                statusText = msg;
            }
        }

        /// <summary>
        /// Shows the progress view once per request; inProcess is consumed here, and reloadData or
        /// ReinitUI may set it again.
        /// </summary>
        private void displayInProcessState()
        {
            if (inProcess)
            {
                ucRT.HideStatus();
                ucRT.ShowInProccess();
                inProcess = false;
            }

        }

        /// <summary>
        /// Consumes the pending message: once shown, both texts are emptied so it is displayed
        /// once.
        /// </summary>
        private void displayStatusMessage()
        {
            if (!((statusText.Length == 0) && (statusRtf.Length == 0)))
            {
                // Any pending message switches the tray to the not-connected icon.
                notifyIconMainForm.Icon = resources.notconn;
                ucRT.HideInProccess();
                ucRT.ShowStatus();
                if (statusRtf.Length > 0)
                {
                    ucRT.SetStatusRTF(statusRtf);
                }
                else
                {
                    ucRT.SetStatusText(statusText);
                }
                statusRtf = "";
                statusText = "";
            }
        }

        /// <summary>
        /// Builds an RTF fragment: a bold heading naming the trimmed address, then a hint line; the
        /// braces are RTF group markers.
        /// </summary>
        private string GetSocketExceptionString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{\\rtf1 {\\b Could not connect to VMware vCenter or ESX host ");
            sb.Append(getAddress());
            sb.Append(" \\b0  \\par ");
            sb.Append("Please check the entered address and credentials are correct. ");
            sb.Append("} }");
            return sb.ToString();
        }

        /// <summary>
        /// Runs on each main timer tick but only acts after new data arrived; hasNewData is cleared
        /// at the end.
        /// </summary>
        private void displayVimStatus()
        {
            if (!hasNewData || data == null)
            {
                return;
            }

            loadingData = data.State == Consts.collecting;
            String addr = getAddress();
            // A snapshot from a different address than the configured one is treated as still
            // loading.
            if (data.Esx != addr)
            {
                loadingData = true;
            }

            if (loadingData)
            {
                ucRT.HideStatus();
                ucRT.ShowInProccess();
                return;
            }

            // Example: a state other than error, with no datastores, hosts or links and not
            // collecting, counts as a failure too.
            if ((data.State == Consts.error) ||
                (data.Id2ds.Count == 0 && data.Id2host.Count == 0 && data.Links.Count == 0 && data.State != Consts.collecting))
            {
                // Errors and empty data during the first 20 seconds after start are shown as
                // loading, giving collection time to produce results.
                if ((DateTime.Now - startTime).TotalSeconds < 20)
                {
                    loadingData = true;
                    ucRT.HideStatus();
                    ucRT.ShowInProccess();
                    return;
                }

                loadingData = false;
                ucRT.HideInProccess();

                // A null error is reported as a connection failure too.
                if (data.Error == "SocketException" || data.Error == null)
                {
                    setStatusMessage(GetSocketExceptionString(), true);
                }
                else
                {
                    // The error text goes through string2UnicodeRtf before it is placed inside the
                    // RTF group.
                    setStatusMessage("{\\rtf1 {\\b Error occured during data collection  } \\b0 \\par " + CommonClasses.string2UnicodeRtf(data.Error) + @".}", true);
                }

                displayStatusMessage();
            }
            else
            {
                ucRT.HideStatus();
                // The service check runs once per form lifetime.
                if (!serviceChecked)
                {
                    serviceChecked = true;
                    try
                    {
                        // A failure here only queues a message; displayStatusMessage shows it on
                        // the next tick.
                        Utils.CheckService();
                    }
                    catch (Exception e)
                    {
                        setStatusMessage(@"{\rtf1 {\b TorvaRa StorageVIEW Service is not running } \par " +
                            CommonClasses.string2UnicodeRtf(e.Message) + ".}", true);
                    }
                }
                if (!loadingData)
                {
                    ucRT.HideInProccess();
                    // Reset progress indicator
                    inProcess = false;

                    try
                    {
                        updatingUi = true;
                        this.SuspendLayout();
                        // Clearing iconList stops the icon cycle, and the main icon replaces any
                        // loading or status icon.
                        iconList.Clear();
                        notifyIconMainForm.Icon = resources.main;
                    }
                    finally
                    {
                        updatingUi = false;
                        this.ResumeLayout();
                    }
                    if (ucBNStrip1.GetSelected() == null)
                    {
                        ucBNStrip1.SelFirst();
                    }


                    SetTeaserDocs();
                }
            }
            // Cleared on the error and normal paths but not on the loading returns, so loading is
            // rechecked on every tick.
            hasNewData = false;
        }

        private static void updateIndicatorImage(PictureBox pb, bool isOk)
        {
            pb.Image = isOk ? resources.normal : resources.alert;
        }

        /// <summary>
        /// Runs every second on the UI thread. The in-progress view is applied first, a queued
        /// message then overrides it, and fresh data is drawn last.
        /// </summary>
        private void mainTimer_Tick(object sender, EventArgs e)
        {
            // The loading animation runs only while data is loading.
            this.loadingIconChangeTimer.Enabled = loadingData;

            displayInProcessState();

            displayStatusMessage();

            displayVimStatus();
        }

        private void iconChangeTimer_Tick(object sender, EventArgs e)
        {
            // Icons cycle only when not loading, so the loading animation is left alone.
            if (!loadingData && iconList.Count > 0 && pos < iconList.Count)
            {
                Icon load = iconList[pos];
                notifyIconMainForm.Icon = load;
                pos++;
                // Example: with three icons, pos goes 0, 1, 2 and then back to 0.
                if (pos == iconList.Count)
				{
					pos = 0;
				}
            }
        }

        private void mainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DeinitBackWorker();
            if (watcher != null)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            // With the reference cleared, the next getMainForm call builds a new form.
            form = null;
        }

        private void moreFreeApps_Click(object sender, EventArgs e)
        {
			Process.Start(FREEAPP_URL);
        }

        private void RestartApp()
        {
            this.Hide();
            Application.Restart();
        }

        /// <summary>
        /// Issues a GET and reports success only for HTTP 200. TrustFailure and ProtocolError also
        /// count as reachable, since a server did answer; any other WebException counts as
        /// unreachable. Other exception types are not caught here.
        /// </summary>
        public static bool connectionAvailable(string strServer)
        {
            try
            {
                // Create returns a WebRequest; the cast assumes an http or https address.
                HttpWebRequest reqFP = (HttpWebRequest)HttpWebRequest.Create(strServer);

                HttpWebResponse rspFP = (HttpWebResponse)reqFP.GetResponse();
                // Only status 200 counts; another success code such as 204 returns false.
                if (HttpStatusCode.OK == rspFP.StatusCode)
                {
                    // HTTP = 200 - Internet connection available, server online
                    rspFP.Close();
                    return true;
                }
                else
                {
                    // Other status - Server or connection not available
                    rspFP.Close();
                    return false;
                }
            }
            catch (WebException e)
            {
                Utils.LogError(String.Format("Error connecting to {0}", strServer), e);
                if (e.Response != null)
                    e.Response.Close();
                // Example: a 404 answer throws with ProtocolError and returns true, while a name
                // lookup failure gives NameResolutionFailure and returns false.
                if (e.Status == WebExceptionStatus.TrustFailure || e.Status == WebExceptionStatus.ProtocolError)
                {
                    return true;
                }
                return false;
            }
        }
		
		/// <summary>
		/// Places the window a quarter of the free screen width from the left; for a 1920 wide
		/// screen and a 1014 wide form this gives (1920 - 1014) / 4 = 226.
		/// </summary>
		private int getXPos()
		{
			Size sz = SystemInformation.PrimaryMonitorSize;
			return (sz.Width - this.Size.Width) / 4;
		}
		
		/// <summary>
		/// Same quarter rule vertically: a 1080 high screen and a 740 high window give (1080 - 740)
		/// / 4 = 85.
		/// </summary>
		private int getYPos()
		{
			Size sz = SystemInformation.PrimaryMonitorSize;
			return (sz.Height - this.Size.Height) / 4;
		}

        private void mainForm_Shown(object sender, EventArgs e)
        {
            // Replaces the CenterScreen start position with the quarter placement.
            this.Left = getXPos();
            this.Top = getYPos();
            this.BringToFront();
            this.Focus();
        }

        private void mainForm_Click(object sender, EventArgs e)
        {
            this.Hide();
            notifyIconMainForm.Visible = true;
        }

        private void viewChartsItem_Click(object sender, EventArgs e)
        {
            // Position is reset only when coming back from a minimised or maximised state.
            if (this.WindowState != FormWindowState.Normal)
            {
				Location = new System.Drawing.Point(getXPos(), getYPos());
            }
			WindowState = FormWindowState.Normal;
			// TopMost is set and cleared around Show, bringing the window in front of others
			// without leaving it on top.
			TopMost = true;
			Show();
			BringToFront();
			TopMost = false;
            // Each opening counts as a use and saves the config.
            incrementDaylyUsageCounter();
        }

        private void turnOffItem_Click(object sender, EventArgs e)
        {
            // Hiding the icon first removes it from the tray before the process ends.
            notifyIconMainForm.Visible = false;
            Application.Exit();
        }

        private void configureItem_Click(object sender, EventArgs e)
        {
            using (ConfigureTool dialog = ConfigureTool.getConfigureTool())
            {
                // Only an OK result reloads the config and restarts the timer and reader.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ReinitUI();
                }
            }
        }

        /// <summary>
        /// A user close while visible is cancelled and the form is only hidden, so the app keeps
        /// running in the tray; other close reasons go through.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing &&
                this.Visible)
            {
                e.Cancel = true;
            }
            // Hiding runs for every close reason, including when the close goes ahead.
            this.Hide();
            notifyIconMainForm.Visible = true;
            base.OnFormClosing(e);
        }

        private void mainForm_Layout(object sender, LayoutEventArgs e)
        {
			this.Left = getXPos();
			this.Top = getYPos();
        }

        /// <summary>
        /// Left click toggles the window. Opening it clears the worse-than-previous flag and
        /// restores the normal icon.
        /// </summary>
        private void notifyIconMainForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A visible window in normal state is hidden; a hidden or minimised one is
                // restored and counted as a use.
                if (Visible && WindowState == FormWindowState.Normal)
                {
                    Hide();
                }
                else
                {
                    if (WindowState != FormWindowState.Normal)
                    {
						Location = new System.Drawing.Point(getXPos(), getYPos());
                    }
					WindowState = FormWindowState.Normal;
					TopMost = true;
					Show();
					BringToFront();
					Focus();
					TopMost = false;
                    if (previousIndicators.worseThanPrevious)
                    {
                        previousIndicators.worseThanPrevious = false;
                        notifyIconMainForm.Icon = resources.main;
                        // Removes the alert icon so iconChangeTimer does not cycle back to it.
                        iconList.Remove(resources.bt_alert);
                    }
                    incrementDaylyUsageCounter();
                }
            }
        }

        /// <summary>
        /// Cycles the six loading icons every tick while loading; after the sixth one tick is spent
        /// resetting the index to 1.
        /// </summary>
        private void loadingIconChangeTimer_Tick(object sender, EventArgs e)
        {
            if (!loadingData)
            {
                return;
            }
            // Example: index 1 to 6 show frames 1 to 6, and at 7 the else branch resets it, so a
            // cycle takes 7 ticks, or 1.4 s at 200 ms.
            if (index <= initialPicturesCount)
            {
                switch (index)
                {
                    case 1:
                        notifyIconMainForm.Icon = resources.initial1;
                        break;
                    case 2:
                        notifyIconMainForm.Icon = resources.initial2;
                        break;
                    case 3:
                        notifyIconMainForm.Icon = resources.initial3;
                        break;
                    case 4:
                        notifyIconMainForm.Icon = resources.initial4;
                        break;
                    case 5:
                        notifyIconMainForm.Icon = resources.initial5;
                        break;
                    case 6:
                        notifyIconMainForm.Icon = resources.initial6;
                        break;
                }
                index++;
            }
            else
            {
                index = 1;
            }
        }

        private void flashingTimer_Tick(object sender, EventArgs e)
        {
            DoFlash();
        }

        /// <summary>
        /// Alternates between the flash icon and the icon saved just before it, toggled once per
        /// timer tick.
        /// </summary>
        private void DoFlash()
        {
            // Example: tick 1 saves the current icon and shows the flash icon, tick 2 restores it;
            // at 1000 ms the icon changes each second.
            flashImage = !flashImage;
            if (flashImage)
            {
                // Saving here means an icon set elsewhere during the plain phase becomes the one
                // restored.
                prevIcon = notifyIconMainForm.Icon;
                notifyIconMainForm.Icon = flashIcon;
            }
            else
            {
                notifyIconMainForm.Icon = prevIcon;
            }
        }

        /// <summary>
        /// Restores the saved icon only if flashing was running.
        /// </summary>
        private void StopFlashing()
        {
            if (flashingTimer.Enabled)
            {
                // Resetting the phase makes the next flash start on the flash icon.
                flashImage = false;
                flashingTimer.Enabled = false;
                notifyIconMainForm.Icon = prevIcon;
            }
        }

        private void mainForm_Activated(object sender, EventArgs e)
        {
            // Activation also restores the fixed size.
            CheckMainSizes();
            active = true;
            StopFlashing();
        }

        private void mainForm_Deactivate(object sender, EventArgs e)
        {
            active = false;
        }

        private void supportLabel_Click(object sender, EventArgs e)
        {
            Process.Start(SUPPORT_URL);
        }

        /// <summary>
        /// The counter is stored as text in the config and saved on every view; an unparsable value
        /// restarts from 1.
        /// </summary>
        private void incrementDaylyUsageCounter()
        {
            if (config != null)
            {
                // Example: "4" becomes "5", and an empty or invalid text gives 0 + 1 = 1.
                config.dailyUsageCount = (ConfigOptions.parseValue(config.dailyUsageCount, 0) + 1).ToString();
                StorageViewConfig.saveConfig(config);
            }
        }

        /// <summary>
        /// Sends statistics once per day of year; the date and counter are saved only after the
        /// report is accepted, so a failed report is retried on a later reload.
        /// </summary>
        private void reportActivity()
        {
            if (config == null)
            {
                return;
            }
            // Compared as text, for example 45 against "45".
            int day = DateTime.Now.DayOfYear;
            if (!day.ToString().Equals(config.lastReportDate))
            {
                try
                {
                    if (reportVimStats(config))
                    {
                        config.lastReportDate = DateTime.Now.DayOfYear.ToString();
                        // The usage count restarts at 0 once the day's report is sent.
                        config.dailyUsageCount = "0";
                        StorageViewConfig.saveConfig(config);
                    }
                }
                catch (Exception e)
                {
                    // Errors from reporting or saving are logged and otherwise ignored.
                    Utils.LogError("Error saving config", e);
                }
            }
        }

        /// <summary>
        /// Builds the report as query parameters on the counter address and sends it with
        /// connectionAvailable, so any reachable answer counts as success.
        /// </summary>
        private bool reportVimStats(ConfigOptions config)
        {
            try
            {
                lock (statSync)
                {
                    StringBuilder sb = new StringBuilder(VMS_COUNTER_URL + "?");
                    sb.Append("dc=" + summary.dataCenters + "&");
                    sb.Append("cl=" + summary.clusters + "&");
                    sb.Append("h=" + summary.hosts + "&");
                    sb.Append("ds=" + summary.dataStores + "&");
                    sb.Append("rp=" + summary.resourcePools + "&");
                    sb.Append("pon=" + summary.poweredOnVms + "&");
                    sb.Append("pof=" + summary.poweredOffVms + "&");
                    // tv is the sum of powered-on and powered-off VMs, for example 7 + 3 = 10.
                    sb.Append("tv=" + (summary.poweredOffVms + summary.poweredOnVms) + "&");
                    sb.Append("pc=" + summary.hostCpuHz + "&");
                    sb.Append("pcs=" + summary.hostCpuPkgs + "&");
                    sb.Append("pcc=" + summary.hostCpuCores + "&");
                    sb.Append("pm=" + summary.hostMemory + "&");
                    sb.Append("ps=" + summary.storageMemory + "&");
                    sb.Append("ac=" + summary.virtualCpuHz + "&");
                    sb.Append("vc=" + summary.virtualCpuCount + "&");
                    sb.Append("am=" + summary.virtualMemory + "&");
                    sb.Append("as=" + summary.virtualStorageMemory + "&");

                    if (curStatus != null)
                    {
                        // Alarm and warning link counts from the last refresh; they are left out
                        // before the first refresh.
                        sb.Append("hda=" + curStatus.PerfLinks + "&");
                        sb.Append("hdw=" + curStatus.WarnLinks + "&");
                        // Normal links are the total less alarm and warning links, for example 10
                        // - 2 - 3 = 5.
                        int norm = curStatus.TotalLinks - curStatus.PerfLinks - curStatus.WarnLinks;
                        sb.Append("hdn=" + norm + "&");

                        sb.Append("vla=" + curStatus.PerfVMs + "&");
                        sb.Append("vlw=" + curStatus.WarnVMs + "&");
                    }

                    sb.Append("mac=" + macAddress + "&");
                    sb.Append("duc=" + config.dailyUsageCount);

                    // statSync stays held for the whole request.
                    return connectionAvailable(sb.ToString());
                }
            }
            catch (Exception e)
            {
                Utils.LogError("Error reporting activity", e);
            }
            return false;
        }

        /// <summary>
        /// Forces the fixed window size whenever the form is resized or activated.
        /// </summary>
        private void CheckMainSizes()
        {
            // Setting the forced size raises Resize again, which then finds nothing to change.
            if (this.Width != Consts.forceWidth)
            {
                this.Width = Consts.forceWidth;
            }
            if (this.Height != Consts.forceHeight)
            {
                this.Height = Consts.forceHeight;
            }
        }

        private void mainForm_Resize(object sender, EventArgs e)
        {
            CheckMainSizes();
        }

        private void pbSupport_Click(object sender, EventArgs e)
        {
            Process.Start(SUPPORT_URL);
        }

        private void pbMFT_Click(object sender, EventArgs e)
        {
            Process.Start(FREEAPP_URL);
        }

        /// <summary>
        /// When started for configuration, cancelling the dialog exits the application.
        /// </summary>
        private void LoadCheck()
        {
            // Only the first Load shows the dialog, since the flag is cleared before it opens.
            if (showConfig)
            {
                showConfig = false;
                using (ConfigureTool dialog = ConfigureTool.getConfigureTool())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        ReinitUI();
                    }
                    else
                    {
                        // Application.Exit follows, so the app ends even if OnFormClosing cancels
                        // the close.
                        this.Close();
                        Application.Exit();
                    }
                }
            }

            // Teaser pages are loaded on every Load, including after the dialog.
            SetTeaserDocs();
        }

        private void mainForm_Load(object sender, EventArgs e)
        {
            LoadCheck();
        }

        /// <summary>
        /// components holds the tray icon, menu and timers, so disposing it removes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls, timers and tray menu; mainTimer and iconChangeTimer
        /// start enabled here, while loadingIconChangeTimer and flashingTimer start off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.notifyIconMainForm = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuTrayIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewChartsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.turnOffItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTimer = new System.Windows.Forms.Timer(this.components);
            this.iconChangeTimer = new System.Windows.Forms.Timer(this.components);
            this.virtualEnvironmentPanel = new System.Windows.Forms.Panel();
            this.pbSep = new System.Windows.Forms.PictureBox();
            this.pbMFT = new System.Windows.Forms.PictureBox();
            this.pbSupport = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.loadingIconChangeTimer = new System.Windows.Forms.Timer(this.components);
            this.flashingTimer = new System.Windows.Forms.Timer(this.components);
            this.ucVELabel1 = new ucVELabel();
            this.ucTopTeaser1 = new ucTopTeaser();
            this.ucRT = new ucRoundedTotals();
            this.ucOverallHost1 = new ucOverallHost();
            this.ucBNStrip1 = new ucBNStrip();
            this.contextMenuTrayIcon.SuspendLayout();
            this.virtualEnvironmentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMFT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSupport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIconMainForm
            // 
            this.notifyIconMainForm.ContextMenuStrip = this.contextMenuTrayIcon;
            this.notifyIconMainForm.Icon = ((System.Drawing.Icon)(resourceManager.GetObject("notifyIconMainForm.Icon")));
            this.notifyIconMainForm.Text = "TorvaRa StorageVIEW";
            this.notifyIconMainForm.Visible = true;
            this.notifyIconMainForm.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconMainForm_MouseClick);
            // 
            // contextMenuTrayIcon
            // 
            this.contextMenuTrayIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewChartsItem,
            this.configureItem,
            this.toolStripSeparator1,
            this.turnOffItem});
            this.contextMenuTrayIcon.Name = "contextMenuStrip1";
            this.contextMenuTrayIcon.Size = new System.Drawing.Size(142, 76);
            // 
            // viewChartsItem
            // 
            this.viewChartsItem.Name = "viewChartsItem";
            this.viewChartsItem.Size = new System.Drawing.Size(141, 22);
            this.viewChartsItem.Text = "View Status";
            this.viewChartsItem.Click += new System.EventHandler(this.viewChartsItem_Click);
            // 
            // configureItem
            // 
            this.configureItem.Name = "configureItem";
            this.configureItem.Size = new System.Drawing.Size(141, 22);
            this.configureItem.Text = "Configure";
            this.configureItem.Click += new System.EventHandler(this.configureItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(138, 6);
            // 
            // turnOffItem
            // 
            this.turnOffItem.Name = "turnOffItem";
            this.turnOffItem.Size = new System.Drawing.Size(141, 22);
            this.turnOffItem.Text = "Exit";
            this.turnOffItem.Click += new System.EventHandler(this.turnOffItem_Click);
            // 
            // mainTimer
            // 
            this.mainTimer.Enabled = true;
            this.mainTimer.Interval = 1000;
            this.mainTimer.Tick += new System.EventHandler(this.mainTimer_Tick);
            // 
            // iconChangeTimer
            // 
            this.iconChangeTimer.Enabled = true;
            this.iconChangeTimer.Interval = 2000;
            this.iconChangeTimer.Tick += new System.EventHandler(this.iconChangeTimer_Tick);
            // 
            // virtualEnvironmentPanel
            // 
            this.virtualEnvironmentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.virtualEnvironmentPanel.BackgroundImage = resources.svmain;
            this.virtualEnvironmentPanel.Controls.Add(this.pbSep);
            this.virtualEnvironmentPanel.Controls.Add(this.pbMFT);
            this.virtualEnvironmentPanel.Controls.Add(this.pbSupport);
            this.virtualEnvironmentPanel.Controls.Add(this.pictureBox4);
            this.virtualEnvironmentPanel.Controls.Add(this.pictureBox3);
            this.virtualEnvironmentPanel.Controls.Add(this.pictureBox2);
            this.virtualEnvironmentPanel.Controls.Add(this.pictureBox1);
            this.virtualEnvironmentPanel.Controls.Add(this.ucVELabel1);
            this.virtualEnvironmentPanel.Controls.Add(this.ucTopTeaser1);
            this.virtualEnvironmentPanel.Controls.Add(this.ucRT);
            this.virtualEnvironmentPanel.Controls.Add(this.ucOverallHost1);
            this.virtualEnvironmentPanel.Controls.Add(this.ucBNStrip1);
            this.virtualEnvironmentPanel.Location = new System.Drawing.Point(0, 0);
            this.virtualEnvironmentPanel.Name = "virtualEnvironmentPanel";
            this.virtualEnvironmentPanel.Size = new System.Drawing.Size(1010, 702);
            this.virtualEnvironmentPanel.TabIndex = 3;
            // 
            // pbSep
            // 
            this.pbSep.BackColor = System.Drawing.Color.Transparent;
            this.pbSep.Image = resources.sep;
            this.pbSep.Location = new System.Drawing.Point(639, 667);
            this.pbSep.Name = "pbSep";
            this.pbSep.Size = new System.Drawing.Size(5, 25);
            this.pbSep.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSep.TabIndex = 118;
            this.pbSep.TabStop = false;
            // 
            // pbMFT
            // 
            this.pbMFT.BackColor = System.Drawing.Color.Transparent;
            this.pbMFT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbMFT.Image = resources.mft;
            this.pbMFT.Location = new System.Drawing.Point(651, 669);
            this.pbMFT.Name = "pbMFT";
            this.pbMFT.Size = new System.Drawing.Size(106, 23);
            this.pbMFT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbMFT.TabIndex = 117;
            this.pbMFT.TabStop = false;
            this.pbMFT.Click += new System.EventHandler(this.pbMFT_Click);
            // 
            // pbSupport
            // 
            this.pbSupport.BackColor = System.Drawing.Color.Transparent;
            this.pbSupport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSupport.Image = resources.supportlbl;
            this.pbSupport.Location = new System.Drawing.Point(578, 671);
            this.pbSupport.Name = "pbSupport";
            this.pbSupport.Size = new System.Drawing.Size(54, 20);
            this.pbSupport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSupport.TabIndex = 116;
            this.pbSupport.TabStop = false;
            this.pbSupport.Click += new System.EventHandler(this.pbSupport_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = resources.vcr;
            this.pictureBox4.Location = new System.Drawing.Point(26, 668);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(203, 22);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 115;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = resources.topline;
            this.pictureBox3.Location = new System.Drawing.Point(19, 133);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(766, 17);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 114;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = resources.rigthline;
            this.pictureBox2.Location = new System.Drawing.Point(698, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(292, 50);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 113;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = resources.vlogo;
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(282, 65);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 112;
            this.pictureBox1.TabStop = false;
            // 
            // loadingIconChangeTimer
            // 
            this.loadingIconChangeTimer.Interval = 200;
            this.loadingIconChangeTimer.Tick += new System.EventHandler(this.loadingIconChangeTimer_Tick);
            // 
            // flashingTimer
            // 
            this.flashingTimer.Interval = 1000;
            this.flashingTimer.Tick += new System.EventHandler(this.flashingTimer_Tick);
            // 
            // ucVELabel1
            // 
            this.ucVELabel1.BackColor = System.Drawing.Color.White;
            this.ucVELabel1.Location = new System.Drawing.Point(801, 84);
            this.ucVELabel1.Name = "ucVELabel1";
            this.ucVELabel1.Size = new System.Drawing.Size(192, 34);
            this.ucVELabel1.TabIndex = 111;
            // 
            // ucTopTeaser1
            // 
            this.ucTopTeaser1.BackColor = System.Drawing.Color.White;
            this.ucTopTeaser1.Location = new System.Drawing.Point(365, 29);
            this.ucTopTeaser1.Name = "ucTopTeaser1";
            this.ucTopTeaser1.Size = new System.Drawing.Size(280, 75);
            this.ucTopTeaser1.TabIndex = 110;
            // 
            // ucRT
            // 
            this.ucRT.BackColor = System.Drawing.Color.White;
            this.ucRT.Location = new System.Drawing.Point(14, 449);
            this.ucRT.Name = "ucRT";
            this.ucRT.Size = new System.Drawing.Size(771, 210);
            this.ucRT.TabIndex = 109;
            // 
            // ucOverallHost1
            // 
            this.ucOverallHost1.BackColor = System.Drawing.Color.White;
            this.ucOverallHost1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ucOverallHost1.Location = new System.Drawing.Point(801, 158);
            this.ucOverallHost1.Name = "ucOverallHost1";
            this.ucOverallHost1.Size = new System.Drawing.Size(192, 528);
            this.ucOverallHost1.TabIndex = 105;
            // 
            // ucBNStrip1
            // 
            this.ucBNStrip1.BackColor = System.Drawing.Color.White;
            this.ucBNStrip1.Location = new System.Drawing.Point(14, 158);
            this.ucBNStrip1.Name = "ucBNStrip1";
            this.ucBNStrip1.Size = new System.Drawing.Size(771, 275);
            this.ucBNStrip1.TabIndex = 100;
            // 
            // mainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1008, 702);
            this.Controls.Add(this.virtualEnvironmentPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resourceManager.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(20, 20);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TorvaRa StorageVIEW";
            this.Deactivate += new System.EventHandler(this.mainForm_Deactivate);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.Shown += new System.EventHandler(this.mainForm_Shown);
            this.Activated += new System.EventHandler(this.mainForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.mainForm_FormClosed);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.contextMenuTrayIcon.ResumeLayout(false);
            this.virtualEnvironmentPanel.ResumeLayout(false);
            this.virtualEnvironmentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMFT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSupport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion singleton
    }
}
