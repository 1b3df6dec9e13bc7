namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// The pendant's keys that a screen handles.
    /// </summary>
    public enum enumKeys
    {
        Up,
        Down,
        PageUp,
        PageDown,
        PageLeft,
        PageRight,
        Prior = PageUp,
        Next = PageDown
    }
}
