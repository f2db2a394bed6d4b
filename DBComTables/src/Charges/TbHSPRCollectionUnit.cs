/*
 * Holds one record's values as text in the key-value store inherited from ExtensibleObjectBase,
 * behind typed properties. Each getter reads the text for its key and converts it, and each setter
 * writes the value back as text under the same key. Null or empty text reads as 0 for numbers and
 * as null for strings, so a caller cannot tell an unset number from a stored zero.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCollectionUnit : ExtensibleObjectBase
    {
        public TbHSPRCollectionUnit()
        {
        }

        public TbHSPRCollectionUnit(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// CommID is an int while CollUnitID is a long, so stored text above 2147483647 makes this
        /// getter throw OverflowException.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CollUnitID
        {
            get { if (GetValue("CollUnitID") != null && GetValue("CollUnitID") != "") return Convert.ToInt64(GetValue("CollUnitID")); else return 0; }
            set { SetValue("CollUnitID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string CollectionUnit
        {
            get { if (GetValue("CollectionUnit") != null && GetValue("CollectionUnit") != "") return GetValue("CollectionUnit"); else return null; }
            set { SetValue("CollectionUnit", value); }
        }
    }
}
