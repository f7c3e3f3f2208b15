/*
 * Tests how the status window's data state copies collector snapshots into StorageData, and how
 * Analyzer ranks and rates host–datastore links. The class derives from DataFolder, so the
 * configuration each test saves sits in the program's own folder and is removed afterwards.
 * fillFromStorageViewData compares each snapshot's server and user against that saved
 * configuration. Snapshots reuse one state object, so each call depends on the timestamp of the
 * data kept from the calls before it.
 */
using System.Collections.Generic;
using System.Linq;
using StorageViewCommon;
using Xunit;

namespace StorageView.Tests
{
    public class StatusDataTests : DataFolder
    {
        /// <summary>
        /// Builds a ready snapshot with one host–datastore pair holding one VM; only the server,
        /// user, timestamp and pair latency vary.
        /// </summary>
        private static StorageViewData Snapshot(string esx, string user, long time, double latency)
        {
            return new StorageViewData
            {
                state = "ready", esx = esx, loginName = user, utcTimestamp = time,
                hostDatastores = new[] { new HostDatastore
                {
                    // Both StorageViewCommon and StorageView define Host and Datastore, so each
                    // use is written out with its namespace.
                    host = new StorageViewCommon.Host { uuid = "host-10", name = "esx01" },
                    datastore = new StorageViewCommon.Datastore { uuid = "ds-1", name = "vmfs-1" },
                    latency = latency,
                    vms = new[] { new VirtualMachine { uuid = "vm-1", name = "web01", throughput = 1500 } }
                } }
            };
        }

        [Fact]
        public void OlderSnapshotsAreSkippedUnlessForced()
        {
            // The saved address uses http and no path, yet the snapshot's https …/sdk address is
            // accepted, and Esx becomes just the host name.
            SaveConfig("http://vc.lab.local/", "administrator");
            var state = new mainForm.VmDataState();
            var data = new StorageData();
            state.fillFromStorageViewData(Snapshot("https://vc.lab.local/sdk", "administrator", 100, 30), data, false);
            Assert.Equal("vc.lab.local", data.Esx);
            Assert.Equal(100, data.dataTimeStamp);

            // Timestamp 90 is older than 100 and 100 is equal; both are skipped, so the latency
            // stays 30. Only a strictly newer snapshot replaces the data.
            state.fillFromStorageViewData(Snapshot("https://vc.lab.local/sdk", "administrator", 90, 12), data, false);
            state.fillFromStorageViewData(Snapshot("https://vc.lab.local/sdk", "administrator", 100, 12), data, false);
            Assert.Equal(30, data.Links.Single().LinkLatency);

            // The last argument forces the older snapshot in, replacing both the latency and the
            // VM list.
            state.fillFromStorageViewData(Snapshot("https://vc.lab.local/sdk", "administrator", 90, 12), data, true);
            Assert.Equal(12, data.Links.Single().LinkLatency);
            Assert.Equal("web01", data.Links.Single().Id2VMs["vm-1"].Name);
        }

        [Fact]
        public void AnotherServerOrUserOrNoPairsClearsTheData()
        {
            SaveConfig("http://vc.lab.local/", "administrator");
            var state = new mainForm.VmDataState();
            // The three cases are a different server, a different user, and a snapshot with no
            // host–datastore pairs at all.
            foreach (StorageViewData other in new[] {
                Snapshot("https://vc2.lab.local/sdk", "administrator", 200, 5),
                Snapshot("https://vc.lab.local/sdk", "root", 200, 5),
                new StorageViewData { state = "ready", esx = "https://vc.lab.local/sdk", loginName = "administrator", utcTimestamp = 200 } })
            {
                var data = new StorageData();
                // Each case starts from accepted data, so clearing it can be seen.
                state.fillFromStorageViewData(Snapshot("https://vc.lab.local/sdk", "administrator", 100, 30), data, false);
                state.fillFromStorageViewData(other, data, false);
                Assert.Empty(data.Links);
                Assert.Empty(data.Id2host);
                Assert.Empty(data.Id2ds);
                // The timestamp is reset as well, so any later snapshot counts as newer.
                Assert.Equal(0, data.dataTimeStamp);
            }
        }

        /// <summary>
        /// Uses the id as both name and id of the host and datastore; the VMs are keyed id0, id1
        /// and so on.
        /// </summary>
        private static Link NewLink(string id, double latency, int vms)
        {
            var link = new Link(new StorageView.Host(id, id), new StorageView.Datastore(id, id)) { LinkLatency = latency };
            for (int i = 0; i < vms; i++) link.Id2VMs.Add(id + i, new Vm(id + i, id + i));
            return link;
        }

        [Fact]
        public void MostBusyTakesTheSixHighestLatencies()
        {
            // A null list gives null, not an empty list.
            Assert.Null(Analyzer.GetMostBusy(null));
            var links = new[] { 3.0, 40, 12, 27, 8, 19, 33, 1 }.Select((l, i) => NewLink("l" + i, l, 1)).ToList();
            // Of eight links, the six highest latencies come back in descending order, dropping 3
            // and 1.
            Assert.Equal(new[] { 40.0, 33, 27, 19, 12, 8 }, Analyzer.GetMostBusy(links).Select(l => l.LinkLatency));
            // With fewer than six links all of them are returned.
            Assert.Equal(2, Analyzer.GetMostBusy(links.Take(2).ToList()).Count);
        }

        [Fact]
        public void CheckStatesRatesLinksAndLeavesOutTheFirstFiveExcluded()
        {
            Assert.True(Analyzer.CheckStates(null, 15, 25, null).All.noData());

            var links = new List<Link> { NewLink("a", 30, 2), NewLink("b", 25, 3), NewLink("c", 20, 4), NewLink("d", 15, 1), NewLink("e", 14.9, 7), NewLink("f", 50, 5) };
            // Warning level is 15 and alarm level is 25. The null in the exclude list takes one of
            // the first five places, so b is fifth and f sixth.
            PerfPair pair = Analyzer.CheckStates(links, 15, 25, new List<Link> { links[0], links[2], links[4], null, links[1], links[5] });
            // A latency equal to a level reaches it: a 30 and b 25 are alarms, c 20 and d 15 are
            // warnings, e 14.9 is normal and f 50 is an alarm.
            Assert.Equal(new[] { LinkStates.ALARM, LinkStates.ALARM, LinkStates.WARNING, LinkStates.WARNING, LinkStates.NORMAL, LinkStates.ALARM },
                links.Select(l => l.LinkState).ToArray());
            // For All: alarm links a, b and f give 3, with 2+3+5 = 10 VMs; warning links c and d
            // give 2, with 4+1 = 5 VMs; 6 links in total.
            Assert.Equal(new[] { 3, 2, 10, 5, 6 }, new[] { pair.All.PerfLinks, pair.All.WarnLinks, pair.All.PerfVMs, pair.All.WarnVMs, pair.All.TotalLinks });
            // a, b and c are left out; f is the sixth exclude and still counts.
            Assert.Equal(new[] { 1, 1, 5, 1, 6 }, new[] { pair.Other.PerfLinks, pair.Other.WarnLinks, pair.Other.PerfVMs, pair.Other.WarnVMs, pair.Other.TotalLinks });

            // A warning level above the alarm level leaves no link in warning.
            pair = Analyzer.CheckStates(links, 40, 25, null);
            // c at 20 and d at 15 are now below the 40 warning level, and every link at 25 or more
            // is an alarm, so none is left between.
            Assert.Equal(0, pair.All.WarnLinks);
        }
    }
}
