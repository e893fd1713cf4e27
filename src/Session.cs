/*
 * Starts a session. It builds the config, license and log file paths inside the per-user
 * application data folder, each named after this namespace, and installs the shared
 * Configuration.Config and Log.Current instances.
 */
using System;
using System.Windows.Forms;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  ///   Summary description for Session.
  /// </summary>
  public class Session
  {
    /// <summary>
    ///   Start a new ZalsaNia session.
    /// </summary>
    public static void Start()
    {
      Uri uri = new Uri( Application.UserAppDataPath );

      string configFilePath = uri.LocalPath + @"\" + typeof( Session ).Namespace.ToString() + ".config.xml";
      string licenseFilePath = uri.LocalPath + @"\" + typeof( Session ).Namespace.ToString() + ".License.lic";
      string licenseLogFilePath = uri.LocalPath + @"\" + typeof( Session ).Namespace.ToString() + ".License.dat";

      // Must run before any LoadOptions call, which reads Configuration.Config. The log path is
      // passed before the license path.
      ZalsaNia.Planner.Deployment.Kernel.TX.Configuration.Config = new Configuration( configFilePath, licenseLogFilePath, licenseFilePath );

      ZalsaNia.Planner.Deployment.Kernel.TX.Log.Current = new Log( uri.LocalPath + @"\" + typeof( Session ).Namespace.ToString() + ".log.xml" );
    }
  }
}
