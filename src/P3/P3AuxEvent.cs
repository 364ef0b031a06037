/*
 * Holds auxiliary event records and a singleton typed list filled from the tab-separated
 * auxevents.txt in the executable's directory. Each line holds a hex PAE number, a hex id, a done
 * marker, a name and a description. A field that is missing or fails to parse falls back to a
 * default. Lines are kept only when marked done, named, and both numbers parse. Any exception
 * while opening or reading the file is swallowed, leaving whatever events were already added.
 * Events order by name through CompareTo.
 */
using System;

using System.IO;

using System.Collections;

namespace P3Tools.P3
{
    /// <summary>
    /// Values are set once in the constructor and exposed only through getters.
    /// </summary>
    public class P3AuxEvent : IComparable
    {
        private byte m_PAENumber;
        private byte m_Id;
        private bool m_Done;
        private string m_Name;
        private string m_Description;
        
        public P3AuxEvent(byte PAENumber, byte Id, bool Done, string Name, string Description)
        {
            m_PAENumber = PAENumber;
            m_Id = Id;
            m_Done = Done;
            m_Name = Name;
            m_Description = Description;
        }

        public byte PAENumber { get { return m_PAENumber; } }
        public byte Id { get { return m_Id; } }
        public bool Done { get { return m_Done; } }
        public string Name { get { return m_Name; } }
        public string Description { get { return m_Description; } }

        public override string ToString()
        {
            return Name;
        }

		/// <summary>
		/// When both objects have the same runtime type, their names are compared with
		/// string.CompareTo. Any other type returns -1, placing this event first.
		/// </summary>
		public int CompareTo(object pObjectToCompare)
		{
			if (GetType() == pObjectToCompare.GetType())
			{
				return (Name.CompareTo(((P3AuxEvent)pObjectToCompare).Name));
			}
			
			return -1;
		}
    }
    
    /// <summary>
    /// The private constructor loads the file for the shared Instance. The public constructors
    /// build independent lists from existing events without reading the file.
    /// </summary>
    [Serializable]
    public sealed class P3AuxEventList : CollectionBase
    {
        /// <summary>
        /// The instance is created by the static initializer, so the file is read at most once per
        /// application domain.
        /// </summary>
        private static P3AuxEventList instance = new P3AuxEventList();
        public static P3AuxEventList Instance { get { return instance; } }
        
        private P3AuxEventList()
        {
            string auxevent = "";
            StreamReader myReader = null;

            try
            {
                // The file name is appended directly to the directory string returned by
                // GetExeDirectory.
                myReader  = new StreamReader(P3Tools.Misc.Utilities.GetExeDirectory() + "auxevents.txt");
                while (( auxevent = myReader.ReadLine()) != null) 
                {
                    // A line with fewer than five fields raises IndexOutOfRangeException in the
                    // affected field's parse. That field's own catch handles it, so the line is
                    // still evaluated.
                    string[] aux_item = auxevent.Split('\t');
                    int pae_num = 0;
                    int id = 0;
                    bool done = false;
                    string name = "";
                    string desc = "";

                    //parse the pae num
                    try
                    { 
                        // The "0x" prefix is stripped before the hex parse, so both "0x1F" and
                        // "1F" give 31. A failure sets -1 as a sentinel that rejects the line
                        // below.
                        pae_num = Int32.Parse(aux_item[0].Trim().Replace("0x",""), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch { pae_num=-1; }

                    //parse the id
                    try
                    { 
                        id = Int32.Parse(aux_item[1].Trim().Replace("0x",""), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch { id=-1; }

                    //parse done
                    try
                    { 
                        // Only "x" or "X" marks an entry as done. Any other text, or a missing
                        // field, counts as not done.
                        done = (aux_item[2].Trim().ToLower() == "x");
                    }
                    catch { done = false; }

                    //parse the name
                    try
                    { 
                        name = aux_item[3].Trim();
                        if (name != "")
                        {
                            // Only the first character is upper-cased, so "tempo up" becomes
                            // "Tempo up" and the rest keeps its case.
                            name = name.Substring(0, 1).ToUpper() + name.Remove(0, 1);
                        }
                    }
                    catch { name=""; }

                    //parse the description
                    try
                    { 
                        desc = aux_item[4].Trim();
                    }
                    catch { desc=""; }

                    // Entries not marked done are dropped, so every event in the list has Done
                    // true.
                    if (done && name != "" && pae_num != -1 && id != -1)
                    {
                        Add(new P3AuxEvent((byte)pae_num, (byte)id, done, name, desc));
                    }
                }
                myReader.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the same event objects as the source list, not copies of them.
        /// </summary>
        public P3AuxEventList(P3AuxEventList val)
        {
            AddRange(val);
        }

        public P3AuxEventList(P3AuxEvent[] val)
        {
            AddRange(val);
        }

        public P3AuxEvent this[int index]
        {
            get { return ((P3AuxEvent)List[index]); }
            set { List[index] = value; }
        }

        public int Add(P3AuxEvent val)
        {
            return List.Add(val);
        }

        public void AddRange(P3AuxEvent[] val)
        {
            for (int i = 0; i < val.Length; i++)
            {
                Add(val[i]);
            }
        }

        public void AddRange(P3AuxEventList val)
        {
            for (int i = 0; i < val.Count; i++)
            {
                Add(val[i]);
            }
        }

        public bool Contains(P3AuxEvent val)
        {
            return List.Contains(val);
        }

        public void CopyTo(P3AuxEvent[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public int IndexOf(P3AuxEvent val)
        {
            return List.IndexOf(val);
        }

        public void Insert(int index, P3AuxEvent val)
        {
            List.Insert(index, val);
        }

        /// <summary>
        /// Hides CollectionBase.GetEnumerator, so foreach over this list yields typed P3AuxEvent
        /// items.
        /// </summary>
        public new P3AuxEventEnumerator GetEnumerator()
        {
            return new P3AuxEventEnumerator(this);
        }

        public void Remove(P3AuxEvent val)
        {
            List.Remove(val);
        }

        /// <summary>
        /// Wraps the list's untyped enumerator and casts Current to P3AuxEvent. MoveNext and Reset
        /// pass straight through.
        /// </summary>
        public class P3AuxEventEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            public P3AuxEventEnumerator(P3AuxEventList mappings)
            {
                this.temp = mappings;
                this.baseEnumerator = temp.GetEnumerator();
            }

            public P3AuxEvent Current
            {
                get { return ((P3AuxEvent)(baseEnumerator.Current)); }
            }

            object IEnumerator.Current
            {
                get { return baseEnumerator.Current; }
            }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                baseEnumerator.Reset();
            }
        }
    }
}
