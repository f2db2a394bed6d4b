/*
 * Exposes a record as typed properties backed by string values in the inherited store, keyed by
 * the property name. Reads turn null or empty text into null for strings and 0 for numbers. Writes
 * store numbers as their ToString text, so a value written as 0 is stored as "0" and reads back as
 * 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMaterialsType : ExtensibleObjectBase
    {
        public TbClubMaterialsType()
        {
        }

        public TbClubMaterialsType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// A MaterialsTypeCode set to "" is stored as "" but reads back as null.
        /// </summary>
        public string MaterialsTypeCode
        {
            get { if (GetValue("MaterialsTypeCode") != null && GetValue("MaterialsTypeCode") != "") return GetValue("MaterialsTypeCode"); else return null; }
            set { SetValue("MaterialsTypeCode", value); }
        }

        /// <summary>
        /// CommID is Int32 here, so stored text beyond that range, such as 3000000000, makes
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string MaterialsTypeName
        {
            get { if (GetValue("MaterialsTypeName") != null && GetValue("MaterialsTypeName") != "") return GetValue("MaterialsTypeName"); else return null; }
            set { SetValue("MaterialsTypeName", value); }
        }

        public int MaterialsKind
        {
            get { if (GetValue("MaterialsKind") != null && GetValue("MaterialsKind") != "") return Convert.ToInt32(GetValue("MaterialsKind")); else return 0; }
            set { SetValue("MaterialsKind", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
