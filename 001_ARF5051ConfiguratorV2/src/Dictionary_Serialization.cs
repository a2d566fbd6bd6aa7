using System.Collections.Generic;

internal class Translation_Keys
{
    internal static Dictionary<string, int> Keys;
}

namespace Dictionary_Serialization
{
    /// <summary>
    /// One entry of a dictionary, as XmlSerializer writes and reads it
    /// </summary>
    public class XmlDictionaryEntry<TKey, TValue>
    {
        public TKey Key;
        public TValue Value;
    }

    /// <summary>
    /// The entries of a dictionary seen as a collection that XmlSerializer can write and fill :
    /// what is added to the collection is added to the dictionary it stands on
    /// </summary>
    public class XmlDictionaryEntryCollection<TKey, TValue> : IEnumerable<XmlDictionaryEntry<TKey, TValue>>
    {
        private readonly Dictionary<TKey, TValue> _Dictionary;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; a collection made here starts
        /// on its own empty dictionary.
        /// </summary>
        public XmlDictionaryEntryCollection() : this(new Dictionary<TKey, TValue>()) { }

        private XmlDictionaryEntryCollection(Dictionary<TKey, TValue> dictionary)
        {
            _Dictionary = dictionary;
        }

        /// <summary>
        /// Entries of the dictionary, null for no dictionary (XmlSerializer then creates the collection and sets it)
        /// </summary>
        public static XmlDictionaryEntryCollection<TKey, TValue> GetEntries(Dictionary<TKey, TValue> dictionary)
        {
            return dictionary == null ? null : new XmlDictionaryEntryCollection<TKey, TValue>(dictionary);
        }

        public Dictionary<TKey, TValue> Dictionary
        {
            get { return _Dictionary; }
        }

        public int Count
        {
            get { return _Dictionary.Count; }
        }

        public void Add(XmlDictionaryEntry<TKey, TValue> entry)
        {
            // The indexer is used, so a repeated key overwrites the earlier value instead of
            // throwing, and the last entry read wins. A null key still throws.
            _Dictionary[entry.Key] = entry.Value;
        }

        public IEnumerator<XmlDictionaryEntry<TKey, TValue>> GetEnumerator()
        {
            // Entries are built fresh on each enumeration, so setting Key or Value on one does not
            // change the dictionary.
            foreach (KeyValuePair<TKey, TValue> pair in _Dictionary)
                yield return new XmlDictionaryEntry<TKey, TValue> { Key = pair.Key, Value = pair.Value };
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
