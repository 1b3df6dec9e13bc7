// Stand-in for the robot controller: it keeps the event log in memory instead of on the device.

#region Using Directives

using System.Collections.Generic;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog
{
    /// <summary>
    /// One category of the event log with its messages. Messages are added on the controller's
    /// input thread while screens read on others, so every access takes a private lock.
    /// </summary>
    public class Domain
    {
        #region Fields

        private readonly object _sync = new object();

        /// <summary>
        /// The messages, oldest first (ascending sequence numbers).
        /// </summary>
        private readonly List<Message> _messages = new List<Message>();

        #endregion Fields

        #region Construction

        internal Domain(string name)
        {
            Name = name;
        }

        #endregion Construction

        #region Properties

        public string Name { get; }

        public long MessageCount
        {
            get
            {
                lock (_sync)
                {
                    return _messages.Count;
                }
            }
        }

        /// <summary>
        /// The newest message, or null when the domain is empty.
        /// </summary>
        public Message LastMessage
        {
            get
            {
                lock (_sync)
                {
                    return _messages.Count == 0 ? null : _messages[_messages.Count - 1];
                }
            }
        }

        /// <summary>
        /// A new array of all messages, newest first.
        /// </summary>
        public Message[] Messages
        {
            get
            {
                lock (_sync)
                {
                    Message[] result = _messages.ToArray();
                    System.Array.Reverse(result);
                    return result;
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Backwards: up to <paramref name="count"/> messages whose sequence number is at most
        /// <paramref name="sequenceNumber"/>, newest first. Forwards: up to count messages from
        /// that number on, oldest first.
        /// </summary>
        public Message[] GetMessages(long sequenceNumber, int count, bool backwards)
        {
            List<Message> result = new List<Message>();
            lock (_sync)
            {
                for (int n = 0; n < _messages.Count && result.Count < count; n++)
                {
                    Message message = _messages[backwards ? _messages.Count - 1 - n : n];
                    if (backwards ? message.SequenceNumber <= sequenceNumber : message.SequenceNumber >= sequenceNumber)
                    {
                        result.Add(message);
                    }
                }
            }
            return result.ToArray();
        }

        public void ClearMessages()
        {
            lock (_sync)
            {
                _messages.Clear();
            }
        }

        /// <summary>
        /// Appends a message; the caller hands them over in ascending sequence order.
        /// </summary>
        internal void Add(Message message)
        {
            lock (_sync)
            {
                _messages.Add(message);
            }
        }

        #endregion Methods
    }
}
