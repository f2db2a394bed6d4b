/*
 * Pairs a contract code with a building ID as typed properties over the base class's named text
 * store. BuildID is parsed as a 64-bit integer, with a missing or "" value read as 0. ContractCode
 * and CBCode stay as text, with "" read as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentContractBuild : ExtensibleObjectBase
    {
        public TbIncidentContractBuild()
        {
        }

        /// <summary>
        /// Hands the serialization data to the inherited Deserialize to rebuild the pairing.
        /// </summary>
        public TbIncidentContractBuild(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ContractCode
        {
            // ContractCode holds the same kind of text as the contract class's ContractCode;
            // nothing here checks that the two actually match.
            get { if (GetValue("ContractCode") != null && GetValue("ContractCode") != "") return GetValue("ContractCode"); else return null; }
            set { SetValue("ContractCode", value); }
        }

        public long BuildID
        {
            // Setting 7 stores "7", and reading parses it back with Convert.ToInt64. An empty
            // entry returns 0 without parsing.
            get { if (GetValue("BuildID") != null && GetValue("BuildID") != "") return Convert.ToInt64(GetValue("BuildID")); else return 0; }
            set { SetValue("BuildID", value.ToString()); }
        }

        public string CBCode
        {
            get { if (GetValue("CBCode") != null && GetValue("CBCode") != "") return GetValue("CBCode"); else return null; }
            set { SetValue("CBCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
