using System;
using System.Drawing;
using System.Resources;
using System.Globalization;
using ZalsaNia.Kernel.SX.Drawing;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Resource manager.
  /// </summary>
  public class ResourceManager : System.Resources.ResourceManager
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ResourceManager()
    {
    }

    /// <summary>
    /// Constructor with a source class type.
    /// </summary>
    /// <param name="resourceSource">Source class type.</param>
    public ResourceManager( Type resourceSource )
      : base( resourceSource )
    {
    }

    /// <summary>
    /// Override of the get string method.
    /// </summary>
    /// <param name="name">Name of the ressource to retrieve.</param>
    /// <returns>Value of the string.</returns>
    public override string GetString( string name )
    {
      String myValue = String.Empty;

      // on recherche la string suivant le cultureInfo courant
      myValue = base.GetString( name );

      // on recherche en cultureInfo invariant
      if ( myValue == null )
      {
        myValue = base.GetString( name, CultureInfo.InvariantCulture );
      }

      // on retourne le nom brut si on ne trouve pas la chaine
      if ( myValue == null )
      {
        myValue = name;
      }
      return myValue;
    }
  }

  /// <summary>
  /// Public class referencing resources.
  /// </summary> 
  public class Resources
  {
    /// <summary>
    /// Retrieve a ressource bitmap from icon or bitmap.
    /// </summary>
    /// <param name="inClassType">Type of the class to retrieve the Bitmap.</param>
    /// <param name="inName">Name of the file to retrieve or null if the name of the class only.</param>
    /// <param name="inDesiredSize">Desired size for the Bitmap.</param>
    /// <returns>Bitmap retrieved.</returns>
    public static System.Drawing.Bitmap GetResourceBitmap( System.Type inClassType, string inName, System.Drawing.Size inDesiredSize )
    {
      // on crée le nom du fichier a chercher
      string fileName;
      if ( string.IsNullOrEmpty( inName ) )
        fileName = "ico";
      else
        fileName = inName + ".ico";

      // on commence par chercher un fichier .ico
      System.Drawing.Icon myIcon = ZalsaNia.Kernel.SX.Drawing.Icon.GetIcon( inClassType, fileName, inDesiredSize );
      if ( myIcon != null )
      {
        using ( myIcon )
        {
          if ( myIcon.Size != inDesiredSize )
            using ( System.Drawing.Bitmap iconBitmap = myIcon.ToBitmap() )
              return new System.Drawing.Bitmap( iconBitmap, inDesiredSize );
          return myIcon.ToBitmap();
        }
      }

      // on cherche ensuite un fichier .bmp
      if ( string.IsNullOrEmpty( inName ) )
        fileName = "bmp";
      else
        fileName = inName + ".bmp";

      return ZalsaNia.Kernel.SX.Drawing.Bitmap.GetBitmap( inClassType, fileName, inDesiredSize, ZalsaNia.Kernel.SX.Drawing.Bitmap.Transparency.Transparent );
    }
  }
}
