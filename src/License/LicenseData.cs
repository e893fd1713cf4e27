/*
 * Keeps a log of generated license codes in an encrypted XML file, and reads the allowed license
 * count from a separate encrypted license file. The constructor passes the log through
 * Crypt.DecryptFile into a temp file and loads it. LoadOptions builds the code list,
 * AddGeneratedCode appends to it, and SaveOptions writes it back and runs Crypt.EncryptFile from
 * the temp file onto the log path. LoadOptions must run before AddGeneratedCode, SaveOptions or
 * GetNumberOfLicensesInUse, because the list stays null until then.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.License
{
  /// <summary>
  /// Summary description for LicenseData.
  /// </summary>
  public class LicenseData
  {
    /// <summary>
    /// Stored as its name, Dongle or Network, under the Type tag; the numeric values are not
    /// written by this class.
    /// </summary>
    public enum KeyType
    {
      Dongle = 0,
      Network = 8
    }

    private String encryptedLicenseLogFilePath;
    private String decryptedLicenseLogFilePath;

    private String licenseFilePath;
    /// <summary>
    /// -1 means not read yet; GetNumberOfLicensesAllowed fills it and SaveLicenseFile resets it.
    /// </summary>
    private int maxNumberOfLicensesToGenerate;

    private XML xmlDocument;

    private List<GeneratedLicenseData> generatedCodes;

    public String CompanyName;
    public String Version;

    public LicenseData(String inLicenseLogFilePath, String inLicenseFilePath)
    {
      maxNumberOfLicensesToGenerate = -1;
      licenseFilePath = inLicenseFilePath;
      encryptedLicenseLogFilePath = inLicenseLogFilePath;
      decryptedLicenseLogFilePath = System.IO.Path.GetTempFileName();
      // A missing log file stops construction with an exception, so every instance that is built
      // has a loaded xmlDocument.
      if (File.Exists(encryptedLicenseLogFilePath))
      {
        Crypt.DecryptFile(encryptedLicenseLogFilePath, decryptedLicenseLogFilePath);
        xmlDocument = new XML();
        xmlDocument.Load(decryptedLicenseLogFilePath);
      }
      else
        throw new System.Exception("License file not found!");

      generatedCodes = null;
      CompanyName = String.Empty;
      Version = String.Empty;
    }

    public List<GeneratedLicenseData> GeneratedCodes
    {
      get
      {
        return generatedCodes;
      }
    }

    /// <summary>
    /// Stamps the entry with the current time; true maps to Dongle and false to Network.
    /// </summary>
    public void AddGeneratedCode(String inVersion, bool inIsDongleType, String inKey, DateTime inLimitDate, String inCode)
    {
      KeyType keyType = inIsDongleType ? KeyType.Dongle : KeyType.Network;
      GeneratedLicenseData generatedLicenseData = new GeneratedLicenseData(DateTime.Now, inVersion, keyType, inKey, inLimitDate, inCode);

      generatedCodes.Add(generatedLicenseData);
    }

    public void LoadOptions()
    {
      Type type = typeof(LicenseData);

      List<XML.XMLOption> generatedCodesList = xmlDocument.GetOptionValues(type.Namespace, type.Name, "GENERATED_CODES");
      // A missing GENERATED_CODES option gives an empty list rather than null.
      if (generatedCodesList == null)
        generatedCodes = new List<GeneratedLicenseData>();
      else
      {
        generatedCodes = new List<GeneratedLicenseData>(generatedCodesList.Count);
        foreach (XML.XMLOption option in generatedCodesList)
        {
          // Tags missing from an entry keep these defaults, so a missing Date or LimitDate becomes
          // the load time.
          DateTime date = DateTime.Now;
          String version = String.Empty;
          KeyType keyType = KeyType.Dongle;
          String key = String.Empty;
          DateTime limitDate = DateTime.Now;
          String code = "";
          foreach (XML.XMLValue xmlValue in option.Values)
          {
            // Dates are stored as tick counts; a non-numeric value makes long.Parse throw a
            // FormatException out of LoadOptions.
            if (xmlValue.Tag == "Date")
              date = new DateTime(long.Parse(xmlValue.Value));
            else if (xmlValue.Tag == "Version")
              version = xmlValue.Value;
            else if (xmlValue.Tag == "Dongle")
            {
              // Both the Dongle and Type tags are accepted: Dongle gives Dongle only for "0", Type
              // gives Network only for the exact text "Network", and if both appear the later tag
              // wins.
              if (xmlValue.Value == "0")
                keyType = KeyType.Dongle;
              else
                keyType = KeyType.Network;
            }
            else if (xmlValue.Tag == "Type")
            {
              if (xmlValue.Value == KeyType.Network.ToString())
                keyType = KeyType.Network;
              else
                keyType = KeyType.Dongle;
            }
            else if (xmlValue.Tag == "Key")
              key = xmlValue.Value;
            else if (xmlValue.Tag == "LimitDate")
              limitDate = new DateTime(long.Parse(xmlValue.Value));
            else if (xmlValue.Tag == "Code")
              code = xmlValue.Value;
          }
          GeneratedLicenseData tempGeneratedCode = new GeneratedLicenseData(date, version, keyType, key, limitDate, code);
          generatedCodes.Add(tempGeneratedCode);
        }
      }

      CompanyName = xmlDocument.GetValue(type.Namespace, type.Name, "COMPANY_NAME");
      Version = xmlDocument.GetValue(type.Namespace, type.Name, "VERSION");
    }

    public void SaveOptions()
    {
      Type type = typeof(LicenseData);

      // Each code becomes a CODE option holding Date and LimitDate as ticks, Type as the enum
      // name, and Version, Key and Code as text.
      List<XML.XMLOption> generatedCodesList = new List<XML.XMLOption>(generatedCodes.Count);
      foreach (GeneratedLicenseData generatedLicenseData in generatedCodes)
      {
        XML.XMLOption licenseXMLOption = new XML.XMLOption("CODE");
        XML.XMLValue xmlValue = new XML.XMLValue("Date", generatedLicenseData.Date.Ticks.ToString());
        licenseXMLOption.Values.Add(xmlValue);
        xmlValue = new XML.XMLValue("Version", generatedLicenseData.Version);
        licenseXMLOption.Values.Add(xmlValue);
        xmlValue = new XML.XMLValue("Type", generatedLicenseData.Type.ToString());
        licenseXMLOption.Values.Add(xmlValue);
        xmlValue = new XML.XMLValue("Key", generatedLicenseData.Key);
        licenseXMLOption.Values.Add(xmlValue);
        xmlValue = new XML.XMLValue("LimitDate", generatedLicenseData.LimitDate.Ticks.ToString());
        licenseXMLOption.Values.Add(xmlValue);
        xmlValue = new XML.XMLValue("Code", generatedLicenseData.Code);
        licenseXMLOption.Values.Add(xmlValue);

        generatedCodesList.Add(licenseXMLOption);
      }
      xmlDocument.SetOptionValues(type.Namespace.ToString(), type.Name, "GENERATED_CODES", generatedCodesList);

      xmlDocument.SetValue(type.Namespace.ToString(), type.Name, "COMPANY_NAME", CompanyName);
      xmlDocument.SetValue(type.Namespace.ToString(), type.Name, "VERSION",
        Version
      );

      // Save must come before EncryptFile, which reads from the decrypted temp path and writes to
      // the encrypted log path.
      xmlDocument.Save();

      Crypt.EncryptFile(decryptedLicenseLogFilePath, encryptedLicenseLogFilePath);
    }

    /// <summary>
    /// Reads the license file once and caches the count; a missing file gives 0 and is cached too,
    /// so a file added later is seen only after SaveLicenseFile resets the cache.
    /// </summary>
    public int GetNumberOfLicensesAllowed(bool inForce)
    {
      if (maxNumberOfLicensesToGenerate == -1)
      {
        if (System.IO.File.Exists(licenseFilePath))
          maxNumberOfLicensesToGenerate = LoadLicenseFile(licenseFilePath);
        else
          maxNumberOfLicensesToGenerate = 0;
      }

      return maxNumberOfLicensesToGenerate;
    }

    /// <summary>
    /// Decrypts the given file to a new temp file and reads LICENSE_NUMBER from this class's
    /// section; a missing or non-numeric value gives 0, so "12" gives 12 and "abc" gives 0. The
    /// cached count is left unchanged.
    /// </summary>
    public int LoadLicenseFile(String inLicenseFilePath)
    {
      int maxGeneratedCode;

      String temporaryFilePath = System.IO.Path.GetTempFileName();
      Crypt.DecryptFile(inLicenseFilePath, temporaryFilePath);
      XML xmlDocument = new XML();
      xmlDocument.Load(temporaryFilePath);

      if (!int.TryParse(xmlDocument.GetValue(typeof(LicenseData).Namespace, typeof(LicenseData).Name, "LICENSE_NUMBER"), out maxGeneratedCode))
        maxGeneratedCode = 0;

      return maxGeneratedCode;
    }

    public void SaveLicenseFile(String inLicenseFilePath)
    {
      // The existing license file has its attributes reset to Normal so that a read-only flag does
      // not block the overwriting copy; the file must already exist at licenseFilePath.
      System.IO.File.SetAttributes(licenseFilePath, FileAttributes.Normal);
      System.IO.File.Copy(inLicenseFilePath, licenseFilePath, true);
      // Forces the next GetNumberOfLicensesAllowed call to read the new file.
      maxNumberOfLicensesToGenerate = -1;
    }

    public int GetNumberOfLicensesInUse()
    {
      int numberOfLicensesInUse = 0;

      foreach (GeneratedLicenseData generatedCode in generatedCodes)
      {
        // Counts codes whose LimitDate is now or later; with three codes, two expiring tomorrow
        // and one yesterday, the result is 2.
        if (generatedCode.LimitDate.CompareTo(DateTime.Now) >= 0)
          numberOfLicensesInUse++;
      }

      return numberOfLicensesInUse;
    }

    /// <summary>
    /// One entry of the code log: Date is when it was added, and LimitDate is compared with the
    /// current time to decide whether it is still in use.
    /// </summary>
    public class GeneratedLicenseData
    {
      public DateTime Date;
      public String Version;
      public KeyType Type;
      public String Key;
      public DateTime LimitDate;
      public String Code;

      public GeneratedLicenseData(DateTime inDate, String inVersion, KeyType inType, String inKey, DateTime inLimitDate, String inCode)
      {
        Date = inDate;
        Version = inVersion;
        Type = inType;
        Key = inKey;
        LimitDate = inLimitDate;
        Code = inCode;
      }
    }
  }
}
