/*
 * Shared helpers for the StorageView Windows Forms code. They cover a fixed map from link states
 * to status images, timestamped trace logging, and the formatting of rates, counts and VM names
 * for labels. They also map VM view states to colors and text templates, restart a named Windows
 * service when it is neither running nor starting, and detect another running copy of the same
 * executable. The only state is the image map, which is built once when the class is initialized,
 * so the helpers need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;

namespace StorageView
{
    public static class Utils
    {
        /// <summary>
        /// Each image is rebuilt from a resource through a GDI bitmap handle; a lookup with a state
        /// that has no entry throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<LinkStates, System.Drawing.Image>
            state2Image = new Dictionary<LinkStates, Image>
                   {
                       {
                           LinkStates.NORMAL, 
                           Bitmap.FromHbitmap(StorageView.resources.state_ok.GetHbitmap())
                       },

                        {
                           LinkStates.ALARM,
                           Bitmap.FromHbitmap(StorageView.resources.perf_alarm.GetHbitmap())
                       },

                          {
                           LinkStates.WARNING,
                           Bitmap.FromHbitmap(StorageView.resources.waste_alarm.GetHbitmap())
                       }
               
                   };

        //trace writing methods
        public static void LogInfo(string info)
        {
            // The timestamp is local time in the current culture's default format; the layout
            // comes from the Consts format string.
            System.Diagnostics.Trace.WriteLine(string.Format(Consts.traceFormat, System.DateTime.Now.ToString(), info));
        }

        public static void LogError(string info, System.Exception exc)
        {
            // Only the exception message is written, not the stack trace; a null exception throws
            // NullReferenceException here.
            System.Diagnostics.Trace.WriteLine(string.Format(Consts.traceErrorFormat, System.DateTime.Now.ToString(), info, exc.Message));
        }

        /// <summary>
        /// Scales down by powers of 1000 and truncates toward zero: 1,500,000 kbps gives 1 Gbps,
        /// 999 stays 999 Kbps, and negative values fall through unchanged as Kbps.
        /// </summary>
        public static string GetBpsStringFromKbps(long kbps)
        {
            if (kbps >= 1e9)
                return string.Format(Consts.ValOf, (long)(kbps / 1e9), "Tbps");
            if (kbps >= 1e6)
                return string.Format(Consts.ValOf, (long)(kbps / 1e6), "Gbps");
            if (kbps >= 1000d)
                return string.Format(Consts.ValOf, (long)(kbps / 1000d), "Mbps");
            return string.Format(Consts.ValOf, kbps, "Kbps");
        }

        public static Color GetLabelColor(VmStorageViewState state)
        {
            // Any state other than the two alarms, including an undefined enum value, falls back
            // to the ok color.
            switch (state)
            {
                case VmStorageViewState.PerfAlarm:
                    return Consts.perfAlarmColor;

                case VmStorageViewState.WasteAlarm:
                    return Consts.wasteAlarmColor;

                default:
                    return Consts.okColor;
            }
        }

        public static string GetStateTemplate(VmStorageViewState state)
        {
            // Uses the same fallback rule as GetLabelColor, so label color and text always agree
            // for a given state.
            switch (state)
            {
                case VmStorageViewState.PerfAlarm:
                    return Consts.perfAlarmTemplate;

                case VmStorageViewState.WasteAlarm:
                    return Consts.wasteAlarmTemplate;

                default:
                    return Consts.okTemplate;
            }
        }

        public static void CheckService()
        {
            LogInfo("Checking service...");
            // Only the first service whose name matches exactly is handled; if none matches,
            // nothing happens.
            ServiceController[] controllers = ServiceController.GetServices();
            foreach (var sc in controllers)
            {
                if (sc.ServiceName == "StorageViewSvc.exe")
                {
                    // Stopped, paused or stopping services get Start; an InvalidOperationException
                    // from Start is not caught and reaches the caller.
                    if (!(sc.Status == ServiceControllerStatus.StartPending || sc.Status == ServiceControllerStatus.Running))
                    {
                        //service is down. Launch it again
                        sc.Start();
                    }
                    break;
                }
            }
        }

        public static string GetOverallText(int quantity, string txt, string txt1)
        {
            // A count of one uses txt1 unchanged; others fill txt's placeholder, with 0 giving "0"
            // and any negative count, such as -1, giving Consts.na.
            if (quantity == 1)
                return txt1;
            else
                return string.Format(txt, quantity >= 0 ? quantity.ToString() : Consts.na);
        }

        public static string CheckLabelVmName(string srcName)
        {
            // A name longer than the limit is cut to its first maxVMNameLength characters and
            // wrapped in the cut template; null and short names are returned as is.
            if (srcName != null)
                if (srcName.Length > Consts.maxVMNameLength)
                    return string.Format(Consts.cutVMTemplate, srcName.Substring(0, Consts.maxVMNameLength));
            return srcName;
        }

        /// <summary>
        /// Checks process
        /// </summary>
        /// <returns></returns>
        public static bool AlreadyRunning()
        {
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            //get the list of all processes by that name
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
            // With fewer than two matches only the current process exists, so no module check is
            // needed.
            if (processes == null)
                return false;
            //if there is more than one process...
            if (processes.Length < 2)
                return false;

            //check the modules of the processes to see if they are the same image as the current process
            foreach (System.Diagnostics.Process process in processes)
            {
                // Only the file name is compared, not the full path, so the same executable
                // started from another folder also counts. A process whose MainModule can't be
                // read, for example one of another user, is skipped.
                if (process.Id != currentProcess.Id)
                {
                    try
                    {
                        if (System.IO.Path.GetFileName(process.MainModule.FileName)
                               == System.IO.Path.GetFileName(currentProcess.MainModule.FileName))
                            return true;
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
            }
            // Reached when no other same-named process has a matching file name or all of them
            // were unreadable.
            return false;
        }
    }
}
