using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace baidu
{
    /// <summary>
    /// Search history, newest first, kept in a JSON file that is written after every change.
    /// Searches add to it from a worker thread, so every access is locked.
    /// </summary>
    public class Suggestion
    {
        private readonly string _path;
        private readonly List<string> _list = new List<string>();

        public Suggestion(string path)
        {
            _path = path;
            if (File.Exists(path))
            {
                _list.AddRange(JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(path)) ?? new List<string>());
            }
        }

        /// <summary>A copy of the history, newest first.</summary>
        public List<string> SuggestionList
        {
            get { lock (_list) { return new List<string>(_list); } }
        }

        /// <summary>Puts the word first, dropping an older equal entry.</summary>
        public void Add(string word)
        {
            lock (_list)
            {
                _list.Remove(word);
                _list.Insert(0, word);
                Save();
            }
        }

        public void Remove(string word)
        {
            lock (_list)
            {
                _list.Remove(word);
                Save();
            }
        }

        public void Clear()
        {
            lock (_list)
            {
                _list.Clear();
                Save();
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonConvert.SerializeObject(_list));
        }
    }
}
