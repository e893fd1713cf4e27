namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Structure of componentManager configuration at kernel level.
  /// </summary> 
  public class GlobalData
  {
    public string LicenseKey;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public GlobalData()
    {
      this.LicenseKey = string.Empty;
    }

    /// <summary>
    /// Load all options with the configuration file.
    /// </summary>
    public void LoadOptions()
    {
      System.Type type = typeof( GlobalData );
      LicenseKey = Configuration.Config.GetOptionValue( type.Namespace.ToString(), type.Name, "LICENSE_KEY" );
    }

    /// <summary>
    /// Save all options with the configuration file.
    /// </summary>
    public void SaveOptions()
    {
      System.Type type = typeof( GlobalData );
      Configuration.Config.SetOptionValue( type.Namespace.ToString(), type.Name, "LICENSE_KEY", LicenseKey );
    }
  }
}
