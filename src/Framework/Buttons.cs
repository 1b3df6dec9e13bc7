using System;

namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// The buttons of a pop-up message, and its answer.
    /// </summary>
    [Flags]
    public enum Buttons
    {
        Yes = 1,
        No = 2,
        BtnYes = Yes,
        BtnNo = No
    }
}
