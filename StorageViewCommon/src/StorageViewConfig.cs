using System;
using System.IO;
using System.Xml.Serialization;

namespace StorageViewCommon {
  /// <summary>
  /// Helper class providing methods for StorageView configuration handling.
  /// </summary>
  public class StorageViewConfig {

    /// <summary>
    /// Gets the default folder for storage and configuration files.
    /// </summary>
    /// <returns>default folder</returns>
    public static string getDefaultConfigFileDir() {
      return Path.Combine(Path.Combine(
          Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorvaRa"),
          "StorageVIEW");
    }

    /// <summary>
    /// Gets the default configuration file name.
    /// </summary>
    /// <returns>default configuration file name</returns>
    public static string getDefaultConfigFileName() {
      return Path.Combine(getDefaultConfigFileDir(), "StorageViewConfig.xml");
    }

    /// <summary>
    /// Gets the default log file name.
    /// </summary>
    /// <returns>default log file name</returns>
    public static string getDefaultLogFileName() {
      return Path.Combine(getDefaultConfigFileDir(), "StorageView.log");
    }

    /// <summary>
    /// Load the configuration from the default folder.
    /// </summary>
    /// <returns>configuration</returns>
    public static ConfigOptions loadConfig() {
      return loadConfigFrom(getDefaultConfigFileName());
    }

    /// <summary>
    /// Load the configuration from the file with the given name
    /// </summary>
    /// <param name="fileName">file name with configuration</param>
    /// <returns>configuration</returns>
    public static ConfigOptions loadConfigFrom(string fileName) {
      ConfigOptions theConfig = null;
      if (File.Exists(fileName)) {
        XmlSerializer serializer = new XmlSerializer(typeof(ConfigOptions));
        FileStream inStream = new FileStream(fileName, FileMode.Open);
        try {
          theConfig = (ConfigOptions)serializer.Deserialize(inStream);
        } finally {
          inStream.Close();
        }
      }
      return theConfig;
    }

    /// <summary>
    /// Save the configuration to the default folder.
    /// </summary>
    public static void saveConfig(ConfigOptions config) {
      Directory.CreateDirectory(getDefaultConfigFileDir());
      saveConfigTo(config, getDefaultConfigFileName());
    }

    /// <summary>
    /// Save the configuration to the file with the given name
    /// </summary>
    /// <param name="fileName">file name to save configuration to</param>
    public static void saveConfigTo(ConfigOptions config, string fileName) {
      XmlSerializer serializer = new XmlSerializer(typeof(ConfigOptions));
      FileStream outStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write);
      try {
        outStream.SetLength(0);
        serializer.Serialize(outStream, config);
      } finally {
        outStream.Flush();
        outStream.Close();
      }
    }

    /// <summary>
    /// Check if the config file exists.
    /// </summary>
    /// <returns>true if file exist</returns>
    public static bool configExists() {
      return File.Exists(getDefaultConfigFileName());
    }

  }
}
