/*
 * Holds one auxiliary row as string entries in the ExtensibleObjectBase store, keyed by the
 * property names. Only IID and CommID are parsed, each falling back to 0 when empty, and all other
 * properties are text that reads back as stored, or null when empty. The five numbered Code and
 * Name pairs and the Aux Name values are independent entries that nothing here keeps in step.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherAuxiliary : ExtensibleObjectBase
    {
        public TbUFVoucherAuxiliary()
        {
        }

        /// <summary>
        /// Rebuilds the object through the inherited Deserialize and adds no defaults of its own.
        /// </summary>
        public TbUFVoucherAuxiliary(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID reads 0 for a null or empty entry; a stored "15" returns 15L, and text outside
            // the Int64 range makes Convert.ToInt64 throw OverflowException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            // CommID is parsed as Int32, a narrower range than IID; values written through the
            // setter parse back under the same culture, but loaded text beyond the Int32 range
            // throws.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Each numbered Code entry has a matching Name entry, but they are written separately, so
        /// setting Auxiliary1Code leaves Auxiliary1Name as it was.
        /// </summary>
        public string Auxiliary1Code
        {
            get { if (GetValue("Auxiliary1Code") != null && GetValue("Auxiliary1Code") != "") return GetValue("Auxiliary1Code"); else return null; }
            set { SetValue("Auxiliary1Code", value); }
        }

        public string Auxiliary1Name
        {
            get { if (GetValue("Auxiliary1Name") != null && GetValue("Auxiliary1Name") != "") return GetValue("Auxiliary1Name"); else return null; }
            set { SetValue("Auxiliary1Name", value); }
        }

        public string Auxiliary2Code
        {
            get { if (GetValue("Auxiliary2Code") != null && GetValue("Auxiliary2Code") != "") return GetValue("Auxiliary2Code"); else return null; }
            set { SetValue("Auxiliary2Code", value); }
        }

        public string Auxiliary2Name
        {
            get { if (GetValue("Auxiliary2Name") != null && GetValue("Auxiliary2Name") != "") return GetValue("Auxiliary2Name"); else return null; }
            set { SetValue("Auxiliary2Name", value); }
        }

        public string Auxiliary3Code
        {
            get { if (GetValue("Auxiliary3Code") != null && GetValue("Auxiliary3Code") != "") return GetValue("Auxiliary3Code"); else return null; }
            set { SetValue("Auxiliary3Code", value); }
        }

        public string Auxiliary3Name
        {
            get { if (GetValue("Auxiliary3Name") != null && GetValue("Auxiliary3Name") != "") return GetValue("Auxiliary3Name"); else return null; }
            set { SetValue("Auxiliary3Name", value); }
        }

        public string Auxiliary4Code
        {
            get { if (GetValue("Auxiliary4Code") != null && GetValue("Auxiliary4Code") != "") return GetValue("Auxiliary4Code"); else return null; }
            set { SetValue("Auxiliary4Code", value); }
        }

        public string Auxiliary4Name
        {
            get { if (GetValue("Auxiliary4Name") != null && GetValue("Auxiliary4Name") != "") return GetValue("Auxiliary4Name"); else return null; }
            set { SetValue("Auxiliary4Name", value); }
        }

        public string Auxiliary5Code
        {
            get { if (GetValue("Auxiliary5Code") != null && GetValue("Auxiliary5Code") != "") return GetValue("Auxiliary5Code"); else return null; }
            set { SetValue("Auxiliary5Code", value); }
        }

        /// <summary>
        /// Auxiliary5 is the last numbered pair; entries are looked up only by these exact key
        /// names, so another pair needs its own new keys.
        /// </summary>
        public string Auxiliary5Name
        {
            get { if (GetValue("Auxiliary5Name") != null && GetValue("Auxiliary5Name") != "") return GetValue("Auxiliary5Name"); else return null; }
            set { SetValue("Auxiliary5Name", value); }
        }

        /// <summary>
        /// The Aux Name properties from here on are separate text entries; empty text in any of
        /// them reads back as null.
        /// </summary>
        public string AuxCustName
        {
            get { if (GetValue("AuxCustName") != null && GetValue("AuxCustName") != "") return GetValue("AuxCustName"); else return null; }
            set { SetValue("AuxCustName", value); }
        }

        public string AuxRoomName
        {
            get { if (GetValue("AuxRoomName") != null && GetValue("AuxRoomName") != "") return GetValue("AuxRoomName"); else return null; }
            set { SetValue("AuxRoomName", value); }
        }

        public string AuxPeriodName
        {
            get { if (GetValue("AuxPeriodName") != null && GetValue("AuxPeriodName") != "") return GetValue("AuxPeriodName"); else return null; }
            set { SetValue("AuxPeriodName", value); }
        }

        public string AuxYearName
        {
            get { if (GetValue("AuxYearName") != null && GetValue("AuxYearName") != "") return GetValue("AuxYearName"); else return null; }
            set { SetValue("AuxYearName", value); }
        }

        public string AuxTaxName
        {
            get { if (GetValue("AuxTaxName") != null && GetValue("AuxTaxName") != "") return GetValue("AuxTaxName"); else return null; }
            set { SetValue("AuxTaxName", value); }
        }

        public string AuxCostTypeName
        {
            get { if (GetValue("AuxCostTypeName") != null && GetValue("AuxCostTypeName") != "") return GetValue("AuxCostTypeName"); else return null; }
            set { SetValue("AuxCostTypeName", value); }
        }

        /// <summary>
        /// AuxCostType3Name is a distinct key from AuxCostTypeName, and the two are stored and read
        /// independently.
        /// </summary>
        public string AuxCostType3Name
        {
            get { if (GetValue("AuxCostType3Name") != null && GetValue("AuxCostType3Name") != "") return GetValue("AuxCostType3Name"); else return null; }
            set { SetValue("AuxCostType3Name", value); }
        }

        public string AuxBuildName
        {
            get { if (GetValue("AuxBuildName") != null && GetValue("AuxBuildName") != "") return GetValue("AuxBuildName"); else return null; }
            set { SetValue("AuxBuildName", value); }
        }

        /// <summary>
        /// SQLEx follows the same text rule: stored text is returned unchanged, and null or empty
        /// reads as null.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
