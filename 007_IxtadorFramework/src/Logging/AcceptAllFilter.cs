/*
 * Implements a log filter whose Decide method ignores the entry it is given, including a null one,
 * and returns Accept on every call.
 */
namespace Ixtador.Framework.Logging
{
  /// <summary>
  /// A log filter that always produces an Accept decision
  /// </summary>
  public class AcceptAllFilter : ILogFilter
  {
    /// <summary>
    /// Decide if the <see cref="T:Ixtador.Framework.Logging.LogEntry" /> should be pushed through; every entry is accepted.
    /// </summary>
    /// <param name="logEntry">Entry to check.</param>
    /// <returns>Decision about the status of the log entry such as Accept, Deny and Neutral (don't care).</returns>
    public FilterDecision Decide(LogEntry logEntry)
      {
        return FilterDecision.Accept;
      }
  }
}
