using Microsoft.Win32;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  ///   NSIS kit development freeware software.
  /// </summary>
  public class NSIS
  {
    /// <summary>
    ///   Retrieve the NSIS installed directory path.
    /// </summary>
    /// <returns>Path of NSIS installed directory path.</returns>
    public static string IsNSISInstalled()
    {
      string path = string.Empty;
      try
      {
        using ( RegistryKey baseKey = RegistryKey.OpenBaseKey( RegistryHive.LocalMachine, RegistryView.Registry64 ) )
        using ( RegistryKey key = baseKey.OpenSubKey( @"SOFTWARE\NSIS\Unicode" ) )
        {
          if ( ( key != null ) && ( key.GetValue( "" ) != null ) )
          {
            path = key.GetValue( "" ).ToString();
          }
        }
      }
      catch
      {
        path = string.Empty;
      }
      if ( string.IsNullOrEmpty( path ) )
      {
        try
        {
          using ( RegistryKey baseKey = RegistryKey.OpenBaseKey( RegistryHive.LocalMachine, RegistryView.Registry32 ) )
          using ( RegistryKey key = baseKey.OpenSubKey( @"SOFTWARE\NSIS\Unicode" ) )
          {
            if ( ( key != null ) && ( key.GetValue( "" ) != null ) )
            {
              path = key.GetValue( "" ).ToString();
            }
          }
        }
        catch
        {
          path = string.Empty;
        }
      }
      return path;
    }
  }
}
