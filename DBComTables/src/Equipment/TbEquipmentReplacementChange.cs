/*
 * Represents one replacement change record that points to a device and a replacement through
 * DeviceID and ReplacementID. Every property reads its text from the base class's store on each
 * access and turns a missing or empty value into 0 or null. Setters write the value's text form
 * back under the same key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentReplacementChange : ExtensibleObjectBase
    {
        public TbEquipmentReplacementChange()
        {
        }

        /// <summary>
        /// Deserialization constructor: it passes the serialized entries to the base class's
        /// Deserialize.
        /// </summary>
        public TbEquipmentReplacementChange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ReplacementChangeID
        {
            // Parsed with Convert.ToInt64, so the text "42" reads as 42 while "42a" throws
            // FormatException.
            get { if (GetValue("ReplacementChangeID") != null && GetValue("ReplacementChangeID") != "") return Convert.ToInt64(GetValue("ReplacementChangeID")); else return 0; }
            set { SetValue("ReplacementChangeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        public long ReplacementID
        {
            get { if (GetValue("ReplacementID") != null && GetValue("ReplacementID") != "") return Convert.ToInt64(GetValue("ReplacementID")); else return 0; }
            set { SetValue("ReplacementID", value.ToString()); }
        }

        /// <summary>
        /// ReplacementChangeReason is free text and reads null when empty.
        /// </summary>
        public string ReplacementChangeReason
        {
            get { if (GetValue("ReplacementChangeReason") != null && GetValue("ReplacementChangeReason") != "") return GetValue("ReplacementChangeReason"); else return null; }
            set { SetValue("ReplacementChangeReason", value); }
        }

        public string ReplacementChangeDate
        {
            // ReplacementChangeDate stays a string, so any date format the caller uses is kept
            // verbatim and is compared nowhere in this class.
            get { if (GetValue("ReplacementChangeDate") != null && GetValue("ReplacementChangeDate") != "") return GetValue("ReplacementChangeDate"); else return null; }
            set { SetValue("ReplacementChangeDate", value); }
        }

        public string Manager
        {
            // Manager is free text rather than an id, so it is not linked to any other record
            // here.
            get { if (GetValue("Manager") != null && GetValue("Manager") != "") return GetValue("Manager"); else return null; }
            set { SetValue("Manager", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            // An unset IsDelete reads 0, and no other property in this class consults it.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
