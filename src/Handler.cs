namespace DRAVEVIO.Robotics.Paint
{
    /// <summary>
    /// Callbacks without a result, used for events and for work handed to another thread.
    /// </summary>
    public delegate void Handler();
    public delegate void Handler<T>(T value);
    public delegate void Handler<T1, T2>(T1 sender, T2 value);
    public delegate void Handler<T1, T2, T3>(T1 sender, T2 value, T3 data);
}
