/*
 * Gives typed access to one record kept as named text values in ExtensibleObjectBase, through
 * long, int and string properties. Each getter fetches its key through GetValue and returns null
 * or 0 when the text is null or empty; otherwise it returns the text or its numeric conversion.
 * Each setter stores its value as text through SetValue. The class has no state of its own, so the
 * order in which properties are set does not matter.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRAuditCorpCostItemWaiv : ExtensibleObjectBase
    {
        public TbHSPRAuditCorpCostItemWaiv()
        {
        }

        public TbHSPRAuditCorpCostItemWaiv(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long AuditID
        {
            get { if (GetValue("AuditID") != null && GetValue("AuditID") != "") return Convert.ToInt64(GetValue("AuditID")); else return 0; }
            set { SetValue("AuditID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long CorpCostID
        {
            get { if (GetValue("CorpCostID") != null && GetValue("CorpCostID") != "") return Convert.ToInt64(GetValue("CorpCostID")); else return 0; }
            set { SetValue("CorpCostID", value.ToString()); }
        }

        public int OrderId
        {
            get { if (GetValue("OrderId") != null && GetValue("OrderId") != "") return Convert.ToInt32(GetValue("OrderId")); else return 0; }
            set { SetValue("OrderId", value.ToString()); }
        }

        public string CostCode
        {
            get { if (GetValue("CostCode") != null && GetValue("CostCode") != "") return GetValue("CostCode"); else return null; }
            set { SetValue("CostCode", value); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public int IsRoot
        {
            get { if (GetValue("IsRoot") != null && GetValue("IsRoot") != "") return Convert.ToInt32(GetValue("IsRoot")); else return 0; }
            // Any int is stored as its decimal text, so 1 becomes "1", and the getter turns it
            // back into 1.
            set { SetValue("IsRoot", value.ToString()); }
        }

        public string WaiverCategory
        {
            get { if (GetValue("WaiverCategory") != null && GetValue("WaiverCategory") != "") return GetValue("WaiverCategory"); else return null; }
            // A null value is passed to SetValue unchanged. An empty string that is set reads back
            // later as null.
            set { SetValue("WaiverCategory", value); }
        }
    }
}
