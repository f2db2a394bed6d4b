/*
 * Represents a record as a bag of named text values held by ExtensibleObjectBase, with one typed
 * property per key. String properties return the stored text unchanged, or null when it is missing
 * or empty. Integer properties parse with Convert.ToInt32 or Convert.ToInt64 and return 0 in that
 * same case. Setting a number stores its ToString text; setting a string passes the reference as
 * given, null included. No property checks format or range, so malformed numeric text only shows
 * up as an exception on read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMember : ExtensibleObjectBase
    {
        public TbClubMember()
        {
        }

        /// <summary>
        /// Used when the object is rebuilt from serialized data; it passes the same info and
        /// context to the inherited Deserialize and does nothing else.
        /// </summary>
        public TbClubMember(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// MemberID is read as Int64: a stored "42" gives 42 and an empty string gives 0. A stored
        /// "4.2" throws FormatException, because Convert.ToInt64 does not accept a fractional
        /// string.
        /// </summary>
        public long MemberID
        {
            get { if (GetValue("MemberID") != null && GetValue("MemberID") != "") return Convert.ToInt64(GetValue("MemberID")); else return 0; }
            set { SetValue("MemberID", value.ToString()); }
        }

        /// <summary>
        /// CommID uses Convert.ToInt32, so text outside the Int32 range throws OverflowException,
        /// even though the ID properties around it are Int64.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// ConsumeType holds whatever integer is set; this class defines no named values for it,
        /// and an absent value reads as 0.
        /// </summary>
        public int ConsumeType
        {
            get { if (GetValue("ConsumeType") != null && GetValue("ConsumeType") != "") return Convert.ToInt32(GetValue("ConsumeType")); else return 0; }
            set { SetValue("ConsumeType", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string MemberCode
        {
            get { if (GetValue("MemberCode") != null && GetValue("MemberCode") != "") return GetValue("MemberCode"); else return null; }
            set { SetValue("MemberCode", value); }
        }

        public string MemberName
        {
            get { if (GetValue("MemberName") != null && GetValue("MemberName") != "") return GetValue("MemberName"); else return null; }
            set { SetValue("MemberName", value); }
        }

        /// <summary>
        /// Sex is free text; no set of allowed values is enforced here.
        /// </summary>
        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string PaperName
        {
            get { if (GetValue("PaperName") != null && GetValue("PaperName") != "") return GetValue("PaperName"); else return null; }
            set { SetValue("PaperName", value); }
        }

        public string PaperCode
        {
            get { if (GetValue("PaperCode") != null && GetValue("PaperCode") != "") return GetValue("PaperCode"); else return null; }
            set { SetValue("PaperCode", value); }
        }

        /// <summary>
        /// Birthday is plain text: no date parsing or format check happens, and the getter returns
        /// exactly the stored string.
        /// </summary>
        public string Birthday
        {
            get { if (GetValue("Birthday") != null && GetValue("Birthday") != "") return GetValue("Birthday"); else return null; }
            set { SetValue("Birthday", value); }
        }

        /// <summary>
        /// Phone numbers are strings, so leading zeros and a leading plus sign are kept exactly as
        /// stored.
        /// </summary>
        public string MobilePhone
        {
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string TelePhone
        {
            get { if (GetValue("TelePhone") != null && GetValue("TelePhone") != "") return GetValue("TelePhone"); else return null; }
            set { SetValue("TelePhone", value); }
        }

        public string EMail
        {
            get { if (GetValue("EMail") != null && GetValue("EMail") != "") return GetValue("EMail"); else return null; }
            set { SetValue("EMail", value); }
        }

        public string MemberMemo
        {
            get { if (GetValue("MemberMemo") != null && GetValue("MemberMemo") != "") return GetValue("MemberMemo"); else return null; }
            set { SetValue("MemberMemo", value); }
        }

        public string ResAddress
        {
            get { if (GetValue("ResAddress") != null && GetValue("ResAddress") != "") return GetValue("ResAddress"); else return null; }
            set { SetValue("ResAddress", value); }
        }

        public string ComAddress
        {
            get { if (GetValue("ComAddress") != null && GetValue("ComAddress") != "") return GetValue("ComAddress"); else return null; }
            set { SetValue("ComAddress", value); }
        }

        public string Interests
        {
            get { if (GetValue("Interests") != null && GetValue("Interests") != "") return GetValue("Interests"); else return null; }
            set { SetValue("Interests", value); }
        }

        /// <summary>
        /// WillSign is kept as text, unlike the int IsCust below, so "0" and "" stay distinct: "0"
        /// is returned as "0", while "" comes back as null.
        /// </summary>
        public string WillSign
        {
            get { if (GetValue("WillSign") != null && GetValue("WillSign") != "") return GetValue("WillSign"); else return null; }
            set { SetValue("WillSign", value); }
        }

        public string Relations
        {
            get { if (GetValue("Relations") != null && GetValue("Relations") != "") return GetValue("Relations"); else return null; }
            set { SetValue("Relations", value); }
        }

        /// <summary>
        /// MemberLevel is text rather than a number, so this property offers no numeric ordering of
        /// levels.
        /// </summary>
        public string MemberLevel
        {
            get { if (GetValue("MemberLevel") != null && GetValue("MemberLevel") != "") return GetValue("MemberLevel"); else return null; }
            set { SetValue("MemberLevel", value); }
        }

        /// <summary>
        /// IsCust reads 0 both when unset and when set to 0; the getter cannot tell the two apart.
        /// </summary>
        public int IsCust
        {
            get { if (GetValue("IsCust") != null && GetValue("IsCust") != "") return Convert.ToInt32(GetValue("IsCust")); else return 0; }
            set { SetValue("IsCust", value.ToString()); }
        }

        /// <summary>
        /// ValidDate is returned as stored text, so any date comparison must parse it first.
        /// </summary>
        public string ValidDate
        {
            get { if (GetValue("ValidDate") != null && GetValue("ValidDate") != "") return GetValue("ValidDate"); else return null; }
            set { SetValue("ValidDate", value); }
        }

        public string AppMemberSign
        {
            get { if (GetValue("AppMemberSign") != null && GetValue("AppMemberSign") != "") return GetValue("AppMemberSign"); else return null; }
            set { SetValue("AppMemberSign", value); }
        }

        public string ConMemberSign
        {
            get { if (GetValue("ConMemberSign") != null && GetValue("ConMemberSign") != "") return GetValue("ConMemberSign"); else return null; }
            set { SetValue("ConMemberSign", value); }
        }

        public string JoinChannel
        {
            get { if (GetValue("JoinChannel") != null && GetValue("JoinChannel") != "") return GetValue("JoinChannel"); else return null; }
            set { SetValue("JoinChannel", value); }
        }

        public long MerchID
        {
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public string CardSign
        {
            get { if (GetValue("CardSign") != null && GetValue("CardSign") != "") return GetValue("CardSign"); else return null; }
            set { SetValue("CardSign", value); }
        }

        /// <summary>
        /// CardPwd is stored and returned as the given text; this class applies no transformation
        /// to it.
        /// </summary>
        public string CardPwd
        {
            get { if (GetValue("CardPwd") != null && GetValue("CardPwd") != "") return GetValue("CardPwd"); else return null; }
            set { SetValue("CardPwd", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// OldMemberID reads 0 when absent, the same value returned when it was explicitly set to
        /// 0.
        /// </summary>
        public long OldMemberID
        {
            get { if (GetValue("OldMemberID") != null && GetValue("OldMemberID") != "") return Convert.ToInt64(GetValue("OldMemberID")); else return 0; }
            set { SetValue("OldMemberID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Setting SQLEx to null passes null to SetValue; setting it to "" also reads back as
            // null.
            set { SetValue("SQLEx", value); }
        }
    }
}
