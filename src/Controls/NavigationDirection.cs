namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// How a control is entered.
    /// </summary>
    public enum NavigationDirection
    {
        Select
    }
}
