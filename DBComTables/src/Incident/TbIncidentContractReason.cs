/*
 * Maps one record onto typed properties that read and write keyed text values through the
 * inherited GetValue and SetValue, so all state lives in the base class's store and no fields are
 * declared here. Text reads turn null or empty into null; the int read turns them into 0 and
 * parses anything else with Convert.ToInt32.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentContractReason : ExtensibleObjectBase
    {
        public TbIncidentContractReason()
        {
        }

        public TbIncidentContractReason(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ContractCode
        {
            get { if (GetValue("ContractCode") != null && GetValue("ContractCode") != "") return GetValue("ContractCode"); else return null; }
            set { SetValue("ContractCode", value); }
        }

        public string ReasonCode
        {
            get { if (GetValue("ReasonCode") != null && GetValue("ReasonCode") != "") return GetValue("ReasonCode"); else return null; }
            set { SetValue("ReasonCode", value); }
        }

        public string RdCode
        {
            get { if (GetValue("RdCode") != null && GetValue("RdCode") != "") return GetValue("RdCode"); else return null; }
            set { SetValue("RdCode", value); }
        }

        public int IsDelete
        {
            // Reading "abc" throws FormatException; writing 0 stores "0", which reads back as 0
            // just like an unset key.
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
