namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// One cell of a <see cref="TpuGrid"/>: its text, an optional image and a free tag.
    /// </summary>
    public class TpuGridItem
    {
        public string Text { get; set; } = string.Empty;

        public object Tag { get; set; }

        /// <summary>Index in the grid's ImageList of the image drawn before the text; -1 for none.</summary>
        public int ImageIndex { get; set; } = -1;
    }
}
