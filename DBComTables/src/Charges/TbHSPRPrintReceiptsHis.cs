/*
 * Represents one record as typed properties backed by the inherited key-value store. It holds
 * identifiers, a print count, a print user and date, and a bill type. Each getter converts its own
 * entry, giving 0 or null for missing or empty text, and each setter stores the text form. Nothing
 * updates one field when another changes.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRPrintReceiptsHis : ExtensibleObjectBase
    {
        public TbHSPRPrintReceiptsHis()
        {
        }

        public TbHSPRPrintReceiptsHis(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ReceID
        {
            get { if (GetValue("ReceID") != null && GetValue("ReceID") != "") return Convert.ToInt64(GetValue("ReceID")); else return 0; }
            set { SetValue("ReceID", value.ToString()); }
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

        public long RefundID
        {
            // RefundID is a long like ReceID, and each is parsed again on every read rather than
            // cached.
            get { if (GetValue("RefundID") != null && GetValue("RefundID") != "") return Convert.ToInt64(GetValue("RefundID")); else return 0; }
            set { SetValue("RefundID", value.ToString()); }
        }

        public string BillsSign
        {
            get { if (GetValue("BillsSign") != null && GetValue("BillsSign") != "") return GetValue("BillsSign"); else return null; }
            set { SetValue("BillsSign", value); }
        }

        public int PrintTimes
        {
            // PrintTimes is only stored, never incremented here. To raise the count, a caller must
            // read it, add one and set it: for example, 2 is read and 3 is written as "3".
            get { if (GetValue("PrintTimes") != null && GetValue("PrintTimes") != "") return Convert.ToInt32(GetValue("PrintTimes")); else return 0; }
            set { SetValue("PrintTimes", value.ToString()); }
        }

        public string PrintUserCode
        {
            get { if (GetValue("PrintUserCode") != null && GetValue("PrintUserCode") != "") return GetValue("PrintUserCode"); else return null; }
            set { SetValue("PrintUserCode", value); }
        }

        public string PrintDate
        {
            // PrintDate is raw text and is not filled in automatically when PrintTimes changes.
            get { if (GetValue("PrintDate") != null && GetValue("PrintDate") != "") return GetValue("PrintDate"); else return null; }
            set { SetValue("PrintDate", value); }
        }

        public int BillType
        {
            // BillType is parsed by Convert.ToInt32, so "2" gives 2 and empty text gives 0, which
            // cannot be told apart from a stored "0".
            get { if (GetValue("BillType") != null && GetValue("BillType") != "") return Convert.ToInt32(GetValue("BillType")); else return 0; }
            set { SetValue("BillType", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
