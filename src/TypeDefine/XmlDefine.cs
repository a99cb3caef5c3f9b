/*
 * Defines integer-backed enumeration structs whose name and value tables live in static fields
 * that can be swapped at run time, plus classes that size a decimal array from one of those
 * enumerations. Each struct wraps one int, and Initialize rebuilds its three tables from a list
 * where a name's index is its value. Parsing, ToString, ENUM_MAX and ReadXml all read whatever
 * tables are current. Initialize must therefore run before any array is sized from ENUM_MAX for
 * the new count to take effect. XML output always writes the number, while input accepts either a
 * name or a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;

//-----------------------------------------------------------------------------

namespace TypeDefine
{
    /// <summary>
    /// The wrapped value is a plain int, so any integer can be held, including ones with no name;
    /// the static tables only affect naming, parsing and counting.
    /// </summary>
    [System.Serializable]
    public struct ITEM_GENDER : IXmlSerializable
    {
        /// <summary>
        /// These constants match the default tables; after Initialize the same numbers may carry
        /// different names or none at all.
        /// </summary>
        public const int NONE = 0;
        public const int MALE = 1;
        public const int FEMALE = 2;

        public int m_value;

        /// <summary>
        /// ENUM_MAX is stored as an ordinary entry whose value is the count of the real members, 3
        /// here for NONE, MALE and FEMALE.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>(){{"NONE",0},{"MALE",1},{"FEMALE",2},{"ENUM_MAX",3},};
        /// <summary>
        /// The elements are built through the implicit int conversion, and the list includes the
        /// ENUM_MAX entry itself.
        /// </summary>
        private static ITEM_GENDER[] ms_enumList = { 0, 1, 2, 3, };
        /// <summary>
        /// A name's index in this array is its numeric value, so ToString can look names up by
        /// indexing directly.
        /// </summary>
        private static string[] ms_nameList = { "NONE", "MALE", "FEMALE", "ENUM_MAX",  };

        private ITEM_GENDER(int value) { m_value = value; }

        /// <summary>
        /// Resolved on each read, so after Initialize it equals the index of "ENUM_MAX" in the new
        /// list, and it throws KeyNotFoundException if that list has no "ENUM_MAX" entry.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// Replaces all three tables; nameList is kept by reference, so later edits to the caller's
        /// array change ToString and GetKeys results.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            // The full dictionary is built before any static field is assigned, so a duplicate
            // name makes Add throw and leaves the old tables untouched.
            Dictionary<string, int> tempDic = new Dictionary<string, int>();
            for(int i = 0; i < nameList.Length; ++i)
            {
                // A null slot reserves that number without naming it, so the numbering of later
                // entries is not shifted.
                if(nameList[i] != null){
                    tempDic.Add(nameList[i], i);
                }
            }
            ms_nameList = nameList;
            ms_nameDictionary = tempDic;
            // Derived from the dictionary, so null slots are skipped and the ENUM_MAX entry is
            // included if the list has one.
            ms_enumList = (from x in ms_nameDictionary select (ITEM_GENDER)x.Value).ToArray();
        }

        /// <summary>
        /// Returns the index of each non-null name; for the list {"NONE", null, "FEMALE",
        /// "ENUM_MAX"} the result is {0, 2, 3}.
        /// </summary>
        public static int[] GetKeys()
        {
            var list = new List<int>();
            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] != null)
                {
                    list.Add(i);
                }
            }
            return list.ToArray();
        }

        public static string[] GetStringValues()
        {
            // Each value goes through ToString, so with the default tables this yields the four
            // names, ENUM_MAX included.
            return (from x in ms_enumList select x.ToString()).ToArray();
        }

        public static ITEM_GENDER[] GetValues()
        {
            // Hands out the stored array itself, so writing into the result changes what later
            // callers and GetStringValues see.
            return ms_enumList;
        }

        /// <summary>
        /// The match is exact and case-sensitive, and on failure the result is set to 0; a null
        /// value makes ContainsKey throw rather than return false.
        /// </summary>
        public static bool TryParse(string value, out ITEM_GENDER result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false) {
                result = (ITEM_GENDER)0;
                return false;
            }
            result = (ITEM_GENDER)ms_nameDictionary[value];
            return true;
        }

        /// <summary>
        /// No range check is done, so a value such as 7 converts silently and only shows up as a
        /// number in ToString.
        /// </summary>
        public static implicit operator ITEM_GENDER( int value )
        {
            return new ITEM_GENDER( value );
        }

        public static implicit operator int( ITEM_GENDER value )
        {
            return value.m_value;
        }
        
        /// <summary>
        /// Assigns in place; because this is a struct, calling it on a copy leaves the original
        /// unchanged.
        /// </summary>
        public void FastSet( int value )
        {
            m_value = value;
        }

        public static bool operator == ( ITEM_GENDER obj1, ITEM_GENDER obj2 )
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator != ( ITEM_GENDER obj1, ITEM_GENDER obj2 )
        {
            return obj1.m_value != obj2.m_value;
        }

        /// <summary>
        /// A boxed int with the same number is not equal, because the exact runtime type must match
        /// first.
        /// </summary>
        public override bool Equals( object obj )
        {
            if(obj == null || GetType() != obj.GetType()) {
                return false;
            }
            ITEM_GENDER result = (ITEM_GENDER)obj;
            return (m_value == result.m_value );
        }

        /// <summary>
        /// Uses the wrapped number directly, which keeps equal values hashing alike, consistent
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return m_value;
        }

        public override string ToString()
        {
            // Numbers without a name fall back to their digits: with the default list, 5 gives "5"
            // and -1 gives "-1", while 1 gives "MALE".
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        public void WriteXml( System.Xml.XmlWriter writer )
        {
            // Writes the number rather than the name, so the stored text does not depend on which
            // name list is loaded.
            writer.WriteString( this.m_value.ToString() );
        }

        /// <summary>
        /// Accepts a current name or a decimal number; text written by WriteXml such as "2" is not
        /// a key, so it is parsed back to 2.
        /// </summary>
        public void ReadXml( System.Xml.XmlReader reader )
        {
            string value = reader.ReadString();
            if(ms_nameDictionary.ContainsKey(value) == true) {
                m_value = ms_nameDictionary[value];
            }else{
                // Text that is neither a known name nor an integer, such as an empty element,
                // makes Convert.ToInt32 throw FormatException.
                m_value = System.Convert.ToInt32( value );
            }
            // Advances past the element's end tag, after which the serializer continues with the
            // next node.
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            // Returning null tells XmlSerializer there is no schema for this type, which this
            // custom read and write pair relies on.
            return null;
        }

    }
}
//-----------------------------------------------------------------------------

namespace TypeDefine
{
    /// <summary>
    /// Creates one decimal slot per ITEM_DAMAGE_APPLY_TYPE value, indexed by that value.
    /// </summary>
    public class ITEM_DAMAGE_APPLY_TYPE_DATA : BASE_VARIABLE
    {
        public ITEM_DAMAGE_APPLY_TYPE_DATA( )
        {
            // The length is fixed when the object is built, 3 with the default tables; a later
            // Initialize does not resize arrays that already exist.
            DATA = new decimal[ITEM_DAMAGE_APPLY_TYPE.ENUM_MAX];
        }
    }
    
    /// <summary>
    /// Has the same table-driven layout as the gender struct, with NORMAL and STRUCTURE as its
    /// named values.
    /// </summary>
    [System.Serializable]
    public struct ITEM_DAMAGE_APPLY_TYPE : IXmlSerializable
    {
        public const int NONE = 0;
        public const int NORMAL = 1;
        public const int STRUCTURE = 2;

        public int m_value;

        /// <summary>
        /// ENUM_MAX is 3 here, which is the array length the data class above receives by default.
        /// </summary>
        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>(){{"NONE",0},{"NORMAL",1},{"STRUCTURE",2},{"ENUM_MAX",3},};
        private static ITEM_DAMAGE_APPLY_TYPE[] ms_enumList = { 0, 1, 2, 3, };
        private static string[] ms_nameList = { "NONE", "NORMAL", "STRUCTURE", "ENUM_MAX",  };

        private ITEM_DAMAGE_APPLY_TYPE(int value) { m_value = value; }

        /// <summary>
        /// Throws KeyNotFoundException when the loaded list has no "ENUM_MAX" name, which also
        /// breaks the data class constructor.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// Indices in nameList become the values, and a duplicate name throws before any table is
        /// replaced.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            Dictionary<string, int> tempDic = new Dictionary<string, int>();
            for(int i = 0; i < nameList.Length; ++i)
            {
                if(nameList[i] != null){
                    tempDic.Add(nameList[i], i);
                }
            }
            ms_nameList = nameList;
            ms_nameDictionary = tempDic;
            ms_enumList = (from x in ms_nameDictionary select (ITEM_DAMAGE_APPLY_TYPE)x.Value).ToArray();
        }

        /// <summary>
        /// Null entries are skipped, so the result can have gaps between the numbers it lists.
        /// </summary>
        public static int[] GetKeys()
        {
            var list = new List<int>();
            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] != null)
                {
                    list.Add(i);
                }
            }
            return list.ToArray();
        }

        public static string[] GetStringValues()
        {
            return (from x in ms_enumList select x.ToString()).ToArray();
        }

        public static ITEM_DAMAGE_APPLY_TYPE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// Only names in the current table match; a numeric string such as "1" fails unless it was
        /// loaded as a name.
        /// </summary>
        public static bool TryParse(string value, out ITEM_DAMAGE_APPLY_TYPE result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false) {
                result = (ITEM_DAMAGE_APPLY_TYPE)0;
                return false;
            }
            result = (ITEM_DAMAGE_APPLY_TYPE)ms_nameDictionary[value];
            return true;
        }

        public static implicit operator ITEM_DAMAGE_APPLY_TYPE( int value )
        {
            return new ITEM_DAMAGE_APPLY_TYPE( value );
        }

        public static implicit operator int( ITEM_DAMAGE_APPLY_TYPE value )
        {
            return value.m_value;
        }
        
        public void FastSet( int value )
        {
            m_value = value;
        }

        public static bool operator == ( ITEM_DAMAGE_APPLY_TYPE obj1, ITEM_DAMAGE_APPLY_TYPE obj2 )
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator != ( ITEM_DAMAGE_APPLY_TYPE obj1, ITEM_DAMAGE_APPLY_TYPE obj2 )
        {
            return obj1.m_value != obj2.m_value;
        }

        public override bool Equals( object obj )
        {
            if(obj == null || GetType() != obj.GetType()) {
                return false;
            }
            ITEM_DAMAGE_APPLY_TYPE result = (ITEM_DAMAGE_APPLY_TYPE)obj;
            return (m_value == result.m_value );
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        public override string ToString()
        {
            // For an out-of-range or unnamed value the digits are returned, which keeps the text
            // usable even after Initialize shortens the list.
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        public void WriteXml( System.Xml.XmlWriter writer )
        {
            writer.WriteString( this.m_value.ToString() );
        }

        /// <summary>
        /// Name lookup is tried first, so a name wins even if it happens to look like a number.
        /// </summary>
        public void ReadXml( System.Xml.XmlReader reader )
        {
            string value = reader.ReadString();
            if(ms_nameDictionary.ContainsKey(value) == true) {
                m_value = ms_nameDictionary[value];
            }else{
                m_value = System.Convert.ToInt32( value );
            }
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

    }
}
//-----------------------------------------------------------------------------

namespace TypeDefine
{
    /// <summary>
    /// Sizes its decimal array from ITEM_FIRE_TYPE.ENUM_MAX when constructed, which is 3 slots for
    /// NONE, AUTO and MANUAL by default.
    /// </summary>
    public class ITEM_FIRE_TYPE_DATA : BASE_VARIABLE
    {
        public ITEM_FIRE_TYPE_DATA( )
        {
            DATA = new decimal[ITEM_FIRE_TYPE.ENUM_MAX];
        }
    }
    
    /// <summary>
    /// Values are AUTO and MANUAL with NONE at 0; the behaviour matches the other structs,
    /// including the numeric fallback in ToString and ReadXml.
    /// </summary>
    [System.Serializable]
    public struct ITEM_FIRE_TYPE : IXmlSerializable
    {
        public const int NONE = 0;
        public const int AUTO = 1;
        public const int MANUAL = 2;

        public int m_value;

        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>(){{"NONE",0},{"AUTO",1},{"MANUAL",2},{"ENUM_MAX",3},};
        private static ITEM_FIRE_TYPE[] ms_enumList = { 0, 1, 2, 3, };
        private static string[] ms_nameList = { "NONE", "AUTO", "MANUAL", "ENUM_MAX",  };

        private ITEM_FIRE_TYPE(int value) { m_value = value; }

        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// The swap of all three tables happens only after the new dictionary is fully built, so a
        /// failure partway leaves the old ones in place.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            Dictionary<string, int> tempDic = new Dictionary<string, int>();
            for(int i = 0; i < nameList.Length; ++i)
            {
                if(nameList[i] != null){
                    tempDic.Add(nameList[i], i);
                }
            }
            ms_nameList = nameList;
            ms_nameDictionary = tempDic;
            ms_enumList = (from x in ms_nameDictionary select (ITEM_FIRE_TYPE)x.Value).ToArray();
        }

        public static int[] GetKeys()
        {
            var list = new List<int>();
            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] != null)
                {
                    list.Add(i);
                }
            }
            return list.ToArray();
        }

        public static string[] GetStringValues()
        {
            return (from x in ms_enumList select x.ToString()).ToArray();
        }

        public static ITEM_FIRE_TYPE[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// On a miss the out value is 0, which is also NONE, so callers must check the returned
        /// bool to tell the two apart.
        /// </summary>
        public static bool TryParse(string value, out ITEM_FIRE_TYPE result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false) {
                result = (ITEM_FIRE_TYPE)0;
                return false;
            }
            result = (ITEM_FIRE_TYPE)ms_nameDictionary[value];
            return true;
        }

        public static implicit operator ITEM_FIRE_TYPE( int value )
        {
            return new ITEM_FIRE_TYPE( value );
        }

        public static implicit operator int( ITEM_FIRE_TYPE value )
        {
            return value.m_value;
        }
        
        public void FastSet( int value )
        {
            m_value = value;
        }

        public static bool operator == ( ITEM_FIRE_TYPE obj1, ITEM_FIRE_TYPE obj2 )
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator != ( ITEM_FIRE_TYPE obj1, ITEM_FIRE_TYPE obj2 )
        {
            return obj1.m_value != obj2.m_value;
        }

        public override bool Equals( object obj )
        {
            if(obj == null || GetType() != obj.GetType()) {
                return false;
            }
            ITEM_FIRE_TYPE result = (ITEM_FIRE_TYPE)obj;
            return (m_value == result.m_value );
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        public void WriteXml( System.Xml.XmlWriter writer )
        {
            writer.WriteString( this.m_value.ToString() );
        }

        /// <summary>
        /// WriteXml output such as "1" reads back as AUTO by numeric parse, so values round-trip
        /// even if the names are changed in between.
        /// </summary>
        public void ReadXml( System.Xml.XmlReader reader )
        {
            string value = reader.ReadString();
            if(ms_nameDictionary.ContainsKey(value) == true) {
                m_value = ms_nameDictionary[value];
            }else{
                m_value = System.Convert.ToInt32( value );
            }
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

    }
}
//-----------------------------------------------------------------------------

namespace TypeDefine
{
    /// <summary>
    /// Holds a decimal per ITEM_BUTTON_TYPE value; with the default tables, index 1 is HOLD and
    /// index 2 is NORMAL.
    /// </summary>
    public class ITEM_BUTTON_TYPE_DATA : BASE_VARIABLE
    {
        public ITEM_BUTTON_TYPE_DATA( )
        {
            // ENUM_MAX is read during construction, so Initialize must run first for the new count
            // to apply.
            DATA = new decimal[ITEM_BUTTON_TYPE.ENUM_MAX];
        }
    }
    
    /// <summary>
    /// Follows the same pattern as the other enumeration structs, naming HOLD and NORMAL above
    /// NONE.
    /// </summary>
    [System.Serializable]
    public struct ITEM_BUTTON_TYPE : IXmlSerializable
    {
        public const int NONE = 0;
        public const int HOLD = 1;
        public const int NORMAL = 2;

        public int m_value;

        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>(){{"NONE",0},{"HOLD",1},{"NORMAL",2},{"ENUM_MAX",3},};
        private static ITEM_BUTTON_TYPE[] ms_enumList = { 0, 1, 2, 3, };
        private static string[] ms_nameList = { "NONE", "HOLD", "NORMAL", "ENUM_MAX",  };

        private ITEM_BUTTON_TYPE(int value) { m_value = value; }

        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// Passing null as nameList throws as soon as the loop reads its length, before any table
        /// is changed.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            Dictionary<string, int> tempDic = new Dictionary<string, int>();
            for(int i = 0; i < nameList.Length; ++i)
            {
                if(nameList[i] != null){
                    tempDic.Add(nameList[i], i);
                }
            }
            ms_nameList = nameList;
            ms_nameDictionary = tempDic;
            ms_enumList = (from x in ms_nameDictionary select (ITEM_BUTTON_TYPE)x.Value).ToArray();
        }

        public static int[] GetKeys()
        {
            var list = new List<int>();
            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] != null)
                {
                    list.Add(i);
                }
            }
            return list.ToArray();
        }

        public static string[] GetStringValues()
        {
            return (from x in ms_enumList select x.ToString()).ToArray();
        }

        public static ITEM_BUTTON_TYPE[] GetValues()
        {
            return ms_enumList;
        }

        public static bool TryParse(string value, out ITEM_BUTTON_TYPE result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false) {
                result = (ITEM_BUTTON_TYPE)0;
                return false;
            }
            result = (ITEM_BUTTON_TYPE)ms_nameDictionary[value];
            return true;
        }

        public static implicit operator ITEM_BUTTON_TYPE( int value )
        {
            return new ITEM_BUTTON_TYPE( value );
        }

        public static implicit operator int( ITEM_BUTTON_TYPE value )
        {
            return value.m_value;
        }
        
        public void FastSet( int value )
        {
            m_value = value;
        }

        public static bool operator == ( ITEM_BUTTON_TYPE obj1, ITEM_BUTTON_TYPE obj2 )
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator != ( ITEM_BUTTON_TYPE obj1, ITEM_BUTTON_TYPE obj2 )
        {
            return obj1.m_value != obj2.m_value;
        }

        /// <summary>
        /// Compares by number only after checking that obj is this exact struct type.
        /// </summary>
        public override bool Equals( object obj )
        {
            if(obj == null || GetType() != obj.GetType()) {
                return false;
            }
            ITEM_BUTTON_TYPE result = (ITEM_BUTTON_TYPE)obj;
            return (m_value == result.m_value );
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        public void WriteXml( System.Xml.XmlWriter writer )
        {
            writer.WriteString( this.m_value.ToString() );
        }

        /// <summary>
        /// Uses the name dictionary as it stands at read time, so names from an older list no
        /// longer parse after Initialize.
        /// </summary>
        public void ReadXml( System.Xml.XmlReader reader )
        {
            string value = reader.ReadString();
            if(ms_nameDictionary.ContainsKey(value) == true) {
                m_value = ms_nameDictionary[value];
            }else{
                m_value = System.Convert.ToInt32( value );
            }
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

    }
}
//-----------------------------------------------------------------------------

namespace TypeDefine
{
    /// <summary>
    /// Allocates one decimal per ITEM_DECK_SHOW value, 3 slots with the default ON and OFF names
    /// plus NONE.
    /// </summary>
    public class ITEM_DECK_SHOW_DATA : BASE_VARIABLE
    {
        public ITEM_DECK_SHOW_DATA( )
        {
            DATA = new decimal[ITEM_DECK_SHOW.ENUM_MAX];
        }
    }
    
    /// <summary>
    /// Wraps ON and OFF above NONE; as in the other structs, the held int is not limited to those
    /// values.
    /// </summary>
    [System.Serializable]
    public struct ITEM_DECK_SHOW : IXmlSerializable
    {
        public const int NONE = 0;
        public const int ON = 1;
        public const int OFF = 2;

        public int m_value;

        private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>(){{"NONE",0},{"ON",1},{"OFF",2},{"ENUM_MAX",3},};
        private static ITEM_DECK_SHOW[] ms_enumList = { 0, 1, 2, 3, };
        private static string[] ms_nameList = { "NONE", "ON", "OFF", "ENUM_MAX",  };

        private ITEM_DECK_SHOW(int value) { m_value = value; }

        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }

        /// <summary>
        /// After this call ENUM_MAX, GetValues and ToString all reflect the new list, while
        /// existing data arrays keep their old length.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            Dictionary<string, int> tempDic = new Dictionary<string, int>();
            for(int i = 0; i < nameList.Length; ++i)
            {
                if(nameList[i] != null){
                    tempDic.Add(nameList[i], i);
                }
            }
            ms_nameList = nameList;
            ms_nameDictionary = tempDic;
            ms_enumList = (from x in ms_nameDictionary select (ITEM_DECK_SHOW)x.Value).ToArray();
        }

        public static int[] GetKeys()
        {
            var list = new List<int>();
            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] != null)
                {
                    list.Add(i);
                }
            }
            return list.ToArray();
        }

        public static string[] GetStringValues()
        {
            return (from x in ms_enumList select x.ToString()).ToArray();
        }

        public static ITEM_DECK_SHOW[] GetValues()
        {
            return ms_enumList;
        }

        /// <summary>
        /// Lookup is exact and case-sensitive, so "on" does not match "ON" and the result is 0.
        /// </summary>
        public static bool TryParse(string value, out ITEM_DECK_SHOW result)
        {
            if (ms_nameDictionary.ContainsKey(value) == false) {
                result = (ITEM_DECK_SHOW)0;
                return false;
            }
            result = (ITEM_DECK_SHOW)ms_nameDictionary[value];
            return true;
        }

        public static implicit operator ITEM_DECK_SHOW( int value )
        {
            return new ITEM_DECK_SHOW( value );
        }

        public static implicit operator int( ITEM_DECK_SHOW value )
        {
            return value.m_value;
        }
        
        public void FastSet( int value )
        {
            m_value = value;
        }

        public static bool operator == ( ITEM_DECK_SHOW obj1, ITEM_DECK_SHOW obj2 )
        {
            return obj1.m_value == obj2.m_value;
        }

        public static bool operator != ( ITEM_DECK_SHOW obj1, ITEM_DECK_SHOW obj2 )
        {
            return obj1.m_value != obj2.m_value;
        }

        public override bool Equals( object obj )
        {
            if(obj == null || GetType() != obj.GetType()) {
                return false;
            }
            ITEM_DECK_SHOW result = (ITEM_DECK_SHOW)obj;
            return (m_value == result.m_value );
        }

        public override int GetHashCode()
        {
            return m_value;
        }

        /// <summary>
        /// With the default list, 2 gives "OFF" and 3 gives "ENUM_MAX", since the count entry has a
        /// name too.
        /// </summary>
        public override string ToString()
        {
            if (m_value < 0 || ms_nameList.Length <= m_value || ms_nameList[m_value] == null) {
                return m_value.ToString();
            }
            return ms_nameList[m_value];
        }

        public void WriteXml( System.Xml.XmlWriter writer )
        {
            writer.WriteString( this.m_value.ToString() );
        }

        public void ReadXml( System.Xml.XmlReader reader )
        {
            string value = reader.ReadString();
            if(ms_nameDictionary.ContainsKey(value) == true) {
                m_value = ms_nameDictionary[value];
            }else{
                m_value = System.Convert.ToInt32( value );
            }
            reader.Read();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

    }
}
//-----------------------------------------------------------------------------

namespace TypeDefine
{
    /// <summary>
    /// Sizes a decimal array from ACTION_CODE.ENUM_MAX at construction, one slot per value.
    /// </summary>
    public class ACTION_CODE_DATA : BASE_VARIABLE
    {
        public ACTION_CODE_DATA( )
        {
            DATA = new decimal[ACTION_CODE.ENUM_MAX];
        }
    }
}
//-----------------------------------------------------------------------------
