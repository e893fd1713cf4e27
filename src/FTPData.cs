/*
 * Holds the FTP settings (server, login, password, upload folder) and copies them to and from the
 * shared Configuration.Config. LoadOptions and SaveOptions key every option by the runtime type's
 * namespace and name, so FTPUploadData and FTPDownloadData each use their own section of the
 * configuration file. Configuration.Config must be set before either method is called.
 */
using System;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// FTP data management.
  /// </summary>
  public class FTPData
  {
    public string Server;
    public string Login;
    public string Password;
    public string UploadFolder;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public FTPData()
    {
      // Fields stay empty until LoadOptions runs.
      this.Server = string.Empty;
      this.Login = string.Empty;
      this.Password = string.Empty;
      this.UploadFolder = string.Empty;
    }

    /// <summary>
    /// Load all options with the configuration file.
    /// </summary>
    public virtual void LoadOptions()
    {
      // GetType is used rather than typeof, so a subclass reads its own section instead of this
      // class's.
      System.Type type = this.GetType();
      // An absent option comes back as an empty string, not null.
      this.Server = Configuration.Config.GetOptionValue( type.Namespace.ToString(), type.Name, "FTP_SERVER" );
      this.Login = Configuration.Config.GetOptionValue( type.Namespace.ToString(), type.Name, "FTP_LOGIN" );
      this.Password = Configuration.Config.GetOptionValue( type.Namespace.ToString(), type.Name, "FTP_PASSWORD" );
      this.UploadFolder = Configuration.Config.GetOptionValue( type.Namespace.ToString(), type.Name, "FTP_UPLOAD_FOLDER" );
    }

    /// <summary>
    /// Save all options with the configuration file.
    /// </summary>
    public virtual void SaveOptions()
    {
      System.Type type = this.GetType();
      // Each SetOptionValue only marks the configuration as modified; nothing reaches disk until
      // Configuration.Save runs.
      Configuration.Config.SetOptionValue( type.Namespace.ToString(), type.Name, "FTP_SERVER", this.Server );
      Configuration.Config.SetOptionValue( type.Namespace.ToString(), type.Name, "FTP_LOGIN", this.Login );
      Configuration.Config.SetOptionValue( type.Namespace.ToString(), type.Name, "FTP_PASSWORD", this.Password );
      Configuration.Config.SetOptionValue( type.Namespace.ToString(), type.Name, "FTP_UPLOAD_FOLDER", this.UploadFolder );
    }
  }
}
