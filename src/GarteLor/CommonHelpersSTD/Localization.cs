namespace GarteLor.CommonHelpersSTD
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;
    /// <summary>
    /// Class for localizing program strings by using a language file.
    /// </summary>
    public class Localization
    {
        /// <summary>
        /// a collection of languageMap
        /// </summary>
        protected Hashtable _hashTable;

        /// <summary>
        /// get the version of the executing assembly
        /// </summary>
        /// <returns>version as string</returns>
        public static string getAssemblyVersion()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemblyName = assembly.GetName();

            return assemblyName.Version.ToString();
        }

        /// <summary>
        /// Constructor setting project language mapping with a language file
        /// </summary>
        /// <param name="languageFile">path to a language file</param>
        public Localization(Stream languageFile)
        {
            _hashTable = new Hashtable();
            loadLanguageFile(languageFile);
        }

        /// <summary>
        /// Constructor setting project language mapping to a predefined collection
        /// </summary>
        /// <param name="languageMap">language mapping information</param>
        public Localization(Hashtable languageMap)
        {
            _hashTable = languageMap;
        }

        /// <summary>
        /// Constructor setting project language mapping with a language file
        /// </summary>
        /// <param name="languageFile">path to a language file</param>
        public Localization(string languageFile)
        {
            _hashTable = new Hashtable();
            loadLanguageFile(languageFile);
        }

        /// <summary>
        /// loads a language file from given file
        /// </summary>
        /// <param name="languageFile">file system path to language file</param>
        public void loadLanguageFile(string languageFile)
        {
            using (FileStream file = new FileStream(languageFile, FileMode.Open, FileAccess.Read))
                loadLanguageFile((Stream)file);
        }

        /// <summary>
        /// Loads a language file using stream object
        /// </summary>
        /// <param name="languageFile">a stream object pointing to a proper language file</param>
        public void loadLanguageFile(Stream languageFile)
        {
            int line = 1;
            StreamReader reader = new StreamReader(languageFile);
            // Loading replaces all earlier entries.
            _hashTable.Clear();

            while (true)
            {
                string wholeLine = reader.ReadLine();
                if (wholeLine == null)
                {
                    break;
                }
                // Each line must be exactly key=value. A blank line or a value containing '='
                // throws with the 1-based line number. A duplicate key throws from Hashtable.Add.
                string[] splitLine = wholeLine.Split('=');
                if (splitLine.Length != 2)
                {
                    throw new FormatException(string.Format("Cannot read language file on line {0}", line));
                }

                // A literal backslash-n in the file becomes a line break.
                _hashTable.Add(splitLine[0], splitLine[1].Replace("\\n", Environment.NewLine));
                line++;
            }
            // The passed stream is closed here, so the caller cannot reuse it.
            languageFile.Close();
        }

        /// <summary>
        /// Uses the loaded language file to translate given string to another language
        /// </summary>
        /// <param name="key">string to translate</param>
        /// <returns>returns translated string</returns>
        public string Translate(string key)
        {
            if (!_hashTable.ContainsKey(key))
            {
                // A missing key yields null, not the key itself.
                return null;
            }

            return (string)_hashTable[key];
        }

        /// <summary>
        /// get a copy of the language map for the user of the localization class.
        /// for example to be passed to a constructor of the forms localization class
        /// </summary>
        /// <returns>copy of the current language map</returns>
        public Hashtable getLanguageMapCopy()
        {
            // Shallow copy. Adding or removing entries in the copy does not change this map.
            return (Hashtable)_hashTable.Clone();
        }
    }
}
