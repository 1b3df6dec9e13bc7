#region Using Directives

using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.Resources;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// A pendant screen. The application calls TpuActivate on the UI thread when the screen comes
    /// on top, TpuInitializeData as a job, then TpuInitializeDataFinished with its result on the
    /// UI thread; TpuDeactivate and TpuDeinitializeData when another screen covers it or it is
    /// finished.
    /// </summary>
    public class TpuWindowBase : TpuControlBase
    {
        #region Fields
        /// <summary>
        /// The jobs of all screens, run one at a time and in order on one background thread.
        /// </summary>
        private static readonly BlockingCollection<Handler> _jobs = StartJobThread();
        protected ITpuApplication m_iTpuApplication;
        private TpuShortcutBar _menu;
        private string _title = string.Empty;
        private bool _dismissable = true;
        private volatile bool _active;
        private volatile bool _viewEnabled = true;
        #endregion Fields

        #region Properties
        public int PriorityLevel { get; set; }

        /// <summary>
        /// Whether the user may close the screen.
        /// </summary>
        public bool Dismissable
        {
            get { return _dismissable; }
        }

        /// <summary>
        /// True from the screen's show until it is finished.
        /// </summary>
        public bool TpuIsActive
        {
            get { return _active; }
        }

        public ResourceManager Resources
        {
            get { return ResourceManager.Instance; }
        }

        /// <summary>
        /// The screen's menu bar, with the items that the menu file gives its class.
        /// </summary>
        public TpuShortcutBar Menu
        {
            get
            {
                if (_menu == null)
                    _menu = new TpuShortcutBar(this, MenuItems());
                return _menu;
            }
        }

        internal bool ViewEnabled
        {
            get { return _viewEnabled; }
        }

        internal string Title
        {
            get { return _title; }
        }

        private TpuApplication Shell
        {
            get { return (TpuApplication)m_iTpuApplication; }
        }
        #endregion Properties

        #region Overridables
        protected virtual void TpuActivate()
        {
        }

        protected virtual void TpuDeactivate()
        {
        }

        protected virtual object TpuInitializeData()
        {
            return null;
        }

        protected virtual void TpuInitializeDataFinished(object data)
        {
        }

        protected virtual void TpuDeinitializeData()
        {
        }

        protected virtual void TpuFinishedChildWindow(TpuWindowBase child)
        {
        }

        protected virtual void TpuPopupFinished(TpuPopupBase tpuPopup)
        {
        }

        /// <summary>
        /// A pendant key; returns whether the screen handled it.
        /// </summary>
        protected virtual bool OnTpuKeyChar(TpuKeyEventArgs tpuKey)
        {
            return false;
        }

        /// <summary>
        /// A menu item was clicked.
        /// </summary>
        public virtual void OnTpuCommand(TpuShortcutBar.TpuShortcut sender)
        {
        }
        #endregion Overridables

        #region Services
        public string GetString(string key)
        {
            return ResourceManager.Instance.GetString(key);
        }

        protected void SetWindowTitle(string title)
        {
            _title = title;
            Shell.ShowTitle(this);
        }

        /// <summary>
        /// False: the screen's input is ignored until it is enabled again.
        /// </summary>
        protected void EnableView(bool enable)
        {
            _viewEnabled = enable;
        }

        protected void SetDismissable(bool dismissable)
        {
            _dismissable = dismissable;
        }

        /// <summary>
        /// Runs the job on the job thread after the jobs queued before it.
        /// </summary>
        protected void QueueJob(Handler<object> job, object user)
        {
            _jobs.Add(delegate { job(user); });
        }

        protected void TpuShowWindow(TpuWindowBase window)
        {
            m_iTpuApplication.TpuShow(window);
        }

        protected void TpuFinishWindow()
        {
            Shell.Finish(this);
        }

        /// <summary>
        /// Shows the pop-up as a modal dialog, then hands it to TpuPopupFinished.
        /// </summary>
        protected void TpuShowPopup(TpuPopupBase tpuPopup)
        {
            tpuPopup.ShowDialog(Shell);
            TpuPopupFinished(tpuPopup);
        }

        protected void TpuShowMessage(string text)
        {
            Shell.ShowStatus(text);
        }

        protected void TpuHideMessage()
        {
            Shell.ShowStatus(string.Empty);
        }

        protected void TpuShowWaitingMessage(enumIndicatorText indicator)
        {
            TpuShowMessage(GetString(indicator.ToString()));
        }

        protected void TpuSetProgress(int percent)
        {
            TpuShowMessage(string.Format("{0} {1}%", GetString("Loading"), percent));
        }
        #endregion Services

        #region Called by the application
        /// <summary>
        /// The screen comes on top: TpuActivate now, its data as a job, and the end of the
        /// initialisation on the UI thread.
        /// </summary>
        internal void Activate(ITpuApplication application)
        {
            m_iTpuApplication = application;
            _active = true;
            TpuActivate();
            QueueJob(delegate
            {
                object data = TpuInitializeData();
                BeginInvoke(new Handler(delegate
                {
                    if (!_active)
                        return;
                    TpuInitializeDataFinished(data);
                    TpuHideMessage();
                }));
            }, null);
        }

        /// <summary>
        /// The screen is covered by another, or finished when it leaves the stack.
        /// </summary>
        internal void Deactivate(bool finished)
        {
            TpuDeactivate();
            TpuDeinitializeData();
            if (finished)
                _active = false;
        }

        internal void FinishedChildWindow(TpuWindowBase child)
        {
            TpuFinishedChildWindow(child);
        }

        internal bool KeyChar(TpuKeyEventArgs tpuKey)
        {
            return OnTpuKeyChar(tpuKey);
        }
        #endregion Called by the application

        #region Helpers
        private static BlockingCollection<Handler> StartJobThread()
        {
            BlockingCollection<Handler> jobs = new BlockingCollection<Handler>();
            Thread thread = new Thread(delegate()
            {
                foreach (Handler job in jobs.GetConsumingEnumerable())
                {
                    try
                    {
                        job();
                    }
                    catch (Exception exc)
                    {
                        Log.Exception(exc);
                    }
                }
            });
            thread.IsBackground = true;
            thread.Name = "TPU jobs";
            thread.Start();
            return jobs;
        }

        /// <summary>
        /// The menu file's items for this screen's class: a line "Class=Item,Item,...".
        /// </summary>
        private string[] MenuItems()
        {
            string prefix = GetType().Name + "=";
            foreach (string line in File.ReadAllLines(ResourceFolder + "Menus.txt"))
            {
                if (line.StartsWith(prefix))
                    return line.Substring(prefix.Length).Split(',');
            }
            return new string[0];
        }
        #endregion Helpers
    }
}
