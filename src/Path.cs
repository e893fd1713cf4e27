using System;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Summary description for Path.
  /// </summary>
  public class Path
  {
    /// <summary>
    /// Validate a path to work with.
    /// </summary>
    /// <param name="inPath">Path to validate.</param>
    /// <returns>Validated path.</returns>
    public static string ValidatePath( string inPath )
    {
      if ( inPath.Length == 0 )
        return string.Empty;

      if ( inPath.Substring( inPath.Length - 1, 1 ) != "\\" )
        return inPath + "\\";
      else
        return inPath;
    }

    /// <summary>
    /// Valide a file path (replace / type and double \\ )
    /// </summary>
    /// <param name="inFilePath">File path to validate.</param>
    /// <returns>Validated path.</returns>
    public static string ValidateFilePath( string inFilePath )
    {
      if ( inFilePath.Length == 0 )
        return string.Empty;

      string tempString = inFilePath.Replace( "/", "\\" );

      //--- UNC Path detected ?
      bool flagUNC = false;
      if ( tempString.StartsWith( "\\\\" ) )
        flagUNC = true;

      while ( true )
      {
        string tempString2 = tempString.Replace( "\\\\", "\\" );
        if ( tempString2 == tempString )
          break;
        else
          tempString = tempString2;
      }

      //--- Restore UNC Path
      if ( flagUNC )
        tempString = "\\" + tempString;

      return tempString;
    }
  }
}
