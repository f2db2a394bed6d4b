/*
 * Exposes fifty-five entries held by ExtensibleObjectBase through typed properties, each bound to
 * the key string of the same name. Nine numeric properties read the entry with Convert.ToInt32 or
 * Convert.ToInt64 and return 0 when it is null or empty. Text properties return null in that case
 * and pass whitespace through. Dates, phone numbers, bank fields and user ids are kept as text, so
 * they are not parsed or formatted here. Setters turn numbers into text with ToString and hand
 * strings to SetValue as given.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomer : ExtensibleObjectBase
    {
        public TbHSPRCustomer()
        {
        }

        /// <summary>
        /// Runtime deserialization enters here, and every entry is restored by the base
        /// Deserialize, so the properties below need no per-field code.
        /// </summary>
        public TbHSPRCustomer(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is Int32 here but Int64 in the intercom classes, so an entry of "2147483648"
            // loads there but throws OverflowException here.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CustID
        {
            // CustID parses as Int64: "123" gives 123, an unset or empty entry gives 0, and
            // non-numeric text throws FormatException.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string CustName
        {
            // Only null and "" become null; a name made only of spaces comes back unchanged.
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public string MobilePhone
        {
            // Phone numbers stay text, so a leading "+" or leading zeros are kept exactly as
            // stored.
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string Sex
        {
            // Sex is free text, and nothing here restricts it to a fixed set of codes.
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string PaperCode
        {
            get { if (GetValue("PaperCode") != null && GetValue("PaperCode") != "") return GetValue("PaperCode"); else return null; }
            set { SetValue("PaperCode", value); }
        }

        public string PassSign
        {
            // PassSign is passed to and from the store unchanged; this class applies no encoding
            // or comparison to it.
            get { if (GetValue("PassSign") != null && GetValue("PassSign") != "") return GetValue("PassSign"); else return null; }
            set { SetValue("PassSign", value); }
        }

        public string Linkman
        {
            get { if (GetValue("Linkman") != null && GetValue("Linkman") != "") return GetValue("Linkman"); else return null; }
            set { SetValue("Linkman", value); }
        }

        public string LinkmanTel
        {
            get { if (GetValue("LinkmanTel") != null && GetValue("LinkmanTel") != "") return GetValue("LinkmanTel"); else return null; }
            set { SetValue("LinkmanTel", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            // IsDelete reads as an Int32. "1" gives 1, and a missing entry gives 0, the same as an
            // explicit "0".
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        public string JoinDate
        {
            // JoinDate is raw text whose layout is whatever was set or loaded, since no date
            // conversion happens in either direction.
            get { if (GetValue("JoinDate") != null && GetValue("JoinDate") != "") return GetValue("JoinDate"); else return null; }
            set { SetValue("JoinDate", value); }
        }

        public int IsHostel
        {
            // IsHostel, IsUnit, IsSendCard and IsSupplier are Int32 values, not bools, and nothing
            // limits them to 0 and 1.
            get { if (GetValue("IsHostel") != null && GetValue("IsHostel") != "") return Convert.ToInt32(GetValue("IsHostel")); else return 0; }
            set { SetValue("IsHostel", value.ToString()); }
        }

        public string BindMobile
        {
            // BindMobile is a separate key from MobilePhone, so setting one does not change the
            // other.
            get { if (GetValue("BindMobile") != null && GetValue("BindMobile") != "") return GetValue("BindMobile"); else return null; }
            set { SetValue("BindMobile", value); }
        }

        public long CustTypeID
        {
            // CustTypeID is Int64, matching TbHSPRCustType.CustTypeID, and no lookup of that type
            // happens here.
            get { if (GetValue("CustTypeID") != null && GetValue("CustTypeID") != "") return Convert.ToInt64(GetValue("CustTypeID")); else return 0; }
            set { SetValue("CustTypeID", value.ToString()); }
        }

        public string FixedTel
        {
            get { if (GetValue("FixedTel") != null && GetValue("FixedTel") != "") return GetValue("FixedTel"); else return null; }
            set { SetValue("FixedTel", value); }
        }

        public string FaxTel
        {
            get { if (GetValue("FaxTel") != null && GetValue("FaxTel") != "") return GetValue("FaxTel"); else return null; }
            set { SetValue("FaxTel", value); }
        }

        public string EMail
        {
            // EMail is returned as stored, with no format check.
            get { if (GetValue("EMail") != null && GetValue("EMail") != "") return GetValue("EMail"); else return null; }
            set { SetValue("EMail", value); }
        }

        public string PaperName
        {
            get { if (GetValue("PaperName") != null && GetValue("PaperName") != "") return GetValue("PaperName"); else return null; }
            set { SetValue("PaperName", value); }
        }

        public string PostCode
        {
            get { if (GetValue("PostCode") != null && GetValue("PostCode") != "") return GetValue("PostCode"); else return null; }
            set { SetValue("PostCode", value); }
        }

        public string Recipient
        {
            get { if (GetValue("Recipient") != null && GetValue("Recipient") != "") return GetValue("Recipient"); else return null; }
            set { SetValue("Recipient", value); }
        }

        public string Surname
        {
            // Surname, Name and CustName are independent entries; none is built from the others
            // here.
            get { if (GetValue("Surname") != null && GetValue("Surname") != "") return GetValue("Surname"); else return null; }
            set { SetValue("Surname", value); }
        }

        public string Name
        {
            get { if (GetValue("Name") != null && GetValue("Name") != "") return GetValue("Name"); else return null; }
            set { SetValue("Name", value); }
        }

        public string Birthday
        {
            // Birthday is text, so a string comparison of two birthdays orders characters, not
            // dates.
            get { if (GetValue("Birthday") != null && GetValue("Birthday") != "") return GetValue("Birthday"); else return null; }
            set { SetValue("Birthday", value); }
        }

        public string Nationality
        {
            get { if (GetValue("Nationality") != null && GetValue("Nationality") != "") return GetValue("Nationality"); else return null; }
            set { SetValue("Nationality", value); }
        }

        public string WorkUnit
        {
            get { if (GetValue("WorkUnit") != null && GetValue("WorkUnit") != "") return GetValue("WorkUnit"); else return null; }
            set { SetValue("WorkUnit", value); }
        }

        public string LegalRepr
        {
            get { if (GetValue("LegalRepr") != null && GetValue("LegalRepr") != "") return GetValue("LegalRepr"); else return null; }
            set { SetValue("LegalRepr", value); }
        }

        public string LegalReprTel
        {
            get { if (GetValue("LegalReprTel") != null && GetValue("LegalReprTel") != "") return GetValue("LegalReprTel"); else return null; }
            set { SetValue("LegalReprTel", value); }
        }

        public string Charge
        {
            get { if (GetValue("Charge") != null && GetValue("Charge") != "") return GetValue("Charge"); else return null; }
            set { SetValue("Charge", value); }
        }

        public string ChargeTel
        {
            get { if (GetValue("ChargeTel") != null && GetValue("ChargeTel") != "") return GetValue("ChargeTel"); else return null; }
            set { SetValue("ChargeTel", value); }
        }

        public string BankName
        {
            get { if (GetValue("BankName") != null && GetValue("BankName") != "") return GetValue("BankName"); else return null; }
            set { SetValue("BankName", value); }
        }

        public string BankIDs
        {
            // BankIDs is one text entry returned whole; no splitting or number parsing happens
            // here.
            get { if (GetValue("BankIDs") != null && GetValue("BankIDs") != "") return GetValue("BankIDs"); else return null; }
            set { SetValue("BankIDs", value); }
        }

        public string BankAccount
        {
            // Kept as text, so account numbers longer than Int64 allows, and their leading zeros,
            // are preserved.
            get { if (GetValue("BankAccount") != null && GetValue("BankAccount") != "") return GetValue("BankAccount"); else return null; }
            set { SetValue("BankAccount", value); }
        }

        public string BankAgreement
        {
            get { if (GetValue("BankAgreement") != null && GetValue("BankAgreement") != "") return GetValue("BankAgreement"); else return null; }
            set { SetValue("BankAgreement", value); }
        }

        public string InquirePwd
        {
            // Like PassSign, this text moves through GetValue and SetValue untouched, and an empty
            // entry reads back as null.
            get { if (GetValue("InquirePwd") != null && GetValue("InquirePwd") != "") return GetValue("InquirePwd"); else return null; }
            set { SetValue("InquirePwd", value); }
        }

        public string InquireAccount
        {
            get { if (GetValue("InquireAccount") != null && GetValue("InquireAccount") != "") return GetValue("InquireAccount"); else return null; }
            set { SetValue("InquireAccount", value); }
        }

        public int IsUnit
        {
            // Reading "yes" or "true" throws FormatException, since Convert.ToInt32 parses integer
            // text only.
            get { if (GetValue("IsUnit") != null && GetValue("IsUnit") != "") return Convert.ToInt32(GetValue("IsUnit")); else return 0; }
            set { SetValue("IsUnit", value.ToString()); }
        }

        public string Hobbies
        {
            get { if (GetValue("Hobbies") != null && GetValue("Hobbies") != "") return GetValue("Hobbies"); else return null; }
            set { SetValue("Hobbies", value); }
        }

        public string Job
        {
            get { if (GetValue("Job") != null && GetValue("Job") != "") return GetValue("Job"); else return null; }
            set { SetValue("Job", value); }
        }

        public string SendCardDate
        {
            // SendCardDate and IsSendCard are separate entries; nothing here sets one when the
            // other changes.
            get { if (GetValue("SendCardDate") != null && GetValue("SendCardDate") != "") return GetValue("SendCardDate"); else return null; }
            set { SetValue("SendCardDate", value); }
        }

        public int IsSendCard
        {
            // A null or empty entry yields 0, and "0" yields 0 too, so this getter alone cannot
            // show whether the flag was ever set.
            get { if (GetValue("IsSendCard") != null && GetValue("IsSendCard") != "") return Convert.ToInt32(GetValue("IsSendCard")); else return 0; }
            set { SetValue("IsSendCard", value.ToString()); }
        }

        public string CreateUserID
        {
            // CreateUserID is text although its name ends in ID, so it is never parsed and cannot
            // throw on read.
            get { if (GetValue("CreateUserID") != null && GetValue("CreateUserID") != "") return GetValue("CreateUserID"); else return null; }
            set { SetValue("CreateUserID", value); }
        }

        public string CreateUserName
        {
            get { if (GetValue("CreateUserName") != null && GetValue("CreateUserName") != "") return GetValue("CreateUserName"); else return null; }
            set { SetValue("CreateUserName", value); }
        }

        public string CreateDate
        {
            // CreateDate and UpdateDate are strings that nothing in this class fills in, so they
            // hold only what callers set or the store loaded.
            get { if (GetValue("CreateDate") != null && GetValue("CreateDate") != "") return GetValue("CreateDate"); else return null; }
            set { SetValue("CreateDate", value); }
        }

        public string UpdateUserID
        {
            get { if (GetValue("UpdateUserID") != null && GetValue("UpdateUserID") != "") return GetValue("UpdateUserID"); else return null; }
            set { SetValue("UpdateUserID", value); }
        }

        public string UpdateUserName
        {
            get { if (GetValue("UpdateUserName") != null && GetValue("UpdateUserName") != "") return GetValue("UpdateUserName"); else return null; }
            set { SetValue("UpdateUserName", value); }
        }

        public string UpdateDate
        {
            get { if (GetValue("UpdateDate") != null && GetValue("UpdateDate") != "") return GetValue("UpdateDate"); else return null; }
            set { SetValue("UpdateDate", value); }
        }

        public int IsSupplier
        {
            // "-1" is accepted and reads as -1, because the getter applies no range check.
            get { if (GetValue("IsSupplier") != null && GetValue("IsSupplier") != "") return Convert.ToInt32(GetValue("IsSupplier")); else return 0; }
            set { SetValue("IsSupplier", value.ToString()); }
        }

        public string UserBillMsg
        {
            get { if (GetValue("UserBillMsg") != null && GetValue("UserBillMsg") != "") return GetValue("UserBillMsg"); else return null; }
            set { SetValue("UserBillMsg", value); }
        }

        public string SupplierType
        {
            get { if (GetValue("SupplierType") != null && GetValue("SupplierType") != "") return GetValue("SupplierType"); else return null; }
            set { SetValue("SupplierType", value); }
        }

        public string SpecialCustomer
        {
            // SpecialCustomer is a string, not an Int32 flag like IsSupplier, so "0" reads back as
            // the text "0" rather than as a number.
            get { if (GetValue("SpecialCustomer") != null && GetValue("SpecialCustomer") != "") return GetValue("SpecialCustomer"); else return null; }
            set { SetValue("SpecialCustomer", value); }
        }

        public long PersonRole
        {
            // PersonRole is parsed as an Int64, so "2" gives 2 and "2a" throws FormatException.
            get { if (GetValue("PersonRole") != null && GetValue("PersonRole") != "") return Convert.ToInt64(GetValue("PersonRole")); else return 0; }
            set { SetValue("PersonRole", value.ToString()); }
        }

        public string OrganizeCode
        {
            // OrganizeCode is plain text, like TbHostelRoomAssign.OrganizeCode, with the same
            // null-or-empty-to-null read.
            get { if (GetValue("OrganizeCode") != null && GetValue("OrganizeCode") != "") return GetValue("OrganizeCode"); else return null; }
            set { SetValue("OrganizeCode", value); }
        }
    }
}
