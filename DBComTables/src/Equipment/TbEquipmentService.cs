/*
 * Represents one service record keyed by ServiceID. It holds the equipment code, the service type
 * and item, schedule dates, the people involved, check and assessment results, cost and content.
 * Values live as strings in the base class's store. Each getter reads by key, returns 0 or null
 * for a missing or empty value, and otherwise converts ids with Convert; setters store text. Only
 * ServiceID, EquipmentCode and CommID are numeric. Every date, the money amount and the check
 * result are kept as text, so nothing here compares dates or sums amounts.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentService : ExtensibleObjectBase
    {
        public TbEquipmentService()
        {
        }

        /// <summary>
        /// Deserialization constructor: it delegates to the base class's Deserialize.
        /// </summary>
        public TbEquipmentService(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ServiceID
        {
            // ServiceID is a long here, but TbEquipmentServiceDetail.ServiceID is an int. An id
            // above 2147483647 that reads fine here therefore throws OverflowException when read
            // through the detail record. TbEquipmentServiceMaterial.ServiceID is a long, like this
            // one.
            get { if (GetValue("ServiceID") != null && GetValue("ServiceID") != "") return Convert.ToInt64(GetValue("ServiceID")); else return 0; }
            set { SetValue("ServiceID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long EquipmentCode
        {
            // EquipmentCode is parsed as a long, so a code containing letters throws
            // FormatException on read. Leading zeros are also lost: "00123" reads as 123 and is
            // written back as "123".
            get { if (GetValue("EquipmentCode") != null && GetValue("EquipmentCode") != "") return Convert.ToInt64(GetValue("EquipmentCode")); else return 0; }
            set { SetValue("EquipmentCode", value.ToString()); }
        }

        public string ServiceType
        {
            // ServiceType and ServiceItem are free text, and no fixed set of values is enforced
            // here.
            get { if (GetValue("ServiceType") != null && GetValue("ServiceType") != "") return GetValue("ServiceType"); else return null; }
            set { SetValue("ServiceType", value); }
        }

        public string ServiceItem
        {
            get { if (GetValue("ServiceItem") != null && GetValue("ServiceItem") != "") return GetValue("ServiceItem"); else return null; }
            set { SetValue("ServiceItem", value); }
        }

        public int CommID
        {
            // CommID is an int here, though TbEquipmentMaintainHandleClubReceipt keeps the same
            // key as a long.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string BeginDate
        {
            // BeginDate, PlanEndDate and FactEndDate are independent strings, and nothing checks
            // that the end dates follow the begin date.
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string PlanEndDate
        {
            get { if (GetValue("PlanEndDate") != null && GetValue("PlanEndDate") != "") return GetValue("PlanEndDate"); else return null; }
            set { SetValue("PlanEndDate", value); }
        }

        public string FactEndDate
        {
            get { if (GetValue("FactEndDate") != null && GetValue("FactEndDate") != "") return GetValue("FactEndDate"); else return null; }
            set { SetValue("FactEndDate", value); }
        }

        public string ServiceUnit
        {
            get { if (GetValue("ServiceUnit") != null && GetValue("ServiceUnit") != "") return GetValue("ServiceUnit"); else return null; }
            set { SetValue("ServiceUnit", value); }
        }

        /// <summary>
        /// Principal, Joiner, Checker and Assessor hold text as given, not ids.
        /// </summary>
        public string Principal
        {
            get { if (GetValue("Principal") != null && GetValue("Principal") != "") return GetValue("Principal"); else return null; }
            set { SetValue("Principal", value); }
        }

        public string Joiner
        {
            get { if (GetValue("Joiner") != null && GetValue("Joiner") != "") return GetValue("Joiner"); else return null; }
            set { SetValue("Joiner", value); }
        }

        public string Checker
        {
            get { if (GetValue("Checker") != null && GetValue("Checker") != "") return GetValue("Checker"); else return null; }
            set { SetValue("Checker", value); }
        }

        public string CheckDate
        {
            get { if (GetValue("CheckDate") != null && GetValue("CheckDate") != "") return GetValue("CheckDate"); else return null; }
            set { SetValue("CheckDate", value); }
        }

        /// <summary>
        /// CheckResult is free text with no fixed outcomes, and it reads null when empty.
        /// </summary>
        public string CheckResult
        {
            get { if (GetValue("CheckResult") != null && GetValue("CheckResult") != "") return GetValue("CheckResult"); else return null; }
            set { SetValue("CheckResult", value); }
        }

        public string Assessor
        {
            get { if (GetValue("Assessor") != null && GetValue("Assessor") != "") return GetValue("Assessor"); else return null; }
            set { SetValue("Assessor", value); }
        }

        public string AssessDate
        {
            get { if (GetValue("AssessDate") != null && GetValue("AssessDate") != "") return GetValue("AssessDate"); else return null; }
            set { SetValue("AssessDate", value); }
        }

        /// <summary>
        /// ServiceMoney is text, unlike the decimal fees in TbEquipmentServiceDetail, so its value
        /// is never parsed or rounded here.
        /// </summary>
        public string ServiceMoney
        {
            get { if (GetValue("ServiceMoney") != null && GetValue("ServiceMoney") != "") return GetValue("ServiceMoney"); else return null; }
            set { SetValue("ServiceMoney", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        /// <summary>
        /// PlanNextDate is stored, not derived; nothing here computes it from FactEndDate or from
        /// any cycle.
        /// </summary>
        public string PlanNextDate
        {
            get { if (GetValue("PlanNextDate") != null && GetValue("PlanNextDate") != "") return GetValue("PlanNextDate"); else return null; }
            set { SetValue("PlanNextDate", value); }
        }
    }
}
