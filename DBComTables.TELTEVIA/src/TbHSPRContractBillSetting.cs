/*
 * Holds one bill-setting entry as named string values in the base store, keyed by property name.
 * IID parses as Int64 and BillFlag as Int32, both giving 0 when unset or empty, and SQLEx is text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRContractBillSetting : ExtensibleObjectBase
    {
        public TbHSPRContractBillSetting()
        {
        }

        public TbHSPRContractBillSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int BillFlag
        {
            // Int32 parse, so any integer text is returned, and "x" throws FormatException.
            get { if (GetValue("BillFlag") != null && GetValue("BillFlag") != "") return Convert.ToInt32(GetValue("BillFlag")); else return 0; }
            set { SetValue("BillFlag", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
