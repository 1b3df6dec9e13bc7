// Stand-in for the robot controller: it keeps the event log in memory instead of on the device.

#region Using Directives

using System;
using System.Globalization;
using System.IO;
using System.Threading;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5
{
    /// <summary>
    /// The robot controller. Events come in as text lines (see <see cref="Accept"/>), usually read
    /// from standard input by <see cref="Listen"/>.
    /// </summary>
    public class Controller
    {
        #region Construction

        public Controller()
        {
            EventLog = new EventLog.EventLog();
        }

        #endregion Construction

        #region Properties

        public EventLog.EventLog EventLog { get; }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raised on the input thread when a <c>mode</c> line arrives. The stand-in never has auto
        /// conditions, so the data is always an empty array.
        /// </summary>
        public event Handler<Controller, ControllerMode, AutoConditionRequest[]> ModeChanged;

        #endregion Events

        #region Methods

        /// <summary>
        /// Starts a background thread that reads lines from <paramref name="input"/> until its end
        /// and hands each one to <see cref="Accept"/>.
        /// </summary>
        public void Listen(TextReader input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            Thread thread = new Thread(delegate()
                {
                    try
                    {
                        string line;
                        while ((line = input.ReadLine()) != null)
                        {
                            Accept(line);
                        }
                    }
                    catch (Exception exc)
                    {
                        Console.Error.WriteLine("Controller: stopped reading input: {0}", exc.Message);
                    }
                });
            thread.Name = "Controller input";
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Takes one input line. <c>Domain;Type;Code;Title;Description;Actions</c> logs a message
        /// in that domain; <c>mode Auto</c> (any <see cref="ControllerMode"/> name) raises
        /// <see cref="ModeChanged"/>. Names are matched ignoring case. A line that cannot be read
        /// is refused with one line on standard error and changes nothing. Never throws.
        /// </summary>
        public void Accept(string line)
        {
            try
            {
                string reason = AcceptLine(line);
                if (reason != null)
                {
                    Console.Error.WriteLine("Controller: refused line '{0}' ({1})", line, reason);
                }
            }
            catch (Exception exc)
            {
                // Only an event handler can get here; the line itself was taken.
                Console.Error.WriteLine("Controller: handler failed for line '{0}': {1}", line, exc.Message);
            }
        }

        /// <summary>
        /// Carries out a line; returns why it was refused, or null when it was taken.
        /// </summary>
        private string AcceptLine(string line)
        {
            if (line == null || line.Trim().Length == 0)
            {
                return "blank";
            }

            string[] fields = line.Split(new char[] { ';' }, 6);
            if (fields.Length == 1)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                ControllerMode mode;
                if (!string.Equals(words[0], "mode", StringComparison.OrdinalIgnoreCase))
                {
                    return "neither an event nor a mode";
                }
                if (words.Length != 2 || !TryParseName(words[1], out mode))
                {
                    return "unknown mode";
                }

                Handler<Controller, ControllerMode, AutoConditionRequest[]> handler = ModeChanged;
                if (handler != null)
                {
                    handler(this, mode, new AutoConditionRequest[0]);
                }
                return null;
            }
            if (fields.Length != 6)
            {
                return "expected Domain;Type;Code;Title;Description;Actions";
            }

            Domain domain = EventLog.FindDomain(fields[0].Trim());
            EventType type;
            int code;
            if (domain == null)
            {
                return "unknown domain";
            }
            if (!TryParseName(fields[1], out type))
            {
                return "unknown type";
            }
            if (!int.TryParse(fields[2].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
            {
                return "bad code";
            }

            EventLog.Add(domain, type, code, fields[3].Trim(), fields[4].Trim(), fields[5].Trim());
            return null;
        }

        /// <summary>
        /// Matches a member name of the enum, ignoring case. Unlike Enum.TryParse it takes no
        /// numbers and no comma lists.
        /// </summary>
        private static bool TryParseName<T>(string text, out T value) where T : struct
        {
            foreach (string name in Enum.GetNames(typeof(T)))
            {
                if (string.Equals(name, text.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    value = (T)Enum.Parse(typeof(T), name);
                    return true;
                }
            }
            value = default(T);
            return false;
        }

        #endregion Methods
    }
}
