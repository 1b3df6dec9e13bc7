using System;
using System.Text;
using System.Collections.Generic;

using DRAVEVIO.Robotics.Paint.Resources;
using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
{
    public partial class TpuWndEventMessage : TpuWndEventMessageBase
    {
        #region Private variables
        /// <summary>
        /// The message being shown; after TpuInitializeData it is the matching instance from
        /// m_lstMessages.
        /// </summary>
        private Message m_Msg;
        /// <summary>
        /// A private copy, so changes to the caller's list do not shift the indexes. Stays null
        /// when no list is passed, and later uses then throw and are logged.
        /// </summary>
        private List<Message> m_lstMessages;
        /// <summary>
        /// Index into m_lstMessages; 0 is the newest entry, since "Newer" decrements it. Kept
        /// within 0..Count-1 by OnTpuCommand.
        /// </summary>
        private int m_MsgNdx;
        /// <summary>
        /// Set once per viewing; it is not cleared here, so the title note stays once shown.
        /// </summary>
        private bool m_NewMessageOccured;
        #endregion



        #region Public methods
        /// <summary>
        /// Get the current index in the Eventlog, for determining the current
        /// position in the Eventlog list 
        /// </summary>
        public int Index
		{
			get { return m_MsgNdx; }
		} //end of MessageIndex()



		/// <summary>
		/// Indicates is a new message has occurred while viewing the message
		/// </summary>
		public bool NewMessageOccured
		{
			get { return m_NewMessageOccured; }
		}

		private string m_strNewMessage = string.Empty;
        #endregion // Public methods

        #region Constructors
        /// <summary>
        /// TpuWndEventMessage
        /// </summary>
        /// <param name="msg">Message to show</param>
        /// <param name="messages">Messages to browse</param>
        public TpuWndEventMessage( Message msg, List<Message> messages )
		{
			try 
			{
				InitializeComponent();

				// Sets the start message
				//
				this.m_Msg = msg;
				// A copy is taken so browsing uses the list as it was when the window opened.
				if( null != messages)
					this.m_lstMessages = new List<Message>(messages);
			}
			catch ( Exception exc )
			{
                Log.Exception( exc );
			}
        }
        #endregion // Constructors
        #region Tpu methods

        #region TpuActivate( )
        /// <summary>
        ///		TpuActivate
        /// </summary>
        protected override void TpuActivate( ) 
		{ 
			try
			{
				base.TpuActivate();
				// The view stays disabled until TpuInitializeDataFinished has loaded the first
				// message.
				base.EnableView( false );
			}
			catch (Exception exc)
			{
				Log.Exception(exc);
			}
        }
        #endregion // TpuActivate()

		#region TpuInitializeData()
		/// <summary>
		/// Get and set all necessary data
		/// </summary>
		protected override System.Object TpuInitializeData()
		{
			try
			{
				// Base class
				//
				base.TpuInitializeData ();

				// Initializes index
				//
				int i = 0;
				// Finds the start message by Equals. If none matches, the index stays at 0 and the
				// newest entry is shown instead.
				foreach (Message msg in m_lstMessages)
				{
					if (this.m_Msg.Equals(msg))
					{
						this.m_Msg = msg;
						m_MsgNdx = i;
						break;
					}
					i++;
				}

				// Register
				//
				Controller.EventLog.NewMessage 
					+= new Handler<DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventLog, Message>(EventLog_NewMessage);
			}
			catch (Exception exc)
			{
				Log.Exception(exc);
			}

			// No data is passed on; TpuInitializeDataFinished works from the fields set here.
			return null;
		} //end of TpuInitializeData()
		#endregion // TpuInitializeData()


		#region TpuInitializeDataFinished()( )
		/// <summary>
		///		TpuInitializeDataFinished
		/// </summary>
        protected override void TpuInitializeDataFinished(object data)
        {
            try
            {
                base.TpuInitializeDataFinished( data );
                // Buttons are set before the text so they match the index found in
                // TpuInitializeData.
                SetMenuButtonNewerOlder( );
				// SetText below sends the same message again. It is usually posted rather than
				// dropped, because the loading flag is only set once the first post runs.
				this.NewMessage(m_Msg);
				SetText( );
                base.EnableView( true );
            }
            catch ( Exception exc )
            {
				Log.Exception(exc);
            }
        }
		#endregion // TpuInitializeDataFinished()


		#region EventLog_NewMessage()
		/// <summary>
		/// Notes in the window title that a new message was logged
		/// </summary>
		/// <param name="sender">The event log</param>
		/// <param name="value">The new message</param>
		private void EventLog_NewMessage(DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventLog sender, Message value)
		{
			try
			{
				// The event log can raise this on a non-UI thread; re-post to the UI thread before
				// touching the title.
				if (this.InvokeRequired)
				{
					BeginInvoke(new Handler<DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventLog, Message>(
                        EventLog_NewMessage), new object[] { sender, value });
					return;
				}

				// Only the first new message changes the title; later ones would show the same
				// note.
				if (this.NewMessageOccured)
					return;


				m_NewMessageOccured = true;
				m_strNewMessage = this.GetString("NewMessage");
				this.UpdateCountInfo();
			}
			catch (Exception exc)
			{
				Log.Exception(exc);
			}
		} //end of EventLog_NewMessage()
		#endregion EventLog_NewMessage
	


        #region TpuDeinitializeData()
        /// <summary>
		///		TpuDeinitializeData
		/// </summary>
		protected override void TpuDeinitializeData() 
		{
			try
			{
				// Base class
				//
				base.TpuDeinitializeData ();

				// Removing a freshly created delegate works because delegate equality compares
				// target and method. Without this the event log would keep the closed window
				// alive.
				Controller.EventLog.NewMessage 
					-= new Handler<DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventLog, Message>(EventLog_NewMessage);

			}
			catch ( Exception exc )
			{
				Log.Exception( exc );
			}
        }
        #endregion // TpuDeinitializeData()
        #endregion // Tpu methods

        #region Other methods
        #region SetText()
        /// <summary>
		/// Sets the text in the dlg
		/// Existing message in controller log is removed and new is added.
		/// </summary>
		private void SetText()
		{
			try
			{
				// Get the current message
				//
				m_Msg = m_lstMessages[m_MsgNdx];
				if (null != m_Msg)
					this.NewMessage(m_Msg);
				else
					Log.Msg(Log.Severity.ERROR, "m_Msg = null");

				// Sets information about the total number of message and this message
				this.UpdateCountInfo();
			}
			catch (Exception exc)
			{
				Log.Exception(exc);
			}
		} //end of SetText()
		#endregion SetText()


		#region UpdateCountInfo()
		/// <summary>
		/// Displays information about the total number of message and this message
		/// </summary>
		private void UpdateCountInfo()
		{
			try
			{
				// CountInfo takes the 1-based position, the total and the new-message note, e.g.
				// index 0 of 12 gives position 1 of 12.
				base.SetWindowTitle(String.Format(this.GetString("CountInfo"),
					(m_MsgNdx + 1), m_lstMessages.Count, m_strNewMessage));
			}
			catch (Exception exc)
			{
                Log.Exception( exc );
			}
		} //end of UpdateCountInfo()
		#endregion UpdateCountInfo()


        #region OnTpuMenu( )
        /// <summary>
        /// Decides what to do when user clicks a menu item.
        /// </summary>
        /// <param name="sender"> The context menu item selected </param>
        public override void OnTpuCommand(TpuShortcutBar.TpuShortcut sender)
        {
            try
            {
                switch ( sender.ID )
                {
                case "Newer":
                    --m_MsgNdx;
                    // Clamped at the ends, so pressing past the first or last entry shows the same
                    // message again rather than throwing.
                    if ( 0 > m_MsgNdx )
						m_MsgNdx = 0;
                    break;
                case "Older":
                    ++m_MsgNdx;
					if (m_MsgNdx > (m_lstMessages.Count - 1))
						m_MsgNdx = m_lstMessages.Count - 1;
                    break;
                default:
                    // Other commands leave the index and the display untouched.
                    return;
                }

                SetMenuButtonNewerOlder( );

				// Message content
				SetText();
            }
            catch ( Exception exc )
            {
                Log.Exception( exc );
            }
        }
        #endregion // OnTpuMenu()


        #region SetMenuButtonNewerOlder()
        /// <summary>
        /// Depending on the the current index in the Eventlog (when 
        /// using the different options in the menu). 
        /// The current position in the eventlog list cannot be outside it...
        /// </summary>
        private void SetMenuButtonNewerOlder( )
        {
            try
            {
                // Disable at the bounds so the clamps in OnTpuCommand are normally not reached.
                // With one message both buttons are disabled.
                if (0 >= m_MsgNdx)
                    Menu.GetItem("Newer").Enabled = false;
                else
                    Menu.GetItem("Newer").Enabled = true;

                if (m_MsgNdx >= (m_lstMessages.Count - 1))
                    Menu.GetItem("Older").Enabled = false;
                else
                    Menu.GetItem("Older").Enabled = true;
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        } //end of SetMenuButtonNewerOlder()
        #endregion // SetMenuButtonNewerOlder()


		#region OnTpuKeyChar(enumKey key)
		/// <summary>
		/// Interpret the user key press and scroll the messages
		/// </summary>
		/// <param name="tpuKey">The pressed key</param>
		/// <returns>bool: result of the base class</returns>
		protected override bool OnTpuKeyChar(TpuKeyEventArgs tpuKey)
		{
			switch (tpuKey.KeyData)
			{
				case enumKeys.Up:
				case enumKeys.Down:
				case enumKeys.Next:
				case enumKeys.Prior:
					// Scroll keys go to the description box; they are still passed to the base
					// afterwards.
					this.tbDescription.OnTpuKeyChar( tpuKey );
					break;
			}  
			return base.OnTpuKeyChar (tpuKey ) ;
		} //end of OnTpuKeyChar(...)
		#endregion // OnTpuKeyChar(enumKey key)
		#endregion
	} //end of public class TpuWndEventMessage
} //end of namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
