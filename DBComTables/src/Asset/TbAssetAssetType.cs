/*
 * Exposes one record as typed properties keyed by their own names. AssetTypeKind, CommID and
 * IsDelete are parsed as Int32 on every read, and the rest are returned as text. A null or empty
 * value reads as 0 or null, and setters store text through SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Asset
{
    [Serializable]
    public class TbAssetAssetType : ExtensibleObjectBase
    {
        public TbAssetAssetType()
        {
        }

        /// <summary>
        /// Implicitly runs the base parameterless constructor, then passes info and context to the
        /// base Deserialize.
        /// </summary>
        public TbAssetAssetType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Because an empty code reads as null, a blank AssetTypeCode and a null one look the same
        /// to callers.
        /// </summary>
        public string AssetTypeCode
        {
            get { if (GetValue("AssetTypeCode") != null && GetValue("AssetTypeCode") != "") return GetValue("AssetTypeCode"); else return null; }
            set { SetValue("AssetTypeCode", value); }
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

        public string AssetTypeName
        {
            get { if (GetValue("AssetTypeName") != null && GetValue("AssetTypeName") != "") return GetValue("AssetTypeName"); else return null; }
            set { SetValue("AssetTypeName", value); }
        }

        /// <summary>
        /// Any Int32 text is accepted and returned as it is, with no check against a set of allowed
        /// kinds, so a stored "9" reads as 9.
        /// </summary>
        public int AssetTypeKind
        {
            get { if (GetValue("AssetTypeKind") != null && GetValue("AssetTypeKind") != "") return Convert.ToInt32(GetValue("AssetTypeKind")); else return 0; }
            set { SetValue("AssetTypeKind", value.ToString()); }
        }

        public string AssetTypeMemo
        {
            get { if (GetValue("AssetTypeMemo") != null && GetValue("AssetTypeMemo") != "") return GetValue("AssetTypeMemo"); else return null; }
            set { SetValue("AssetTypeMemo", value); }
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
