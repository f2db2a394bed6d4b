/*
 * Keeps one charge mode record as text values in the ExtensibleObjectBase store, accessed by key.
 * IID is the only numeric property: it is parsed with Convert.ToInt64 and reads 0 when empty. The
 * code, name and SQLEx return their text, or null when it is null or "".
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.JDEVoucher
{
    [Serializable]
    public class TbJDEVoucherChargeMode : ExtensibleObjectBase
    {
        public TbJDEVoucherChargeMode()
        {
        }

        public TbJDEVoucherChargeMode(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// IID round-trips through decimal text. Setting 42 stores "42", and an unset IID reads 0.
        /// </summary>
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

        /// <summary>
        /// ChargeModeCode and ChargeModeName are independent keys. Setting the code does not fill
        /// in the name.
        /// </summary>
        public string ChargeModeCode
        {
            get { if (GetValue("ChargeModeCode") != null && GetValue("ChargeModeCode") != "") return GetValue("ChargeModeCode"); else return null; }
            set { SetValue("ChargeModeCode", value); }
        }

        public string ChargeModeName
        {
            get { if (GetValue("ChargeModeName") != null && GetValue("ChargeModeName") != "") return GetValue("ChargeModeName"); else return null; }
            set { SetValue("ChargeModeName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
