/*
 * Maps one contract record onto typed properties backed by the base class's named text values.
 * CommID and BuildID are parsed as 64-bit integers and IsDelete as a 32-bit one, while codes,
 * names, dates and the contract number stay as text. A missing or "" entry reads as 0 for numbers
 * and null for strings. The contract code and building ID fields match those in the
 * contract-building class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentContract : ExtensibleObjectBase
    {
        /// <summary>
        /// Starts with no values, so numeric properties read 0 and text properties read null.
        /// </summary>
        public TbIncidentContract()
        {
        }

        public TbIncidentContract(SerializationInfo info, StreamingContext context)
        {
            // Restores the stored values from serialized data through the base class's
            // Deserialize.
            Deserialize(info, context);
        }

        public string ContractCode
        {
            get { if (GetValue("ContractCode") != null && GetValue("ContractCode") != "") return GetValue("ContractCode"); else return null; }
            set { SetValue("ContractCode", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string ContractType
        {
            get { if (GetValue("ContractType") != null && GetValue("ContractType") != "") return GetValue("ContractType"); else return null; }
            set { SetValue("ContractType", value); }
        }

        public string OprUser
        {
            get { if (GetValue("OprUser") != null && GetValue("OprUser") != "") return GetValue("OprUser"); else return null; }
            set { SetValue("OprUser", value); }
        }

        public string OprDate
        {
            // OprDate is text and is never parsed, so the caller chooses its format, and "" reads
            // back as null.
            get { if (GetValue("OprDate") != null && GetValue("OprDate") != "") return GetValue("OprDate"); else return null; }
            set { SetValue("OprDate", value); }
        }

        public long CommID
        {
            // Setting 25 stores "25". Text that does not fit a long throws OverflowException when
            // Convert.ToInt64 reads it.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ContractNum
        {
            get { if (GetValue("ContractNum") != null && GetValue("ContractNum") != "") return GetValue("ContractNum"); else return null; }
            set { SetValue("ContractNum", value); }
        }

        public string Subcontractor
        {
            get { if (GetValue("Subcontractor") != null && GetValue("Subcontractor") != "") return GetValue("Subcontractor"); else return null; }
            set { SetValue("Subcontractor", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public long BuildID
        {
            // A missing BuildID reads 0, so callers cannot tell "no building" from a building
            // whose ID is 0.
            get { if (GetValue("BuildID") != null && GetValue("BuildID") != "") return Convert.ToInt64(GetValue("BuildID")); else return 0; }
            set { SetValue("BuildID", value.ToString()); }
        }

        public int IsDelete
        {
            // Any int written here round-trips as text; the getter does not limit it to 0 or 1.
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
