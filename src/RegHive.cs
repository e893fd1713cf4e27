using System;

using Microsoft.Win32;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Registry path hierarchy.
  /// </summary>
  public static class RegHive
  {
    /// <summary>
    /// Registry path local machine.
    /// </summary>
    public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr( 0x80000002u );
    /// <summary>
    /// Registry path of user currently logged.
    /// </summary>
    public static UIntPtr HKEY_CURRENT_USER = new UIntPtr( 0x80000001u );
  }
}
