/*
 * Tests the settings sections held by the configuration: the global licence key, the mail settings
 * and three FTP sections. Each section is saved with its own SaveOptions, then the configuration
 * is saved once, and a new session must read every value back. A separate test covers an
 * unreadable SMTP port.
 */
using Xunit;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.Tests
{
  public class SettingsTests
  {
    [Fact]
    public void SettingsSectionsSavedAreLoadedByTheNextSession()
    {
      Sandbox.Start();
      Configuration config = Configuration.Config;
      config.GlobalData.LicenseKey = "KEY-1";
      config.GlobalData.SaveOptions();
      License.MailData mail = config.MailData;
      mail.From = "from@example.org";
      // A false flag and, below, a true authentication flag must both persist.
      mail.CopyToExpeditor = false;
      mail.To = "to@example.org";
      mail.SMTPServer = "smtp.example.org";
      mail.SMTPPort = 2525;
      mail.SMTPAuthentication = true;
      mail.SMTPLogin = "login";
      mail.SMTPPassword = "secret";
      mail.Subject = "Codes";
      mail.SaveOptions();
      config.FTPUploadData.Server = "up.example.org";
      config.FTPUploadData.Login = "uploader";
      config.FTPUploadData.Password = "up-secret";
      config.FTPUploadData.UploadFolder = "/setups";
      config.FTPUploadData.SaveOptions();
      // Only the server is set on this section, so its login reads back as an empty string.
      config.FTPDownloadData.Server = "down.example.org";
      config.FTPDownloadData.SaveOptions();
      config.FTPLicenseData.Server = "licenses.example.org";
      config.FTPLicenseData.DefaultUploadFileName = "codes.txt";
      config.FTPLicenseData.SaveOptions();
      // One Save follows all the SaveOptions calls.
      config.Save();

      Session.Start();
      config = Configuration.Config;
      Assert.Equal( "KEY-1", config.GlobalData.LicenseKey );
      mail = config.MailData;
      Assert.Equal( "from@example.org", mail.From );
      Assert.False( mail.CopyToExpeditor );
      Assert.Equal( "to@example.org", mail.To );
      Assert.Equal( "smtp.example.org", mail.SMTPServer );
      Assert.Equal( 2525, mail.SMTPPort );
      Assert.True( mail.SMTPAuthentication );
      Assert.Equal( "login", mail.SMTPLogin );
      Assert.Equal( "secret", mail.SMTPPassword );
      Assert.Equal( "Codes", mail.Subject );
      Assert.Equal( "up.example.org", config.FTPUploadData.Server );
      Assert.Equal( "uploader", config.FTPUploadData.Login );
      Assert.Equal( "up-secret", config.FTPUploadData.Password );
      Assert.Equal( "/setups", config.FTPUploadData.UploadFolder );
      Assert.Equal( "down.example.org", config.FTPDownloadData.Server );
      Assert.Equal( string.Empty, config.FTPDownloadData.Login );
      Assert.Equal( "licenses.example.org", config.FTPLicenseData.Server );
      Assert.Equal( "codes.txt", config.FTPLicenseData.DefaultUploadFileName );
    }

    [Fact]
    public void UnreadableSMTPPortFallsBackTo25()
    {
      Sandbox.Start();
      Configuration.Config.SetOptionValue( "ZalsaNia.Planner.Deployment.Kernel.TX.License", "MailData", "SMTP_PORT", "port" );
      // A port that does not parse as a number reads as 25.
      Assert.Equal( 25, Configuration.Config.MailData.SMTPPort );
    }
  }
}
