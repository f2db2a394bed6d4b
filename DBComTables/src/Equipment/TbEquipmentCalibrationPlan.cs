/*
 * Presents a plan record as typed properties over the inherited name-value store, with each key
 * named like its property. Identifiers CPID, DeviceID and CheckID are parsed as long, while
 * CommID, CPMode, CPCycle, IsDis and IsDelete are parsed as int. The dates stay text. Getters
 * return 0 or null for missing or empty values, and nothing here computes PlanDate from LastCPDate
 * and CPCycle.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentCalibrationPlan : ExtensibleObjectBase
    {
        public TbEquipmentCalibrationPlan()
        {
        }

        /// <summary>
        /// Serialization constructor that delegates entirely to the inherited Deserialize.
        /// </summary>
        public TbEquipmentCalibrationPlan(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Parsed with Convert.ToInt64, so "5000000000" reads back intact. A missing value reads as
        /// 0.
        /// </summary>
        public long CPID
        {
            get { if (GetValue("CPID") != null && GetValue("CPID") != "") return Convert.ToInt64(GetValue("CPID")); else return 0; }
            set { SetValue("CPID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// Shares its name and long type with TbEquipmentDevice.DeviceID, but nothing here checks
        /// that a matching device exists.
        /// </summary>
        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        /// <summary>
        /// Any integer text is accepted. Stored "2" reads as 2, and the set of valid modes is not
        /// enforced here.
        /// </summary>
        public int CPMode
        {
            get { if (GetValue("CPMode") != null && GetValue("CPMode") != "") return Convert.ToInt32(GetValue("CPMode")); else return 0; }
            set { SetValue("CPMode", value.ToString()); }
        }

        /// <summary>
        /// Raw text, not a DateTime, so comparisons on it would be string comparisons unless the
        /// caller parses it.
        /// </summary>
        public string LastCPDate
        {
            get { if (GetValue("LastCPDate") != null && GetValue("LastCPDate") != "") return GetValue("LastCPDate"); else return null; }
            set { SetValue("LastCPDate", value); }
        }

        /// <summary>
        /// No unit or range is enforced, so a stored "-3" reads as -3. Setting 0 writes "0", which
        /// reads the same as a missing cycle.
        /// </summary>
        public int CPCycle
        {
            get { if (GetValue("CPCycle") != null && GetValue("CPCycle") != "") return Convert.ToInt32(GetValue("CPCycle")); else return 0; }
            set { SetValue("CPCycle", value.ToString()); }
        }

        /// <summary>
        /// Not derived from LastCPDate or CPCycle in this class. It holds whatever text was last
        /// set.
        /// </summary>
        public string PlanDate
        {
            get { if (GetValue("PlanDate") != null && GetValue("PlanDate") != "") return GetValue("PlanDate"); else return null; }
            set { SetValue("PlanDate", value); }
        }

        /// <summary>
        /// Same name and long type as TbEquipmentCorpCheckItems.CheckID. The link is not checked
        /// here.
        /// </summary>
        public long CheckID
        {
            get { if (GetValue("CheckID") != null && GetValue("CheckID") != "") return Convert.ToInt64(GetValue("CheckID")); else return 0; }
            set { SetValue("CheckID", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// Plain integer flag. Stored "1" reads as 1, and a missing value reads as 0.
        /// </summary>
        public int IsDis
        {
            get { if (GetValue("IsDis") != null && GetValue("IsDis") != "") return Convert.ToInt32(GetValue("IsDis")); else return 0; }
            set { SetValue("IsDis", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
