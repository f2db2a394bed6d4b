/*
 * Exposes a type record as typed properties over the inherited name-value store, each keyed by its
 * own name. CorpTypeID is parsed as long, IsTreeRoot and IsDelete as int, and the rest are text.
 * Missing or empty values read as 0 or null. Setters store numbers as decimal text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentCorpType : ExtensibleObjectBase
    {
        public TbEquipmentCorpType()
        {
        }

        /// <summary>
        /// Restores state only through the inherited Deserialize.
        /// </summary>
        public TbEquipmentCorpType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// TypeCode is text, so codes keep letters and leading zeros.
        /// </summary>
        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        /// <summary>
        /// Stored "77" reads as 77. A missing ID reads as 0, which cannot be told apart from a
        /// stored "0".
        /// </summary>
        public long CorpTypeID
        {
            get { if (GetValue("CorpTypeID") != null && GetValue("CorpTypeID") != "") return Convert.ToInt64(GetValue("CorpTypeID")); else return 0; }
            set { SetValue("CorpTypeID", value.ToString()); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string TypeMemo
        {
            get { if (GetValue("TypeMemo") != null && GetValue("TypeMemo") != "") return GetValue("TypeMemo"); else return null; }
            set { SetValue("TypeMemo", value); }
        }

        /// <summary>
        /// Read as a plain integer, so nothing limits it to 0 or 1. No property here stores a
        /// parent link.
        /// </summary>
        public int IsTreeRoot
        {
            get { if (GetValue("IsTreeRoot") != null && GetValue("IsTreeRoot") != "") return Convert.ToInt32(GetValue("IsTreeRoot")); else return 0; }
            set { SetValue("IsTreeRoot", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
