/*
 * Extends FTPData with a default upload file name, loaded and saved under
 * FTP_DEFAULT_UPLOADFILENAME right after the base class handles its own options.
 */
using System;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.License
{
  /// <summary>
  /// Summary description for FTPLicenseData.
  /// </summary>
  public class FTPLicenseData : FTPData
  {
    public String DefaultUploadFileName;

    public FTPLicenseData()
    {
      DefaultUploadFileName = String.Empty;
    }

    public override void LoadOptions()
    {
      base.LoadOptions();

      // GetType gives the runtime type, so a subclass would read and write under its own namespace
      // and name.
      Type type = GetType();
      DefaultUploadFileName = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "FTP_DEFAULT_UPLOADFILENAME");
    }

    public override void SaveOptions()
    {
      base.SaveOptions();

      Type type = GetType();
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "FTP_DEFAULT_UPLOADFILENAME", DefaultUploadFileName);
    }
  }
}
