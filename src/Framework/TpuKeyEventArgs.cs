using System;

namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// A pendant key pressed while a screen is showing.
    /// </summary>
    public class TpuKeyEventArgs : EventArgs
    {
        private readonly enumKeys _keyData;

        public TpuKeyEventArgs(enumKeys keyData)
        {
            _keyData = keyData;
        }

        public enumKeys KeyData
        {
            get { return _keyData; }
        }
    }
}
