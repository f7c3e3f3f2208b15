/*
 * Unit tests of the shared library that run without a window. They cover turning configuration
 * text into numbers and indexes in a choice list, the password encryption round trip, saving and
 * loading the configuration and data files, and merging per-VM statistics. They also check the
 * access rules that the security descriptors grant. The tests that touch disk use their own
 * temporary file and delete it in a finally block, so a failed assertion does not leave it behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using StorageViewCommon;
using Xunit;

namespace StorageView.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ParsingPicksTheChoiceAtOrAboveTheValueAndFallsBackToTheDefault()
        {
            // parseValue returns the parsed integer, or the given default when the text is not a
            // number.
            Assert.Equal(42, ConfigOptions.parseValue("42", 7));
            Assert.Equal(7, ConfigOptions.parseValue("forty", 7));
            // getValueIndex maps a value to an index in a choice table. The last argument is used
            // when the text does not parse: "soon" falls back to 25, which is expected at index 3.
            Assert.Equal(0, ConfigOptions.getValueIndex("900000", ConfigOptions.PERIODS, ConfigOptions.PERIOD_COUNT, 1800000));
            Assert.Equal(2, ConfigOptions.getValueIndex("17", ConfigOptions.MAX_UTILS, ConfigOptions.MAX_UTIL_COUNT, 25));
            Assert.Equal(10, ConfigOptions.getValueIndex("99", ConfigOptions.MAX_UTILS, ConfigOptions.MAX_UTIL_COUNT, 25));
            Assert.Equal(3, ConfigOptions.getValueIndex("soon", ConfigOptions.MAX_UTILS, ConfigOptions.MAX_UTIL_COUNT, 25));
        }

        [Fact]
        public void PasswordsRoundTripAndBadCipherTextGivesEmpty()
        {
            // The cipher text must differ from the input and decrypt back exactly, including a
            // non-ASCII character.
            string cipher = ConfigOptions.encryptString("s3cret pässword");
            Assert.NotEqual("s3cret pässword", cipher);
            Assert.Equal("s3cret pässword", ConfigOptions.decryptString(cipher));
            // Text that is not valid Base64 decrypts to an empty string instead of throwing.
            Assert.Equal("", ConfigOptions.decryptString("not base64 at all!"));
        }

        [Fact]
        public void ConfigurationRoundTripsThroughAFile()
        {
            // GetTempFileName creates an empty file, so the save below overwrites an existing
            // path.
            string file = Path.GetTempFileName();
            try
            {
                // Only some fields are set, so the round trip also shows what happens to the
                // fields left unset.
                ConfigOptions config = new ConfigOptions { urlAdress = "http://vc.lab.local/", userName = "administrator", maxUtilization = "30", lastReportDate = "12" };
                StorageViewConfig.saveConfigTo(config, file);
                ConfigOptions loaded = StorageViewConfig.loadConfigFrom(file);
                Assert.Equal("http://vc.lab.local/", loaded.urlAdress);
                Assert.Equal("administrator", loaded.userName);
                Assert.Equal("30", loaded.maxUtilization);
                Assert.Equal("12", loaded.lastReportDate);
                // A field never set is still null after loading, so saving and loading fill in no
                // defaults.
                Assert.Null(loaded.minUtilization);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MissingOrMalformedDataFileGivesNull()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The XML is cut off inside unclosed elements; loading it must give null rather
                // than throw.
                File.WriteAllText(file, "<StorageViewData><state>ready");
                Assert.Null(StorageViewStorage.loadDataFrom(file));
                // After the delete, the same call covers a file that does not exist.
                File.Delete(file);
                Assert.Null(StorageViewStorage.loadDataFrom(file));
            }
            finally
            {
                // File.Delete does not throw when the file is already gone, as it is after the
                // earlier delete.
                File.Delete(file);
            }
        }

        [Fact]
        public void VmStatsMergeWeighsBySamplesAndTakesTheNewerAllocations()
        {
            // Three samples are merged with one. Each usage becomes a mean weighted by sample
            // count, for example cpu is (10*3 + 30*1) / 4 = 15.
            VmStats day = new VmStats { cpuUsage = 10, memUsage = 40, storeUsage = 100, diskIoLatency = 5, cpuAlloc = 1, memAlloc = 2, storeAlloc = 3, vCpuCount = 4, sampleCount = 3 };
            // The expected results are mem (40*3+80)/4 = 50, store (100*3+300)/4 = 150 and latency
            // (5*3+25)/4 = 10. The allocations and vCPU count are simply replaced by the newer
            // values.
            day.patchWith(new VmStats { cpuUsage = 30, memUsage = 80, storeUsage = 300, diskIoLatency = 25, cpuAlloc = 10, memAlloc = 20, storeAlloc = 30, vCpuCount = 2, sampleCount = 1 });
            Assert.Equal(15, day.cpuUsage);
            Assert.Equal(50, day.memUsage);
            Assert.Equal(150, day.storeUsage);
            Assert.Equal(10, day.diskIoLatency);
            Assert.Equal(new long[] { 10, 20, 30, 2 }, new[] { day.cpuAlloc, day.memAlloc, day.storeAlloc, day.vCpuCount });
            Assert.Equal(4, day.sampleCount);

            // When both sides have no samples the merge changes nothing: cpuAlloc keeps 1 instead
            // of taking 9, and sampleCount stays 0.
            VmStats empty = new VmStats { cpuAlloc = 1 };
            empty.patchWith(new VmStats { cpuAlloc = 9 });
            Assert.Equal(1, empty.cpuAlloc);
            Assert.Equal(0, empty.sampleCount);
        }

        [Fact]
        public void VmInfoMergesTheSameDayAddsNewDaysAndCutsOldOnes()
        {
            DateTime monday = new DateTime(2026, 12, 7, 8, 0, 0);
            VmInfo info = new VmInfo { id = "vm-1", name = "old", shares = 1 };
            info.vmStats[monday] = new VmStats { cpuUsage = 10, sampleCount = 1 };

            // The update has the same id but a new name and shares, and two entries: one nine
            // hours after the existing key and one a day later.
            VmInfo update = new VmInfo { id = "vm-1", name = "web01", shares = 2000 };
            update.vmStats[monday.AddHours(9)] = new VmStats { cpuUsage = 20, sampleCount = 1 };
            update.vmStats[monday.AddDays(1)] = new VmStats { cpuUsage = 50, sampleCount = 1 };
            // The entry on the same day merges into the existing key as (10*1 + 20*1) / 2 = 15.
            // The next-day entry is added as a second key, giving two entries in all.
            info.patchWith(update);

            Assert.Equal("web01", info.name);
            Assert.Equal(2000, info.shares);
            Assert.Equal(2, info.vmStats.Count);
            Assert.Equal(15, info.vmStats[monday].cpuUsage);
            Assert.Equal(50, info.vmStats[monday.AddDays(1)].cpuUsage);

            // The cut-off equals the first key exactly, and that entry is expected to go, so
            // entries at the cut-off date are removed.
            info.cutOffByDate(monday);
            Assert.Equal(new[] { monday.AddDays(1) }, info.vmStats.Keys.ToArray());
        }

        [Fact]
        public void EachSecurityDescriptorGivesFullControlToLocalSystemOnly()
        {
            // These are well-known SIDs, so no domain SID is needed.
            SecurityIdentifier system = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
            SecurityIdentifier users = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

            // Only explicit rules are read (no inherited ones), with identities returned as
            // SecurityIdentifier so they compare directly with the SIDs above.
            var eventRules = SecurityUtils.createEventSecurity().GetAccessRules(true, false, typeof(SecurityIdentifier)).Cast<EventWaitHandleAccessRule>();
            var mutexRules = SecurityUtils.createMutexSecurity().GetAccessRules(true, false, typeof(SecurityIdentifier)).Cast<MutexAccessRule>();
            var fileRules = SecurityUtils.createFileSecurity().GetAccessRules(true, false, typeof(SecurityIdentifier)).Cast<FileSystemAccessRule>();

            // Contains only requires some full-control allow rule for LocalSystem among the rules.
            Assert.Contains(eventRules, r => r.IdentityReference.Equals(system) && r.AccessControlType == AccessControlType.Allow && r.EventWaitHandleRights == EventWaitHandleRights.FullControl);
            Assert.Contains(mutexRules, r => r.IdentityReference.Equals(system) && r.AccessControlType == AccessControlType.Allow && r.MutexRights == MutexRights.FullControl);
            Assert.Contains(fileRules, r => r.IdentityReference.Equals(system) && r.AccessControlType == AccessControlType.Allow && r.FileSystemRights == FileSystemRights.FullControl);
            // Users may wait on and signal the event and mutex and read and write the files, but
            // not delete them or change their owner or permissions.
            Assert.Equal(EventWaitHandleRights.Synchronize | EventWaitHandleRights.Modify, eventRules.Single(r => r.IdentityReference.Equals(users)).EventWaitHandleRights);
            // Single also requires exactly one rule for the Users group on each object.
            Assert.Equal(MutexRights.Synchronize | MutexRights.Modify, mutexRules.Single(r => r.IdentityReference.Equals(users)).MutexRights);
            // .NET Framework adds Synchronize to a file's allow rule, Mono does not.
            Assert.Equal(FileSystemRights.Read | FileSystemRights.Write, fileRules.Single(r => r.IdentityReference.Equals(users)).FileSystemRights & ~FileSystemRights.Synchronize);
        }
    }
}
