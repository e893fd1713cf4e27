/*
 * Checks that component data draws on the generation section and on the registry values seeded by
 * Sandbox.InstallZalsaNia. It then checks that the component's own edits survive a save and a new
 * session, including a full setup with one patch. The version of that patch is parsed back into
 * three numbers.
 */
using Xunit;
using ZalsaNia.Planner.Deployment.Kernel.TX.Component;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class ComponentDataTests
  {
    [Fact]
    public void LoadsGenerationAndRegistryDataAndReadsBackWhatIsSaved()
    {
      Sandbox.InstallZalsaNia();
      Sandbox.Start();
      // The value is set on the generation section but read through ComponentData, so the
      // component's generation path starts from it.
      Configuration.Config.GenerationData.GenerationPath = @"D:\Out";
      ComponentData component = Configuration.Config.ComponentData;
      Assert.Equal( @"D:\Out", component.GenerationPath );
      // Built from TOPHOME, which is C:\Top, followed by the fixed redistributable subpath.
      Assert.Equal( @"C:\Top\z\cfgagc\Deployment\Redist\Splash.bmp", component.SplashScreenFilePath );
      Assert.Equal( "EN", component.TopLang );
      Assert.Equal( @"C:\Config\", component.ConfigPath );
      Assert.Equal( @"C:\Group\", component.GroupPath );
      Assert.Equal( "1.0", component.ZalsaNiaVersion );

      component.GenerationPath = @"D:\Components";
      component.ProtectionText = "Protected";
      component.SplashScreenFilePath = @"D:\Splash.bmp";
      component.UseFTPUpdates = false;
      ComponentData.ComponentSetupData setup = new ComponentData.ComponentSetupData();
      setup.FullSetup = new ComponentData.GeneratedSetupData( "Doors", "1.2.3", @"D:\Catalog", @"D:\Components\Doors.exe" );
      setup.PatchSetups.Add( new ComponentData.GeneratedSetupData( "Doors", "1.2.4", @"D:\Catalog", @"D:\Components\DoorsPatch.exe" ) );
      component.GeneratedComponentSetups.Add( setup );
      // The section is saved first, then the configuration file. The new session below reads what
      // these two calls stored.
      component.SaveOptions();
      Configuration.Config.Save();

      Session.Start();
      component = Configuration.Config.ComponentData;
      Assert.Equal( @"D:\Components", component.GenerationPath );
      Assert.Equal( "Protected", component.ProtectionText );
      Assert.Equal( @"D:\Splash.bmp", component.SplashScreenFilePath );
      Assert.False( component.UseFTPUpdates );
      setup = Assert.Single( component.GeneratedComponentSetups );
      Assert.Equal( "Doors", setup.FullSetup.SetupName );
      Assert.Equal( @"D:\Catalog", setup.FullSetup.CatalogPath );
      Assert.Equal( @"D:\Components\Doors.exe", setup.FullSetup.GeneratedPath );
      ComponentData.GeneratedSetupData patch = Assert.Single( setup.PatchSetups );
      Assert.Equal( @"D:\Components\DoorsPatch.exe", patch.GeneratedPath );
      int major, minor, build;
      // Parses the stored "1.2.4" into 1, 2 and 4.
      patch.ExtractVersion( out major, out minor, out build );
      Assert.Equal( new[] { 1, 2, 4 }, new[] { major, minor, build } );
    }
  }
}
