using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;

namespace Torvozo.Internationalization
{
    /// <summary>
    /// The translated texts of the programs, read from resource files (name.culture.resx, else
    /// name.resx) in the Resources folder beside the program. The files opened stay open
    /// until Dispose, which the programs call on exit.
    /// </summary>
    public sealed class ResourceFileManager : IDisposable
    {
        private static ResourceFileManager _instance;
        private static readonly object _lock = new object();

        private readonly Dictionary<string, ResXResourceSet> _sets = new Dictionary<string, ResXResourceSet>(StringComparer.OrdinalIgnoreCase);
        private string _folder;

        public static ResourceFileManager MyInstance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                        _instance = new ResourceFileManager();
                    return _instance;
                }
            }
        }

        private ResourceFileManager()
        {
            _folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
        }

        /// <summary>
        /// The folder of the resource files (the Resources folder beside the program by
        /// default).
        /// </summary>
        public string Folder
        {
            get { return _folder; }
            set { lock (_lock) { CloseAll(); _folder = value; } }
        }

        /// <summary>
        /// The text of the file for the current UI culture, null when there is none.
        /// </summary>
        public string GetString(string file, string name)
        {
            lock (_lock)
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                string[] candidates = { file + "." + culture.Name, file + "." + culture.TwoLetterISOLanguageName, file };
                foreach (string candidate in candidates)
                {
                    ResXResourceSet set = Open(candidate);
                    string value = set == null ? null : set.GetString(name);
                    if (value != null)
                        return value;
                }
                return null;
            }
        }

        private ResXResourceSet Open(string name)
        {
            ResXResourceSet set;
            if (!_sets.TryGetValue(name, out set))
            {
                string path = Path.Combine(_folder, name + ".resx");
                set = File.Exists(path) ? new ResXResourceSet(path) : null;
                _sets[name] = set;
            }
            return set;
        }

        private void CloseAll()
        {
            foreach (ResXResourceSet set in _sets.Values)
            {
                if (set != null)
                    set.Dispose();
            }
            _sets.Clear();
        }

        public void Dispose()
        {
            lock (_lock)
            {
                CloseAll();
                if (_instance == this)
                    _instance = null;
            }
        }
    }
}
