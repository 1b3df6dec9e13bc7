// Stand-in for the robot controller: it keeps the event log in memory instead of on the device.

#region Using Directives

using System;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog
{
    /// <summary>
    /// One entry of the event log. Immutable: every value is set when the message is logged.
    /// </summary>
    public class Message
    {
        #region Construction

        internal Message(int id, EventType type, string title, string description, string actions, DateTime time, long sequenceNumber)
        {
            ID = id;
            Type = type;
            Title = title;
            Description = description;
            Actions = actions;
            Time = time;
            SequenceNumber = sequenceNumber;
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// The event code.
        /// </summary>
        public int ID { get; }

        public EventType Type { get; }

        public string Title { get; }

        /// <summary>
        /// What happened; may contain &lt;br/&gt; for line breaks.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// What the operator should do; may contain &lt;br/&gt; for line breaks.
        /// </summary>
        public string Actions { get; }

        /// <summary>
        /// When the message was logged (local time).
        /// </summary>
        public DateTime Time { get; }

        /// <summary>
        /// Position in the whole event log, counted over all domains from 1. A newer message always
        /// has a larger number.
        /// </summary>
        public long SequenceNumber { get; }

        #endregion Properties
    }
}
