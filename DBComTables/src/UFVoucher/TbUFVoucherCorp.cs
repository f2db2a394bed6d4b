/*
 * Wraps one record of named text values in typed properties. Each property reads and writes a
 * single key, named after the property, through the inherited GetValue and SetValue, so the object
 * holds no fields and all state lives in the base store. Text keys come back as null when the key
 * is missing or empty. IID and CommID are parsed from text with Convert on every read and fall
 * back to 0, and their setters write value.ToString(). An instance is either built empty or
 * rebuilt from serialized data, and the same keys are then read back the same way.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherCorp : ExtensibleObjectBase
    {
        public TbUFVoucherCorp()
        {
        }

        /// <summary>
        /// Constructor with the SerializationInfo and StreamingContext signature; it hands both
        /// arguments to the inherited Deserialize so the keyed values are restored before any
        /// property is read.
        /// </summary>
        public TbUFVoucherCorp(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string UFCorpID
        {
            // An empty string and a missing key both read back as null, so setting "" and then
            // reading gives null, not "". Each read looks the key up as many as three times.
            get { if (GetValue("UFCorpID") != null && GetValue("UFCorpID") != "") return GetValue("UFCorpID"); else return null; }
            set { SetValue("UFCorpID", value); }
        }

        public long IID
        {
            // Parsed with Convert.ToInt64 on every read: "42" gives 42, "" gives 0, and
            // non-numeric text such as "abc" throws FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string UFCorpCode
        {
            get { if (GetValue("UFCorpCode") != null && GetValue("UFCorpCode") != "") return GetValue("UFCorpCode"); else return null; }
            set { SetValue("UFCorpCode", value); }
        }

        public string UFCorpName
        {
            get { if (GetValue("UFCorpName") != null && GetValue("UFCorpName") != "") return GetValue("UFCorpName"); else return null; }
            set { SetValue("UFCorpName", value); }
        }

        public string UFCorpPID
        {
            get { if (GetValue("UFCorpPID") != null && GetValue("UFCorpPID") != "") return GetValue("UFCorpPID"); else return null; }
            set { SetValue("UFCorpPID", value); }
        }

        public int IsDirty
        {
            get { if (GetValue("IsDirty") != null && GetValue("IsDirty") != "") return Convert.ToInt32(GetValue("IsDirty")); else return 0; }
            set { SetValue("IsDirty", value.ToString()); }
        }

        public string UpTimes
        {
            get { if (GetValue("UpTimes") != null && GetValue("UpTimes") != "") return GetValue("UpTimes"); else return null; }
            set { SetValue("UpTimes", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
