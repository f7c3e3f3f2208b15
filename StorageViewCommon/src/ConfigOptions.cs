using System;
using System.Text;
using System.Diagnostics;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;

namespace StorageViewCommon {
  /// <summary>
  /// Handling configuration stored in a file.
  /// </summary>
  public class ConfigOptions {

    /// <summary>
    /// Available reporting periods.
    /// </summary>
    public static long[] PERIODS = { 900000, 1800000, 2700000, 3600000 };

    /// <summary>
    /// Number of available reporting periods.
    /// </summary>
    public static int PERIOD_COUNT = 4; // number of available periods

    /// <summary>
    /// Default reporting period.
    /// </summary>
    public static long PERIOD_DEFAULT = 1800000;

    /// <summary>
    /// Available maximum utilization values.
    /// </summary>
    public static long[] MAX_UTILS = { 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60 };

    /// <summary>
    /// Number of available maximum utilization values.
    /// </summary>
    public static int MAX_UTIL_COUNT = 11;

    /// <summary>
    /// Default maximum utilization value.
    /// </summary>
    public static long MAX_UTIL_DEFAULT = 25;

    /// <summary>
    /// Available minimum utilization values.
    /// </summary>
    public static long[] MIN_UTILS = { 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60 };

    /// <summary>
    /// Number of available minimum utilization values.
    /// </summary>
    public static int MIN_UTIL_COUNT = 11;

    /// <summary>
    /// Default minimum utilization value.
    /// </summary>
    public static long MIN_UTIL_DEFAULT = 15;

    /// <summary>
    /// The user name for VCenter/ESX.
    /// </summary>
    [XmlElement("username")]
    public String userName;

    /// <summary>
    /// The password for VCenter/ESX.
    /// </summary>
    [XmlElement("password")]
    public String password;

    /// <summary>
    /// VCenter/ESX server URL: https://ipaddress
    /// </summary>
    [XmlElement("urladress")]
    public String urlAdress;

    /// <summary>
    /// VCenter/ESX service path: /sdk
    /// </summary>
    [XmlElement("serviceAdress")]
    public String serviceAdress;

    /// <summary>
    /// Collection period in milliseconds.
    /// </summary>
    [XmlElement("collectionPeriod")]
    public String collectionPeriod;

    /// <summary>
    /// Last report sent date.
    /// </summary>
    [XmlElement("lastReportDate")]
    public String lastReportDate;

    /// <summary>
    /// Maximum utilization in percents.
    /// </summary>
    [XmlElement("maxUtilization")]
    public String maxUtilization;

    /// <summary>
    /// Minimum utilization in percents.
    /// </summary>
    [XmlElement("minUtilization")]
    public String minUtilization;

    /// <summary>
    /// Maximum latency in microseconds.
    /// </summary>
    [XmlElement("maxLatency")]
    public String maxLatency;

    /// <summary>
    /// Growth capacity.
    /// </summary>
    [XmlElement("growthCapacity")]
    public String growthCapacity;

    /// <summary>
    /// Daily Usage count.
    /// </summary>
    [XmlElement("dailyUsageCount")]
    public String dailyUsageCount;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public ConfigOptions() {
    }
    
    /// <summary>
    /// Try to parse a string to a long value. If failed
    /// return a default value.
    /// </summary>
    /// <param name="value">string to parse</param>
    /// <param name="defaultValue">default value</param>
    /// <returns>value from the string or default</returns>
    public static long parseValue(String value, long defaultValue) {
      long result = 0;
      if (!Int64.TryParse(value, out result)) {
        result = defaultValue;
      }
      return result;
    }

    /// <summary>
    /// Try to parse a string and index its location in a given array of values. If parsing failed
    /// return a default value.
    /// </summary>
    /// <param name="stringValue">string value to parse</param>
    /// <param name="values">array of values</param>
    /// <param name="valueCount">number of values in the array</param>
    /// <param name="defaultValue">default value</param>
    /// <returns>index in the values array closest to a parsed value</returns>
    public static int getValueIndex(String stringValue, long[] values, int valueCount, long defaultValue) {
      long value = 0;
      if (!Int64.TryParse(stringValue, out value)) {
        value = defaultValue;
      }
      int index = 0;
      for (; index < valueCount; index++) {
        if (value <= values[index]) {
          break;
        }
      }
      return (index != valueCount) ? index : (valueCount - 1);
    }

    /// <summary>
    /// Encrypts the string with a fixed symmetric key.
    /// </summary>
    /// <param name="clearText">string to encrypt</param>
    /// <returns>encrypted string or empty string in case of a failure</returns>
    public static string encryptString(string clearText) {
      try {
        byte[] plainText = System.Text.Encoding.UTF8.GetBytes(clearText);
        SymmetricAlgorithm rij = SymmetricAlgorithm.Create("Rijndael");
        rij.KeySize = 128;
        MemoryStream memoryStream = new MemoryStream();
        byte[] rgbIV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER__");
        byte[] rgbKey = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
        CryptoStream cryptStream = new CryptoStream(memoryStream, rij.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
        cryptStream.Write(plainText, 0, plainText.Length);
        cryptStream.Close();
        return Convert.ToBase64String(memoryStream.ToArray());
      } catch (Exception e) {
        Trace.TraceError("Error saving password: {0}", e);
        return "";
      }
    }

    /// <summary>
    /// Decrypts a string encrypted with the same fixed symmetric key.
    /// </summary>
    /// <param name="encryptedText">encrypted string to decrypt</param>
    /// <returns>decrypted string or empty string in case of a failure</returns>
    public static string decryptString(string encryptedText) {
      try {
        byte[] cipher = Convert.FromBase64String(encryptedText);
        MemoryStream memoryStream = new MemoryStream();
        SymmetricAlgorithm rij = SymmetricAlgorithm.Create("Rijndael");
        rij.KeySize = 128;
        byte[] rgbIV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER__");
        byte[] rgbKey = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
        CryptoStream cryptStream = new CryptoStream(memoryStream, rij.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
        cryptStream.Write(cipher, 0, cipher.Length);
        cryptStream.Close();
        return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
      } catch (Exception e) {
        Trace.TraceError("Error getting password: {0}", e);
        return "";
      }
    }
  }
}
