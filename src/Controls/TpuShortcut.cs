namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    public partial class TpuShortcutBar
    {
        /// <summary>
        /// A button of the bar: enabled buttons take clicks, selected ones show as pressed.
        /// </summary>
        public class TpuShortcut
        {
            private readonly string _id;
            private readonly string _text;

            internal TpuShortcut(string id, string text)
            {
                _id = id;
                _text = text;
                Enabled = true;
            }

            public string ID
            {
                get { return _id; }
            }

            public string Text
            {
                get { return _text; }
            }

            public bool Enabled { get; set; }

            public bool Selected { get; set; }
        }
    }
}
