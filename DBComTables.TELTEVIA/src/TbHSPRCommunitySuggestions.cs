/*
 * Holds one suggestion from a customer. It records the sender (CustID, CustName, RoomID, RoomSign,
 * LinkPhone), the suggestion's type, title, content, images and IssueDate, the reply fields
 * ReplyStats, ReplyDate, ReplyContent and ReplyPeople, the customer's evaluation with its date,
 * and the IsDelete flag. Every value sits as a string under its own key in the inherited store.
 * Only CommID, CustID, RoomID and IsDelete are parsed to numbers. All others, dates included, are
 * returned as stored text, or null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunitySuggestions : ExtensibleObjectBase
    {
        public TbHSPRCommunitySuggestions()
        {
        }

        /// <summary>
        /// Serialization constructor that passes info and context to the inherited Deserialize.
        /// </summary>
        public TbHSPRCommunitySuggestions(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SuggestionsID
        {
            // SuggestionsID is text, so reading it raises no conversion errors.
            get { if (GetValue("SuggestionsID") != null && GetValue("SuggestionsID") != "") return GetValue("SuggestionsID"); else return null; }
            set { SetValue("SuggestionsID", value); }
        }

        public long CommID
        {
            // CommID, CustID and RoomID all read as long. They give 0 when unset and throw
            // FormatException for non-numeric text.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string CustName
        {
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string RoomSign
        {
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public string SuggestionsType
        {
            get { if (GetValue("SuggestionsType") != null && GetValue("SuggestionsType") != "") return GetValue("SuggestionsType"); else return null; }
            set { SetValue("SuggestionsType", value); }
        }

        /// <summary>
        /// SuggestionsTitle and SuggestionsContent read as null when set to "", so an empty title
        /// and no title look the same.
        /// </summary>
        public string SuggestionsTitle
        {
            get { if (GetValue("SuggestionsTitle") != null && GetValue("SuggestionsTitle") != "") return GetValue("SuggestionsTitle"); else return null; }
            set { SetValue("SuggestionsTitle", value); }
        }

        public string SuggestionsContent
        {
            get { if (GetValue("SuggestionsContent") != null && GetValue("SuggestionsContent") != "") return GetValue("SuggestionsContent"); else return null; }
            set { SetValue("SuggestionsContent", value); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string LinkPhone
        {
            get { if (GetValue("LinkPhone") != null && GetValue("LinkPhone") != "") return GetValue("LinkPhone"); else return null; }
            set { SetValue("LinkPhone", value); }
        }

        public string SuggestionsImages
        {
            // SuggestionsImages is returned whole, and nothing here splits or checks it.
            get { if (GetValue("SuggestionsImages") != null && GetValue("SuggestionsImages") != "") return GetValue("SuggestionsImages"); else return null; }
            set { SetValue("SuggestionsImages", value); }
        }

        public string ReplyStats
        {
            // ReplyStats is text rather than a number, so its values have to be compared as
            // strings.
            get { if (GetValue("ReplyStats") != null && GetValue("ReplyStats") != "") return GetValue("ReplyStats"); else return null; }
            set { SetValue("ReplyStats", value); }
        }

        public string ReplyDate
        {
            // ReplyDate, like IssueDate and EvaluationDate, is a plain string with no date parsing
            // or check.
            get { if (GetValue("ReplyDate") != null && GetValue("ReplyDate") != "") return GetValue("ReplyDate"); else return null; }
            set { SetValue("ReplyDate", value); }
        }

        public string ReplyContent
        {
            get { if (GetValue("ReplyContent") != null && GetValue("ReplyContent") != "") return GetValue("ReplyContent"); else return null; }
            set { SetValue("ReplyContent", value); }
        }

        public string CustEvaluation
        {
            // CustEvaluation lives under its own key, separate from ReplyContent, so setting one
            // leaves the other as it was.
            get { if (GetValue("CustEvaluation") != null && GetValue("CustEvaluation") != "") return GetValue("CustEvaluation"); else return null; }
            set { SetValue("CustEvaluation", value); }
        }

        public string EvaluationDate
        {
            get { if (GetValue("EvaluationDate") != null && GetValue("EvaluationDate") != "") return GetValue("EvaluationDate"); else return null; }
            set { SetValue("EvaluationDate", value); }
        }

        public int IsDelete
        {
            // IsDelete reads 0 when unset or empty.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string ReplyPeople
        {
            // ReplyPeople is free text, returned as null when empty.
            get { if (GetValue("ReplyPeople") != null && GetValue("ReplyPeople") != "") return GetValue("ReplyPeople"); else return null; }
            set { SetValue("ReplyPeople", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
