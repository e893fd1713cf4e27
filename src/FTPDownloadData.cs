namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// FTP Download data management.
  /// </summary>
  public class FTPDownloadData : FTPData
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public FTPDownloadData()
      : base()
    {
    }
  }
}
