/*
 * Holds one record as typed properties on top of ExtensibleObjectBase's key-value storage, each
 * key being the property's name. Almost every field is a string passed through unchanged, apart
 * from empty text, which reads as null. The two flags, IsNotice and CustIsGet, the deletion flag
 * and the IDs are parsed as int or long and read as 0 when missing. The date fields are strings,
 * so the class neither orders nor checks dates. No property depends on another, so they can be set
 * in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRExpress : ExtensibleObjectBase
    {
        public TbHSPRExpress()
        {
        }

        public TbHSPRExpress(SerializationInfo info, StreamingContext context)
        {
            // Used when the object is rebuilt by runtime serialization. The inherited Deserialize
            // refills the stored values that every property getter below reads from.
            Deserialize(info, context);
        }

        public int EMSId
        {
            // Unlike the other records' IDs, EMSId is a 32-bit int, so stored IDs must stay within
            // int range or the read throws OverflowException.
            get { if (GetValue("EMSId") != null && GetValue("EMSId") != "") return Convert.ToInt32(GetValue("EMSId")); else return 0; }
            set { SetValue("EMSId", value.ToString()); }
        }

        public string EMSNumber
        {
            // EMSNumber is kept as text, so leading zeros survive, for example "0012" reads back
            // as "0012", which an int property would turn into 12.
            get { if (GetValue("EMSNumber") != null && GetValue("EMSNumber") != "") return GetValue("EMSNumber"); else return null; }
            set { SetValue("EMSNumber", value); }
        }

        public string MailMan
        {
            get { if (GetValue("MailMan") != null && GetValue("MailMan") != "") return GetValue("MailMan"); else return null; }
            set { SetValue("MailMan", value); }
        }

        public string MailManPhone
        {
            // The phone fields are free text with no format check. A value of one space is not
            // empty and is returned as " ".
            get { if (GetValue("MailManPhone") != null && GetValue("MailManPhone") != "") return GetValue("MailManPhone"); else return null; }
            set { SetValue("MailManPhone", value); }
        }

        public string Addressee
        {
            get { if (GetValue("Addressee") != null && GetValue("Addressee") != "") return GetValue("Addressee"); else return null; }
            set { SetValue("Addressee", value); }
        }

        public string AddresseePhone
        {
            get { if (GetValue("AddresseePhone") != null && GetValue("AddresseePhone") != "") return GetValue("AddresseePhone"); else return null; }
            set { SetValue("AddresseePhone", value); }
        }

        public string MailCompany
        {
            get { if (GetValue("MailCompany") != null && GetValue("MailCompany") != "") return GetValue("MailCompany"); else return null; }
            set { SetValue("MailCompany", value); }
        }

        public string MailContent
        {
            get { if (GetValue("MailContent") != null && GetValue("MailContent") != "") return GetValue("MailContent"); else return null; }
            set { SetValue("MailContent", value); }
        }

        public string Courier
        {
            get { if (GetValue("Courier") != null && GetValue("Courier") != "") return GetValue("Courier"); else return null; }
            set { SetValue("Courier", value); }
        }

        public string CourierPhone
        {
            get { if (GetValue("CourierPhone") != null && GetValue("CourierPhone") != "") return GetValue("CourierPhone"); else return null; }
            set { SetValue("CourierPhone", value); }
        }

        public string PmGetDate
        {
            // PmGetDate, GetDate and CreateDate are strings, so "2/3" and "03-02" are both
            // accepted and any comparison between them falls to the caller.
            get { if (GetValue("PmGetDate") != null && GetValue("PmGetDate") != "") return GetValue("PmGetDate"); else return null; }
            set { SetValue("PmGetDate", value); }
        }

        public string PmOperator
        {
            get { if (GetValue("PmOperator") != null && GetValue("PmOperator") != "") return GetValue("PmOperator"); else return null; }
            set { SetValue("PmOperator", value); }
        }

        public string PmPhone
        {
            get { if (GetValue("PmPhone") != null && GetValue("PmPhone") != "") return GetValue("PmPhone"); else return null; }
            set { SetValue("PmPhone", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public int IsNotice
        {
            // Missing flag text and a stored "0" both read as 0. The setter always writes digits,
            // so after any set the key is present.
            get { if (GetValue("IsNotice") != null && GetValue("IsNotice") != "") return Convert.ToInt32(GetValue("IsNotice")); else return 0; }
            set { SetValue("IsNotice", value.ToString()); }
        }

        public int CustIsGet
        {
            // CustIsGet parses with Convert.ToInt32, so text like "true" or "yes" in storage
            // throws FormatException instead of mapping to 1.
            get { if (GetValue("CustIsGet") != null && GetValue("CustIsGet") != "") return Convert.ToInt32(GetValue("CustIsGet")); else return 0; }
            set { SetValue("CustIsGet", value.ToString()); }
        }

        public string GetPerson
        {
            get { if (GetValue("GetPerson") != null && GetValue("GetPerson") != "") return GetValue("GetPerson"); else return null; }
            set { SetValue("GetPerson", value); }
        }

        public string GetDate
        {
            get { if (GetValue("GetDate") != null && GetValue("GetDate") != "") return GetValue("GetDate"); else return null; }
            set { SetValue("GetDate", value); }
        }

        public int IsDelete
        {
            // Same rule as the other int flags: an empty stored value gives 0, and a negative
            // number such as "-1" is returned as -1.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string CreateDate
        {
            // CreateDate and CreateUser are not filled in by this class; they hold whatever was
            // last set or deserialized, or null if missing or empty.
            get { if (GetValue("CreateDate") != null && GetValue("CreateDate") != "") return GetValue("CreateDate"); else return null; }
            set { SetValue("CreateDate", value); }
        }

        public string CreateUser
        {
            get { if (GetValue("CreateUser") != null && GetValue("CreateUser") != "") return GetValue("CreateUser"); else return null; }
            set { SetValue("CreateUser", value); }
        }

        public long CustID
        {
            // CustID and RoomID are long while CommID is int, so the same text above 2147483647
            // reads here but throws in CommID.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx is a plain string property like the rest: set and returned as is, with empty
            // text read back as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
