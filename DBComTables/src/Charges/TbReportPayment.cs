/*
 * Wraps one payment report row as named text entries in the base class's store. It carries the
 * same keys as TbReportArrearage plus UseRepID. Getters turn a missing or empty entry into 0 or
 * null and otherwise convert with Convert.ToInt32 or ToInt64 or return the text. Setters write
 * numbers as their ToString text. Properties do not depend on each other, so they can be set in
 * any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbReportPayment : ExtensibleObjectBase
    {
        public TbReportPayment()
        {
        }

        public TbReportPayment(SerializationInfo info, StreamingContext context)
        {
            // Refills the store via the base's Deserialize; keys absent from the stream read as 0
            // or null afterwards.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RepID
        {
            // RepID and UseRepID are separate entries; nothing here copies one into the other or
            // checks that they match.
            get { if (GetValue("RepID") != null && GetValue("RepID") != "") return Convert.ToInt64(GetValue("RepID")); else return 0; }
            set { SetValue("RepID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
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

        public string PrintDate
        {
            get { if (GetValue("PrintDate") != null && GetValue("PrintDate") != "") return GetValue("PrintDate"); else return null; }
            set { SetValue("PrintDate", value); }
        }

        public string FeesStateDate
        {
            // Date bounds stay as plain strings; start and end are neither parsed nor compared.
            get { if (GetValue("FeesStateDate") != null && GetValue("FeesStateDate") != "") return GetValue("FeesStateDate"); else return null; }
            set { SetValue("FeesStateDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public int IsEmpty
        {
            // An int flag with no range check; unset reads as 0.
            get { if (GetValue("IsEmpty") != null && GetValue("IsEmpty") != "") return Convert.ToInt32(GetValue("IsEmpty")); else return 0; }
            set { SetValue("IsEmpty", value.ToString()); }
        }

        public string Rowdata
        {
            // Opaque text passed through unchanged, with empty mapped to null on read.
            get { if (GetValue("Rowdata") != null && GetValue("Rowdata") != "") return GetValue("Rowdata"); else return null; }
            set { SetValue("Rowdata", value); }
        }

        public string CommandData
        {
            get { if (GetValue("CommandData") != null && GetValue("CommandData") != "") return GetValue("CommandData"); else return null; }
            set { SetValue("CommandData", value); }
        }

        public int CreateMode
        {
            // An int code; text that is not a whole number makes Convert.ToInt32 throw
            // FormatException.
            get { if (GetValue("CreateMode") != null && GetValue("CreateMode") != "") return Convert.ToInt32(GetValue("CreateMode")); else return 0; }
            set { SetValue("CreateMode", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public long UseRepID
        {
            // A long id read with Convert.ToInt64; 0 is returned both when unset and when set to
            // 0.
            get { if (GetValue("UseRepID") != null && GetValue("UseRepID") != "") return Convert.ToInt64(GetValue("UseRepID")); else return 0; }
            set { SetValue("UseRepID", value.ToString()); }
        }
    }
}
