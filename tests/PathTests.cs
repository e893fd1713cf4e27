/*
 * Tests the path helpers. Directory paths end in one backslash whether or not one was given. File
 * paths have slashes turned into backslashes and repeated separators collapsed, except the leading
 * double backslash of a UNC path. Empty input stays empty.
 */
using Xunit;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class PathTests
  {
    [Fact]
    public void ValidatePathEndsWithOneBackslash()
    {
      Assert.Equal( string.Empty, Path.ValidatePath( "" ) );
      Assert.Equal( @"C:\Setups\", Path.ValidatePath( @"C:\Setups" ) );
      Assert.Equal( @"C:\Setups\", Path.ValidatePath( @"C:\Setups\" ) );
    }

    [Fact]
    public void ValidateFilePathFoldsSlashesAndKeepsUNCStart()
    {
      Assert.Equal( string.Empty, Path.ValidateFilePath( "" ) );
      Assert.Equal( @"C:\Setups\Planner\Setup.exe", Path.ValidateFilePath( @"C:/Setups\\\Planner//Setup.exe" ) );
      Assert.Equal( @"\\server\share\Setup.exe", Path.ValidateFilePath( @"\\server\\share/Setup.exe" ) );
    }
  }
}
