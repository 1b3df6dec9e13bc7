// Stand-in for the robot controller: it keeps the event log in memory instead of on the device.

#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog
{
    /// <summary>
    /// The controller's event log: a fixed set of domains and one sequence counter for all of them.
    /// </summary>
    public class EventLog
    {
        #region Fields

        /// <summary>
        /// Guards the sequence counter, so that numbers are handed out and stored in order.
        /// </summary>
        private readonly object _sync = new object();

        private long _lastSequenceNumber;

        #endregion Fields

        #region Construction

        internal EventLog()
        {
            Domains = new ReadOnlyCollection<Domain>(new Domain[]
            {
                new Domain("Common"),
                new Domain("Program"),
                new Domain("Process"),
                new Domain("Hardware"),
                new Domain("Safety"),
                new Domain("Communication")
            });
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// The domains, fixed and read-only.
        /// </summary>
        public IList<Domain> Domains { get; }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raised on the thread that logged the message, after it is stored in its domain.
        /// </summary>
        public event Handler<EventLog, Message> NewMessage;

        #endregion Events

        #region Methods

        /// <summary>
        /// Empties every domain. Raises nothing; sequence numbers keep counting.
        /// </summary>
        public void ClearMessages()
        {
            foreach (Domain domain in Domains)
            {
                domain.ClearMessages();
            }
        }

        /// <summary>
        /// Finds a domain by name, ignoring case; null when there is none.
        /// </summary>
        internal Domain FindDomain(string name)
        {
            foreach (Domain domain in Domains)
            {
                if (string.Equals(domain.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return domain;
                }
            }
            return null;
        }

        /// <summary>
        /// Logs a message in the domain now, with the next sequence number, then raises NewMessage
        /// outside the lock.
        /// </summary>
        internal Message Add(Domain domain, EventType type, int id, string title, string description, string actions)
        {
            Message message;
            lock (_sync)
            {
                _lastSequenceNumber++;
                message = new Message(id, type, title, description, actions, DateTime.Now, _lastSequenceNumber);
                domain.Add(message);
            }

            Handler<EventLog, Message> handler = NewMessage;
            if (handler != null)
            {
                handler(this, message);
            }
            return message;
        }

        #endregion Methods
    }
}
