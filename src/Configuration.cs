using System.Collections.Generic;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Class regrouping all configuration options of the application.
  /// </summary>
  public class Configuration
  {
    /// <summary>
    /// Configuration of deployment manager.
    /// </summary>
    private static Configuration config = null;

    private XML xmlConfiguration = null;
    private bool isModified;
    private Component.ComponentData componentData = null;
    private string licenseLogFilePath;
    private string licenseFilePath;
    private License.LicenseData licenseData = null;
    private License.FTPLicenseData ftpLicenseData = null;
    private License.MailData mailData = null;
    private Setup.GenerationData generationData = null;
    private FTPUploadData ftpUploadData = null;
    private FTPDownloadData ftpDownloadData = null;
    private GlobalData globalData = null;

    /// <summary>
    /// Configuration of deployment manager.
    /// </summary>
    public static Configuration Config
    {
      get { return config; }
      internal set { config = value; }
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    /// <param name="inFilePath">Path of the configuration file to load.</param>
    /// <param name="inLicenseLogPath">Path of license log file to save.</param>
    /// <param name="inLicensePath">Path of license file to save.</param>
    internal Configuration( string inFilePath, string inLicenseLogPath, string inLicensePath )
    {
      this.xmlConfiguration = new XML();
      xmlConfiguration.Load( inFilePath );
      this.isModified = false;
      this.componentData = null;
      this.licenseLogFilePath = inLicenseLogPath;
      this.licenseFilePath = inLicensePath;
      this.licenseData = null;
      this.ftpLicenseData = null;
      this.mailData = null;
      this.generationData = null;
      this.ftpDownloadData = null;
      this.ftpUploadData = null;
      this.globalData = null;
    }

    /// <summary>
    /// Is a configuration has been modified ?
    /// </summary>
    public bool IsModified
    { get { return isModified; } }

    /// <summary>
    /// Component Data Configuration.
    /// </summary>
    public Component.ComponentData ComponentData
    {
      get
      {
        if ( componentData == null )
        {
          this.componentData = new Component.ComponentData();
          this.componentData.LoadOptions();
        }
        return componentData;
      }
    }

    /// <summary>
    /// License Data Configuration.
    /// </summary>
    public License.LicenseData LicenseData
    {
      get
      {
        if ( licenseData == null )
        {
          this.licenseData = new License.LicenseData( this.licenseLogFilePath, this.licenseFilePath );
          this.licenseData.LoadOptions();
        }
        return licenseData;
      }
    }

    /// <summary>
    /// FTP License Data Configuration.
    /// </summary>
    public License.FTPLicenseData FTPLicenseData
    {
      get
      {
        if ( ftpLicenseData == null )
        {
          this.ftpLicenseData = new License.FTPLicenseData();
          this.ftpLicenseData.LoadOptions();
        }
        return ftpLicenseData;
      }
    }

    /// <summary>
    /// Mail License Data Configuration.
    /// </summary>
    public License.MailData MailData
    {
      get
      {
        if ( mailData == null )
        {
          this.mailData = new License.MailData();
          this.mailData.LoadOptions();
        }
        return mailData;
      }
    }

    /// <summary>
    /// GenerationData Configuration.
    /// </summary>
    public Setup.GenerationData GenerationData
    {
      get
      {
        if ( generationData == null )
        {
          this.generationData = new Setup.GenerationData();
          this.generationData.LoadOptions();
        }
        return generationData;
      }
    }

    /// <summary>
    /// FTPUploadData Configuration.
    /// </summary>
    public FTPUploadData FTPUploadData
    {
      get
      {
        if ( ftpUploadData == null )
        {
          this.ftpUploadData = new FTPUploadData();
          this.ftpUploadData.LoadOptions();
        }
        return ftpUploadData;
      }
    }

    /// <summary>
    /// FTPDownloadData Configuration.
    /// </summary>
    public FTPDownloadData FTPDownloadData
    {
      get
      {
        if ( ftpDownloadData == null )
        {
          this.ftpDownloadData = new FTPDownloadData();
          this.ftpDownloadData.LoadOptions();
        }
        return ftpDownloadData;
      }
    }

    /// <summary>
    /// Global Configuration.
    /// </summary>
    public GlobalData GlobalData
    {
      get
      {
        if ( globalData == null )
        {
          this.globalData = new GlobalData();
          this.globalData.LoadOptions();
        }
        return globalData;
      }
    }

    /// <summary>
    /// Get a value of an option.
    /// </summary>
    /// <param name="inNamespace">Namespace of an option.</param>
    /// <param name="inClassName">Class name of an option.</param>
    /// <param name="inOptionName">Name of the option to retrieve.</param>
    /// <returns>Returns the value retrieved in the configuration file.</returns>
    public string GetOptionValue( string inNamespace, string inClassName, string inOptionName )
    {
      return xmlConfiguration.GetValue( inNamespace, inClassName, inOptionName );
    }

    /// <summary>
    /// Store the value of a configuration option.
    /// </summary>
    /// <param name="inNamespace">Namespace of an option.</param>
    /// <param name="inClassName">Class name of an option.</param>
    /// <param name="inOptionName">Name of the parameter to save.</param>
    /// <param name="inOptionValue">Value of the parameter to save.</param>
    public void SetOptionValue( string inNamespace, string inClassName, string inOptionName, string inOptionValue )
    {
      xmlConfiguration.SetValue( inNamespace, inClassName, inOptionName, inOptionValue );
      this.isModified = true;
    }


    /// <summary>
    /// Get multiple values of an option.
    /// </summary>
    /// <param name="inNamespace">Namespace of an option.</param>
    /// <param name="inClassName">Class name of an option.</param>
    /// <param name="inOptionName">Name and attributes of the option to retrieve.</param>
    /// <returns>Returns the value retrieved in the configuration file.</returns>
    public List<XML.XMLOption> GetOptionValues( string inNamespace, string inClassName, string inOptionName )
    {
      return xmlConfiguration.GetOptionValues( inNamespace, inClassName, inOptionName );
    }

    /// <summary>
    /// Store multiple values of a configuration option.
    /// </summary>
    /// <param name="inNamespace">Namespace of an option.</param>
    /// <param name="inClassName">Class name of an option.</param>
    /// <param name="inOptionName">Name and attributes of an option to save.</param>
    /// <param name="inOptionValues">Values of the parameter to save.</param>
    public void SetOptionValues( string inNamespace, string inClassName, string inOptionName, List<XML.XMLOption> inOptionValues )
    {
      xmlConfiguration.SetOptionValues( inNamespace, inClassName, inOptionName, inOptionValues );
      this.isModified = true;
    }

    /// <summary>
    /// Save the configuration if modified.
    /// </summary>
    public void Save()
    {
      try
      {
        if ( isModified )
          xmlConfiguration.Save();
        isModified = false;
      }
      catch
      {
        throw;
      }
    }
  }
}
