/*
 * Holds mail sending settings and copies them to and from Configuration.Config under this type's
 * namespace and name, one key per field. LoadOptions and SaveOptions use matching keys, with
 * booleans stored as "1" or "0" and the port stored as decimal text.
 */
using System;

namespace ZalsaNia.Planner.Deployment.Kernel.TX.License
{
  /// <summary>
  /// Summary description for MailData.
  /// </summary>
  public class MailData
  {
    public String From;
    public bool CopyToExpeditor;
    public String To;
    public String SMTPServer;
    public int SMTPPort;
    public bool SMTPAuthentication;
    public String SMTPLogin;
    public String SMTPPassword;
    public String Subject;

    public MailData()
    {
      From = String.Empty;
      CopyToExpeditor = false;
      To = String.Empty;
      SMTPServer = String.Empty;
      // 25 is also the fallback LoadOptions uses when the stored port is unreadable.
      SMTPPort = 25;
      SMTPAuthentication = false;
      SMTPLogin = String.Empty;
      SMTPPassword = String.Empty;
      Subject = String.Empty;
    }

    public void LoadOptions()
    {
      // GetType uses the runtime type, so a subclass reads and writes under its own name.
      Type type = GetType();

      From = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "FROM");
      // Only an exact "0" turns the copy off; a missing or empty value, or any other text, turns
      // it on.
      if (Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "COPY_TO_EXPEDITOR") == "0")
        CopyToExpeditor = false;
      else
        CopyToExpeditor = true;
      To = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "TO");
      SMTPServer = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_SERVER");
      // TryParse sets SMTPPort to 0 on failure, so the port is set back to 25; for example "587"
      // gives 587 and "" gives 25.
      if(!int.TryParse(Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_PORT"), out SMTPPort))
        SMTPPort = 25;
      // Unlike COPY_TO_EXPEDITOR, authentication is on only for an exact "1", so a missing value
      // leaves it off.
      if (Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_AUTHENTICATION") == "1")
        SMTPAuthentication = true;
      else
        SMTPAuthentication = false;
      SMTPLogin = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_LOGIN");
      SMTPPassword = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_PASSWORD");
      Subject = Configuration.Config.GetOptionValue(type.Namespace.ToString(), type.Name, "SUBJECT");
    }

    public void SaveOptions()
    {
      Type type = GetType();

      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "FROM", From);
      // Written as "1" or "0", which LoadOptions reads back to the same value.
      if (CopyToExpeditor)
        Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "COPY_TO_EXPEDITOR", "1");
      else
        Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "COPY_TO_EXPEDITOR", "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "TO", To);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_SERVER", SMTPServer);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_PORT", SMTPPort.ToString());
      if (SMTPAuthentication)
        Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_AUTHENTICATION", "1");
      else
        Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_AUTHENTICATION", "0");
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_LOGIN", SMTPLogin);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SMTP_PASSWORD", SMTPPassword);
      Configuration.Config.SetOptionValue(type.Namespace.ToString(), type.Name, "SUBJECT", Subject);
    }
  }
}
