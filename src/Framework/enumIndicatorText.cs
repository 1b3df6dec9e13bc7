namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// Notes for the status line while a screen waits; each is the key of its string.
    /// </summary>
    public enum enumIndicatorText
    {
        WaitForDone
    }
}
