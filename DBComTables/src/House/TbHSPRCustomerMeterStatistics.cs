/*
 * Exposes two named string fields of the inherited store as typed properties. StatID parses as an
 * int and returns 0 when the field is null or empty; SQLEx returns the text or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerMeterStatistics : ExtensibleObjectBase
    {
        public TbHSPRCustomerMeterStatistics()
        {
        }

        /// <summary>
        /// Fills the store only through the inherited Deserialize.
        /// </summary>
        public TbHSPRCustomerMeterStatistics(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int StatID
        {
            get { if (GetValue("StatID") != null && GetValue("StatID") != "") return Convert.ToInt32(GetValue("StatID")); else return 0; }
            set { SetValue("StatID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
