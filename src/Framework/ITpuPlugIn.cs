namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// A part that the pendant application loads at its start.
    /// </summary>
    public interface ITpuPlugIn
    {
        void Initialize(ITpuApplication iTpuApplication);
    }
}
