namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// A screen that works with the robot controller.
    /// </summary>
    public class TpuWindowBaseRobot : TpuWindowBase
    {
        /// <summary>
        /// The robot controller that the start connected, one for all screens.
        /// </summary>
        public static Paint.Controller.IRC5.Controller Controller { get; set; }
    }
}
