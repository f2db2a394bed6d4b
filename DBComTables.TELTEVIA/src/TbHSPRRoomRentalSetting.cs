/*
 * Wraps one record of rental settings for a room as typed properties over the ExtensibleObjectBase
 * string store. Getters look each column up by name, map null or "" to 0 or null, and convert only
 * the int and long columns. Setters write text back through SetValue. Several values that look
 * numeric, such as ID, RenoID and StandardPrice, are kept as strings and never parsed.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRoomRentalSetting : ExtensibleObjectBase
    {
        public TbHSPRRoomRentalSetting()
        {
        }

        public TbHSPRRoomRentalSetting(SerializationInfo info, StreamingContext context)
        {
            // Deserialization constructor; the base class restores the values.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string DelUserCode
        {
            get { if (GetValue("DelUserCode") != null && GetValue("DelUserCode") != "") return GetValue("DelUserCode"); else return null; }
            set { SetValue("DelUserCode", value); }
        }

        public string ID
        {
            // ID is held as a string with no numeric conversion, so leading zeros or letters are
            // kept exactly as set.
            get { if (GetValue("ID") != null && GetValue("ID") != "") return GetValue("ID"); else return null; }
            set { SetValue("ID", value); }
        }

        public string RenoID
        {
            get { if (GetValue("RenoID") != null && GetValue("RenoID") != "") return GetValue("RenoID"); else return null; }
            set { SetValue("RenoID", value); }
        }

        public string FileType
        {
            get { if (GetValue("FileType") != null && GetValue("FileType") != "") return GetValue("FileType"); else return null; }
            set { SetValue("FileType", value); }
        }

        public string FileCode
        {
            // FileType and FileCode are independent text columns. Neither is validated against the
            // other.
            get { if (GetValue("FileCode") != null && GetValue("FileCode") != "") return GetValue("FileCode"); else return null; }
            set { SetValue("FileCode", value); }
        }

        public long RoomRentalID
        {
            // RoomRentalID is converted with Convert.ToInt64. Non-numeric stored text throws
            // FormatException, and an unset value reads 0.
            get { if (GetValue("RoomRentalID") != null && GetValue("RoomRentalID") != "") return Convert.ToInt64(GetValue("RoomRentalID")); else return 0; }
            set { SetValue("RoomRentalID", value.ToString()); }
        }

        public int IsRental
        {
            // Returned as the stored integer with no range check; 0 when unset.
            get { if (GetValue("IsRental") != null && GetValue("IsRental") != "") return Convert.ToInt32(GetValue("IsRental")); else return 0; }
            set { SetValue("IsRental", value.ToString()); }
        }

        public string StandardPrice
        {
            // StandardPrice is text, not decimal. "12.50" comes back as "12.50" with no rounding
            // or culture conversion, and callers must parse it themselves.
            get { if (GetValue("StandardPrice") != null && GetValue("StandardPrice") != "") return GetValue("StandardPrice"); else return null; }
            set { SetValue("StandardPrice", value); }
        }

        public string PlanFormat
        {
            // Stored and returned unchanged; empty becomes null.
            get { if (GetValue("PlanFormat") != null && GetValue("PlanFormat") != "") return GetValue("PlanFormat"); else return null; }
            set { SetValue("PlanFormat", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string RentalUserCode
        {
            get { if (GetValue("RentalUserCode") != null && GetValue("RentalUserCode") != "") return GetValue("RentalUserCode"); else return null; }
            set { SetValue("RentalUserCode", value); }
        }

        public string RentalDate
        {
            // RentalDate, like DelDate below, is raw text. No date parsing or ordering check
            // happens here.
            get { if (GetValue("RentalDate") != null && GetValue("RentalDate") != "") return GetValue("RentalDate"); else return null; }
            set { SetValue("RentalDate", value); }
        }

        public int IsDelete
        {
            // An unset IsDelete reads 0, the same as one explicitly set to 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string DelDate
        {
            // DelDate and DelUserCode are set independently. Setting IsDelete does not fill either
            // of them.
            get { if (GetValue("DelDate") != null && GetValue("DelDate") != "") return GetValue("DelDate"); else return null; }
            set { SetValue("DelDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
