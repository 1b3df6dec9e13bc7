// Stand-in for the robot controller: it keeps the event log in memory instead of on the device.

#region Using Directives

using System;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog
{
    /// <summary>
    /// Severity of an event log message. Notice and Instruction are other names for Information
    /// and Warning, so a message never has a type of its own for them.
    /// </summary>
    [Flags]
    public enum EventType
    {
        Information = 1,
        Warning = 2,
        Error = 4,
        Notice = Information,
        Instruction = Warning
    }
}
