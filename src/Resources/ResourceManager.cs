#region Using Directives

using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using System;
using System.Collections.Generic;
using System.IO;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.Resources
{
    /// <summary>
    /// The pendant's strings in the current language, read from the key=value file
    /// Strings.(language).txt in the resource folder.
    /// </summary>
    public class ResourceManager
    {
        #region Fields
        private static readonly ResourceManager _instance = new ResourceManager();
        private Language _language;
        private Dictionary<string, string> _strings = new Dictionary<string, string>();
        #endregion Fields

        #region Construction
        private ResourceManager()
        {
            Language = new Language("en");
        }
        #endregion Construction

        #region Properties
        public static ResourceManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Setting it loads that language's strings and raises LanguageChanged.
        /// </summary>
        public Language Language
        {
            get { return _language; }
            set
            {
                Dictionary<string, string> strings = new Dictionary<string, string>();
                string file = TpuControlBase.ResourceFolder + "Strings." + value.Name + ".txt";
                try
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int separator = line.IndexOf('=');
                        if (separator > 0)
                            strings[line.Substring(0, separator).Trim()] = line.Substring(separator + 1);
                    }
                }
                catch (Exception exc)
                {
                    Log.Exception(exc);
                }
                _strings = strings;
                _language = value;
                if (LanguageChanged != null)
                    LanguageChanged(this, value);
            }
        }
        #endregion Properties

        #region Events
        public event Handler<ResourceManager, Language> LanguageChanged;
        #endregion Events

        #region Methods
        /// <summary>
        /// The string for a key in the current language; the key itself when it has none.
        /// </summary>
        public string GetString(string key)
        {
            string value;
            return _strings.TryGetValue(key, out value) ? value : key;
        }
        #endregion Methods
    }
}
