/*
 * A dictionary of P3Pattern keyed by int that passes each call to an inner Hashtable and adds
 * strongly typed overloads. The explicit IDictionary members unbox keys to int and cast values to
 * P3Pattern, so entries of other types throw InvalidCastException rather than being stored.
 * P3PatternSetEnumerator walks the same table through the internal InnerHash property and yields
 * typed keys and values.
 */
using System;
using System.Collections;

namespace P3Tools.P3
{
    public class P3PatternSet :
        System.Collections.IDictionary,
        System.ICloneable
    {
        /// <summary>
        /// Stores every entry. Clone and Synchronized create an empty set and then replace this
        /// field on it.
        /// </summary>
        protected Hashtable innerHash;

        #region Constructors

        public P3PatternSet()
        {
            this.innerHash = new Hashtable();
        }

        /// <summary>
        /// The new set gets its own table, but it refers to the same P3Pattern objects as the
        /// original.
        /// </summary>
        public P3PatternSet(P3PatternSet original)
        {
            this.innerHash = new Hashtable(original.innerHash);
        }

        public P3PatternSet(IDictionary dictionary)
        {
            this.innerHash = new Hashtable(dictionary);
        }

        public P3PatternSet(int capacity)
        {
            this.innerHash = new Hashtable(capacity);
        }

        public P3PatternSet(IDictionary dictionary, float loadFactor)
        {
            this.innerHash = new Hashtable(dictionary, loadFactor);
        }

        public P3PatternSet(IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(codeProvider, comparer);
        }

        /// <summary>
        /// The int loadFactor is converted to float when passed to Hashtable.
        /// </summary>
        public P3PatternSet(int capacity, int loadFactor)
        {
            this.innerHash = new Hashtable(capacity, loadFactor);
        }

        public P3PatternSet(IDictionary dictionary,
            IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(dictionary, codeProvider, comparer);
        }

        public P3PatternSet(int capacity, IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(capacity, codeProvider, comparer);
        }

        public P3PatternSet(IDictionary dictionary, float loadFactor,
            IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(dictionary, loadFactor, codeProvider, comparer);
        }

        public P3PatternSet(int capacity, float loadFactor,
            IHashCodeProvider codeProvider, IComparer comparer)
        {
            this.innerHash = new Hashtable(capacity, loadFactor, codeProvider, comparer);
        }

        #endregion

        #region Properties

        /// <summary>
        /// A missing key reads as null instead of throwing. Assigning inserts a new entry or
        /// overwrites an existing one, whereas Add rejects duplicates.
        /// </summary>
        public P3Pattern this[int key]
        {
            get
            {
                return (P3Pattern)this.innerHash[key];
            }
            set
            {
                this.innerHash[key] = value;
            }
        }

        /// <summary>
        /// The key is unboxed to int, so null or any non-int key throws, and a value that is not a
        /// P3Pattern fails the cast.
        /// </summary>
        object IDictionary.this[object key]
        {
            get
            {
                return this[(int)key];
            }
            set
            {
                this[(int)key] = (P3Pattern)value;
            }
        }

        /// <summary>
        /// Values and Keys are live views of the Hashtable and follow later additions and removals.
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
        /// Fills the array with DictionaryEntry items, since that is what Hashtable.CopyTo writes.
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
        /// Returns the typed enumerator used by foreach. The explicit interface versions return the
        /// same type, so int keys also come through IDictionary.
        /// </summary>
        public P3PatternSetEnumerator GetEnumerator()
        {
            return (new P3PatternSetEnumerator(this));
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return (new P3PatternSetEnumerator(this));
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
        /// Equivalent to ContainsKey.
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
        /// A key already present makes this throw ArgumentException; the indexer replaces instead.
        /// </summary>
        public void Add(int key, P3Pattern value)
        {
            innerHash.Add(key, value);
        }

        void IDictionary.Add(object key, object value)
        {
            Add((int)key, (P3Pattern)value);
        }

        public bool IsReadOnly { get { return (innerHash.IsReadOnly); } }

        public bool IsFixedSize { get { return (innerHash.IsFixedSize); } }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Shallow copy: the table is new, but its P3Pattern values are the same instances.
        /// </summary>
        public P3PatternSet Clone()
        {
            P3PatternSet n = new P3PatternSet();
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

        public bool ContainsValue(P3Pattern value)
        {
            return this.innerHash.ContainsValue(value);
        }

        /// <summary>
        /// The result wraps the original's table, so both sets see every change; only calls made
        /// through the wrapper are synchronized.
        /// </summary>
        public static P3PatternSet Synchronized(P3PatternSet nonSync)
        {
            P3PatternSet n = new P3PatternSet();
            n.innerHash = Hashtable.Synchronized(nonSync.innerHash);
            return (n);
        }

        /// <summary>
        /// Lets the enumerator reach the table without making it public.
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
    /// Wraps the Hashtable enumerator and casts keys to int and values to P3Pattern. Changing the
    /// set while enumerating makes MoveNext throw, and reading Key or Value before the first
    /// MoveNext throws.
    /// </summary>
    public class P3PatternSetEnumerator : IDictionaryEnumerator
    {
        private IDictionaryEnumerator innerEnumerator;

        internal P3PatternSetEnumerator(P3PatternSet enumerable)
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

        public P3Pattern Value
        {
            get
            {
                return ((P3Pattern)this.innerEnumerator.Value);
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
        /// Returns the boxed DictionaryEntry rather than the typed value.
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
