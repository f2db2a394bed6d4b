/*
 * Provides typed access to keyed values that include an own IID, a MainID and CommID, handling
 * text and decimal hour, price and fee figures. Getters read through GetValue and fall back to 0
 * or null on missing or empty values. Setters store string forms through SetValue. No arithmetic
 * links the numeric fields.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRMaintCustDetail : ExtensibleObjectBase
    {
        public TbHSPRMaintCustDetail()
        {
        }

        /// <summary>
        /// Refills the store from serialized data through the inherited Deserialize.
        /// </summary>
        public TbHSPRMaintCustDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IID
        {
            // Read as a 64-bit integer. Absent or empty gives 0, so an instance not yet given an
            // IID reports 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long MainID
        {
            // Stored like any other key; nothing here checks that the MainID refers to an existing
            // record.
            get { if (GetValue("MainID") != null && GetValue("MainID") != "") return Convert.ToInt64(GetValue("MainID")); else return 0; }
            set { SetValue("MainID", value.ToString()); }
        }

        public string IsHandling
        {
            // Text value; unlike the integer flags elsewhere it is returned as stored, so "0"
            // stays the string "0".
            get { if (GetValue("IsHandling") != null && GetValue("IsHandling") != "") return GetValue("IsHandling"); else return null; }
            set { SetValue("IsHandling", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string DealMan
        {
            get { if (GetValue("DealMan") != null && GetValue("DealMan") != "") return GetValue("DealMan"); else return null; }
            set { SetValue("DealMan", value); }
        }

        public string DealDep
        {
            get { if (GetValue("DealDep") != null && GetValue("DealDep") != "") return GetValue("DealDep"); else return null; }
            set { SetValue("DealDep", value); }
        }

        public string DealViews
        {
            get { if (GetValue("DealViews") != null && GetValue("DealViews") != "") return GetValue("DealViews"); else return null; }
            set { SetValue("DealViews", value); }
        }

        public string DealDate
        {
            get { if (GetValue("DealDate") != null && GetValue("DealDate") != "") return GetValue("DealDate"); else return null; }
            set { SetValue("DealDate", value); }
        }

        public decimal DealHour
        {
            // Example: setting 2.5m stores "2.5", which reads back as 2.5 under the same culture.
            get { if (GetValue("DealHour") != null && GetValue("DealHour") != "") return Convert.ToDecimal(GetValue("DealHour")); else return 0; }
            set { SetValue("DealHour", value.ToString()); }
        }

        public decimal DealPrice
        {
            get { if (GetValue("DealPrice") != null && GetValue("DealPrice") != "") return Convert.ToDecimal(GetValue("DealPrice")); else return 0; }
            set { SetValue("DealPrice", value.ToString()); }
        }

        public decimal DealFee
        {
            // DealFee is stored on its own. The class does not compute it from DealHour and
            // DealPrice, so callers must keep any such relation themselves.
            get { if (GetValue("DealFee") != null && GetValue("DealFee") != "") return Convert.ToDecimal(GetValue("DealFee")); else return 0; }
            set { SetValue("DealFee", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }
    }
}
