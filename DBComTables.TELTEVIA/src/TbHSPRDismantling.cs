/*
 * Holds one dismantling record for a CommID, customer and room, with a date, InspRepr and AccoRepr
 * text, free-text situation and rectification fields, a memo and SQLEx, all stored as named
 * strings in the inherited storage. Only DismantlingID, CommID, CustID and RoomID are numeric.
 * They parse on read and give 0 when missing or empty, and every other property returns null in
 * that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRDismantling : ExtensibleObjectBase
    {
        public TbHSPRDismantling()
        {
        }

        /// <summary>
        /// Restores the record by handing both serialization arguments to the inherited
        /// Deserialize.
        /// </summary>
        public TbHSPRDismantling(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long DismantlingID
        {
            // DismantlingID parses with Convert.ToInt64, so stored text outside the long range
            // throws OverflowException on read.
            get { if (GetValue("DismantlingID") != null && GetValue("DismantlingID") != "") return Convert.ToInt64(GetValue("DismantlingID")); else return 0; }
            set { SetValue("DismantlingID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string DismantlingDate
        {
            // DismantlingDate is plain text; nothing parses it or compares it with other dates.
            get { if (GetValue("DismantlingDate") != null && GetValue("DismantlingDate") != "") return GetValue("DismantlingDate"); else return null; }
            set { SetValue("DismantlingDate", value); }
        }

        public string InspRepr
        {
            get { if (GetValue("InspRepr") != null && GetValue("InspRepr") != "") return GetValue("InspRepr"); else return null; }
            set { SetValue("InspRepr", value); }
        }

        public string AccoRepr
        {
            get { if (GetValue("AccoRepr") != null && GetValue("AccoRepr") != "") return GetValue("AccoRepr"); else return null; }
            set { SetValue("AccoRepr", value); }
        }

        public string RoomSituation
        {
            get { if (GetValue("RoomSituation") != null && GetValue("RoomSituation") != "") return GetValue("RoomSituation"); else return null; }
            set { SetValue("RoomSituation", value); }
        }

        public string DismantlingSituation
        {
            get { if (GetValue("DismantlingSituation") != null && GetValue("DismantlingSituation") != "") return GetValue("DismantlingSituation"); else return null; }
            set { SetValue("DismantlingSituation", value); }
        }

        /// <summary>
        /// RectificationState is text, unlike the int DestState of TbHSPRDestine, so any label is
        /// kept as set.
        /// </summary>
        public string RectificationState
        {
            get { if (GetValue("RectificationState") != null && GetValue("RectificationState") != "") return GetValue("RectificationState"); else return null; }
            set { SetValue("RectificationState", value); }
        }

        public string Memo
        {
            // Memo and SQLEx return null when empty, so an empty memo and a missing one read the
            // same.
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
