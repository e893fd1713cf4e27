using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  /// <summary>
  /// Starts sessions in a temporary user folder, with Mono's registry in a temporary folder.
  /// </summary>
  internal static class Sandbox
  {
    /// <summary>
    /// ZalsaNia's key for the version of the shipped ApplicationsVersion.xml.
    /// </summary>
    internal const string ZalsaNiaKeyPath = @"SOFTWARE\Aldaria Software\ZalsaNia by Aldaria Software\V1.0";

    static Sandbox()
    {
      Environment.SetEnvironmentVariable( "MONO_REGISTRY_PATH", NewFolder() );
    }

    /// <summary>
    /// Start a session in a new, empty user folder.
    /// </summary>
    /// <returns>The folder of the session's files.</returns>
    internal static string Start()
    {
      Environment.SetEnvironmentVariable( "XDG_CONFIG_HOME", NewFolder() );
      Session.Start();
      return Application.UserAppDataPath;
    }

    internal static string NewFolder()
    {
      string folder = System.IO.Path.Combine( System.IO.Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) );
      Directory.CreateDirectory( folder );
      return folder;
    }

    internal static void SetMachineValue( string inKeyPath, string inName, string inValue )
    {
      using ( RegistryKey key = Registry.LocalMachine.CreateSubKey( inKeyPath ) )
        key.SetValue( inName, inValue );
    }

    /// <summary>
    /// Write the registry data of an installed ZalsaNia and ZalsaNia'Quote.
    /// </summary>
    internal static void InstallZalsaNia()
    {
      SetMachineValue( ZalsaNiaKeyPath, "X64", "YES" );
      SetMachineValue( ZalsaNiaKeyPath + @"\Environment", "TOPHOME", @"C:\Top" );
      SetMachineValue( ZalsaNiaKeyPath + @"\Environment", "TOPCONFIG", @"C:\Config" );
      SetMachineValue( ZalsaNiaKeyPath + @"\Environment", "TOPGROUP", @"C:\Group\" );
      SetMachineValue( ZalsaNiaKeyPath + @"\Environment", "TOPLANG", "EN" );
      SetMachineValue( @"SOFTWARE\ZALSANIA\ZalsaNia'Quote\1.0", "INSTALLDIR", @"C:\Quote" );
    }

    /// <summary>
    /// Write a file encrypted as the licence files are.
    /// </summary>
    internal static void WriteEncrypted( string inContent, string inFilePath )
    {
      string plainFilePath = System.IO.Path.Combine( NewFolder(), "plain.xml" );
      File.WriteAllText( plainFilePath, inContent );
      Crypt.EncryptFile( plainFilePath, inFilePath );
    }
  }
}
