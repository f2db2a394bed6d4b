/*
 * Holds one reimbursement row in the inherited GetValue/SetValue slots, with InfoId as Int32,
 * Money as decimal and the rest as text. Getters return 0 or null when a slot is null or empty,
 * and otherwise convert or return the text. Setters store values as text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelReimbursement : ExtensibleObjectBase
    {
        public TbPersonnelReimbursement()
        {
        }

        public TbPersonnelReimbursement(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // InfoId is parsed as Int32, so "2147483648" throws OverflowException, while the long
            // IID on TbPersonnelTrain would accept it.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string StartTime
        {
            // StartTime, EndTime and ReimbursementDate are raw text; no parsing or
            // start-before-end check happens here.
            get { if (GetValue("StartTime") != null && GetValue("StartTime") != "") return GetValue("StartTime"); else return null; }
            set { SetValue("StartTime", value); }
        }

        public string EndTime
        {
            get { if (GetValue("EndTime") != null && GetValue("EndTime") != "") return GetValue("EndTime"); else return null; }
            set { SetValue("EndTime", value); }
        }

        public decimal Money
        {
            // Money set to 0 and Money never set both read as 0.
            get { if (GetValue("Money") != null && GetValue("Money") != "") return Convert.ToDecimal(GetValue("Money")); else return 0; }
            set { SetValue("Money", value.ToString()); }
        }

        public string ReimbursementDate
        {
            get { if (GetValue("ReimbursementDate") != null && GetValue("ReimbursementDate") != "") return GetValue("ReimbursementDate"); else return null; }
            set { SetValue("ReimbursementDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
