/*
 * Holds one record as named text values in the ExtensibleObjectBase store, with typed properties
 * whose keys equal their names. Only CommID, HandleID, PlanID, Hours and DealState are numbers;
 * every other field, including the dates and Expenses, is kept as text and returned unchanged, or
 * null when empty. Number reads give 0 for missing or empty text and throw for text that does not
 * parse.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentMaintainHandle : ExtensibleObjectBase
    {
        public TbEquipmentMaintainHandle()
        {
        }

        public TbEquipmentMaintainHandle(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Converted with Convert.ToInt32, so text beyond the Int32 range throws OverflowException.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long HandleID
        {
            get { if (GetValue("HandleID") != null && GetValue("HandleID") != "") return Convert.ToInt64(GetValue("HandleID")); else return 0; }
            set { SetValue("HandleID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// A long read as 0 when missing; nothing here checks that the value matches any other
        /// record.
        /// </summary>
        public long PlanID
        {
            get { if (GetValue("PlanID") != null && GetValue("PlanID") != "") return Convert.ToInt64(GetValue("PlanID")); else return 0; }
            set { SetValue("PlanID", value.ToString()); }
        }

        public string HandleSign
        {
            get { if (GetValue("HandleSign") != null && GetValue("HandleSign") != "") return GetValue("HandleSign"); else return null; }
            set { SetValue("HandleSign", value); }
        }

        public string DispMan
        {
            get { if (GetValue("DispMan") != null && GetValue("DispMan") != "") return GetValue("DispMan"); else return null; }
            set { SetValue("DispMan", value); }
        }

        /// <summary>
        /// Dates in this class are plain text; StartDate, EndDate and AcceptanceDate are not
        /// compared or parsed, so their order is not enforced.
        /// </summary>
        public string DispDate
        {
            get { if (GetValue("DispDate") != null && GetValue("DispDate") != "") return GetValue("DispDate"); else return null; }
            set { SetValue("DispDate", value); }
        }

        public string Units
        {
            get { if (GetValue("Units") != null && GetValue("Units") != "") return GetValue("Units"); else return null; }
            set { SetValue("Units", value); }
        }

        public string Responsible
        {
            get { if (GetValue("Responsible") != null && GetValue("Responsible") != "") return GetValue("Responsible"); else return null; }
            set { SetValue("Responsible", value); }
        }

        public string DealMan
        {
            get { if (GetValue("DealMan") != null && GetValue("DealMan") != "") return GetValue("DealMan"); else return null; }
            set { SetValue("DealMan", value); }
        }

        public string HandleContent
        {
            get { if (GetValue("HandleContent") != null && GetValue("HandleContent") != "") return GetValue("HandleContent"); else return null; }
            set { SetValue("HandleContent", value); }
        }

        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        /// <summary>
        /// Not derived from StartDate and EndDate; it is stored separately, so stored "8" reads as
        /// 8 however far apart the two dates are.
        /// </summary>
        public int Hours
        {
            get { if (GetValue("Hours") != null && GetValue("Hours") != "") return Convert.ToInt32(GetValue("Hours")); else return 0; }
            set { SetValue("Hours", value.ToString()); }
        }

        /// <summary>
        /// Kept as text, not a number, so any amount format is stored unchanged and no arithmetic
        /// is done on it here.
        /// </summary>
        public string Expenses
        {
            get { if (GetValue("Expenses") != null && GetValue("Expenses") != "") return GetValue("Expenses"); else return null; }
            set { SetValue("Expenses", value); }
        }

        public string DealSituation
        {
            get { if (GetValue("DealSituation") != null && GetValue("DealSituation") != "") return GetValue("DealSituation"); else return null; }
            set { SetValue("DealSituation", value); }
        }

        public string AcceptanceMan
        {
            get { if (GetValue("AcceptanceMan") != null && GetValue("AcceptanceMan") != "") return GetValue("AcceptanceMan"); else return null; }
            set { SetValue("AcceptanceMan", value); }
        }

        public string AcceptanceDate
        {
            get { if (GetValue("AcceptanceDate") != null && GetValue("AcceptanceDate") != "") return GetValue("AcceptanceDate"); else return null; }
            set { SetValue("AcceptanceDate", value); }
        }

        public string AcceptanceContent
        {
            get { if (GetValue("AcceptanceContent") != null && GetValue("AcceptanceContent") != "") return GetValue("AcceptanceContent"); else return null; }
            set { SetValue("AcceptanceContent", value); }
        }

        /// <summary>
        /// An int code with no range check; any integer text parses, and missing or empty reads 0.
        /// </summary>
        public int DealState
        {
            get { if (GetValue("DealState") != null && GetValue("DealState") != "") return Convert.ToInt32(GetValue("DealState")); else return 0; }
            set { SetValue("DealState", value.ToString()); }
        }

        /// <summary>
        /// Free text, as is FaultType below; empty values read as null.
        /// </summary>
        public string RepairLevel
        {
            get { if (GetValue("RepairLevel") != null && GetValue("RepairLevel") != "") return GetValue("RepairLevel"); else return null; }
            set { SetValue("RepairLevel", value); }
        }

        public string FaultType
        {
            get { if (GetValue("FaultType") != null && GetValue("FaultType") != "") return GetValue("FaultType"); else return null; }
            set { SetValue("FaultType", value); }
        }
    }
}
