/*
 * Exposes one merchandise-type record as typed properties over the string key/value store
 * inherited from ExtensibleObjectBase, each property reading and writing the key that matches its
 * own name. Strings pass through unchanged, except that a missing or empty value reads back as
 * null. Int fields are written with ToString and parsed back with Convert.ToInt32, and read 0 when
 * missing or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMerchandiseType : ExtensibleObjectBase
    {
        public TbClubMerchandiseType()
        {
        }

        public TbClubMerchandiseType(SerializationInfo info, StreamingContext context)
        {
            // No field handling of its own happens here; restoring the stored values is left
            // entirely to the inherited Deserialize.
            Deserialize(info, context);
        }

        public string MerchTypeCode
        {
            get { if (GetValue("MerchTypeCode") != null && GetValue("MerchTypeCode") != "") return GetValue("MerchTypeCode"); else return null; }
            set { SetValue("MerchTypeCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string MerchTypeName
        {
            get { if (GetValue("MerchTypeName") != null && GetValue("MerchTypeName") != "") return GetValue("MerchTypeName"); else return null; }
            set { SetValue("MerchTypeName", value); }
        }

        public int MerchTypeKind
        {
            // A stored kind of 0 and an unset kind both read as 0, so callers cannot tell them
            // apart through this property; text that is not an integer, such as "abc", makes
            // Convert.ToInt32 throw FormatException.
            get { if (GetValue("MerchTypeKind") != null && GetValue("MerchTypeKind") != "") return Convert.ToInt32(GetValue("MerchTypeKind")); else return 0; }
            set { SetValue("MerchTypeKind", value.ToString()); }
        }

        public string MerchTypeMemo
        {
            get { if (GetValue("MerchTypeMemo") != null && GetValue("MerchTypeMemo") != "") return GetValue("MerchTypeMemo"); else return null; }
            set { SetValue("MerchTypeMemo", value); }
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
