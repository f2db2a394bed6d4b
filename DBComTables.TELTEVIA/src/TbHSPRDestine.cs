/*
 * Holds one Destine record for a CommID: customer and contact text, room name, area, amount and
 * price, refund details, and the CustID, RoomID, NewCustID and FeesID keys, all stored as named
 * strings in the inherited ExtensibleObjectBase storage. Each getter reads the string for its own
 * key, returning null for missing or empty text and 0 for missing or empty numbers, and each
 * setter writes a string back. No property reads or updates another, so changing DestState, for
 * example, leaves the refund fields as they are.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRDestine : ExtensibleObjectBase
    {
        public TbHSPRDestine()
        {
        }

        /// <summary>
        /// Passes the serialization arguments to the inherited Deserialize; no property is assigned
        /// in the constructor itself.
        /// </summary>
        public TbHSPRDestine(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long DestID
        {
            // DestID is parsed as long, so "12345678901" reads back intact. An empty stored value
            // gives 0, the same as an ID that was set to 0.
            get { if (GetValue("DestID") != null && GetValue("DestID") != "") return Convert.ToInt64(GetValue("DestID")); else return 0; }
            set { SetValue("DestID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string DestDate
        {
            // DestDate and RefundDestDate are unparsed strings, so no date format or ordering is
            // enforced between them.
            get { if (GetValue("DestDate") != null && GetValue("DestDate") != "") return GetValue("DestDate"); else return null; }
            set { SetValue("DestDate", value); }
        }

        public string DestCustName
        {
            // Contact and customer fields return null for empty text, so clearing one with ""
            // reads back as null.
            get { if (GetValue("DestCustName") != null && GetValue("DestCustName") != "") return GetValue("DestCustName"); else return null; }
            set { SetValue("DestCustName", value); }
        }

        public string DestLinkMan
        {
            get { if (GetValue("DestLinkMan") != null && GetValue("DestLinkMan") != "") return GetValue("DestLinkMan"); else return null; }
            set { SetValue("DestLinkMan", value); }
        }

        public string DestLinkTel
        {
            get { if (GetValue("DestLinkTel") != null && GetValue("DestLinkTel") != "") return GetValue("DestLinkTel"); else return null; }
            set { SetValue("DestLinkTel", value); }
        }

        public string DestDealPurpose
        {
            get { if (GetValue("DestDealPurpose") != null && GetValue("DestDealPurpose") != "") return GetValue("DestDealPurpose"); else return null; }
            set { SetValue("DestDealPurpose", value); }
        }

        public string DestRoomName
        {
            get { if (GetValue("DestRoomName") != null && GetValue("DestRoomName") != "") return GetValue("DestRoomName"); else return null; }
            set { SetValue("DestRoomName", value); }
        }

        public decimal DestArea
        {
            // DestArea and DestAmount round-trip through ToString and Convert.ToDecimal under the
            // current culture, e.g. 88.50m is stored as "88.50" and returns 88.50m.
            get { if (GetValue("DestArea") != null && GetValue("DestArea") != "") return Convert.ToDecimal(GetValue("DestArea")); else return 0; }
            set { SetValue("DestArea", value.ToString()); }
        }

        public decimal DestAmount
        {
            get { if (GetValue("DestAmount") != null && GetValue("DestAmount") != "") return Convert.ToDecimal(GetValue("DestAmount")); else return 0; }
            set { SetValue("DestAmount", value.ToString()); }
        }

        public string DestPrice
        {
            // DestPrice, unlike DestAmount, is text and is not parsed, so any string set, numeric
            // or not, is returned unchanged unless empty.
            get { if (GetValue("DestPrice") != null && GetValue("DestPrice") != "") return GetValue("DestPrice"); else return null; }
            set { SetValue("DestPrice", value); }
        }

        public string DestPromise
        {
            get { if (GetValue("DestPromise") != null && GetValue("DestPromise") != "") return GetValue("DestPromise"); else return null; }
            set { SetValue("DestPromise", value); }
        }

        public string RefundDestDate
        {
            get { if (GetValue("RefundDestDate") != null && GetValue("RefundDestDate") != "") return GetValue("RefundDestDate"); else return null; }
            set { SetValue("RefundDestDate", value); }
        }

        public decimal RefundDestAmount
        {
            // RefundDestAmount is stored separately and not checked against DestAmount; a refund
            // larger than the amount is kept as set.
            get { if (GetValue("RefundDestAmount") != null && GetValue("RefundDestAmount") != "") return Convert.ToDecimal(GetValue("RefundDestAmount")); else return 0; }
            set { SetValue("RefundDestAmount", value.ToString()); }
        }

        public string RefundDestReason
        {
            get { if (GetValue("RefundDestReason") != null && GetValue("RefundDestReason") != "") return GetValue("RefundDestReason"); else return null; }
            set { SetValue("RefundDestReason", value); }
        }

        public int DestState
        {
            // DestState is any int, with no set of allowed values checked here; unset reads as 0.
            get { if (GetValue("DestState") != null && GetValue("DestState") != "") return Convert.ToInt32(GetValue("DestState")); else return 0; }
            set { SetValue("DestState", value.ToString()); }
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

        public long NewCustID
        {
            // NewCustID is independent of CustID; setting it does not change CustID.
            get { if (GetValue("NewCustID") != null && GetValue("NewCustID") != "") return Convert.ToInt64(GetValue("NewCustID")); else return 0; }
            set { SetValue("NewCustID", value.ToString()); }
        }

        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public string DestMemo
        {
            get { if (GetValue("DestMemo") != null && GetValue("DestMemo") != "") return GetValue("DestMemo"); else return null; }
            set { SetValue("DestMemo", value); }
        }

        public int IsDelete
        {
            // IsDelete is only stored and returned; nothing here hides or removes a record whose
            // flag is set.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
