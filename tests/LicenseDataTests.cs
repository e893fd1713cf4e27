/*
 * Tests the licence data, which rests on an encrypted licence log in the user folder. Reading
 * LicenseData fails while that log is missing. Otherwise, generated codes are added, counted,
 * saved encrypted and read back. Logs that store the key type as a Dongle attribute are still
 * understood, and a licence file can be loaded and copied over the session's own file.
 */
using System;
using System.IO;
using Xunit;
using ZalsaNia.Planner.Deployment.Kernel.TX.License;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class LicenseDataTests
  {
    /// <summary>
    /// Name of the encrypted licence log inside the session folder.
    /// </summary>
    private const string LicenseLogFileName = "ZalsaNia.Planner.Deployment.Kernel.TX.License.dat";

    [Fact]
    public void RefusedWhileTheLicenseLogIsMissing()
    {
      Sandbox.Start();
      // Merely reading the property throws a plain Exception carrying this message.
      Exception refusal = Assert.Throws<Exception>( () => Configuration.Config.LicenseData );
      Assert.Equal( "License file not found!", refusal.Message );
    }

    [Fact]
    public void GeneratedCodesAreSavedEncryptedAndCounted()
    {
      string folder = Sandbox.Start();
      string licenseLogFilePath = System.IO.Path.Combine( folder, LicenseLogFileName );
      Sandbox.WriteEncrypted( "", licenseLogFilePath );
      LicenseData license = Configuration.Config.LicenseData;
      Assert.Empty( license.GeneratedCodes );
      // An empty log gives no codes and zero allowed licences.
      Assert.Equal( 0, license.GetNumberOfLicensesAllowed( false ) );

      license.CompanyName = "Aldaria";
      license.Version = "5";
      // The true flag gives a Dongle key and false gives a Network key, as the reads after the
      // reload show.
      license.AddGeneratedCode( "5", true, "KEY-1", DateTime.Now.AddDays( 30 ), "CODE-1" );
      license.AddGeneratedCode( "5", false, "KEY-2", DateTime.Now.AddDays( -1 ), "CODE-2" );
      // Of the two codes, only one counts as in use. They differ both in key type and in expiry:
      // one expires 30 days ahead, the other expired a day ago.
      Assert.Equal( 1, license.GetNumberOfLicensesInUse() );
      license.SaveOptions();
      // The saved log does not contain the code as plain text.
      Assert.DoesNotContain( "CODE-1", File.ReadAllText( licenseLogFilePath ) );

      Session.Start();
      license = Configuration.Config.LicenseData;
      Assert.Equal( "Aldaria", license.CompanyName );
      Assert.Equal( "5", license.Version );
      Assert.Equal( 2, license.GeneratedCodes.Count );
      Assert.Equal( LicenseData.KeyType.Dongle, license.GeneratedCodes[0].Type );
      Assert.Equal( "KEY-1", license.GeneratedCodes[0].Key );
      Assert.Equal( "CODE-1", license.GeneratedCodes[0].Code );
      Assert.Equal( LicenseData.KeyType.Network, license.GeneratedCodes[1].Type );
      Assert.Equal( 1, license.GetNumberOfLicensesInUse() );
    }

    [Fact]
    public void OlderLogsGiveTheKeyTypeAsADongleFlag()
    {
      string folder = Sandbox.Start();
      // In this older form, Dongle="0" is expected to read as a Dongle key and Dongle="1" as a
      // Network key.
      Sandbox.WriteEncrypted( "<Root><ZalsaNia.Planner.Deployment.Kernel.TX.License><LicenseData><GENERATED_CODES>"
        + "<CODE Dongle=\"0\" Key=\"KEY-1\" /><CODE Dongle=\"1\" Key=\"KEY-2\" />"
        + "</GENERATED_CODES></LicenseData></ZalsaNia.Planner.Deployment.Kernel.TX.License></Root>",
        System.IO.Path.Combine( folder, LicenseLogFileName ) );
      LicenseData license = Configuration.Config.LicenseData;
      Assert.Equal( LicenseData.KeyType.Dongle, license.GeneratedCodes[0].Type );
      Assert.Equal( LicenseData.KeyType.Network, license.GeneratedCodes[1].Type );
    }

    [Fact]
    public void LicenseFileIsReadAndReplaced()
    {
      string folder = Sandbox.Start();
      Sandbox.WriteEncrypted( "", System.IO.Path.Combine( folder, LicenseLogFileName ) );
      string licenseFilePath = System.IO.Path.Combine( folder, "ZalsaNia.Planner.Deployment.Kernel.TX.License.lic" );
      Sandbox.WriteEncrypted( "", licenseFilePath );
      string newLicenseFilePath = System.IO.Path.Combine( Sandbox.NewFolder(), "New.lic" );
      Sandbox.WriteEncrypted( "<Root><COMPANY>Aldaria</COMPANY></Root>", newLicenseFilePath );
      LicenseData license = Configuration.Config.LicenseData;
      // LoadLicenseFile returns 0 for this file.
      Assert.Equal( 0, license.LoadLicenseFile( newLicenseFilePath ) );

      license.SaveLicenseFile( newLicenseFilePath );
      // Saving with the new file's path leaves the session's .lic file byte for byte equal to that
      // file.
      Assert.Equal( File.ReadAllBytes( newLicenseFilePath ), File.ReadAllBytes( licenseFilePath ) );
      Assert.Equal( 0, license.GetNumberOfLicensesAllowed( false ) );
    }
  }
}
