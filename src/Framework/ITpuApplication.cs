namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// The pendant application that shows the screens.
    /// </summary>
    public interface ITpuApplication
    {
        /// <summary>
        /// Shows the window on top of the current screen.
        /// </summary>
        void TpuShow(TpuWindowBase window);
    }
}
