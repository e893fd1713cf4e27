/*
 * Runs the kernel end to end. It starts a session, edits the generation and mail sections, and
 * saves each section with SaveOptions before the single Configuration.Config.Save. It then adds a
 * log entry and starts a second session. What that session prints is what was saved and logged,
 * not the objects edited above.
 */
using System;
using ZalsaNia.Planner.Deployment.Kernel.TX;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Example
{
  /// <summary>
  /// A caller of the kernel: start a session, save a few settings, log, read back.
  /// </summary>
  public static class Program
  {
    public static void Main()
    {
      Session.Start();

      Setup.GenerationData generation = Configuration.Config.GenerationData;
      generation.GenerationPath = @"C:\Setups";
      generation.TopLang = "FR";
      generation.SaveOptions();

      License.MailData mail = Configuration.Config.MailData;
      mail.SMTPServer = "smtp.example.org";
      mail.SMTPPort = 587;
      mail.SaveOptions();

      Configuration.Config.Save();
      Log.Current.AddLog( "Settings saved", "OK" );

      Session.Start();
      Console.WriteLine( "Generation path: " + Configuration.Config.GenerationData.GenerationPath );
      Console.WriteLine( "Language: " + Configuration.Config.GenerationData.TopLang );
      Console.WriteLine( "SMTP: " + Configuration.Config.MailData.SMTPServer + ":" + Configuration.Config.MailData.SMTPPort );
      // Count - 1 picks the newest entry. The AddLog call above means the list holds at least one
      // entry here.
      LogData last = Log.Current.Logs[Log.Current.Logs.Count - 1];
      Console.WriteLine( "Last log: " + last.Action + " (" + last.State + ")" );
    }
  }
}
