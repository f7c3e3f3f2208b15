using System;
using System.IO;
using System.Reflection;
using StorageViewCommon;
using Xunit;

// The program keeps its configuration and data file in one fixed folder, so tests that use it run
// one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StorageView.Tests
{
    /// <summary>
    /// Sets aside the configuration and data file of the program's data folder for a test and puts
    /// them back after it.
    /// </summary>
    public abstract class DataFolder : IDisposable
    {
        private static readonly string[] files = { StorageViewConfig.getDefaultConfigFileName(), StorageViewStorage.getDefaultDataFileName() };

        protected DataFolder()
        {
            Directory.CreateDirectory(StorageViewConfig.getDefaultConfigFileDir());
            foreach (string f in files)
            {
                if (File.Exists(f)) File.Copy(f, f + ".testsaved", true);
                File.Delete(f);
            }
        }

        public void Dispose()
        {
            foreach (string f in files)
            {
                File.Delete(f);
                if (File.Exists(f + ".testsaved")) File.Move(f + ".testsaved", f);
            }
        }

        protected static void SaveConfig(string address, string user)
        {
            ConfigOptions config = new ConfigOptions();
            config.urlAdress = address;
            config.userName = user;
            config.password = ConfigOptions.encryptString("vmware");
            config.minUtilization = "15";
            config.maxUtilization = "25";
            config.collectionPeriod = "1800000";
            config.lastReportDate = DateTime.Now.DayOfYear.ToString();
            StorageViewConfig.saveConfig(config);
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }
    }
}
