/*
 * Tests the action log. Each added entry raises LogAdded and joins Logs, and entries persist in
 * order across sessions. An existing log file that starts with an XML declaration is read before
 * new entries are appended after it.
 */
using System.IO;
using Xunit;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class LogTests
  {
    [Fact]
    public void AddedLogsAreRaisedListedAndReadByTheNextSession()
    {
      Sandbox.Start();
      LogData raised = null;
      // The handler receives the same LogData instance that is stored in Logs.
      Log.Current.LogAdded += ( sender, args ) => raised = args.Data;
      Log.Current.AddLog( "Generate setup", "OK" );
      Assert.Equal( "Generate setup", raised.Action );
      Assert.Same( raised, Assert.Single( Log.Current.Logs ) );

      Session.Start();
      Log.Current.AddLog( "Upload setup", "Failed" );
      Assert.Equal( 2, Log.Current.Logs.Count );

      Session.Start();
      LogData first = Log.Current.Logs[0];
      // The date read back two sessions later equals the date raised when the entry was added.
      Assert.Equal( raised.Date, first.Date );
      Assert.Equal( "Generate setup", first.Action );
      Assert.Equal( "OK", first.State );
      Assert.Equal( "Upload setup", Log.Current.Logs[1].Action );
      Assert.Equal( "Failed", Log.Current.Logs[1].State );
    }

    [Fact]
    public void LogFileWithADeclarationIsRead()
    {
      string folder = Sandbox.Start();
      // An entry written by hand with Date="1" is read, and the new entry is appended after it.
      File.WriteAllText( System.IO.Path.Combine( folder, "ZalsaNia.Planner.Deployment.Kernel.TX.log.xml" ),
        "<?xml version=\"1.0\" encoding=\"utf-8\"?><LOGS><LOG Date=\"1\" Action=\"Generate setup\" State=\"OK\" /></LOGS>" );

      Session.Start();
      Log.Current.AddLog( "Upload setup", "OK" );
      Assert.Equal( "Generate setup", Log.Current.Logs[0].Action );
      Assert.Equal( 2, Log.Current.Logs.Count );
    }
  }
}
