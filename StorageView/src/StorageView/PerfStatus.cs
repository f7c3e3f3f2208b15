/*
 * Classifies links by latency against a warning and an alarm threshold, and counts the links and
 * attached VMs in each band. CheckStates writes each link's LinkState in place. It returns a
 * PerfPair: one PerfStatus over all links, and one with the counts of the first entries of an
 * exclusion list subtracted. GetMostBusy sorts the passed list in place with LinkComparer and
 * returns its first six entries. PerfStatus holds the counts, with -1 in every field meaning
 * nothing was counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace StorageView
{
    /// <summary>
    /// Pairs the counts over every link (All) with the counts left after excluded links are removed
    /// (Other).
    /// </summary>
    public class PerfPair {
        public PerfStatus All { get; private set; }
        public PerfStatus Other { get; private set; }
        public PerfPair(PerfStatus all, PerfStatus other) {
            this.All = all;
            this.Other = other;
        }
    }

    /// <summary>
    /// Counts from one CheckStates pass, going by the constructor order there: PerfLinks and
    /// PerfVMs hold alarm-band counts, WarnLinks and WarnVMs hold warning-band counts, and each VM
    /// count adds up the Id2VMs entries of the links in that band.
    /// </summary>
    public class PerfStatus
    {
        public int PerfLinks { get; private set; }
        public int WarnLinks { get; private set; }
        public int PerfVMs { get; private set; }
        public int WarnVMs { get; private set; }
        public int TotalLinks { get; private set; }

        public PerfStatus(int perfLinks, int warnLinks, int perfVMs, int warnVMs, int totalLinks)
        {
            this.PerfLinks = perfLinks;
            this.WarnLinks = warnLinks;
            this.PerfVMs = perfVMs;
            this.WarnVMs = warnVMs;
            this.TotalLinks = totalLinks;
        }

        /// <summary>
        /// Marks the status as empty: a TotalLinks of -1 makes noData return true, and this is what
        /// CheckStates returns for a null list.
        /// </summary>
        public PerfStatus() {
            this.PerfLinks = -1;
            this.WarnLinks = -1;
            this.PerfVMs = -1;
            this.WarnVMs = -1;
            this.TotalLinks = -1;
        }

        /// <summary>
        /// True both for the -1 empty marker and when a list of zero links was checked.
        /// </summary>
        public bool noData() {
            return TotalLinks <= 0;
        }
    }

    /// <summary>
    /// analyze links and give performance status
    /// </summary>
    public static class Analyzer
    {
        /// <summary>
        /// get six links with highest latency
        /// </summary>
        /// <param name="links">source links</param>
        /// <returns>six links with highest latency</returns>
        public static List<Link> GetMostBusy(List<Link> links)
        {
            // A null list gives null rather than an empty list.
            if (links == null)
            {
                return null;
            }

            // use comparer here
            links.Sort(new LinkComparer());
            // The sort reorders the caller's own list, and GetRange returns a new list of at most
            // the first six, so a list of four links returns all four.
            return links.GetRange(0, Math.Min(6, links.Count));
        }

        /// <summary>
        /// check performance status and 
        /// label link as exclude from red/warn list
        /// </summary>
        public static PerfPair CheckStates(List<Link> links, double warn, double alarm, List<Link> excludes)
        {
            // check states
            // count links status and VMs status
            int redLinks = 0;
            int yellowLinks = 0;
            int redVMs = 0;
            int yellowVMs = 0;
            // A null list yields two empty PerfStatus objects, so noData is true on both halves of
            // the pair.
            if (links == null)
            {
                return new PerfPair(new PerfStatus(), new PerfStatus());
            }

            foreach (Link ul in links)
            {
                // Alarm is tested before warn, so a latency reaching both lands in the alarm band:
                // with warn 50 and alarm 70, 65 becomes WARNING, 70 becomes ALARM, and anything
                // below 50 is reset to NORMAL.
                if (ul.LinkLatency >= alarm)
                {
                    ul.LinkState = LinkStates.ALARM;
                    redLinks++;
                    // VMs are added per link, so a VM listed under two alarm links is counted
                    // twice.
                    redVMs += ul.Id2VMs.Count;
                }
                else if (ul.LinkLatency >= warn)
                {
                    ul.LinkState = LinkStates.WARNING;
                    yellowLinks++;
                    yellowVMs += ul.Id2VMs.Count;
                }
                else
                {
                    ul.LinkState = LinkStates.NORMAL;
                }
            }
            // Captured before any exclusions are subtracted, so All covers every link in the list.
            var totalStatus = new PerfStatus(redLinks, yellowLinks, redVMs, yellowVMs, links.Count);
            // exclude exact links from calculations
            if (excludes != null)
            {
                int excludeRed = 0;
                int excludeYellow = 0;
                int excludeRedVMs = 0;
                int excludeYellowVMs = 0;
                // Only the first Consts.MostBusyNumber entries are examined; null entries and
                // NORMAL links subtract nothing.
                for (int i = 0; i < Math.Min(excludes.Count, Consts.MostBusyNumber); i++)
                {
                    Link ul = excludes[i];
                    if (ul != null)
                    {
                        // This reads the state the excluded link already carries, which the loop
                        // above sets for links that are in the list.
                        if (ul.LinkState == LinkStates.ALARM)
                        {
                            excludeRed++;
                            excludeRedVMs += ul.Id2VMs.Count;
                        }
                        else if (ul.LinkState == LinkStates.WARNING)
                        {
                            excludeYellow++;
                            excludeYellowVMs += ul.Id2VMs.Count;
                        }
                    }
                }

                redLinks -= excludeRed;
                yellowLinks -= excludeYellow;
                redVMs -= excludeRedVMs;
                yellowVMs -= excludeYellowVMs;
            }
            // TotalLinks stays the full list count, even though excluded alarm and warning links
            // were removed from the other fields.
            var otherStatus = new PerfStatus(redLinks, yellowLinks, redVMs, yellowVMs, links.Count);
            return new PerfPair(totalStatus, otherStatus);
        }

        /// <summary>
        /// links sorter
        /// </summary>
        private class LinkComparer : IComparer<Link>
        {
            /// <summary>
            /// The result is negated, so a higher rounded latency sorts earlier: for 12.6 against
            /// 9.2 the values round to 13 and 9, the sign of 4 is 1, and negated it is -1, so x
            /// comes first.
            /// </summary>
            public int Compare(Link x, Link y)
            {
                if (x == null && y == null)
                {
                    return 0;
                }
                else if (x == null)
                {
                    return -1;
                }
                else if (y == null)
                {
                    return 1;
                }
                // Sorts by latency rounded to whole milliseconds, highest first, so 10.4 and 10.0
                // count as equal. Nulls sort ahead of real links.
                return -Math.Sign(Math.Round(x.LinkLatency) - Math.Round(y.LinkLatency));
            }
        }
    }

}
