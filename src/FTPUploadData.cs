namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// FTP Upload data management.
  /// </summary>
  public class FTPUploadData : FTPData
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public FTPUploadData()
      : base()
    {
    }
  }
}
