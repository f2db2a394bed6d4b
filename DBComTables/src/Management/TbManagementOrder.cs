/*
 * Exposes one record of named string entries as typed properties, each a thin wrapper over the
 * base class's GetValue and SetValue with the property's own name as key. Most fields, including
 * amounts, dates and the Is flags, stay text and read as null when empty. CustID, RoomID,
 * OrderCount, DeliveryCount and StanAmount are parsed on every read and read as 0 when empty.
 * StanFormulaName alone falls back to an empty string rather than null. Instances start empty or
 * are restored from serialized data by the base class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Management
{
    [Serializable]
    public class TbManagementOrder : ExtensibleObjectBase
    {
        public TbManagementOrder()
        {
        }

        /// <summary>
        /// Used by the serialization runtime; the base class's Deserialize supplies every stored
        /// value.
        /// </summary>
        public TbManagementOrder(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Kept as text here, unlike the int CommID in the voucher classes, so a value such as
        /// "0012" is returned unchanged rather than as 12.
        /// </summary>
        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        public string OrderNum
        {
            get { if (GetValue("OrderNum") != null && GetValue("OrderNum") != "") return GetValue("OrderNum"); else return null; }
            set { SetValue("OrderNum", value); }
        }

        public string OrderCode
        {
            get { if (GetValue("OrderCode") != null && GetValue("OrderCode") != "") return GetValue("OrderCode"); else return null; }
            set { SetValue("OrderCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// OrderAmount and TotalAmount are text while StanAmount is decimal. Nothing here keeps
        /// them consistent or derives one from another.
        /// </summary>
        public string OrderAmount
        {
            get { if (GetValue("OrderAmount") != null && GetValue("OrderAmount") != "") return GetValue("OrderAmount"); else return null; }
            set { SetValue("OrderAmount", value); }
        }

        /// <summary>
        /// Convert.ToDecimal parses with the current culture, and the setter writes with
        /// decimal.ToString in the current culture. A value written under one culture can therefore
        /// parse differently or fail under another: for example, "12,5" reads as 12.5 where the
        /// comma is the decimal separator.
        /// </summary>
        public decimal StanAmount
        {
            get { if (GetValue("StanAmount") != null && GetValue("StanAmount") != "") return Convert.ToDecimal(GetValue("StanAmount")); else return 0; }
            set { SetValue("StanAmount", value.ToString()); }
        }

        public string TotalAmount
        {
            get { if (GetValue("TotalAmount") != null && GetValue("TotalAmount") != "") return GetValue("TotalAmount"); else return null; }
            set { SetValue("TotalAmount", value); }
        }

        public string StanFormulaName
        {
            // Returns "" instead of null when unset, so callers can concatenate it or call string
            // methods on it without a null check. Every other text property in this class returns
            // null.
            get { if (GetValue("StanFormulaName") != null && GetValue("StanFormulaName") != "") return GetValue("StanFormulaName"); else return ""; }
            set { SetValue("StanFormulaName", value); }
        }

        /// <summary>
        /// Reads as 0 both when unset and when set to 0, since the setter stores "0". Non-numeric
        /// text throws FormatException on read.
        /// </summary>
        public int OrderCount
        {
            get { if (GetValue("OrderCount") != null && GetValue("OrderCount") != "") return Convert.ToInt32(GetValue("OrderCount")); else return 0; }
            set { SetValue("OrderCount", value.ToString()); }
        }

        public string ServiceCode
        {
            get { if (GetValue("ServiceCode") != null && GetValue("ServiceCode") != "") return GetValue("ServiceCode"); else return null; }
            set { SetValue("ServiceCode", value); }
        }

        /// <summary>
        /// CustID and RoomID are longs parsed from text on each read. A stored value outside the
        /// Int64 range throws OverflowException.
        /// </summary>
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

        /// <summary>
        /// Dates are kept as strings with no parsing, so StartDate, EndDate and the other date
        /// fields get no ordering check. An EndDate earlier than StartDate is stored as given.
        /// </summary>
        public string OrderDate
        {
            get { if (GetValue("OrderDate") != null && GetValue("OrderDate") != "") return GetValue("OrderDate"); else return null; }
            set { SetValue("OrderDate", value); }
        }

        public string OrderMethod
        {
            get { if (GetValue("OrderMethod") != null && GetValue("OrderMethod") != "") return GetValue("OrderMethod"); else return null; }
            set { SetValue("OrderMethod", value); }
        }

        public string Contact
        {
            get { if (GetValue("Contact") != null && GetValue("Contact") != "") return GetValue("Contact"); else return null; }
            set { SetValue("Contact", value); }
        }

        public string ContactTel
        {
            get { if (GetValue("ContactTel") != null && GetValue("ContactTel") != "") return GetValue("ContactTel"); else return null; }
            set { SetValue("ContactTel", value); }
        }

        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        /// <summary>
        /// The Is flags in this class are text, not ints. Whatever string was stored comes back
        /// unchanged, and only an empty value is turned into null.
        /// </summary>
        public string IsPay
        {
            get { if (GetValue("IsPay") != null && GetValue("IsPay") != "") return GetValue("IsPay"); else return null; }
            set { SetValue("IsPay", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// Each stage (assign, deal, visit, exit) has its own flag, name and date entries. Setting
        /// one entry does not fill or clear the others.
        /// </summary>
        public string IsAssign
        {
            get { if (GetValue("IsAssign") != null && GetValue("IsAssign") != "") return GetValue("IsAssign"); else return null; }
            set { SetValue("IsAssign", value); }
        }

        public string AssignName
        {
            get { if (GetValue("AssignName") != null && GetValue("AssignName") != "") return GetValue("AssignName"); else return null; }
            set { SetValue("AssignName", value); }
        }

        public string AssignDate
        {
            get { if (GetValue("AssignDate") != null && GetValue("AssignDate") != "") return GetValue("AssignDate"); else return null; }
            set { SetValue("AssignDate", value); }
        }

        public string IsDeal
        {
            get { if (GetValue("IsDeal") != null && GetValue("IsDeal") != "") return GetValue("IsDeal"); else return null; }
            set { SetValue("IsDeal", value); }
        }

        public string DealName
        {
            get { if (GetValue("DealName") != null && GetValue("DealName") != "") return GetValue("DealName"); else return null; }
            set { SetValue("DealName", value); }
        }

        public string DealDate
        {
            get { if (GetValue("DealDate") != null && GetValue("DealDate") != "") return GetValue("DealDate"); else return null; }
            set { SetValue("DealDate", value); }
        }

        /// <summary>
        /// Parsed with Convert.ToInt32 on every read. An empty entry reads as 0, so an unset count
        /// and a count of zero look the same.
        /// </summary>
        public int DeliveryCount
        {
            get { if (GetValue("DeliveryCount") != null && GetValue("DeliveryCount") != "") return Convert.ToInt32(GetValue("DeliveryCount")); else return 0; }
            set { SetValue("DeliveryCount", value.ToString()); }
        }

        public string IsVisit
        {
            get { if (GetValue("IsVisit") != null && GetValue("IsVisit") != "") return GetValue("IsVisit"); else return null; }
            set { SetValue("IsVisit", value); }
        }

        public string VisitName
        {
            get { if (GetValue("VisitName") != null && GetValue("VisitName") != "") return GetValue("VisitName"); else return null; }
            set { SetValue("VisitName", value); }
        }

        public string VisitDate
        {
            get { if (GetValue("VisitDate") != null && GetValue("VisitDate") != "") return GetValue("VisitDate"); else return null; }
            set { SetValue("VisitDate", value); }
        }

        public string Evaluation
        {
            get { if (GetValue("Evaluation") != null && GetValue("Evaluation") != "") return GetValue("Evaluation"); else return null; }
            set { SetValue("Evaluation", value); }
        }

        public string CustOpinion
        {
            get { if (GetValue("CustOpinion") != null && GetValue("CustOpinion") != "") return GetValue("CustOpinion"); else return null; }
            set { SetValue("CustOpinion", value); }
        }

        public string IsExit
        {
            get { if (GetValue("IsExit") != null && GetValue("IsExit") != "") return GetValue("IsExit"); else return null; }
            set { SetValue("IsExit", value); }
        }

        public string ExitName
        {
            get { if (GetValue("ExitName") != null && GetValue("ExitName") != "") return GetValue("ExitName"); else return null; }
            set { SetValue("ExitName", value); }
        }

        public string ExitDate
        {
            get { if (GetValue("ExitDate") != null && GetValue("ExitDate") != "") return GetValue("ExitDate"); else return null; }
            set { SetValue("ExitDate", value); }
        }

        /// <summary>
        /// Free text returned as stored; setting it to "" makes it read back as null.
        /// </summary>
        public string ExitReason
        {
            get { if (GetValue("ExitReason") != null && GetValue("ExitReason") != "") return GetValue("ExitReason"); else return null; }
            set { SetValue("ExitReason", value); }
        }

        public string DealMemo
        {
            get { if (GetValue("DealMemo") != null && GetValue("DealMemo") != "") return GetValue("DealMemo"); else return null; }
            set { SetValue("DealMemo", value); }
        }

        /// <summary>
        /// Separate from StanFormulaName, and unlike it this one returns null when empty.
        /// </summary>
        public string StanName
        {
            get { if (GetValue("StanName") != null && GetValue("StanName") != "") return GetValue("StanName"); else return null; }
            set { SetValue("StanName", value); }
        }
    }
}
