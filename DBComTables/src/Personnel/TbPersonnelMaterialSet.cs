/*
 * Describes one row of a string MaterialID, a long IID, OrganCode, MaterialCode, MaterialName, a
 * long MaterialTypeID, Memo, a decimal Price, a long MaterialYear and SQLEx. Each property is a
 * typed view over the same-named key in the inherited text store: strings read null when blank and
 * numbers read 0. The three long keys and Price are parsed again on every access.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelMaterialSet : ExtensibleObjectBase
    {
        public TbPersonnelMaterialSet()
        {
        }

        public TbPersonnelMaterialSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string MaterialID
        {
            // MaterialID, MaterialCode and IID are independent keys, and none of them is computed
            // from another.
            get { if (GetValue("MaterialID") != null && GetValue("MaterialID") != "") return GetValue("MaterialID"); else return null; }
            set { SetValue("MaterialID", value); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string MaterialCode
        {
            get { if (GetValue("MaterialCode") != null && GetValue("MaterialCode") != "") return GetValue("MaterialCode"); else return null; }
            set { SetValue("MaterialCode", value); }
        }

        public string MaterialName
        {
            get { if (GetValue("MaterialName") != null && GetValue("MaterialName") != "") return GetValue("MaterialName"); else return null; }
            set { SetValue("MaterialName", value); }
        }

        public long MaterialTypeID
        {
            // A MaterialTypeID of 0 means either a missing value or an explicit 0, since both read
            // the same.
            get { if (GetValue("MaterialTypeID") != null && GetValue("MaterialTypeID") != "") return Convert.ToInt64(GetValue("MaterialTypeID")); else return 0; }
            set { SetValue("MaterialTypeID", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public decimal Price
        {
            // Setting 19.99m writes "19.99" under a culture that uses a dot as its decimal
            // separator, and it reads back as 19.99 under that same culture. Text written under
            // one culture may be misread under another.
            get { if (GetValue("Price") != null && GetValue("Price") != "") return Convert.ToDecimal(GetValue("Price")); else return 0; }
            set { SetValue("Price", value.ToString()); }
        }

        public long MaterialYear
        {
            // MaterialYear parses as a long, while HYear elsewhere in the namespace is an int.
            // Whole-number text reads correctly, but fractional text such as "1.5" throws
            // FormatException.
            get { if (GetValue("MaterialYear") != null && GetValue("MaterialYear") != "") return Convert.ToInt64(GetValue("MaterialYear")); else return 0; }
            set { SetValue("MaterialYear", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
