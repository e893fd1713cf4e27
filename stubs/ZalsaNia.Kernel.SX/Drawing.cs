// Stand-in for the maker's ZalsaNia.Kernel.SX library (not served by any registry):
// only the members that ZalsaNia.Planner.Deployment.Kernel.TX calls, loading real images with System.Drawing.
using System.IO;

namespace ZalsaNia.Kernel.SX.Drawing
{
  /// <summary>
  /// Images embedded as manifest resources beside a class.
  /// </summary>
  internal static class Resource
  {
    /// <summary>
    /// Open the manifest resource of a class's assembly, beside the class's namespace.
    /// </summary>
    /// <param name="inClassType">Class owning the resource.</param>
    /// <param name="inFileName">File name, or its extension alone for the image named after the class.</param>
    /// <returns>The resource stream or null if there is none.</returns>
    internal static Stream Open( System.Type inClassType, string inFileName )
    {
      string fileName = inFileName.IndexOf( '.' ) < 0 ? inClassType.Name + "." + inFileName : inFileName;
      return inClassType.Assembly.GetManifestResourceStream( inClassType.Namespace + "." + fileName );
    }
  }

  /// <summary>
  /// Icons from resources.
  /// </summary>
  public static class Icon
  {
    /// <summary>
    /// Retrieve the icon image nearest a size.
    /// </summary>
    /// <param name="inClassType">Class owning the resource.</param>
    /// <param name="inFileName">File name, or "ico" for the icon named after the class.</param>
    /// <param name="inDesiredSize">Size asked.</param>
    /// <returns>The icon or null if there is none.</returns>
    public static System.Drawing.Icon GetIcon( System.Type inClassType, string inFileName, System.Drawing.Size inDesiredSize )
    {
      using ( Stream stream = Resource.Open( inClassType, inFileName ) )
        return stream == null ? null : new System.Drawing.Icon( stream, inDesiredSize );
    }
  }

  /// <summary>
  /// Bitmaps from resources.
  /// </summary>
  public static class Bitmap
  {
    /// <summary>
    /// Background handling of a bitmap.
    /// </summary>
    public enum Transparency
    {
      Transparent
    }

    /// <summary>
    /// Retrieve a bitmap at a size.
    /// </summary>
    /// <param name="inClassType">Class owning the resource.</param>
    /// <param name="inFileName">File name, or "bmp" for the bitmap named after the class.</param>
    /// <param name="inDesiredSize">Size asked.</param>
    /// <param name="inTransparency">Transparent to make the background colour transparent.</param>
    /// <returns>The bitmap or null if there is none.</returns>
    public static System.Drawing.Bitmap GetBitmap( System.Type inClassType, string inFileName, System.Drawing.Size inDesiredSize, Transparency inTransparency )
    {
      using ( Stream stream = Resource.Open( inClassType, inFileName ) )
      {
        if ( stream == null )
          return null;
        using ( System.Drawing.Bitmap image = new System.Drawing.Bitmap( stream ) )
        {
          System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap( image, inDesiredSize );
          if ( inTransparency == Transparency.Transparent )
            bitmap.MakeTransparent();
          return bitmap;
        }
      }
    }
  }
}
