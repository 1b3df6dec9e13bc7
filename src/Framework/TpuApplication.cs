#region Using Directives

using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// The pendant application: a stack of screens of which the top one shows, with its title
    /// bar, a status line and its menu bar. Close (and Escape) finishes the top screen when it
    /// may be dismissed and is not the first one.
    /// </summary>
    public class TpuApplication : Form, ITpuApplication
    {
        #region Fields
        /// <summary>
        /// The keyboard's keys for the pendant keys; Left and Right stand for PageLeft and PageRight.
        /// </summary>
        private static readonly Dictionary<Keys, enumKeys> _keys = new Dictionary<Keys, enumKeys>
        {
            { Keys.Up, enumKeys.Up },
            { Keys.Down, enumKeys.Down },
            { Keys.PageUp, enumKeys.PageUp },
            { Keys.PageDown, enumKeys.PageDown },
            { Keys.Left, enumKeys.PageLeft },
            { Keys.Right, enumKeys.PageRight }
        };
        private readonly List<TpuWindowBase> _screens = new List<TpuWindowBase>();
        private readonly Label lblTitle = new Label();
        private readonly Label lblClose = new Label();
        private readonly Label lblStatus = new Label();
        private readonly Panel pnlScreen = new Panel();
        private readonly Panel pnlMenu = new Panel();
        #endregion Fields

        #region Construction
        public TpuApplication()
        {
            Text = "TPU";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            ClientSize = new Size(320, 256);
            BackColor = Color.White;

            lblTitle.Name = "lblTitle";
            lblTitle.Bounds = new Rectangle(0, 0, 320, 20);
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.BackColor = Color.SteelBlue;
            lblTitle.ForeColor = Color.White;
            lblClose.Bounds = new Rectangle(260, 0, 60, 20);
            lblClose.TextAlign = ContentAlignment.MiddleCenter;
            lblClose.BackColor = Color.SteelBlue;
            lblClose.ForeColor = Color.White;
            lblClose.Text = ResourceManager.Instance.GetString("Close");
            lblClose.Click += delegate { CloseTop(); };
            pnlScreen.Bounds = new Rectangle(0, 20, 320, 192);
            lblStatus.Name = "lblStatus";
            lblStatus.Bounds = new Rectangle(0, 212, 320, 16);
            lblStatus.BackColor = Color.Gainsboro;
            pnlMenu.Bounds = new Rectangle(0, 228, 320, 28);
            Controls.AddRange(new Control[] { lblClose, lblTitle, pnlScreen, lblStatus, pnlMenu });
        }
        #endregion Construction

        #region Properties
        internal TpuWindowBase TopWindow
        {
            get { return _screens.Count > 0 ? _screens[_screens.Count - 1] : null; }
        }
        #endregion Properties

        #region Screens
        /// <summary>
        /// Covers the current screen with the window.
        /// </summary>
        public void TpuShow(TpuWindowBase window)
        {
            try
            {
                if (TopWindow != null)
                    TopWindow.Deactivate(false);
                _screens.Add(window);
                ActivateTop();
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        /// <summary>
        /// Takes the window off the stack; the screen beneath gets it back and comes on top again.
        /// </summary>
        internal void Finish(TpuWindowBase window)
        {
            try
            {
                window.Deactivate(true);
                _screens.Remove(window);
                TopWindow.FinishedChildWindow(window);
                ActivateTop();
            }
            catch (Exception exc)
            {
                Log.Exception(exc);
            }
        }

        private void CloseTop()
        {
            TpuWindowBase top = TopWindow;
            if (_screens.Count > 1 && top.Dismissable && top.ViewEnabled)
                Finish(top);
        }

        private void ActivateTop()
        {
            TpuWindowBase top = TopWindow;
            pnlScreen.Controls.Clear();
            pnlScreen.Controls.Add(top);
            pnlMenu.Controls.Clear();
            pnlMenu.Controls.Add(top.Menu);
            lblTitle.Text = top.Title;
            // Jobs and other threads reach the screen through BeginInvoke, which needs its handle.
            IntPtr handle = top.Handle;
            top.Activate(this);
            lblClose.Visible = _screens.Count > 1 && top.Dismissable;
            FocusTop();
        }

        /// <summary>
        /// Gives the top screen the focus, so that keys work on it without a click.
        /// </summary>
        private void FocusTop()
        {
            Control first = TopWindow == null ? null : TopWindow.GetNextControl(null, true);
            if (first != null)
                first.Focus();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FocusTop();
        }
        #endregion Screens

        #region Title and status line
        internal void ShowTitle(TpuWindowBase window)
        {
            if (InvokeRequired)
                BeginInvoke(new Handler<TpuWindowBase>(ShowTitle), window);
            else if (window == TopWindow)
                lblTitle.Text = window.Title;
        }

        internal void ShowStatus(string text)
        {
            if (InvokeRequired)
                BeginInvoke(new Handler<string>(ShowStatus), text);
            else
                lblStatus.Text = text;
        }
        #endregion Title and status line

        #region Keys
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return TpuKeyDown(keyData) || base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Escape closes the top screen, and a pendant key goes to it first; returns whether the
        /// key is used up. Keys are ignored while the screen's view is disabled.
        /// </summary>
        internal bool TpuKeyDown(Keys keyData)
        {
            TpuWindowBase top = TopWindow;
            if (top == null)
                return false;
            if (!top.ViewEnabled)
                return true;
            if (keyData == Keys.Escape)
            {
                CloseTop();
                return true;
            }
            enumKeys key;
            return _keys.TryGetValue(keyData, out key) && top.KeyChar(new TpuKeyEventArgs(key));
        }
        #endregion Keys
    }
}
