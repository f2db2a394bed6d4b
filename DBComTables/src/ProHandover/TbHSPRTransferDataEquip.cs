/*
 * Maps one record onto properties stored in the inherited ExtensibleObjectBase key-value store.
 * Every property reads and writes the key with its own name. InfoID is long and CommID is int, and
 * both read as 0 when missing or empty. All other fields are text, returned unchanged or as null
 * when empty. The serialization constructor refills the store through the base Deserialize, and
 * the getters then see the restored keys.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.ProHandover
{
    [Serializable]
    public class TbHSPRTransferDataEquip : ExtensibleObjectBase
    {
        public TbHSPRTransferDataEquip()
        {
        }

        public TbHSPRTransferDataEquip(SerializationInfo info, StreamingContext context)
        {
            // Restoration is delegated entirely to the base class, and no property-specific
            // handling happens here.
            Deserialize(info, context);
        }

        public long InfoID
        {
            // Convert.ToInt64 reads the text: "42" gives 42, and non-numeric text throws
            // FormatException.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public int CommID
        {
            // CommID reads through Convert.ToInt32, so out-of-range stored text throws
            // OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string EquipCode
        {
            get { if (GetValue("EquipCode") != null && GetValue("EquipCode") != "") return GetValue("EquipCode"); else return null; }
            set { SetValue("EquipCode", value); }
        }

        public string HandTypeCode
        {
            get { if (GetValue("HandTypeCode") != null && GetValue("HandTypeCode") != "") return GetValue("HandTypeCode"); else return null; }
            set { SetValue("HandTypeCode", value); }
        }

        public string TranName
        {
            get { if (GetValue("TranName") != null && GetValue("TranName") != "") return GetValue("TranName"); else return null; }
            set { SetValue("TranName", value); }
        }

        public string TranType
        {
            get { if (GetValue("TranType") != null && GetValue("TranType") != "") return GetValue("TranType"); else return null; }
            set { SetValue("TranType", value); }
        }

        public string Appearance
        {
            get { if (GetValue("Appearance") != null && GetValue("Appearance") != "") return GetValue("Appearance"); else return null; }
            set { SetValue("Appearance", value); }
        }

        public string Location
        {
            get { if (GetValue("Location") != null && GetValue("Location") != "") return GetValue("Location"); else return null; }
            set { SetValue("Location", value); }
        }

        /// <summary>
        /// The property and its key are both the literal name Function, and the value is stored and
        /// returned as plain text.
        /// </summary>
        public string Function
        {
            get { if (GetValue("Function") != null && GetValue("Function") != "") return GetValue("Function"); else return null; }
            set { SetValue("Function", value); }
        }

        public string DueVolume
        {
            // DueVolume and RealVolume are text, so no arithmetic or comparison is done on them
            // here. "10" stays "10", and empty becomes null.
            get { if (GetValue("DueVolume") != null && GetValue("DueVolume") != "") return GetValue("DueVolume"); else return null; }
            set { SetValue("DueVolume", value); }
        }

        public string RealVolume
        {
            get { if (GetValue("RealVolume") != null && GetValue("RealVolume") != "") return GetValue("RealVolume"); else return null; }
            set { SetValue("RealVolume", value); }
        }

        public string TranAccept
        {
            get { if (GetValue("TranAccept") != null && GetValue("TranAccept") != "") return GetValue("TranAccept"); else return null; }
            set { SetValue("TranAccept", value); }
        }

        public string TranDate
        {
            get { if (GetValue("TranDate") != null && GetValue("TranDate") != "") return GetValue("TranDate"); else return null; }
            set { SetValue("TranDate", value); }
        }

        public string IsTran
        {
            // IsTran is text, returned as stored, with only null or "" mapped to null.
            get { if (GetValue("IsTran") != null && GetValue("IsTran") != "") return GetValue("IsTran"); else return null; }
            set { SetValue("IsTran", value); }
        }

        public string Receiver
        {
            get { if (GetValue("Receiver") != null && GetValue("Receiver") != "") return GetValue("Receiver"); else return null; }
            set { SetValue("Receiver", value); }
        }

        public string TranSort
        {
            get { if (GetValue("TranSort") != null && GetValue("TranSort") != "") return GetValue("TranSort"); else return null; }
            set { SetValue("TranSort", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string Register
        {
            get { if (GetValue("Register") != null && GetValue("Register") != "") return GetValue("Register"); else return null; }
            set { SetValue("Register", value); }
        }

        public string SQLEx
        {
            // Empty SQLEx reads as null, like every other text field in this class.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
