/*
 * Presents one record as typed properties over the base GetValue and SetValue, each keyed by its
 * own name. Most fields are text returned as stored. CommID, IsDelete and CanUseYears are parsed
 * as Int32 on every read, and AssetPrice and NetSalvage as decimal. A null or empty value reads as
 * null or 0, and numbers are stored via ToString, so numeric round trips depend on the current
 * culture staying the same.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Asset
{
    [Serializable]
    public class TbAssetFile : ExtensibleObjectBase
    {
        public TbAssetFile()
        {
        }

        public TbAssetFile(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// FileID is held as text, not parsed, so it accepts any string and returns it unchanged
        /// unless it is empty.
        /// </summary>
        public string FileID
        {
            get { if (GetValue("FileID") != null && GetValue("FileID") != "") return GetValue("FileID"); else return null; }
            set { SetValue("FileID", value); }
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

        public string AssetCode
        {
            get { if (GetValue("AssetCode") != null && GetValue("AssetCode") != "") return GetValue("AssetCode"); else return null; }
            set { SetValue("AssetCode", value); }
        }

        public string AssetName
        {
            get { if (GetValue("AssetName") != null && GetValue("AssetName") != "") return GetValue("AssetName"); else return null; }
            set { SetValue("AssetName", value); }
        }

        /// <summary>
        /// A plain text value; this class does not check it against any TbAssetAssetType record.
        /// </summary>
        public string AssetTypeCode
        {
            get { if (GetValue("AssetTypeCode") != null && GetValue("AssetTypeCode") != "") return GetValue("AssetTypeCode"); else return null; }
            set { SetValue("AssetTypeCode", value); }
        }

        public string AssetSpell
        {
            get { if (GetValue("AssetSpell") != null && GetValue("AssetSpell") != "") return GetValue("AssetSpell"); else return null; }
            set { SetValue("AssetSpell", value); }
        }

        public decimal AssetPrice
        {
            // Under a culture with '.' as the decimal separator, setting 1999.90m stores "1999.90"
            // and reading returns 1999.90. A null or empty value returns 0.
            get { if (GetValue("AssetPrice") != null && GetValue("AssetPrice") != "") return Convert.ToDecimal(GetValue("AssetPrice")); else return 0; }
            set { SetValue("AssetPrice", value.ToString()); }
        }

        public string AssetDescription
        {
            get { if (GetValue("AssetDescription") != null && GetValue("AssetDescription") != "") return GetValue("AssetDescription"); else return null; }
            set { SetValue("AssetDescription", value); }
        }

        public string AssetUnit
        {
            get { if (GetValue("AssetUnit") != null && GetValue("AssetUnit") != "") return GetValue("AssetUnit"); else return null; }
            set { SetValue("AssetUnit", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string Standard
        {
            get { if (GetValue("Standard") != null && GetValue("Standard") != "") return GetValue("Standard"); else return null; }
            set { SetValue("Standard", value); }
        }

        public string Brand
        {
            get { if (GetValue("Brand") != null && GetValue("Brand") != "") return GetValue("Brand"); else return null; }
            set { SetValue("Brand", value); }
        }

        /// <summary>
        /// AssetKind is text here, while TbAssetAssetType.AssetTypeKind is Int32, and these classes
        /// do not convert one into the other.
        /// </summary>
        public string AssetKind
        {
            get { if (GetValue("AssetKind") != null && GetValue("AssetKind") != "") return GetValue("AssetKind"); else return null; }
            set { SetValue("AssetKind", value); }
        }

        /// <summary>
        /// DepreciationMethod, NetSalvage and CanUseYears are only stored, and this class computes
        /// no depreciation value from them.
        /// </summary>
        public string DepreciationMethod
        {
            get { if (GetValue("DepreciationMethod") != null && GetValue("DepreciationMethod") != "") return GetValue("DepreciationMethod"); else return null; }
            set { SetValue("DepreciationMethod", value); }
        }

        public decimal NetSalvage
        {
            get { if (GetValue("NetSalvage") != null && GetValue("NetSalvage") != "") return Convert.ToDecimal(GetValue("NetSalvage")); else return 0; }
            set { SetValue("NetSalvage", value.ToString()); }
        }

        /// <summary>
        /// An Int32 parse of the stored text: "10" reads as 10, while "10.5" throws FormatException
        /// rather than rounding.
        /// </summary>
        public int CanUseYears
        {
            get { if (GetValue("CanUseYears") != null && GetValue("CanUseYears") != "") return Convert.ToInt32(GetValue("CanUseYears")); else return 0; }
            set { SetValue("CanUseYears", value.ToString()); }
        }

        public string AssetMemo
        {
            get { if (GetValue("AssetMemo") != null && GetValue("AssetMemo") != "") return GetValue("AssetMemo"); else return null; }
            set { SetValue("AssetMemo", value); }
        }

        /// <summary>
        /// Like the other text properties, writing null or "" makes this read back as null.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
