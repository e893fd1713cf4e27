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
        path = RegistryAccess.GetRegKey64( RegHive.HKEY_LOCAL_MACHINE, @"SOFTWARE\NSIS\Unicode", "" );
      }
      catch
      {
        path = string.Empty;
      }
      if ( string.IsNullOrEmpty( path ) )
      {
        try
        {
          path = RegistryAccess.GetRegKey32( RegHive.HKEY_LOCAL_MACHINE, @"SOFTWARE\NSIS\Unicode", "" );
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
