namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// Base of the pendant controls whose content can be larger than the control.
    /// </summary>
    public class TpuScrollableControlBase : TpuControlBase
    {
        public enum enumScrollBars
        {
            None
        }

        private enumScrollBars _scrollBars = enumScrollBars.None;

        public enumScrollBars ScrollBars
        {
            get { return _scrollBars; }
            set { _scrollBars = value; }
        }
    }
}
