using System;
using Microsoft.Win32;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Read access to the 64-bit and 32-bit views of the registry.
  /// </summary>
  public static class RegistryAccess
  {
    /// <summary>
    /// Retrieve a value in the 64-bit view of the registry.
    /// </summary>
    /// <param name="inHive">Hive of the key (see RegHive).</param>
    /// <param name="inKeyPath">Path of the key in the hive.</param>
    /// <param name="inValueName">Name of the value to retrieve.</param>
    /// <returns>The value, or an empty string when the key or the value is absent.</returns>
    public static string GetRegKey64( UIntPtr inHive, string inKeyPath, string inValueName )
    {
      return GetRegKey( inHive, RegistryView.Registry64, inKeyPath, inValueName );
    }

    /// <summary>
    /// Retrieve a value in the 32-bit view of the registry.
    /// </summary>
    /// <param name="inHive">Hive of the key (see RegHive).</param>
    /// <param name="inKeyPath">Path of the key in the hive.</param>
    /// <param name="inValueName">Name of the value to retrieve.</param>
    /// <returns>The value, or an empty string when the key or the value is absent.</returns>
    public static string GetRegKey32( UIntPtr inHive, string inKeyPath, string inValueName )
    {
      return GetRegKey( inHive, RegistryView.Registry32, inKeyPath, inValueName );
    }

    /// <summary>
    /// Retrieve a value in a view of the registry.
    /// </summary>
    private static string GetRegKey( UIntPtr inHive, RegistryView inView, string inKeyPath, string inValueName )
    {
      RegistryHive hive = (RegistryHive)unchecked( (int)inHive.ToUInt32() );
      using ( RegistryKey baseKey = RegistryKey.OpenBaseKey( hive, inView ) )
      using ( RegistryKey key = baseKey.OpenSubKey( inKeyPath ) )
      {
        object value = ( key == null ) ? null : key.GetValue( inValueName );
        return ( value == null ) ? string.Empty : value.ToString();
      }
    }
  }
}
