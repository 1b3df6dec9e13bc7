using System;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// The sides of a control that get a border line.
    /// </summary>
    [Flags]
    public enum BorderFrame
    {
        None = 0,
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8
    }
}
