#region Using Directives

using System;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.Logging
{
    /// <summary>
    /// The pendant's log: one line per entry on standard error, with time and severity.
    /// </summary>
    public static class Log
    {
        public enum Severity
        {
            Information,
            ERROR
        }

        public static void Msg(Severity severity, string text)
        {
            Console.Error.WriteLine("{0:HH:mm:ss.fff} {1} {2}", DateTime.Now, severity, text);
        }

        /// <summary>
        /// Logs an exception as an error, with the method that threw it.
        /// </summary>
        public static void Exception(Exception exc)
        {
            Msg(Severity.ERROR, string.Format("{0}: {1} ({2})", exc.GetType().Name, exc.Message, exc.TargetSite));
        }
    }
}
