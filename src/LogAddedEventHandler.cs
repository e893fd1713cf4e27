/*
 * Declares the callback signature used to report an added log entry.
 */
namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
	public delegate void LogAddedEventHandler(object inSender, LogEventArgs inEventArgs);
}
