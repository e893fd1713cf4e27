/*
 * Reads version and executable values from ApplicationsVersion.xml beside the executing assembly
 * and caches them in static fields. Each getter calls ReadXmlDocument when its own cache is empty,
 * and that single read refreshes all three fields together.
 */
using System.IO;
using System.Reflection;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Summary description for ZalsaNiaData.
  /// </summary>
  internal class ZalsaNiaData
  {
    #region Members of ZalsaNiaData
    private static string zalsaNiaVersion = string.Empty;
    private static string zalsaNiaQuoteVersion = string.Empty;
    private static string zalsaNiaQuoteExecutable = string.Empty;
    #endregion

    #region Methods of ZalsaNiaData
    internal static string GetZalsaNiaVersion()
    {
      // A missing file or tag leaves the value empty, so the file is read again on every call
      // until a value is found.
      if ( zalsaNiaVersion == string.Empty )
        ReadXmlDocument();

      return zalsaNiaVersion;
    }

    internal static string GetZalsaNiaQuoteVersion()
    {
      if ( zalsaNiaQuoteVersion == string.Empty )
        ReadXmlDocument();

      return zalsaNiaQuoteVersion;
    }

    internal static string GetZalsaNiaQuoteExecutable()
    {
      if ( zalsaNiaQuoteExecutable == string.Empty )
        ReadXmlDocument();

      return zalsaNiaQuoteExecutable;
    }

    /// <summary>
    /// Read the applications version xml document to retrieve the versions and executable.
    /// </summary>
    private static void ReadXmlDocument()
    {
      // on lit le XML
      XML xmlFile = new XML();
      // CodeBase is a URI; taking its LocalPath and then its directory gives the folder that holds
      // the assembly.
      System.Uri uri = new System.Uri( System.IO.Path.GetDirectoryName( new System.Uri( Assembly.GetExecutingAssembly().GetName().CodeBase ).LocalPath ) );
      string filePath = uri.LocalPath + @"\ApplicationsVersion.xml";
      xmlFile.Load( filePath );

      zalsaNiaVersion = xmlFile.GetValue( "APPLICATIONS", "ZALSANIA", "VERSION" );
      zalsaNiaQuoteVersion = xmlFile.GetValue( "APPLICATIONS", "QUOTE", "VERSION" );
      zalsaNiaQuoteExecutable = xmlFile.GetValue( "APPLICATIONS", "QUOTE", "EXECUTABLE" );
    }
    #endregion
  }
}
