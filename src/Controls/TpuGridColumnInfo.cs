namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    public partial class TpuGrid
    {
        /// <summary>
        /// Width in pixels (80 until set) and text alignment of one grid column.
        /// </summary>
        public class TpuGridColumnInfo
        {
            public enum TextAlignment
            {
                Left,
                Right
            }

            public int Width { get; set; } = 80;

            public TextAlignment Alignment { get; set; } = TextAlignment.Left;
        }
    }
}
