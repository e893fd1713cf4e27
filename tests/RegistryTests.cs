/*
 * Tests the registry lookups for the installed product and for NSIS.
 */
using Microsoft.Win32;
using Xunit;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class RegistryTests
  {
    [Fact]
    public void ZalsaNiaDataIsReadUnderTheVersionKeyOrItsEnvironment()
    {
      Sandbox.Start();
      Sandbox.InstallZalsaNia();
      // false reads the version key itself and true reads its Environment subkey. A value is found
      // only where it was written, and anything else gives an empty string.
      Assert.Equal( "YES", ZalsaNiaRegistry.RetrieveZalsaNiaData( false, "X64" ) );
      Assert.Equal( @"C:\Top", ZalsaNiaRegistry.RetrieveZalsaNiaData( true, "TOPHOME" ) );
      Assert.Equal( string.Empty, ZalsaNiaRegistry.RetrieveZalsaNiaData( false, "TOPHOME" ) );
      Assert.Equal( string.Empty, ZalsaNiaRegistry.RetrieveZalsaNiaData( true, "ABSENT" ) );
    }

    [Fact]
    public void NSISIsTheDefaultValueOfItsUnicodeKey()
    {
      Sandbox.Start();
      Registry.LocalMachine.CreateSubKey( "SOFTWARE" ).DeleteSubKeyTree( "NSIS", false );
      // With no NSIS key the result is empty. Otherwise it is the default value of the Unicode
      // subkey.
      Assert.Equal( string.Empty, NSIS.IsNSISInstalled() );

      Sandbox.SetMachineValue( @"SOFTWARE\NSIS\Unicode", "", @"C:\NSIS" );
      Assert.Equal( @"C:\NSIS", NSIS.IsNSISInstalled() );
    }
  }
}
