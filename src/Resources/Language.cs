namespace DRAVEVIO.Robotics.Paint.Resources
{
    /// <summary>
    /// A language of the pendant, named as in its strings file (Strings.en.txt for "en").
    /// </summary>
    public class Language
    {
        private readonly string _name;

        public Language(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
