/*
 * Presents one record's text columns from the inherited keyed store as typed properties: a 64-bit
 * MaterialsID, OrganCode and type codes, names, a decimal count and an integer state. Missing or
 * empty values read as 0 or null. Other values are converted from text by Convert on each read,
 * and each setter stores them as text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMaterials : ExtensibleObjectBase
    {
        public TbClubMaterials()
        {
        }

        public TbClubMaterials(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long MaterialsID
        {
            get { if (GetValue("MaterialsID") != null && GetValue("MaterialsID") != "") return Convert.ToInt64(GetValue("MaterialsID")); else return 0; }
            set { SetValue("MaterialsID", value.ToString()); }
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

        public string MaterialsTypeCode
        {
            get { if (GetValue("MaterialsTypeCode") != null && GetValue("MaterialsTypeCode") != "") return GetValue("MaterialsTypeCode"); else return null; }
            set { SetValue("MaterialsTypeCode", value); }
        }

        /// <summary>
        /// Kept as text, so codes with leading zeros or letters are stored exactly; empty text
        /// reads as null.
        /// </summary>
        public string MaterialsCode
        {
            get { if (GetValue("MaterialsCode") != null && GetValue("MaterialsCode") != "") return GetValue("MaterialsCode"); else return null; }
            set { SetValue("MaterialsCode", value); }
        }

        public string MaterialsName
        {
            get { if (GetValue("MaterialsName") != null && GetValue("MaterialsName") != "") return GetValue("MaterialsName"); else return null; }
            set { SetValue("MaterialsName", value); }
        }

        /// <summary>
        /// Decimal rather than integer, so fractional counts round-trip; setting 2.5m stores "2.5"
        /// under a culture with a dot separator, and Convert.ToDecimal reads it back as 2.5.
        /// </summary>
        public decimal MaterialsCounts
        {
            get { if (GetValue("MaterialsCounts") != null && GetValue("MaterialsCounts") != "") return Convert.ToDecimal(GetValue("MaterialsCounts")); else return 0; }
            set { SetValue("MaterialsCounts", value.ToString()); }
        }

        /// <summary>
        /// Any integer is accepted; the class enforces no set of allowed states and reads 0 when
        /// nothing is stored.
        /// </summary>
        public int MaterialsState
        {
            get { if (GetValue("MaterialsState") != null && GetValue("MaterialsState") != "") return Convert.ToInt32(GetValue("MaterialsState")); else return 0; }
            set { SetValue("MaterialsState", value.ToString()); }
        }

        public string MaterialsDescription
        {
            get { if (GetValue("MaterialsDescription") != null && GetValue("MaterialsDescription") != "") return GetValue("MaterialsDescription"); else return null; }
            set { SetValue("MaterialsDescription", value); }
        }

        public string MaterialsMemo
        {
            get { if (GetValue("MaterialsMemo") != null && GetValue("MaterialsMemo") != "") return GetValue("MaterialsMemo"); else return null; }
            set { SetValue("MaterialsMemo", value); }
        }

        public int IsDelete
        {
            // An explicit 0 and a missing value both read as 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            // Returns the stored text unchanged when present; nothing in this class reads it or
            // builds anything from it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
