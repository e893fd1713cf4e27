/*
 * Checks that a session keeps its configuration file, its log file and its encrypted licence log
 * in the folder that Sandbox.Start returns. Each file appears there once it has been written.
 */
using System.IO;
using Xunit;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class SessionTests
  {
    [Fact]
    public void StartPutsConfigurationLogAndLicenseLogInTheUserFolder()
    {
      string folder = Sandbox.Start();
      Sandbox.WriteEncrypted( "", System.IO.Path.Combine( folder, "ZalsaNia.Planner.Deployment.Kernel.TX.License.dat" ) );
      Configuration.Config.SetOptionValue( "NS", "Class", "OPTION", "value" );
      Configuration.Config.Save();
      Log.Current.AddLog( "action", "state" );

      Assert.True( File.Exists( System.IO.Path.Combine( folder, "ZalsaNia.Planner.Deployment.Kernel.TX.config.xml" ) ) );
      Assert.True( File.Exists( System.IO.Path.Combine( folder, "ZalsaNia.Planner.Deployment.Kernel.TX.log.xml" ) ) );
      // Licence data loads because the encrypted licence log was written into the folder first.
      Assert.NotNull( Configuration.Config.LicenseData );
    }
  }
}
