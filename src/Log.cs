using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Summary description for Log.
  /// </summary>
  public class Log
  {
    #region Static members
    /// <summary>
    /// Current log.
    /// </summary>
    private static Log current = null;

    /// <summary>
    ///   Get the current log.
    /// </summary>
    public static Log Current
    {
      get { return current; }
      internal set { current = value; }
    }
    #endregion

    #region Members
    private string filePath;
    private XmlDocument xmlLog;
    private XmlElement rootElement;
    private List<LogData> logs;
    #endregion

    /// <summary>
    ///   Raise an event to call when a log is added.
    /// </summary>
    public event LogAddedEventHandler LogAdded;

    /// <summary>
    ///   Creation of the log.
    /// </summary>
    /// <param name="inFilePath">Path of log file to create.</param>
    internal Log( string inFilePath )
    {
      filePath = inFilePath;
      xmlLog = new XmlDocument();
      if ( File.Exists( filePath ) )
      {
        xmlLog.Load( filePath );
        rootElement = xmlLog.DocumentElement;
        logs = null;
      }
      else
      {
        rootElement = xmlLog.CreateElement( "LOGS" );
        xmlLog.AppendChild( rootElement );
        logs = new List<LogData>();
      }
    }

    /// <summary>
    ///   Get all logs in the file.
    /// </summary>
    public List<LogData> Logs
    {
      get
      {
        if ( logs == null )
          LoadLogs();
        return logs;
      }
    }

    /// <summary>
    ///   Load all the logs one by one.
    /// </summary>
    private void LoadLogs()
    {
      logs = new List<LogData>( rootElement.ChildNodes.Count );
      foreach ( XmlNode node in rootElement.ChildNodes )
      {
        XmlElement logNode = node as XmlElement;
        if ( logNode != null )
        {
          long dateTicks = Int64.Parse( logNode.GetAttribute( "Date" ) );
          DateTime date = new DateTime( dateTicks );
          string action = logNode.GetAttribute( "Action" );
          string state = logNode.GetAttribute( "State" );
          LogData newLog = new LogData( date, action, state );
          logs.Add( newLog );
        }
      }
    }

    /// <summary>
    ///   Save a log to log xml file.
    /// </summary>
    /// <param name="inAction">Action's description.</param>
    /// <param name="inState">State of the log.</param>
    public void AddLog( string inAction, string inState )
    {
      LogData newLog = new LogData( System.DateTime.Now, inAction, inState );

      if ( logs == null )
        LoadLogs();

      logs.Add( newLog );

      // writing record in logger app
      XmlElement logNode = xmlLog.CreateElement( "LOG" );
      logNode.SetAttribute( "Date", newLog.Date.Ticks.ToString() );
      logNode.SetAttribute( "Action", newLog.Action );
      logNode.SetAttribute( "State", newLog.State );
      rootElement.AppendChild( logNode );

      // save xml file
      xmlLog.Save( filePath );

      if ( LogAdded != null )
        LogAdded( this, new LogEventArgs( newLog ) );
    }
  }

  /// <summary>
  /// Event arguments for Logger event.
  /// </summary>
  public class LogEventArgs : EventArgs
  {
    #region Private member(s)

    private LogData data;

    #endregion Private member(s)

    /// <summary>
    /// Create a new LogEventArgs object.
    /// </summary>
    /// <param name="inData">Data to store.</param>
    public LogEventArgs( LogData inData )
    {
      data = inData;
    }

    /// <summary>
    /// Get the data stored at a log object.
    /// </summary>
    public LogData Data { get { return data; } }
  }

  /// <summary>
  /// Object for event log.
  /// </summary>
  public class LogData
  {
    #region Private member(s)

    private DateTime date;

    private string action;

    private string state;

    #endregion Private member(s)

    /// <summary>
    /// Create a new log data with specific value.
    /// </summary>
    /// <param name="inDate">Date of the event.</param>
    /// <param name="inAction">Event done.</param>
    /// <param name="inState">State of the event.</param>
    internal LogData( DateTime inDate, string inAction, string inState )
    {
      date = inDate;
      action = inAction;
      state = inState;
    }

    /// <summary>
    /// Date of the event.
    /// </summary>
    public DateTime Date { get { return date; } }
    /// <summary>
    /// Event done.
    /// </summary>
    public string Action { get { return action; } }
    /// <summary>
    /// State of the event.
    /// </summary>
    public string State { get { return state; } }
  }
}
