/*
 * A plug-in window pops up for each new event-log message that is not a notice or warning and
 * stays up until the user acknowledges it. ITpuPlugIn.Initialize subscribes to the controller's
 * NewMessage and ModeChanged events, and a qualifying message clears _acknowledged and is passed
 * to NewMessage through QueueJob. Acknowledge or Suspend sets _acknowledged and closes the window,
 * and Suspend also blocks further popups until the controller mode changes or a new instance is
 * built. The two static volatile flags are shared between the event threads and the UI.
 */
#region Using Directives

using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives


namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
{
    public class TpuWndEventPopup : TpuWndEventMessageBase, ITpuPlugIn
    {
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TpuWndEventPopup
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "TpuWndEventPopup";
            this.Size = new System.Drawing.Size(320, 192);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Static, so every instance sees the same state; volatile because commands write it while
        /// event handlers read it on other threads.
        /// </summary>
        internal static volatile bool _suspendPopup = false;
        /// <summary>
        /// False from the moment a qualifying message arrives until Acknowledge or Suspend; while
        /// it is false and the window is not dismissable, TpuDeactivate keeps the window up.
        /// </summary>
        internal static volatile bool _acknowledged = true;
        private System.ComponentModel.IContainer components;
        public TpuWndEventPopup()
        {
            try
            {
                PriorityLevel = 50;
                InitializeComponent();
                // A new instance always starts with popups enabled.
                _suspendPopup = false;
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        #region Overrides
        protected override void TpuActivate()
        {
            try
            {
                base.TpuActivate();
                // Marks the window as not dismissable, so TpuDeactivate refuses to deactivate
                // until _acknowledged is set.
                SetDismissable(false);
            }

            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }


        protected override void TpuDeactivate()
        {
            try
            {
                // Skipping base.TpuDeactivate keeps the popup active while an unacknowledged
                // message is showing.
                if ((!Dismissable) && (!_acknowledged))
                    return;
                base.TpuDeactivate();
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }
        #endregion Overrides

        #region Initialization

        void DRAVEVIO.Robotics.Paint.TPU.ITpuPlugIn.Initialize(DRAVEVIO.Robotics.Paint.TPU.ITpuApplication iTpuApplication)
        {
            try
            {
                m_iTpuApplication = iTpuApplication;
                // Reading Handle forces the native window handle to be created before the event
                // handlers are attached.
                IntPtr hwnd = Handle;

                Controller.EventLog.NewMessage += new Paint.Handler<Controller.IRC5.EventLog.EventLog, Controller.IRC5.EventLog.Message>(EventLog_NewMessage);
                Controller.ModeChanged += new Paint.Handler<Controller.IRC5.Controller, Controller.IRC5.ControllerMode, Controller.IRC5.AutoConditionRequest[]>(Controller_ModeChanged);
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        void Controller_ModeChanged(Controller.IRC5.Controller sender, Controller.IRC5.ControllerMode value, Controller.IRC5.AutoConditionRequest[] conditions)
        {
            // Any controller mode change lifts a Suspend.
            _suspendPopup = false;
        }


        #endregion Initialization

        #region Functionality
        void EventLog_NewMessage(Paint.Controller.IRC5.EventLog.EventLog sender, Paint.Controller.IRC5.EventLog.Message value)
        {
            if (_suspendPopup)
                return;
            // While a popup is already showing, further messages don't queue another one.
            if (TpuIsActive)
                return;
            if (value.Type == DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventType.Notice ||
                value.Type == DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventType.Warning)
                return;
            // Cleared before queuing, so once the window is shown it holds until the user
            // responds.
            _acknowledged = false;
            QueueJob(NewMessage, value);
        }
        #endregion Functionality

        #region Commands

        public override void OnTpuCommand(TpuShortcutBar.TpuShortcut sender)
        {
            switch (sender.ID)
            {
                case "Acknowledge":
                    _acknowledged = true;
                    TpuFinishWindow();
                    break;
                case "Suspend":
                    // Suspend also counts as an acknowledgement, so the window is allowed to
                    // close.
                    _suspendPopup = true;
                    _acknowledged = true;
                    TpuFinishWindow();
                    break;
            }
        }

        /// <summary>
        /// Passes page keys on to the description box.
        /// </summary>
        protected override bool OnTpuKeyChar(TpuKeyEventArgs tpuKey)
        {
            switch (tpuKey.KeyData)
            {
                case enumKeys.PageUp:
                case enumKeys.PageDown:
                case enumKeys.PageLeft:
                case enumKeys.PageRight:
                    tbDescription.OnTpuKeyChar(tpuKey);
                    break;
            }
            // The base handler still receives every key, including page keys already forwarded to
            // the description box.
            return base.OnTpuKeyChar(tpuKey);
        }
        #endregion Commands


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
