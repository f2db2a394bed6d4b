/*
 * Holds one record tying an InfoId to an AuditType, a KeyRpId, its Content, the UserCode and
 * RoleCode involved, a CheckDate and an OrderId, stored as strings by key in ExtensibleObjectBase.
 * Every property except IsDelete passes its text straight through, returning null for null or
 * empty text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubCheckWorkFlowInfo : ExtensibleObjectBase
    {
        public TbClubCheckWorkFlowInfo()
        {
        }

        public TbClubCheckWorkFlowInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string InfoId
        {
            // InfoId is text, not a number, so no conversion can throw when it is read.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return GetValue("InfoId"); else return null; }
            set { SetValue("InfoId", value); }
        }

        public string AuditType
        {
            get { if (GetValue("AuditType") != null && GetValue("AuditType") != "") return GetValue("AuditType"); else return null; }
            set { SetValue("AuditType", value); }
        }

        public string KeyRpId
        {
            get { if (GetValue("KeyRpId") != null && GetValue("KeyRpId") != "") return GetValue("KeyRpId"); else return null; }
            set { SetValue("KeyRpId", value); }
        }

        public string Content
        {
            // Content is kept whole as one text value; an empty string reads back as null.
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string CheckDate
        {
            // CheckDate is returned as the stored text without parsing, so its format is whatever
            // the writer used.
            get { if (GetValue("CheckDate") != null && GetValue("CheckDate") != "") return GetValue("CheckDate"); else return null; }
            set { SetValue("CheckDate", value); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string OrderId
        {
            // OrderId here is a string, unlike the int OrderId in TbClubCheckWorkFlow: "02" reads
            // back as "02" rather than 2.
            get { if (GetValue("OrderId") != null && GetValue("OrderId") != "") return GetValue("OrderId"); else return null; }
            set { SetValue("OrderId", value); }
        }

        public int IsDelete
        {
            // IsDelete is the only converted property: "1" gives 1, null or empty text gives 0,
            // and other text throws FormatException.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
