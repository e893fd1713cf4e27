/*
 * Tests the generation section. Its defaults come from the registry data that
 * Sandbox.InstallZalsaNia writes, and its file name and version are composed from the application
 * fields. Edited settings and generated setups must survive a save and a new session. Library
 * flags load from raw option strings, and incomplete versions parse to zeros.
 */
using Xunit;
using ZalsaNia.Planner.Deployment.Kernel.TX.Setup;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class GenerationDataTests
  {
    [Fact]
    public void LoadsRegistryDataAndDefaultsAndReadsBackWhatIsSaved()
    {
      Sandbox.InstallZalsaNia();
      Sandbox.Start();
      GenerationData generation = Configuration.Config.GenerationData;
      Assert.Equal( "EN", generation.TopLang );
      // TOPHOME is stored as C:\Top and is expected with a trailing backslash.
      Assert.Equal( @"C:\Top\", generation.SourcePath );
      Assert.Equal( @"C:\Config\", generation.ConfigPath );
      Assert.Equal( @"C:\Group\", generation.GroupPath );
      // Unlike the paths above, this default is expected without a trailing backslash.
      Assert.Equal( @"C:\Aldaria", generation.SetupDefaultDirectory );
      Assert.StartsWith( @"C:\Top\", generation.SplashScreenFilePath );
      Assert.EndsWith( @"\z\cfgagc\Deployment\Redist\Splash.bmp", generation.SplashScreenFilePath );
      // Follows the X64 value YES written under the version key.
      Assert.True( generation.IsInstall64bits );
      // Read from INSTALLDIR under the quote application's key, with the executable name fixed.
      Assert.Equal( @"C:\Quote", generation.QuoteDir );
      Assert.Equal( "ZalsaNiaQuote.exe", generation.QuoteExe );
      Assert.Equal( "1.0", generation.ZalsaNiaVersion );

      generation.ApplicationName = "Planner";
      generation.ApplicationVersionMajor = 2;
      generation.ApplicationVersionMinor = 3;
      generation.ApplicationVersionBuild = 4;
      // With the name Planner and the numbers 2, 3 and 4, the parts are joined by dots into
      // Planner.2.3.4. FullVersion leaves the name out and gives 2.3.4.
      Assert.Equal( "Planner.2.3.4", generation.SetupFileName );
      Assert.Equal( "2.3.4", generation.FullVersion );

      generation.GenerationPath = @"D:\Out";
      generation.TopLang = "FR";
      generation.SplashScreenFilePath = @"D:\Splash.bmp";
      generation.SetupDefaultDirectory = @"D:\Aldaria";
      generation.UseFTPUpdates = false;
      // Only the Edges and BLUM flags are changed. Decoration and HETTICH are left alone and read
      // back as true and false.
      generation.UseLibEdges = false;
      generation.UseLibBLUM = true;
      GenerationData.ApplicationSetupData application = new GenerationData.ApplicationSetupData();
      application.FullSetup = new GenerationData.GeneratedSetupData( "Planner", "2.3.4", false, @"D:\Out\Full.exe" );
      application.PatchSetups.Add( new GenerationData.GeneratedSetupData( "Planner", "2.3.5", true, @"D:\Out\Patch.exe" ) );
      generation.GeneratedApplications.Add( application );
      generation.SaveOptions();
      Configuration.Config.Save();

      Session.Start();
      generation = Configuration.Config.GenerationData;
      Assert.Equal( @"D:\Out", generation.GenerationPath );
      Assert.Equal( "FR", generation.TopLang );
      Assert.Equal( @"D:\Splash.bmp", generation.SplashScreenFilePath );
      Assert.Equal( @"D:\Aldaria", generation.SetupDefaultDirectory );
      Assert.False( generation.UseFTPUpdates );
      Assert.True( generation.UseLibDecoration );
      Assert.False( generation.UseLibEdges );
      Assert.True( generation.UseLibBLUM );
      Assert.False( generation.UseLibHETTICH );
      application = Assert.Single( generation.GeneratedApplications );
      Assert.Equal( "Planner", application.FullSetup.ProductName );
      // IsX86 is false for the full setup and true for the patch, and both values survive the
      // round trip.
      Assert.False( application.FullSetup.IsX86 );
      Assert.Equal( @"D:\Out\Full.exe", application.FullSetup.GeneratedPath );
      GenerationData.GeneratedSetupData patch = Assert.Single( application.PatchSetups );
      Assert.True( patch.IsX86 );
      int major, minor, build;
      patch.ExtractVersion( out major, out minor, out build );
      Assert.Equal( new[] { 2, 3, 5 }, new[] { major, minor, build } );
    }

    [Fact]
    public void LibraryFlagsAreLoadedWithoutGeneratedSetups()
    {
      Sandbox.Start();
      // Library flags written directly as the strings 0 and 1 are read as false and true.
      Configuration.Config.SetOptionValue( "ZalsaNia.Planner.Deployment.Kernel.TX.Setup", "GenerationData", "USE_LIB_EDGES", "0" );
      Configuration.Config.SetOptionValue( "ZalsaNia.Planner.Deployment.Kernel.TX.Setup", "GenerationData", "USE_LIB_BLUM", "1" );
      GenerationData generation = Configuration.Config.GenerationData;
      // With no generated setups stored, the list is empty rather than null.
      Assert.Empty( generation.GeneratedApplications );
      Assert.False( generation.UseLibEdges );
      Assert.True( generation.UseLibBLUM );
    }

    [Fact]
    public void ExtractVersionGivesZerosForAnIncompleteVersion()
    {
      int major, minor, build;
      // "2.3" has no build part, so all three outputs are 0, not only the build. Both setup types
      // behave the same way.
      new GenerationData.GeneratedSetupData( "Planner", "2.3", true, "" ).ExtractVersion( out major, out minor, out build );
      Assert.Equal( new[] { 0, 0, 0 }, new[] { major, minor, build } );
      new Component.ComponentData.GeneratedSetupData( "Doors", "2.3", "", "" ).ExtractVersion( out major, out minor, out build );
      Assert.Equal( new[] { 0, 0, 0 }, new[] { major, minor, build } );
    }
  }
}
