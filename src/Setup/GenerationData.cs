/*
 * Holds the settings for generating a setup package: names and version numbers, source and output
 * paths, icon and splash files, library flags, and the list of setups already generated.
 * LoadOptions fills the fields from Configuration.Config under this class's section. It falls back
 * to ZalsaNiaRegistry for the language and always takes the source, config and group paths from
 * the registry; SaveOptions writes the configurable values back. Each generated application is
 * stored as one option: its values describe the full setup and its sub-options describe the
 * patches, converted by ExtractGeneratedSetupDataFromXML and CreateGeneratedSetupDataXMLOption.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Setup
{
  /// <summary>
  /// Summary description for GenerationData.
  /// </summary>
  public class GenerationData
  {
    public String ApplicationName;
    public int ApplicationVersionMajor;
    public int ApplicationVersionMinor;
    public int ApplicationVersionBuild;
    public bool ApplicationIsPatch;
    public String GenerationPath;
    public String NSIFilePath;
    public String TopLang;
    public String SourcePath;
    public String ConfigPath;
    public String GroupPath;
    public String SplashScreenFilePath;
    public String ZalsaNiaIconFilePath;
    public String ZalsaNiaQuoteIconFilePath;
    public String SetupDefaultDirectory;
    public bool UseFTPUpdates;
    public String ZalsaNiaQuoteShortcutName;
    public String ZalsaNiaQuoteCatalogDir;
    /// <summary>
    /// Each entry pairs a full setup with its patches.
    /// </summary>
    public List<ApplicationSetupData> GeneratedApplications;

    public bool UseLibDecoration;
    public bool UseLibEdges;
    public bool UseLibTemplate;
    public bool UseLibTextures;
    public bool UseWoodTextures;
    public bool UseLibLAMELLO;
    public bool UseLibBLUM;
    public bool UseLibLMC;
    public bool UseLibHETTICH;

    public GenerationData()
    {
      ApplicationName = String.Empty;
      ApplicationVersionMajor = 0;
      ApplicationVersionMinor = 0;
      ApplicationVersionBuild = 0;
      ApplicationIsPatch = false;
      GenerationPath = String.Empty;
      NSIFilePath = String.Empty;
      TopLang = String.Empty;
      SourcePath = String.Empty;
      ConfigPath = String.Empty;
      GroupPath = String.Empty;
      SplashScreenFilePath = String.Empty;
      ZalsaNiaIconFilePath = String.Empty;
      ZalsaNiaQuoteIconFilePath = String.Empty;
      SetupDefaultDirectory = String.Empty;
      UseFTPUpdates = true;
      ZalsaNiaQuoteShortcutName = String.Empty;
      ZalsaNiaQuoteCatalogDir = String.Empty;
      // Left null here; LoadOptions always replaces it with a list, which is empty when nothing is
      // stored.
      GeneratedApplications = null;
      UseLibDecoration = true;
      UseLibEdges = true;
      UseLibTemplate = true;
      UseLibTextures = true;
      UseWoodTextures = false;
      UseLibLAMELLO = false;
      UseLibBLUM = false;
      UseLibLMC = false;
      UseLibHETTICH = false;
    }

    /// <summary>
    /// Joins the name and the three version parts with dots, so the name "Setup" with 4, 2, 10
    /// gives "Setup.4.2.10"; an empty name gives ".4.2.10".
    /// </summary>
    public String SetupFileName
    {
      get
      {
        return ApplicationName + "." +
          ApplicationVersionMajor.ToString() + "." +
          ApplicationVersionMinor.ToString() + "." +
          ApplicationVersionBuild.ToString();
      }
    }

    /// <summary>
    /// True only for an exact "YES"; any other value, including a different letter case, gives
    /// false.
    /// </summary>
    public bool IsInstall64bits
    {
      get
      {
        if (ZalsaNiaRegistry.RetrieveZalsaNiaData(false, "X64") == "YES")
          return true;
        else
          return false;
      }
    }

    public String QuoteDir
    {
      get
      {
        try
        {
          // Tries the 64-bit registry view first and falls back to the 32-bit view when the result
          // is null or empty; any exception, including one from the version lookup, makes the
          // property return an empty string.
          String strDir = RegistryAccess.GetRegKey64(RegHive.HKEY_LOCAL_MACHINE, "SOFTWARE\\ZALSANIA\\ZalsaNia'Quote\\" + ZalsaNiaData.GetZalsaNiaQuoteVersion(), "INSTALLDIR");
          if (String.IsNullOrEmpty(strDir))
            strDir = RegistryAccess.GetRegKey32(RegHive.HKEY_LOCAL_MACHINE, "SOFTWARE\\ZALSANIA\\ZalsaNia'Quote\\" + ZalsaNiaData.GetZalsaNiaQuoteVersion(), "INSTALLDIR");

          return strDir;
        }
        catch
        {
        }

        return String.Empty;
      }
    }

    public String QuoteExe
    {
      get
      {
        try
        {
          // Any exception from the executable lookup is swallowed and yields an empty string.
          return ZalsaNiaData.GetZalsaNiaQuoteExecutable();
        }
        catch
        {
        }

        return String.Empty;
      }
    }

    public String ZalsaNiaVersion
    {
      get
      {
        return ZalsaNiaData.GetZalsaNiaVersion();
      }
    }

    /// <summary>
    /// The same version text as SetupFileName without the name, so 4, 2, 10 gives "4.2.10".
    /// </summary>
    public String FullVersion
    {
      get
      {
        return ApplicationVersionMajor.ToString() + "." +
          ApplicationVersionMinor.ToString() + "." +
          ApplicationVersionBuild.ToString();
      }
    }

    public void LoadOptions()
    {
      Type type = typeof(GenerationData);

      GenerationPath = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "PATH_GENERATION");
      ApplicationName = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "APPLICATION_NAME");
      TopLang = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "TOPLANG");
      // The configured language wins; only an empty config value falls back to the registry.
      if(TopLang == String.Empty)
        TopLang = ZalsaNiaRegistry.RetrieveZalsaNiaData(true, "TOPLANG");
      // These three paths come only from the registry and pass through Path.ValidatePath;
      // SaveOptions does not write them.
      SourcePath = ZalsaNiaRegistry.RetrieveZalsaNiaData(true, "TOPHOME");
      SourcePath = Path.ValidatePath(SourcePath);
      ConfigPath = ZalsaNiaRegistry.RetrieveZalsaNiaData(true, "TOPCONFIG");
      ConfigPath = Path.ValidatePath(ConfigPath);
      GroupPath = ZalsaNiaRegistry.RetrieveZalsaNiaData(true, "TOPGROUP");
      GroupPath = Path.ValidatePath(GroupPath);
      SplashScreenFilePath = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SPLASHSCREEN_FILEPATH");
      // With no configured splash file, a fixed relative path is appended to SourcePath; if
      // SourcePath is also empty, SplashScreenFilePath stays empty.
      if (SplashScreenFilePath == String.Empty)
      {
        SplashScreenFilePath = SourcePath;
        if(SplashScreenFilePath != String.Empty)
          SplashScreenFilePath += @"\z\cfgagc\Deployment\Redist\Splash.bmp";
      }
      ZalsaNiaIconFilePath = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "ZALSANIA_ICON_FILEPATH");
      ZalsaNiaQuoteIconFilePath = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "ZALSANIAQUOTE_ICON_FILEPATH");
      SetupDefaultDirectory = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SETUP_DEFAULT_DIRECTORY");
      // An empty configured directory falls back to a fixed default folder.
      if (SetupDefaultDirectory == String.Empty)
      {
        SetupDefaultDirectory = @"C:\Aldaria";
      }

      String updates = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_FTP_UPDATES");
      // An empty value keeps the current UseFTPUpdates, which is true after the constructor;
      // otherwise only "1" enables it.
      if (updates != String.Empty)
      {
        if (updates == "1")
          UseFTPUpdates = true;
        else
          UseFTPUpdates = false;
      }
      List<XML.XMLOption> generatedSetups = Configuration.Config.GetOptionValues(type.Namespace.ToString(), type.Name, "GENERATED_SETUPS");
      // A missing GENERATED_SETUPS option yields an empty list, never null.
      if (generatedSetups == null)
      {
        GeneratedApplications = new List<ApplicationSetupData>();
      }
      else
      {
        GeneratedApplications = new List<ApplicationSetupData>(generatedSetups.Count);
        foreach (XML.XMLOption option in generatedSetups)
        {
          // The option's own values describe the full setup; tag names of options and sub-options
          // are not checked, so every sub-option counts as a patch.
          GeneratedSetupData fullSetup = ExtractGeneratedSetupDataFromXML(option.Values);
          List<GeneratedSetupData> patchSetups = new List<GeneratedSetupData>(option.SubOptions.Count);
          if (option.SubOptions.Count > 0)
          {
            foreach (XML.XMLOption suboption in option.SubOptions)
              patchSetups.Add(ExtractGeneratedSetupDataFromXML(suboption.Values));
          }
          ApplicationSetupData applicationSetupData = new ApplicationSetupData();
          applicationSetupData.FullSetup = fullSetup;
          applicationSetupData.PatchSetups = patchSetups;
          GeneratedApplications.Add(applicationSetupData);
        }
      }

      String usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_DECORATION");
      // For these five flags a missing or empty value means on, so UseWoodTextures becomes true
      // when unset even though the constructor starts it false; any text other than "1" means off.
      if (usePack == String.Empty || usePack == "1")
        UseLibDecoration = true;
      else
        UseLibDecoration = false;

      usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_EDGES");
      if (usePack == String.Empty || usePack == "1")
        UseLibEdges = true;
      else
        UseLibEdges = false;

      usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_TEMPLATE");
      if (usePack == String.Empty || usePack == "1")
        UseLibTemplate = true;
      else
        UseLibTemplate = false;

      usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_TEXTURES");
      if (usePack == String.Empty || usePack == "1")
        UseLibTextures = true;
      else
        UseLibTextures = false;

      usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_WOOD_TEXTURES");
      if (usePack == String.Empty || usePack == "1")
        UseWoodTextures = true;
      else
        UseWoodTextures = false;

      usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_LAMELLO");
      // These four library flags are on only for an exact "1", so a missing value means off.
      if (usePack == "1")
        UseLibLAMELLO = true;
      else
        UseLibLAMELLO = false;

      usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_BLUM");
      if (usePack == "1")
        UseLibBLUM = true;
      else
        UseLibBLUM = false;

      usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_LMC");
      if (usePack == "1")
        UseLibLMC = true;
      else
        UseLibLMC = false;

      usePack = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_HETTICH");
      if (usePack == "1")
        UseLibHETTICH = true;
      else
        UseLibHETTICH = false;
    }

    /// <summary>
    /// Reads one setup from its tag/value pairs and ignores unknown tags; a missing tag keeps its
    /// default, and IsX86 stays true when absent but becomes false for any value other than "1".
    /// </summary>
    private GeneratedSetupData ExtractGeneratedSetupDataFromXML(List<XML.XMLValue> inValues)
    {
      String productName = String.Empty;
      String version = String.Empty;
      bool isX86 = true;
      String generatedPath = String.Empty;
      foreach (XML.XMLValue xmlValue in inValues)
      {
        if (xmlValue.Tag == "ProductName")
          productName = xmlValue.Value;
        else if (xmlValue.Tag == "Version")
          version = xmlValue.Value;
        else if (xmlValue.Tag == "IsX86")
        {
          if (xmlValue.Value == "1")
            isX86 = true;
          else
            isX86 = false;
        }
        else if (xmlValue.Tag == "GeneratedPath")
          generatedPath = xmlValue.Value;
      }

      return new GeneratedSetupData(productName, version, isX86, generatedPath);
    }

    /// <summary>
    /// Writes GENERATED_SETUPS as FULL_SETUP options with PATCH_SETUP sub-options, the shape
    /// LoadOptions reads back; booleans are stored as "1" or "0", which LoadOptions maps back to
    /// the same values.
    /// </summary>
    public void SaveOptions()
    {
      // typeof keeps the section on GenerationData even for a subclass, matching LoadOptions.
      Type type = typeof(GenerationData);

      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "PATH_GENERATION", GenerationPath);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "TOPLANG", TopLang);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SPLASHSCREEN_FILEPATH", SplashScreenFilePath);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "ZALSANIA_ICON_FILEPATH", ZalsaNiaIconFilePath);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "ZALSANIAQUOTE_ICON_FILEPATH", ZalsaNiaQuoteIconFilePath);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SETUP_DEFAULT_DIRECTORY", SetupDefaultDirectory);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_FTP_UPDATES", UseFTPUpdates?"1":"0");
      // Throws if GeneratedApplications is null, so LoadOptions or an assignment must come first.
      List<XML.XMLOption> generatedSetups = new List<XML.XMLOption>(GeneratedApplications.Count);
      foreach (ApplicationSetupData applicationSetupData in GeneratedApplications)
      {
        // Patches are attached as sub-options of their full setup so that LoadOptions can regroup
        // them.
        XML.XMLOption fullSetupXMLOption = CreateGeneratedSetupDataXMLOption(applicationSetupData.FullSetup, "FULL_SETUP");
        foreach (GeneratedSetupData patchSetup in applicationSetupData.PatchSetups)
          fullSetupXMLOption.SubOptions.Add(CreateGeneratedSetupDataXMLOption(patchSetup, "PATCH_SETUP"));
        generatedSetups.Add(fullSetupXMLOption);
      }
      Configuration.Config.SetOptionValues(type.Namespace.ToString(), type.Name, "GENERATED_SETUPS", generatedSetups);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_DECORATION", UseLibDecoration ? "1" : "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_EDGES", UseLibEdges ? "1" : "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_TEMPLATE", UseLibTemplate ? "1" : "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_TEXTURES", UseLibTextures ? "1" : "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_WOOD_TEXTURES", UseWoodTextures ? "1" : "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_LAMELLO", UseLibLAMELLO ? "1" : "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_BLUM", UseLibBLUM ? "1" : "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_LMC", UseLibLMC ? "1" : "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "USE_LIB_HETTICH", UseLibHETTICH ? "1" : "0");
    }

    /// <summary>
    /// Writes the four fields under the same tags that ExtractGeneratedSetupDataFromXML reads, with
    /// IsX86 as "1" or "0", so a save followed by a load gives the same values.
    /// </summary>
    private XML.XMLOption CreateGeneratedSetupDataXMLOption(GeneratedSetupData inGeneratedSetupData, String inTagName)
    {
      XML.XMLOption setupXMLOption = new XML.XMLOption(inTagName);
      XML.XMLValue xmlValue = new XML.XMLValue("ProductName", inGeneratedSetupData.ProductName);
      setupXMLOption.Values.Add(xmlValue);
      xmlValue = new XML.XMLValue("Version", inGeneratedSetupData.Version);
      setupXMLOption.Values.Add(xmlValue);
      xmlValue = new XML.XMLValue("IsX86", inGeneratedSetupData.IsX86 ? "1" : "0");
      setupXMLOption.Values.Add(xmlValue);
      xmlValue = new XML.XMLValue("GeneratedPath", inGeneratedSetupData.GeneratedPath);
      setupXMLOption.Values.Add(xmlValue);

      return setupXMLOption;
    }

    public class GeneratedSetupData
    {
      public String ProductName;
      public String Version;
      public bool IsX86;
      public String GeneratedPath;

      public GeneratedSetupData(String inProductName, String inVersion, bool inIsX86, String inGeneratedPath)
      {
        ProductName = inProductName;
        Version = inVersion;
        IsX86 = inIsX86;
        GeneratedPath = inGeneratedPath;
      }

      public void ExtractVersion(out int outMajorVersion, out int outMinorVersion, out int outBuildVersion)
      {
        try
        {
          String[] splittedVersion = Version.Split(new char[] { '.' });
          if (!int.TryParse(splittedVersion[0], out outMajorVersion))
            throw new FormatException();
          if (!int.TryParse(splittedVersion[1], out outMinorVersion))
            throw new FormatException();
          if (!int.TryParse(splittedVersion[2], out outBuildVersion))
            throw new FormatException();
        }
        catch
        {
          outMajorVersion = 0;
          outMinorVersion = 0;
          outBuildVersion = 0;
        }
      }
    }

    /// <summary>
    /// FullSetup is null and PatchSetups is empty until LoadOptions or the caller fills them.
    /// </summary>
    public class ApplicationSetupData
    {
      public GeneratedSetupData FullSetup;
      public List<GeneratedSetupData> PatchSetups;

      public ApplicationSetupData()
      {
        FullSetup = null;
        PatchSetups = new List<GeneratedSetupData>();
      }
    }
  }
}
