// Stand-in for the robot controller: it keeps the event log in memory instead of on the device.

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5
{
    /// <summary>
    /// A condition the controller asks to be met before entering Auto mode. The stand-in has none,
    /// so the class is empty and <see cref="Controller.ModeChanged"/> always passes an empty array.
    /// </summary>
    public class AutoConditionRequest
    {
    }
}
