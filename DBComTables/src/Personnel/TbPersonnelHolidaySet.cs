/*
 * Maps one row of IID, HBeginLen, HEndLen, HNum, HMemo and SQLEx onto the inherited key-value
 * store, converting the three decimals to and from text. Nothing here relates the two bounds to
 * each other. HBeginLen may exceed HEndLen, and both read as 0 when unset.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelHolidaySet : ExtensibleObjectBase
    {
        public TbPersonnelHolidaySet()
        {
        }

        public TbPersonnelHolidaySet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public decimal HBeginLen
        {
            // Setting 2.5m writes "2.5" under a culture that uses a dot as its decimal separator,
            // or "2,5" under one that uses a comma. The text reads back as 2.5 only under the same
            // kind of culture.
            get { if (GetValue("HBeginLen") != null && GetValue("HBeginLen") != "") return Convert.ToDecimal(GetValue("HBeginLen")); else return 0; }
            set { SetValue("HBeginLen", value.ToString()); }
        }

        public decimal HEndLen
        {
            get { if (GetValue("HEndLen") != null && GetValue("HEndLen") != "") return Convert.ToDecimal(GetValue("HEndLen")); else return 0; }
            set { SetValue("HEndLen", value.ToString()); }
        }

        public decimal HNum
        {
            get { if (GetValue("HNum") != null && GetValue("HNum") != "") return Convert.ToDecimal(GetValue("HNum")); else return 0; }
            set { SetValue("HNum", value.ToString()); }
        }

        public string HMemo
        {
            // Blank memo text reads as null rather than "".
            get { if (GetValue("HMemo") != null && GetValue("HMemo") != "") return GetValue("HMemo"); else return null; }
            set { SetValue("HMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
