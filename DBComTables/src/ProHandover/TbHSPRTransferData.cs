/*
 * Presents one record as typed properties backed by the inherited key-value store, with each key
 * matching its property name. InfoID and UnitID are read with Convert.ToInt64 and CommID with
 * Convert.ToInt32, and each reads as 0 when stored text is null or empty. All other fields,
 * including IsTran and TranPages, are text and read as null in that case. The serialization
 * constructor passes its arguments to the base Deserialize to refill the store.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.ProHandover
{
    [Serializable]
    public class TbHSPRTransferData : ExtensibleObjectBase
    {
        public TbHSPRTransferData()
        {
        }

        public TbHSPRTransferData(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // "" or a missing key gives 0, so 0 is also what a new, never-set instance reports.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public long UnitID
        {
            get { if (GetValue("UnitID") != null && GetValue("UnitID") != "") return Convert.ToInt64(GetValue("UnitID")); else return 0; }
            set { SetValue("UnitID", value.ToString()); }
        }

        public int CommID
        {
            // CommID is 32-bit: "2147483648" throws OverflowException on read, though the same
            // text would parse under UnitID.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string DataCode
        {
            get { if (GetValue("DataCode") != null && GetValue("DataCode") != "") return GetValue("DataCode"); else return null; }
            set { SetValue("DataCode", value); }
        }

        public string HandTypeCode
        {
            get { if (GetValue("HandTypeCode") != null && GetValue("HandTypeCode") != "") return GetValue("HandTypeCode"); else return null; }
            set { SetValue("HandTypeCode", value); }
        }

        public string TranContent
        {
            get { if (GetValue("TranContent") != null && GetValue("TranContent") != "") return GetValue("TranContent"); else return null; }
            set { SetValue("TranContent", value); }
        }

        /// <summary>
        /// TranPages is held as text, so a value like "12" is returned as "12" and never turned
        /// into a number.
        /// </summary>
        public string TranPages
        {
            get { if (GetValue("TranPages") != null && GetValue("TranPages") != "") return GetValue("TranPages"); else return null; }
            set { SetValue("TranPages", value); }
        }

        public string TranDate
        {
            get { if (GetValue("TranDate") != null && GetValue("TranDate") != "") return GetValue("TranDate"); else return null; }
            set { SetValue("TranDate", value); }
        }

        public string IsTran
        {
            // IsTran is a string here, unlike the int flags in the other record classes, so "0",
            // "1" or any other text is returned as stored. Only empty text becomes null.
            get { if (GetValue("IsTran") != null && GetValue("IsTran") != "") return GetValue("IsTran"); else return null; }
            set { SetValue("IsTran", value); }
        }

        public string Receiver
        {
            get { if (GetValue("Receiver") != null && GetValue("Receiver") != "") return GetValue("Receiver"); else return null; }
            set { SetValue("Receiver", value); }
        }

        public string Register
        {
            get { if (GetValue("Register") != null && GetValue("Register") != "") return GetValue("Register"); else return null; }
            set { SetValue("Register", value); }
        }

        public string TranNature
        {
            get { if (GetValue("TranNature") != null && GetValue("TranNature") != "") return GetValue("TranNature"); else return null; }
            set { SetValue("TranNature", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
