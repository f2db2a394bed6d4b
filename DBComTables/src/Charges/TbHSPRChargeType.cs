/*
 * Maps one charge type record onto the ExtensibleObjectBase text store. Numeric getters parse the
 * stored text and return 0 when it is missing or empty, and string getters return null in that
 * case. Setters write the text form back, so the store is the only state.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRChargeType : ExtensibleObjectBase
    {
        public TbHSPRChargeType()
        {
        }

        public TbHSPRChargeType(SerializationInfo info, StreamingContext context)
        {
            // Serialization constructor; the base class's Deserialize refills the store from info.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ChargeTypeID
        {
            get { if (GetValue("ChargeTypeID") != null && GetValue("ChargeTypeID") != "") return Convert.ToInt64(GetValue("ChargeTypeID")); else return 0; }
            // Parsed with Convert.ToInt64 on each read, so stored "5" gives 5 and non-numeric text
            // throws FormatException.
            set { SetValue("ChargeTypeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string ChargeTypeSign
        {
            // ChargeTypeSign and ChargeTypeName are separate text fields, and an empty value in
            // either reads back as null.
            get { if (GetValue("ChargeTypeSign") != null && GetValue("ChargeTypeSign") != "") return GetValue("ChargeTypeSign"); else return null; }
            set { SetValue("ChargeTypeSign", value); }
        }

        public string ChargeTypeName
        {
            get { if (GetValue("ChargeTypeName") != null && GetValue("ChargeTypeName") != "") return GetValue("ChargeTypeName"); else return null; }
            set { SetValue("ChargeTypeName", value); }
        }
    }
}
