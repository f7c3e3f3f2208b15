using System;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;

namespace StorageViewCommon {
  /// <summary>
  /// Helper class providing methods for reading collected StorageView data.
  /// </summary>
  public class StorageViewStorage {

    public delegate void PatchStorageViewData(StorageViewData data, object customData);

    /// <summary>
    /// Gets the default collected data file name.
    /// </summary>
    /// <returns>default collected data file name</returns>
    public static string getDefaultDataFileName() {
      return Path.Combine(StorageViewConfig.getDefaultConfigFileDir(), "StorageView.dat");
    }

    /// <summary>
    /// Loads the default collected data file.
    /// </summary>
    /// <returns>collected data</returns>
    public static StorageViewData loadData() {
      return loadDataFrom(getDefaultDataFileName());
    }

    /// <summary>
    /// Loads the collected data file.
    /// </summary>
    /// <returns>collected data</returns>
    public static StorageViewData loadDataFrom(string fileName) {
      return loadData(fileName);
    }

    /// <summary>
    /// Loads the data in a file with a given name.
    /// </summary>
    /// <param name="fileName">filename to load collected data from</param>
    /// <returns>collected data</returns>
    private static StorageViewData loadData(string fileName) {
      StorageViewData theData = null;
      try {
        if (File.Exists(fileName)) {
          XmlSerializer storageSerializer = new XmlSerializer(typeof(StorageViewData));
          FileStream statsFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
          StreamReader reader = new StreamReader(statsFile, System.Text.Encoding.UTF8);
          try {
            theData = (StorageViewData)storageSerializer.Deserialize(reader);
          } finally {
            reader.Close();
          }
        }
      } catch (Exception e) {
        Trace.WriteLine(String.Format("File read error: {0}", e.Message));
      }
      return theData;
    }
  }
}
