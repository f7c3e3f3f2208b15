/*
 * Collects shared pixel sizes, limits, colors and composite format strings in one class, so they
 * can be read by name without creating an instance. Each template is a .NET format pattern whose
 * {0}, {1} placeholders are filled by position.
 */
using System;
using System.Drawing;

namespace StorageView
{
    public class Consts
    {
        public const int DateWidth = 25;
        public const int DateHeight = 60;
        public const int MaxRows = 5;

        public const int StateWidth = 25;
        public const int StateHeight = 25;
        public const int StateShift = 45;

        public const int VmCount = 5;
        public const int ComboHeight = 23;
        public const int TimeRange = 30;

        /// <summary>
        /// FromArgb with three arguments sets red, green and blue, so each of these colors is fully
        /// opaque (alpha 255).
        /// </summary>
        public static readonly Color perfAlarmColor = Color.FromArgb(243, 28, 46);
        public static readonly Color wasteAlarmColor = Color.FromArgb(230, 106, 13);
        public static readonly Color okColor = Color.FromArgb(0, 128, 2);

        /// <summary>
        /// Each template takes two arguments; formatting perfAlarmTemplate with "Disks" and "are"
        /// gives "Disks are Causing Performance Problems".
        /// </summary>
        public const string perfAlarmTemplate = "{0} {1} Causing Performance Problems";
        public const string wasteAlarmTemplate = "{0} {1} Being Wasted";
        public const string okTemplate = "{0} {1} Configured Properly";

        public const string isVerb = "is";
        public const string areVerb = "are";

        public const string StorageLabel = "Storage Resources";
        public const string DiskIOLabel = "Disk I/O";
        public const string MemLabel = "Memory";
        public const string CPULabel = "CPU";
        public const string NetworkLabel = "Network";
        /// <summary>
        /// Formatting cpuUsageTemplate with 40 and 4 yields "- Utilizing 40% of the 4 vCPUs
        /// Allocated".
        /// </summary>
        public const string cpuUsageTemplate = "- Utilizing {0}% of the {1} vCPUs Allocated";
        public const string memUsageTemplate = "- Utilizing {0}% of the {1} Allocation";
        public const string diskIOUsageTemplate = "- Average Latency is {0} ms";
        /// <summary>
        /// These two are static fields rather than const, so code can reassign them at run time,
        /// and readers see the current value instead of one fixed at compile time.
        /// </summary>
        public static string PERFORMANCE_PROBLEMS_URL = "http://www.product-site.example/storageviewca";
        public static string AVAILABLE_CAPACITY_URL = "http://www.product-site.example/storageviewop";

        //status stuff

        public const string ValOf = "{0}{1}";
        public const int StatusHeight = 40;
        public const int maxStatusControls = 4;

        public const string poweredOff = " - Powered Off";

        public const int MostBusyNumber = 5;

        public const string na = "N/A";

        public const string affectedFormat = "{0}/{1}";

        /// <summary>
        /// The plural templates take a count for {0}; the singular forms are separate fixed
        /// strings, so the caller chooses between them. Formatting overallVMPerf with 3 gives
        /// "Performance of 3 VMs is being Adversely Impacted".
        /// </summary>
        public const string overallVMPerf = "Performance of {0} VMs is being Adversely Impacted";
        public const string overallVMWarn = "{0} VMs may be Experiencing Issues";
        public const string overallVMPerf1 = "Performance of 1 VM is being Adversely Impacted";
        public const string overallVMWarn1 = "1 VM may be Experiencing Issues";

        public const string overallLinkPerf = "Performance Problems on {0} Links";
        public const string overallLinkWarn = "Potential Performance Issues with {0} Links";
        public const string overallLinkPerf1 = "Performance Problems on 1 Link";
        public const string overallLinkWarn1 = "Potential Performance Issues with 1 Link";

        public const string traceFormat = "{0}: {1}";
        public const string traceErrorFormat = "{0}: {1} - {2}";

        public const string namekbpsFormat = "{0}: {1}";

        /// <summary>
        /// The newline puts the two arguments on separate lines of the tooltip text.
        /// </summary>
        public const string tooltipFormat = "{0}\n{1}";

        public const int iconShift = 3;
        public const int barIconWidth = 16;
        public const int barTextShift = 16;

        public const int maxVMNameLength = 18;
        /// <summary>
        /// Formatting with "web01" yields "web01...".
        /// </summary>
        public const string cutVMTemplate = "{0}...";

        public const int arrowWidth = 25;
        public const int arrowHeight = 138;

        public const int selPenWidth = 2;

        public const int forceWidth = 1014;
        public const int forceHeight = 734;

        public const string affectedTemplate = "Affected VMs for the {0} to {1} Link";

        /// <summary>
        /// Lower-case status words, compared or shown as they stand.
        /// </summary>
        public const string collecting = "collecting";
        public const string ready = "ready";
        public const string error = "error";

    }
}
