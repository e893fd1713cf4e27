/*
 * Tests resource lookups. Strings come from the current UI culture, then the invariant one, and
 * otherwise the name itself is returned. Bitmaps come from the class's icon image nearest the size
 * asked, else from its bitmap, else null.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;
using Xunit;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class ResourceTests
  {
    /// <summary>
    /// Owner of IconHolder.ico: 16x16 red and 32x32 blue images.
    /// </summary>
    public class IconHolder
    {
    }

    /// <summary>
    /// Owner of BitmapHolder.bmp: 4x4 white with a green pixel at (1, 1).
    /// </summary>
    public class BitmapHolder
    {
    }

    [Fact]
    public void StringsComeFromTheCurrentCultureThenTheInvariantOneThenTheName()
    {
      Sandbox.Start();
      CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
      // The UI culture is switched to fr-FR for the lookups and restored in finally, so other
      // tests keep the original.
      Thread.CurrentThread.CurrentUICulture = new CultureInfo( "fr-FR" );
      try
      {
        ResourceManager resources = new ResourceManager( typeof( ResourceTests ) );
        Assert.Equal( "Bonjour", resources.GetString( "Hello" ) );
        Assert.Equal( "Goodbye", resources.GetString( "Goodbye" ) );
        // No entry exists in any culture, so the key itself is returned.
        Assert.Equal( "Missing", resources.GetString( "Missing" ) );
      }
      finally
      {
        Thread.CurrentThread.CurrentUICulture = culture;
      }
    }

    [Fact]
    public void BitmapsComeFromTheIconAtTheSizeAskedElseFromTheBitmap()
    {
      Sandbox.Start();
      Bitmap small = Resources.GetResourceBitmap( typeof( IconHolder ), null, new Size( 16, 16 ) );
      Assert.Equal( new Size( 16, 16 ), small.Size );
      Assert.Equal( Color.Red.ToArgb(), small.GetPixel( 8, 8 ).ToArgb() );
      // 30x30 falls nearest the 32x32 blue image, which comes back scaled to 30x30.
      Bitmap large = Resources.GetResourceBitmap( typeof( IconHolder ), null, new Size( 30, 30 ) );
      Assert.Equal( new Size( 30, 30 ), large.Size );
      Assert.Equal( Color.Blue.ToArgb(), large.GetPixel( 15, 15 ).ToArgb() );

      Bitmap bitmap = Resources.GetResourceBitmap( typeof( BitmapHolder ), "BitmapHolder", new Size( 4, 4 ) );
      Assert.Equal( new Size( 4, 4 ), bitmap.Size );
      Assert.Equal( Color.Lime.ToArgb(), bitmap.GetPixel( 1, 1 ).ToArgb() );
      // The white background comes back fully transparent, while the green pixel stays opaque.
      Assert.Equal( 0, bitmap.GetPixel( 3, 3 ).A );

      // A class with neither an icon nor a bitmap gives null.
      Assert.Null( Resources.GetResourceBitmap( typeof( ResourceTests ), null, new Size( 16, 16 ) ) );
    }
  }
}
