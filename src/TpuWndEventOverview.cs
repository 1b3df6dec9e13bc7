/*
 * Shows a grid of the controller's event-log domains, one row per domain with its message count
 * and latest message time, and opens that domain's log when a row is entered. The grid is set up
 * with a header row in the constructor and rebuilt when the language changes. TpuInitializeData
 * then reads the domains on a pool thread and posts each one to NewDomain on the UI thread. A
 * second pool job, and every NewMessage event, post counts to UpdateDomainWithData, which finds a
 * row by the domain stored in its first cell's Tag. _isDomainSetup and _loading make the row load
 * run once per grid build and let later updates wait for it, while the ClearLogs command asks for
 * confirmation and clears all messages on Yes.
 */
#region Using Directives

using DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog;
using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.Resources;
using Message = DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.Message;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
{
    public class TpuWndEventOverview : TpuWindowBaseRobot
    {
        #region Construction


        /// <summary>
        /// True once the domain rows have been queued for loading; cleared on a language change so
        /// the next TpuInitializeData adds the rows again to the rebuilt grid.
        /// </summary>
        private bool _isDomainSetup;
        /// <summary>
        /// Cleared when a domain's log window is opened from this grid, so the next activation
        /// (returning from that window) skips reselecting the grid once and then sets the flag
        /// back.
        /// </summary>
        private bool _activatedFromMain = true;
        /// <summary>
        /// Signalled by the loading job after all NewDomain calls are posted; reset with each grid
        /// rebuild so TpuInitializeData waits for the new rows.
        /// </summary>
        private ManualResetEvent _loading = new ManualResetEvent(false);
        public TpuWndEventOverview()
        {
            InitializeComponent();
            BuildGrid();
            ResourceManager.Instance.LanguageChanged += new Paint.Handler<ResourceManager, Language>(Instance_LanguageChanged);
        }

        private void Instance_LanguageChanged(ResourceManager sender, Language value)
        {
            // Rebuilding the grid wipes the domain rows, so the setup flag and loading signal are
            // reset to force a fresh row load on the next data initialization.
            _isDomainSetup = false;
            _loading.Reset();
            // BeginInvoke runs the rebuild on the control's UI thread, whichever thread raised the
            // event.
            BeginInvoke(new Handler(delegate
                {
                    BuildGrid();
                }));
        }
        #endregion Construction


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridDomains = new DRAVEVIO.Robotics.Paint.TPU.Controls.TpuGrid();
            this.SuspendLayout();
            // 
            // gridDomains
            // 
            this.gridDomains.BackColor = System.Drawing.Color.White;
            this.gridDomains.Background = System.Drawing.Color.White;
            this.gridDomains.Column = 0;
            this.gridDomains.ColumnsHeader = 0;
            this.gridDomains.DoubleBuffered = true;
            this.gridDomains.Location = new System.Drawing.Point(0, 0);
            this.gridDomains.Name = "gridDomains";
            this.gridDomains.Row = 0;
            this.gridDomains.RowsHeader = 1;
            this.gridDomains.ScrollBars = DRAVEVIO.Robotics.Paint.TPU.Controls.TpuScrollableControlBase.enumScrollBars.None;
            this.gridDomains.Size = new System.Drawing.Size(320, 192);
            this.gridDomains.TabIndex = 0;
            this.gridDomains.Transparent = true;
            this.gridDomains.WholeLineSelection = true;
            // 
            // TpuWndEventOverview
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gridDomains);
            this.Name = "TpuWndEventOverview";
            this.Size = new System.Drawing.Size(320, 192);
            this.ResumeLayout(false);
            this.gridDomains.OnEnter += new DRAVEVIO.Robotics.Paint.TPU.Controls.TpuGrid.TpuGrid_OnEnter(this.gridDomains_OnEnter);

        }
        #endregion

        #region Fields
        private TpuGrid gridDomains;
        #endregion Fields

        #region Methods


        /// <summary>
        /// Resets the grid to the localized header row only; domain rows are appended afterwards by
        /// NewDomain.
        /// </summary>
        void BuildGrid()
        {
            try
            {
                gridDomains.Items.Clear();
                // Three columns (category, message count, latest time) by one row, which becomes
                // the header row.
                gridDomains.Items.SetSize(3, 1);
                gridDomains.RowsHeader = 1;
                gridDomains.Items.GetColumnInfo(0).Width = 140;
                gridDomains.Items.GetColumnInfo(1).Width = 70;
                gridDomains.Items.GetColumnInfo(2).Width = 120;

                gridDomains.Items[0, 0].Text = Resources.GetString("Category");
                gridDomains.Items[1, 0].Text = Resources.GetString("Messages");
                gridDomains.Items[2, 0].Text = Resources.GetString("Latest");
                gridDomains.Items.GetColumnInfo(1).Alignment = TpuGrid.TpuGridColumnInfo.TextAlignment.Right;
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }


        protected override void TpuActivate()
        {
            try
            {
                base.TpuActivate();
                // The view stays disabled until TpuInitializeDataFinished enables it.
                EnableView(false);
                if (_activatedFromMain)
                    gridDomains.Select(DRAVEVIO.Robotics.Paint.TPU.Controls.NavigationDirection.Select);
                else
                    _activatedFromMain = true;
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        protected override object TpuInitializeData()
        {
            try
            {
                base.TpuInitializeData();

                // Only the first initialization after a grid build loads rows; later ones reuse
                // them and only refresh the counts.
                if (!_isDomainSetup)
                {
                    _isDomainSetup = true;
                    ThreadPool.QueueUserWorkItem(delegate(object state)
                    {
                        IList<Domain> domains = Controller.EventLog.Domains;
                        int i = 0;
                        foreach (Domain domain in domains)
                        {
                            // Progress is reported before each domain as a whole percentage: with
                            // four domains it reports 0, 25, 50 and 75, and with none the loop
                            // never runs, so the division is never reached.
                            TpuSetProgress(100 * i++ / domains.Count);
                            // Rows are added on the UI thread in the same order as the domain
                            // list.
                            BeginInvoke(new Handler<Domain>(NewDomain), domain);
                        }
                        _loading.Set();
                    });
                }

                // Waits up to 10 seconds so the NewDomain posts are queued ahead of the update
                // posts below and UpdateDomainWithData finds tagged rows; after a timeout it
                // carries on anyway.
                _loading.WaitOne(10 * 1000, false);
                ThreadPool.QueueUserWorkItem(delegate (object state)
                {
                    try
                    {
                        if (Controller != null && Controller.EventLog != null && Controller.EventLog.Domains != null)
                        {
                            foreach (Domain domain in Controller.EventLog.Domains)
                            {
                                if (domain != null)
                                {
                                    try
                                    {
                                        // MessageCount and LastMessage are read here on the pool
                                        // thread; only the grid write is marshalled to the UI
                                        // thread.
                                        BeginInvoke(new Handler<Domain, long, Message>(UpdateDomainWithData), domain, domain.MessageCount, domain.LastMessage);
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Exception(ex);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Exception(ex);
                    }
                });

                // From here on each new message refreshes all rows; TpuDeinitializeData removes
                // this subscription.
                Controller.EventLog.NewMessage += new Paint.Handler<DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventLog, Message>(EventLog_NewMessage);
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
            // No data object is passed on to TpuInitializeDataFinished.
            return null;
        }

        protected override void TpuInitializeDataFinished(object data)
        {
            try
            {
                base.TpuInitializeDataFinished(data);
                EnableView(true);
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        protected override void TpuDeinitializeData()
        {
            try
            {
                base.TpuDeinitializeData();
                // A new delegate for the same method on the same instance compares equal, so this
                // removes the handler added in TpuInitializeData.
                Controller.EventLog.NewMessage -= new Paint.Handler<DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.EventLog, Message>(EventLog_NewMessage);
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }


        private void gridDomains_OnEnter()
        {
            try
            {
                // Row 0 is the header, so domain rows run from 1 to Count and the check admits any
                // Row up to Count; for example, with 3 domains Row 3 passes because 3 > 2.
                if (Controller.EventLog.Domains.Count > gridDomains.Row - 1)
                {
                    // The domain comes from the Tag that NewDomain set on the selected row's first
                    // cell.
                    TpuWndEventLog wnd = new TpuWndEventLog(gridDomains.Items[0, gridDomains.Row].Tag as Domain);
                    _activatedFromMain = false;
                    TpuShowWindow(wnd);

                }
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }


        /// <summary>
        /// The message argument is not used; every domain row is refreshed, which is why
        /// TpuPopupFinished can pass null. It runs on the raising thread and posts each update to
        /// the UI thread.
        /// </summary>
        private void EventLog_NewMessage(Paint.Controller.IRC5.EventLog.EventLog sender, Message value)
        {
            if (Controller != null && Controller.EventLog != null && Controller.EventLog.Domains != null)
            {
                foreach (Domain domain in Controller.EventLog.Domains)
                {
                    if (domain != null)
                    {
                        BeginInvoke(new Handler<Domain, long, Message>(UpdateDomainWithData), domain, domain.MessageCount, domain.LastMessage);
                    }
                }
            }
        }
        private void NewDomain(Domain domain)
        {
            try
            {
                // The value returned by AddRow, less one, is taken as the new row's index.
                int row = gridDomains.Items.AddRow() - 1;
                if (gridDomains.Items.Columns > 0)
                {
                    // The Tag holds the domain object itself, and UpdateDomainWithData matches
                    // rows against this reference.
                    gridDomains.Items[0, row].Tag = domain;
                    gridDomains.Items[0, row].Text = domain.Name;
                }
                gridDomains.TpuInvalidate();
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }
        private void UpdateDomainWithData(Domain domain, long messages, Message lastMessage)
        {
            try
            {
                if (gridDomains == null || gridDomains.Items == null)
                    return;

                int row = 0;
                // Linear search by reference on the first cell's Tag; if no row matches, row ends
                // equal to Rows.
                for (row = 0; row < gridDomains.Items.Rows; row++)
                {
                    if (gridDomains.Items[0, row].Tag == domain)
                        break;
                }
                gridDomains.Items[1, row].Text = messages.ToString();
                // The Latest cell is written only when there is at least one message and a last
                // message; otherwise it keeps its previous text.
                if (messages > 0 && lastMessage != null)
                    gridDomains.Items[2, row].Text = lastMessage.Time.ToString("MM-dd HH:mm:ss");
                gridDomains.TpuInvalidate();
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }


        #endregion Methods

        #region Menu and Command
        public override void OnTpuCommand(DRAVEVIO.Robotics.Paint.TPU.Controls.TpuShortcutBar.TpuShortcut sender)
        {
            try
            {
                switch (sender.ID)
                {
                    case "ClearLogs":
                        // Only asks for confirmation; the clearing happens in TpuPopupFinished
                        // when Yes is chosen.
                        TpuShowPopup(new TpuPopupMessage(GetString("ClearAllLogs"), Buttons.Yes | Buttons.No, Buttons.Yes));
                        break;
                }
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }
        private void DeleteAllLogs()
        {
            // Does nothing when there is no controller or event log.
            if (Controller != null && Controller.EventLog != null)
                Controller.EventLog.ClearMessages();
        }

        protected override void TpuPopupFinished(TpuPopupBase tpuPopup)
        {
            try
            {
                base.TpuPopupFinished(tpuPopup);
                TpuPopupMessage popup = tpuPopup as TpuPopupMessage;
                if (popup != null)
                    switch (popup.Result)
                    {
                        case Buttons.Yes:
                            DeleteAllLogs();
                            // Refreshes the grid at once after clearing; the null message is
                            // ignored by that handler.
                            EventLog_NewMessage(Controller.EventLog, null);
                            break;
                        case Buttons.No:
                            break;
                        default:
                            break;
                    }
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }
        #endregion Menu and Command
    }
}
