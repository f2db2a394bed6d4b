/*
 * Holds one record's settings as string values stored by key in ExtensibleObjectBase: a VouchType,
 * a CostID, an AccountWay and a ChargeMode, and two sets of SubjectCode, FitemssCode and DepCode,
 * the second set under keys ending in 2. Numeric keys are converted through Convert on each read
 * and written back with ToString; text keys pass through unchanged. The two sets are independent
 * keys, so nothing here copies one set to the other or checks one against the other.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbUFVouchset : ExtensibleObjectBase
    {
        public TbUFVouchset()
        {
        }

        public TbUFVouchset(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string VouchType
        {
            get { if (GetValue("VouchType") != null && GetValue("VouchType") != "") return GetValue("VouchType"); else return null; }
            set { SetValue("VouchType", value); }
        }

        public long CostID
        {
            // CostID reads as a 64-bit value, so "9000000000" returns 9000000000; empty or missing
            // text returns 0 rather than throwing.
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public int AccountWay
        {
            // AccountWay is an int read with Convert.ToInt32: stored "2" gives 2, and text such as
            // "x" throws FormatException instead of returning 0.
            get { if (GetValue("AccountWay") != null && GetValue("AccountWay") != "") return Convert.ToInt32(GetValue("AccountWay")); else return 0; }
            set { SetValue("AccountWay", value.ToString()); }
        }

        public string ChargeMode
        {
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        public string SubjectCode
        {
            get { if (GetValue("SubjectCode") != null && GetValue("SubjectCode") != "") return GetValue("SubjectCode"); else return null; }
            set { SetValue("SubjectCode", value); }
        }

        public string FitemssCode
        {
            get { if (GetValue("FitemssCode") != null && GetValue("FitemssCode") != "") return GetValue("FitemssCode"); else return null; }
            set { SetValue("FitemssCode", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string SubjectCode2
        {
            // SubjectCode2 uses its own key; an empty string stored here reads as null even if
            // SubjectCode holds a value.
            get { if (GetValue("SubjectCode2") != null && GetValue("SubjectCode2") != "") return GetValue("SubjectCode2"); else return null; }
            set { SetValue("SubjectCode2", value); }
        }

        public string FitemssCode2
        {
            get { if (GetValue("FitemssCode2") != null && GetValue("FitemssCode2") != "") return GetValue("FitemssCode2"); else return null; }
            set { SetValue("FitemssCode2", value); }
        }

        public string DepCode2
        {
            get { if (GetValue("DepCode2") != null && GetValue("DepCode2") != "") return GetValue("DepCode2"); else return null; }
            set { SetValue("DepCode2", value); }
        }

        public int IsCust
        {
            // IsCust is kept as an int rather than a bool, so any stored whole number, such as
            // "2", is returned as it is; only null or empty text gives 0.
            get { if (GetValue("IsCust") != null && GetValue("IsCust") != "") return Convert.ToInt32(GetValue("IsCust")); else return 0; }
            set { SetValue("IsCust", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx is read and written like any other text key; this class does nothing further
            // with its value.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
