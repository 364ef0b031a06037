/*
 * A dictionary of P3PartsPlaylists keyed by int that forwards each operation to an inner Hashtable
 * and adds typed overloads. The IDictionary members unbox keys to int and cast values, so a key or
 * value of another type throws InvalidCastException instead of being stored. Enumeration goes
 * through P3PartsPlaylistsSetEnumerator, which reaches the table through the internal InnerHash
 * property and returns typed keys and values.
 */
using System;
using System.Collections;

namespace P3Tools.P3
{
    public class P3PartsPlaylistsSet :
        System.Collections.IDictionary,
        System.ICloneable
    {
        /// <summary>
        /// Holds all entries. Clone and Synchronized build an empty set and then replace this field
        /// on it.
        /// </summary>
        protected Hashtable innerHash;

        #region Constructors

        public P3PartsPlaylistsSet()
        {
            this.innerHash = new Hashtable();
        }

        /// <summary>
        /// Copies the entries into a new table, but the P3PartsPlaylists objects themselves are
        /// shared with the original.
        /// </summary>
        public P3PartsPlaylistsSet(P3PartsPlaylistsSet original)
        {
            this.innerHash = new Hashtable(original.innerHash);
        }

        public P3PartsPlaylistsSet(IDictionary dictionary)
        {
            this.innerHash = new Hashtable(dictionary);
        }

        public P3PartsPlaylistsSet(int capacity)
        {
            this.innerHash = new Hashtable(capacity);
        }

        public P3PartsPlaylistsSet(IDictionary dictionary, float loadFactor)
        {
            this.innerHash = new Hashtable(dictionary, loadFactor);
        }

        public P3PartsPlaylistsSet(IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(codeProvider, comparer);
        }

        /// <summary>
        /// The int loadFactor is widened to float for the Hashtable constructor.
        /// </summary>
        public P3PartsPlaylistsSet(int capacity, int loadFactor)
        {
            this.innerHash = new Hashtable(capacity, loadFactor);
        }

        public P3PartsPlaylistsSet(IDictionary dictionary,
            IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(dictionary, codeProvider, comparer);
        }

        public P3PartsPlaylistsSet(int capacity, IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(capacity, codeProvider, comparer);
        }

        public P3PartsPlaylistsSet(IDictionary dictionary, float loadFactor,
            IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(dictionary, loadFactor, codeProvider, comparer);
        }

        public P3PartsPlaylistsSet(int capacity, float loadFactor,
            IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(capacity, loadFactor, codeProvider, comparer);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reading a missing key yields null rather than throwing. Setting adds a new entry or
        /// overwrites an existing one, unlike Add.
        /// </summary>
        public P3PartsPlaylists this[int key]
        {
            get
            {
                return (P3PartsPlaylists)this.innerHash[key];
            }
            set
            {
                this.innerHash[key] = value;
            }
        }

        /// <summary>
        /// Unboxes the key to int, so a null or non-int key throws; a value of any other type fails
        /// the cast.
        /// </summary>
        object IDictionary.this[object key]
        {
            get
            {
                return this[(int)key];
            }
            set
            {
                this[(int)key] = (P3PartsPlaylists)value;
            }
        }

        /// <summary>
        /// Keys and Values are the Hashtable's live collections, so they reflect later changes to
        /// the set.
        /// </summary>
        public ICollection Values
        {
            get
            {
                return (this.innerHash.Values);
            }
        }

        public ICollection Keys
        {
            get
            {
                return (this.innerHash.Keys);
            }
        }

        #endregion

        #region ICollection members

        /// <summary>
        /// Writes DictionaryEntry items, not bare values, because that is what Hashtable.CopyTo
        /// produces.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            innerHash.CopyTo(array, index);
        }

        public bool IsSynchronized { get { return (innerHash.IsSynchronized); } }

        public int Count { get { return (innerHash.Count); } }

        public object SyncRoot
        {
            get
            {
                return (innerHash.SyncRoot);
            }
        }

        #endregion

        #region IEnumerable members

        /// <summary>
        /// Typed enumerator for foreach. The explicit interface versions below return the same
        /// type, so callers going through IDictionary also see int keys.
        /// </summary>
        public P3PartsPlaylistsSetEnumerator GetEnumerator()
        {
            return (new P3PartsPlaylistsSetEnumerator(this));
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return (new P3PartsPlaylistsSetEnumerator(this));
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (GetEnumerator());
        }

        #endregion

        #region IDictionary members

        public void Remove(int key)
        {
            innerHash.Remove(key);
        }

        void IDictionary.Remove(object key)
        {
            Remove((int)key);
        }

        /// <summary>
        /// Same test as ContainsKey.
        /// </summary>
        public bool Contains(int key)
        {
            return (innerHash.Contains(key));
        }

        bool IDictionary.Contains(object key)
        {
            return (Contains((int)key));
        }

        public void Clear()
        {
            innerHash.Clear();
        }

        /// <summary>
        /// Throws ArgumentException on a duplicate key; use the indexer to replace an existing
        /// entry.
        /// </summary>
        public void Add(int key, P3PartsPlaylists value)
        {
            innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value)
        {
            Add((int)key, (P3PartsPlaylists)value);
        }

        public bool IsReadOnly { get { return (innerHash.IsReadOnly); } }

        public bool IsFixedSize { get { return (innerHash.IsFixedSize); } }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Shallow copy: the new set has its own table, but its P3PartsPlaylists values are the
        /// same instances.
        /// </summary>
        public P3PartsPlaylistsSet Clone()
        {
            P3PartsPlaylistsSet n = new P3PartsPlaylistsSet();
            n.innerHash = (Hashtable)this.innerHash.Clone();
            return (n);
        }

        object ICloneable.Clone()
        {
            return (Clone());
        }

        #endregion

        #region Additional methods

        public bool ContainsKey(int key)
        {
            return this.innerHash.ContainsKey(key);
        }

        public bool ContainsValue(P3PartsPlaylists value)
        {
            return this.innerHash.ContainsValue(value);
        }

        /// <summary>
        /// The returned set wraps the original's table, so changes made through either one show in
        /// both; only calls made through the wrapper are synchronized.
        /// </summary>
        public static P3PartsPlaylistsSet Synchronized(P3PartsPlaylistsSet nonSync)
        {
            P3PartsPlaylistsSet n = new P3PartsPlaylistsSet();
            n.innerHash = Hashtable.Synchronized(nonSync.innerHash);
            return (n);
        }

        /// <summary>
        /// Gives the enumerator access to the table without exposing it publicly.
        /// </summary>
        internal Hashtable InnerHash
        {
            get
            {
                return (this.innerHash);
            }
        }
        #endregion
    }

    /// <summary>
    /// Adapts the Hashtable enumerator, casting keys to int and values to P3PartsPlaylists. As with
    /// any Hashtable enumerator, MoveNext throws if the set changed during enumeration, and reading
    /// Key or Value before the first MoveNext throws.
    /// </summary>
    public class P3PartsPlaylistsSetEnumerator : IDictionaryEnumerator
    {
        private IDictionaryEnumerator innerEnumerator;

        internal P3PartsPlaylistsSetEnumerator(P3PartsPlaylistsSet enumerable)
        {
            this.innerEnumerator = enumerable.InnerHash.GetEnumerator();
        }

        public int Key
        {
            get
            {
                return ((int)this.innerEnumerator.Key);
            }
        }

        object IDictionaryEnumerator.Key
        {
            get
            {
                return (this.Key);
            }
        }

        public P3PartsPlaylists Value
        {
            get
            {
                return ((P3PartsPlaylists)this.innerEnumerator.Value);
            }
        }

        object IDictionaryEnumerator.Value
        {
            get
            {
                return (this.Value);
            }
        }

        public DictionaryEntry Entry
        {
            get
            {
                return (this.innerEnumerator.Entry);
            }
        }

        public void Reset()
        {
            this.innerEnumerator.Reset();
        }

        public bool MoveNext()
        {
            return (this.innerEnumerator.MoveNext());
        }

        /// <summary>
        /// Current is the boxed DictionaryEntry, not the typed value.
        /// </summary>
        public object Current
        {
            get
            {
                return (this.innerEnumerator.Current);
            }
        }
    }
}
