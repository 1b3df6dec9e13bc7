// Stand-in for the robot controller: it keeps the event log in memory instead of on the device.

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5
{
    /// <summary>
    /// The operating mode of the controller, as announced by <see cref="Controller.ModeChanged"/>.
    /// </summary>
    public enum ControllerMode
    {
        Auto,
        Manual
    }
}
