/*
 * Shows the messages of one controller event-log domain in a three-column grid (code with a type
 * icon, title, time) and lets the user filter by type, switch between a recent window and all
 * messages, refresh, clear the domain and open one message in a child window. Data flows from the
 * domain into a raw cache, then through the type filter into a list, and from that list into grid
 * rows below a single header row. The window lifecycle drives this in order: activation builds an
 * empty table, data initialization loads the messages and subscribes to new-message events, and
 * its finish fills the grid and restores the cursor. Menu commands and the clear confirmation
 * queue a background reload that hands grid filling back to the UI thread. When a child message
 * window is opened, the cache, list and cursor survive deinitialization so that the same list is
 * shown on return.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Message = DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.Message;
using ControllerEventLog = DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventLog;

using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
{
    public partial class TpuWndEventLog : TpuWindowBaseRobot
    {
        #region Private Members
        /// <summary>
        /// Raw messages from the domain before filtering. Null means nothing has been fetched yet
        /// or a refetch is forced; LoadMessages compares its length and first element with the
        /// domain to decide whether to fetch again.
        /// </summary>
        private volatile Message[] _messageCache;
        /// <summary>
        /// Messages from the cache whose type shares a bit with the filter, in cache order; they
        /// map one to one onto grid rows after the header. It also serves as the lock object for
        /// loading and clearing, and it is handed to the child message window.
        /// </summary>
        private List<Message> _filteredMessages;
        /// <summary>
        /// Fixed at construction; when it is null, nothing is ever loaded.
        /// </summary>
        private readonly Domain _domain;
        /// <summary>
        /// Bit set of EventType values that pass the filter; each filter command flips one bit.
        /// </summary>
        private EventType _filter;
        /// <summary>
        /// Set when a child message window is opened, so that deinitialization and the next load
        /// keep the current cache, list and cursor; cleared again once the grid has been refilled.
        /// </summary>
        private bool _useCache;
        /// <summary>
        /// Carries the child window's report that a new message arrived, so the Update command is
        /// turned back on at return; the Update and AllMsgs commands clear it.
        /// </summary>
        private bool _newMessageOccured;
        #endregion

        #region Properties
        protected Domain Domain
        {
            get
            {
                return _domain;
            }
        }
        /// <summary>
        /// Read by LoadMessages and UpdateFilterButtons; only OnTpuCommand changes the value,
        /// through the field.
        /// </summary>
        protected EventType Filter
        {
            get
            {
                return _filter;
            }
        }
        #endregion

        #region Constructor + Destructor
        /// <summary>
        /// Chains to the domain constructor with null, so activation logs the missing domain and no
        /// messages are loaded.
        /// </summary>
        public TpuWndEventLog()
            : this(null)
        {
        }
        #endregion

        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        #region Implementation of TpuWindowBase
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        string _strNewMessage = System.String.Empty;

        /// <summary>
        /// Selected grid row with the header counted, so the first message is row 1. A value of -1
        /// means no saved position, and AddMessages then moves to the first message row.
        /// </summary>
        int _cursor = -1;
        /// <summary>
        /// Setting the cursor also moves the grid's selected row, repaints the grid and rewrites
        /// the title count, so the three stay in step.
        /// </summary>
        public int Cursor
        {
            get
            {
                try
                {

                    return _cursor;
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                    return -1;
                }
            }
            set
            {
                try
                {
                    _cursor = value;

                    gridMessages.Row = value;
                    gridMessages.Invalidate();
                    UpdateCountInfo();
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            }
        }

        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        public TpuWndEventLog(Domain domain)
        {
            try
            {
                InitializeComponent();

                _domain = domain;
                _messageCache = null;
                _filteredMessages = new List<Message>();
                // All three types pass at the start; the filter buttons show this state once data
                // initialization finishes.
                _filter = EventType.Information | EventType.Warning | EventType.Error;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }

        //-------------------------------------------------------------------
        protected override void TpuActivate()
        {
            try
            {
                base.TpuActivate();

                // Rebuilds the grid with the header row only (three columns, one row), so rows
                // from an earlier activation are not shown while the data loads.
                BuildTable(3, 1);

                // Without a domain the view is left enabled and nothing is loaded.
                if (_domain == null)
                {
                    Log.Msg(Log.Severity.Information, GetType().ToString() + "::m_Domain == null");
                    return;
                }

                Log.Msg(Log.Severity.Information, string.Format("m_domain.Name : {0}", _domain.Name));

                // The view stays disabled until TpuInitializeDataFinished has filled the grid.
                EnableView(false);
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        protected override object TpuInitializeData()
        {
            base.TpuInitializeData();

            try
            {
                // Only fills the cache and the filtered list; the grid rows are written later in
                // TpuInitializeDataFinished.
                LoadMessages(null);
                // From here on, a new message only enables the Update command; the list does not
                // change until the user reloads.
                Controller.EventLog.NewMessage += EventLog_NewMessage;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }

            return null;
        }
        //-------------------------------------------------------------------
        protected override void TpuInitializeDataFinished(object data)
        {
            try
            {
                base.TpuInitializeDataFinished(data);

                // Writes the list loaded in TpuInitializeData into the grid and places the cursor.
                AddMessages(_filteredMessages);
                // Unhooked again in TpuDeactivate, so each activation adds one handler.
                this.gridMessages.OnCursorChanged += new TpuGrid.TpuGrid_OnCursorChanged(gridMessages_OnCursorChanged);
                UpdateFilterButtons(_filter);
                gridMessages.Row = Cursor;
                gridMessages.Invalidate();

                // After a return from a message window that reported a new message, the Update
                // command stays on; otherwise it is turned off and the title's new-message note is
                // cleared.
                MenuUpdateEnabled = _newMessageOccured; // This is enabled if we removed a new message in the last action...
                // Later loads fetch normally again; the cache was reused only for this return from
                // a child window.
                _useCache = false;

                EnableView(true);
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        protected override void TpuDeinitializeData()
        {
            try
            {
                base.TpuDeinitializeData();

                // Paired with the subscription in TpuInitializeData.
                Controller.EventLog.NewMessage -= EventLog_NewMessage;

                // While a child window is being opened, the data is kept so that the list and
                // cursor come back unchanged on return. Otherwise everything is dropped, and the
                // next load refetches and starts at the first row.
                if (!_useCache)
                {
                    _messageCache = null;

                    lock (_filteredMessages)
                    {
                        _filteredMessages.Clear();
                    }

                    this._cursor = -1;
                }
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        protected override void TpuDeactivate()
        {
            try
            {
                base.TpuDeactivate();

                gridMessages.OnCursorChanged -= new TpuGrid.TpuGrid_OnCursorChanged(gridMessages_OnCursorChanged);
                // Removes every message row and keeps only the header rows, so the grid holds no
                // stale rows while the window is inactive.
                gridMessages.Items.TruncRows(gridMessages.RowsHeader);
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        //-------------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        #region Private Methods
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        private void BuildTable(int columns, int rows)
        {
            try
            {
                // Resets the grid to the given size and writes the header row. It is called with
                // one row for an empty table, and by AddMessages with the header plus one row per
                // message.
                this.gridMessages.Items.Clear();
                this.gridMessages.Items.SetSize(columns, rows);

                // Row 0 is the header, so every data row index elsewhere is offset by RowsHeader.
                if (this.gridMessages.RowsHeader != 1)
                {
                    this.gridMessages.RowsHeader = 1;
                }

                // Columns are code, title and time, in that order; AddMessages writes them in the
                // same order.
                this.gridMessages.Items.GetColumnInfo(0).Width = 70;
                this.gridMessages.Items.GetColumnInfo(1).Width = 140;
                this.gridMessages.Items.GetColumnInfo(2).Width = 120;

                this.gridMessages.Items[0, 0].Text = Resources.GetString("Code");
                this.gridMessages.Items[1, 0].Text = Resources.GetString("Title");
                this.gridMessages.Items[2, 0].Text = Resources.GetString("DateTime");

                this.gridMessages.ImageList.ImageSize = new System.Drawing.Size(16, 16);

                // The order of these images must match the ImageIndex values set in AddMessages:
                // information 0, warning 1, error 2. They are loaded once; the grid keeps them.
                if (this.gridMessages.ImageList.Images.Count == 0)
                {
                    this.gridMessages.ImageList.Images.Add(new System.Drawing.Bitmap(ResourceFolder + "Information16.gif"));
                    this.gridMessages.ImageList.Images.Add(new System.Drawing.Bitmap(ResourceFolder + "Warning16.gif"));
                    this.gridMessages.ImageList.Images.Add(new System.Drawing.Bitmap(ResourceFolder + "Error16.gif"));
                }
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        private void gridMessages_OnEnter()
        {
            try
            {
                // A grid with only header rows has no message to open.
                if (gridMessages.Items.Rows <= gridMessages.RowsHeader)
                {
                    return;
                }

                // Column 0 of each data row carries its Message as the Tag, set in AddMessages.
                Message message = gridMessages.Items[0, gridMessages.Row].Tag as Message;

                if (message != null)
                {
                    // Set before the child is shown, so TpuDeinitializeData keeps the list the
                    // child is given and the cursor.
                    _useCache = true;
                    TpuShowWindow(new TpuWndEventMessage(message, _filteredMessages));
                }
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        private void LoadAndAddMessages(object user)
        {
            try
            {
                // Runs the full load, with the cache check and filtering, before the grid is
                // touched.
                LoadMessages(null);
                // This runs as a queued job off the UI thread, so filling the grid is handed to
                // the UI thread and waited for: the next job must not refill the list meanwhile.
                Invoke(new Handler<List<Message>>(AddMessages), _filteredMessages);
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        private void LoadMessages(object user)
        {
            try
            {
                // Without a domain the list is left as it is and no loading message is shown.
                if (Domain == null)
                {
                    return;
                }

                // Shown for the whole load. It is hidden at the end, or when an exception is
                // thrown.
                TpuShowMessage(GetString("LoadingMessages"));

                // While a return from a child window is pending, the stored list is reused and
                // nothing is fetched.
                if (!_useCache)
                {
                    // Locked against TpuDeinitializeData clearing the same list.
                    lock (_filteredMessages)
                    {
                        // The cache is refetched when the domain's message count differs from the
                        // cached length, or its newest message is not the cached one (a full
                        // domain drops its oldest). Otherwise only the filter is reapplied.
                        if (_messageCache == null || Domain.MessageCount != _messageCache.Length
                            || (_messageCache.Length > 0 && Domain.LastMessage.SequenceNumber != _messageCache[0].SequenceNumber))
                        {
                            // The cache is dropped first, so if the domain has no last message the
                            // cache stays null and the list stays empty.
                            _messageCache = null;
                            _filteredMessages.Clear();

                            if (Domain.LastMessage != null)
                            {
                                // The AllMsgs menu item chooses between every message of the
                                // domain and a GetMessages call with the newest sequence number
                                // and a count of 50.
                                if (Menu.GetItem("AllMsgs").Selected)
                                {
                                    _messageCache = Domain.Messages;
                                }
                                else
                                {
                                    _messageCache = Domain.GetMessages(Domain.LastMessage.SequenceNumber, 50, true);
                                }
                            }
                        }
                        else
                        {
                            // The cache is unchanged, so only the list is rebuilt below with the
                            // current filter.
                            _filteredMessages.Clear();
                        }

                        if (_messageCache != null)
                        {
                            // Filtering keeps cache order. Example: with the filter Warning|Error,
                            // an Information message gives 0 and is skipped, while a Warning
                            // message gives a nonzero value and is kept.
                            for (int index = 0; index < _messageCache.Length; index++)
                            {
                                Message message = _messageCache[index];

                                if ((message.Type & Filter) != 0)
                                {
                                    _filteredMessages.Add(message);
                                }
                            }
                        }

                    }
                }

                // Hidden here on success; the catch below also hides it if loading throws.
                TpuHideMessage();
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
                TpuHideMessage();
            }
        }
        //-------------------------------------------------------------------
        private void AddMessages(List<Message> messages)
        {
            try
            {
                // Data rows start below the header, at row 1.
                int row = gridMessages.RowsHeader;
                // One grid row per message plus the header, so an empty list leaves only the
                // header row. Example: 12 messages and one header give 13 rows, filled from row 1
                // to row 12.
                BuildTable(3, gridMessages.RowsHeader + messages.Count);

                foreach (Message message in messages)
                {
                    // Each row has its own try, so a message that throws leaves that row partly
                    // blank but does not stop the rest; the row index still advances below.
                    try
                    {
                        gridMessages.Items[0, row].Tag = message;

                        // Image indexes follow the order in which BuildTable added the icons; no
                        // case sets an image for any other type value.
                        switch (message.Type)
                        {
                            case EventType.Information:
                                gridMessages.Items[0, row].ImageIndex = 0;
                                break;
                            case EventType.Warning:
                                gridMessages.Items[0, row].ImageIndex = 1;
                                break;
                            case EventType.Error:
                                gridMessages.Items[0, row].ImageIndex = 2;
                                break;
                        }

                        gridMessages.Items[0, row].Text = message.ID.ToString();
                        gridMessages.Items[1, row].Text = message.Title;
                        // Month, day and 24-hour time, without the year.
                        gridMessages.Items[2, row].Text = message.Time.ToString("MM-dd HH:mm:ss");
                    }
                    catch (Exception exception)
                    {
                        Log.Exception(exception);
                    }

                    row++;
                }

                // A cursor of -1 (after a filter change, AllMsgs or a full deinitialization)
                // starts at the first message row. Any other value is passed through the setter
                // again, so the new grid selects the same row number.
                if (Cursor == -1)
                {
                    Cursor = gridMessages.RowsHeader;
                }
                else
                {
                    Cursor = _cursor;
                }
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        private void UpdateCountInfo()
        {
            try
            {
                // The data row count is the total row count minus the header. When it is zero, the
                // title holds only the new-message note, which may be empty.
                if ((this.gridMessages.Items.Rows - this.gridMessages.RowsHeader) < 1)
                {
                    SetWindowTitle(_strNewMessage);
                }
                else
                {
                    // CountInfo gets three arguments: the selected grid row (with one header row,
                    // the message's position counted from 1), the number of messages and the
                    // new-message note. Example: row 3 selected in a grid of 13 rows gives 3 and
                    // 12.
                    SetWindowTitle(string.Format(GetString("CountInfo"), (this.gridMessages.Row), (this.gridMessages.Items.Rows - this.gridMessages.RowsHeader), _strNewMessage));
                }
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        private void UpdateFilterButtons(EventType filter)
        {
            try
            {
                // Each menu toggle is selected exactly when its bit is set in the filter. Example:
                // the filter Warning|Information shows Error unselected and the other two
                // selected.
                MenuFilterErrorSelected = (Filter & EventType.Error) == EventType.Error;
                MenuFilterWarningSelected = (Filter & EventType.Warning) == EventType.Warning;
                MenuFilterInformationSelected = (Filter & EventType.Information) == EventType.Information;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        private void EventLog_NewMessage(ControllerEventLog sender, Message value)
        {
            try
            {
                // The controller event can arrive on another thread; it is reposted to the UI
                // thread without waiting and then handled there.
                if (InvokeRequired)
                {
                    BeginInvoke(new Handler<ControllerEventLog, Message>(EventLog_NewMessage), sender, value);
                    return;
                }

                // Only signals that new messages exist: the Update command turns on and the title
                // gets the new-message note, but the grid does not change.
                MenuUpdateEnabled = true;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        //-------------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        #region Menu
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        private bool MenuUpdateEnabled
        {
            get
            {
                try
                {
                    // Returns false if the menu lookup throws.
                    return Menu.GetItem("Update").Enabled;
                }
                catch (Exception exception)
                {
                    Log.Exception(exception);
                    return false;
                }
            }
            set
            {
                try
                {
                    // The title note and the Update item's enabled state are set together, so the
                    // title shows the note exactly while Update can be pressed.
                    if (value)
                    {
                        _strNewMessage = GetString("NewMessage");
                    }
                    else
                    {
                        _strNewMessage = System.String.Empty;
                    }

                    UpdateCountInfo();
                    Menu.GetItem("Update").Enabled = value;
                    Menu.Invalidate();
                }
                catch (Exception exception)
                {
                    Log.Exception(exception);
                }
            }
        }
        /// <summary>
        /// Each filter property mirrors the selected state of one menu item, and each setter
        /// repaints the menu. A read returns false if the lookup throws.
        /// </summary>
        private bool MenuFilterErrorSelected
        {
            get
            {
                try
                {
                    return Menu.GetItem("FilterError").Selected;
                }
                catch (Exception exception)
                {
                    Log.Exception(exception);
                    return false;
                }
            }
            set
            {
                try
                {
                    Menu.GetItem("FilterError").Selected = value;
                    Menu.Invalidate();
                }
                catch (Exception exception)
                {
                    Log.Exception(exception);
                }
            }
        }
        private bool MenuFilterWarningSelected
        {
            get
            {
                try
                {
                    return Menu.GetItem("FilterWarning").Selected;
                }
                catch (Exception exception)
                {
                    Log.Exception(exception);
                    return false;
                }
            }
            set
            {
                try
                {
                    Menu.GetItem("FilterWarning").Selected = value;
                    Menu.Invalidate();
                }
                catch (Exception exception)
                {
                    Log.Exception(exception);
                }
            }
        }
        private bool MenuFilterInformationSelected
        {
            get
            {
                try
                {
                    return Menu.GetItem("FilterInformation").Selected;
                }
                catch (Exception exception)
                {
                    Log.Exception(exception);
                    return false;
                }
            }
            set
            {
                try
                {
                    Menu.GetItem("FilterInformation").Selected = value;
                    Menu.Invalidate();
                }
                catch (Exception exception)
                {
                    Log.Exception(exception);
                }
            }
        }
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        public override void OnTpuCommand(TpuShortcutBar.TpuShortcut sender)
        {
            try
            {
                // Every handled command except Clear falls through to turning Update off and
                // queuing a reload; Clear only asks for confirmation and returns.
                switch (sender.ID)
                {
                    case "FilterError":
                        // The cursor is reset so that the reloaded list starts at its first row,
                        // since row numbers from the old filter no longer match. Example: with
                        // Information|Warning|Error, pressing FilterError leaves
                        // Information|Warning.
                        _cursor = -1;
                        _filter ^= EventType.Error;
                        UpdateFilterButtons(_filter);
                        break;
                    case "FilterWarning":
                        _cursor = -1;
                        _filter ^= EventType.Warning;
                        UpdateFilterButtons(_filter);
                        break;
                    case "FilterInformation":
                        _cursor = -1;
                        _filter ^= EventType.Information;
                        UpdateFilterButtons(_filter);
                        break;
                    case "Update":
                        // Update reloads with the current settings; the cache check in
                        // LoadMessages decides whether a refetch is needed.
                        _newMessageOccured = false;
                        break;
                    case "AllMsgs":
                        _cursor = -1;
                        // The selection is flipped here and read by LoadMessages, and the null
                        // cache forces a refetch in the new mode.
                        Menu.GetItem("AllMsgs").Selected = !Menu.GetItem("AllMsgs").Selected;
                        _messageCache = null;
                        _newMessageOccured = false;
                        break;
                    case "Clear":
                        // The reload happens only after the user answers Yes, in TpuPopupFinished.
                        TpuShowPopup(new TpuPopupMessage(string.Format(GetString("ClearMessagesInDomain"), _domain.Name), Buttons.BtnNo | Buttons.BtnYes, Buttons.BtnYes));
                        return;
                    default:
                        return;
                }

                // Turned off before the job runs, so a new-message event during the reload turns
                // Update back on.
                MenuUpdateEnabled = false;

                // The load runs as a queued job; LoadAndAddMessages fills the grid on the UI
                // thread.
                QueueJob(LoadAndAddMessages, null);
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        } 
        #endregion
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        #region Event Handlers
        private void gridMessages_OnCursorChanged(System.Drawing.Point cursor)
        {
            try
            {
                // Cursor changes may arrive on another thread; they are reposted to the UI thread.
                if (InvokeRequired)
                {
                    BeginInvoke(new TpuGrid.TpuGrid_OnCursorChanged(gridMessages_OnCursorChanged), cursor);
                    return;
                }

                // Only the row is kept; the column is ignored.
                Cursor = cursor.Y;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        #endregion
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        #region Child Windows
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        protected override void TpuFinishedChildWindow(TpuWindowBase child)
        {
            try
            {
                base.TpuFinishedChildWindow(child);

                // Only the message window carries a position and a new-message flag back.
                TpuWndEventMessage messageWindow = child as TpuWndEventMessage;

                if (messageWindow == null)
                {
                    return;
                }

                // The child's Index is offset by the one header row, so an Index of 0 maps to row
                // 1, the first message.
                Cursor = messageWindow.Index + 1;
                // Read by TpuInitializeDataFinished to set the Update command.
                _newMessageOccured = messageWindow.NewMessageOccured;
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        }
        //-------------------------------------------------------------------
        //-------------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        #region Popup
        //-------------------------------------------------------------------
        //
        //-------------------------------------------------------------------
        private void Clear(object user)
        {
            // Runs as a queued job: clears the domain, then reloads through LoadAndAddMessages,
            // which refetches when the domain's count or newest message no longer matches the
            // cache.
            TpuShowWaitingMessage(enumIndicatorText.WaitForDone);
            _domain.ClearMessages();
            LoadAndAddMessages(null);
        }
        //-------------------------------------------------------------------
        protected override void TpuPopupFinished(TpuPopupBase tpuPopup)
        {
            try
            {
                base.TpuPopupFinished(tpuPopup);

                TpuPopupMessage tpuPopupMessage = tpuPopup as TpuPopupMessage;

                // The Clear confirmation is a TpuPopupMessage; Yes queues the clear as a job, and
                // No does nothing.
                if (tpuPopupMessage != null)
                {
                    switch (tpuPopupMessage.Result)
                    {
                        case Buttons.BtnYes:
                            QueueJob(Clear, null);
                            break;
                        case Buttons.BtnNo:
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Exception(exception);
            }
        } 
        #endregion
    }
}
