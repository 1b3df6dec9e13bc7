namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    public partial class TpuShortcutBar
    {
        /// <summary>
        /// A button of the bar: enabled buttons take clicks, selected ones show as pressed.
        /// </summary>
        public class TpuShortcut
        {
            private readonly TpuShortcutBar _bar;
            private readonly string _id;
            private readonly string _text;
            private bool _enabled = true;
            private bool _selected;

            internal TpuShortcut(TpuShortcutBar bar, string id, string text)
            {
                _bar = bar;
                _id = id;
                _text = text;
            }

            public string ID
            {
                get { return _id; }
            }

            public string Text
            {
                get { return _text; }
            }

            /// <summary>
            /// The bar shows a change of Enabled or Selected at once.
            /// </summary>
            public bool Enabled
            {
                get { return _enabled; }
                set { _enabled = value; _bar.Invalidate(); }
            }

            public bool Selected
            {
                get { return _selected; }
                set { _selected = value; _bar.Invalidate(); }
            }
        }
    }
}
