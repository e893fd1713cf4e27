namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Summary description for ZalsaNiaRegistry.
  /// </summary>
  public class ZalsaNiaRegistry
  {
    /// <summary>
    /// Retrieve valeur in registry in ZalsaNia directory.
    /// </summary>
    /// <param name="inEnvironmentValue">true if in Environment directory; false else.</param>
    /// <param name="inValueName">Name of the value to retrieve.</param>
    /// <returns>Value retrieved in file.</returns>
    public static string RetrieveZalsaNiaData( bool inEnvironmentValue, string inValueName )
    {
      try
      {
        // on recherche le répertoire d'installation de ZalsaNia
        string verificationKeyPath = @"SOFTWARE\Aldaria Software\ZalsaNia by Aldaria Software\V" + ZalsaNiaData.GetZalsaNiaVersion();
        if ( inEnvironmentValue )
          verificationKeyPath = verificationKeyPath + @"\Environment";
        string installedDirectory = ZalsaNia.Planner.Deployment.Kernel.TX.RegistryAccess.GetRegKey64( ZalsaNia.Planner.Deployment.Kernel.TX.RegHive.HKEY_LOCAL_MACHINE, verificationKeyPath, inValueName );
        // sur un serveur 64 bits la clef de registre est modifiée 
        if ( string.IsNullOrEmpty( installedDirectory ) )
          installedDirectory = ZalsaNia.Planner.Deployment.Kernel.TX.RegistryAccess.GetRegKey32( ZalsaNia.Planner.Deployment.Kernel.TX.RegHive.HKEY_LOCAL_MACHINE, verificationKeyPath, inValueName );

        return installedDirectory;
      }
      catch
      {
        return string.Empty;
      }
    }
  }
}
