/*
 * Maps one record of the inherited key-value store to typed properties. The record holds a header
 * (SurveyID, CommID, SurveyHeading, IssueDate, IsShow, SurveyTypeID) plus ten numbered pairs of a
 * text SurveyItemN and an int SurveyResultN. Each property reads and writes the string under a key
 * spelled like the property, so the number in a name is also part of its key. Numeric reads parse
 * the stored text each time, and absent or empty values come back as 0 or null. Pairs are
 * independent: setting an item does not touch its result, and the reverse holds too.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRSurvey : ExtensibleObjectBase
    {
        public TbHSPRSurvey()
        {
        }

        /// <summary>
        /// Matches the constructor signature .NET formatters call for ISerializable types. It only
        /// hands info and context to the inherited Deserialize.
        /// </summary>
        public TbHSPRSurvey(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Parsed as a 64-bit value. "12345678901" reads correctly here, but it would overflow an
        /// int property such as CommID.
        /// </summary>
        public long SurveyID
        {
            // GetValue may be called up to three times per read; the value returned is whatever
            // the last call yields.
            get { if (GetValue("SurveyID") != null && GetValue("SurveyID") != "") return Convert.ToInt64(GetValue("SurveyID")); else return 0; }
            set { SetValue("SurveyID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SurveyHeading
        {
            get { if (GetValue("SurveyHeading") != null && GetValue("SurveyHeading") != "") return GetValue("SurveyHeading"); else return null; }
            set { SetValue("SurveyHeading", value); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        /// <summary>
        /// SurveyItem1 and SurveyResult1 form a pair only through the shared digit in their names;
        /// the code keeps no link between them.
        /// </summary>
        public string SurveyItem1
        {
            get { if (GetValue("SurveyItem1") != null && GetValue("SurveyItem1") != "") return GetValue("SurveyItem1"); else return null; }
            set { SetValue("SurveyItem1", value); }
        }

        /// <summary>
        /// The result is stored as whole-number text, so a count such as 15 is stored as "15". A
        /// stored "15.5" throws FormatException on read.
        /// </summary>
        public int SurveyResult1
        {
            // An unanswered result with no stored value reads as 0, the same as a stored result of
            // 0.
            get { if (GetValue("SurveyResult1") != null && GetValue("SurveyResult1") != "") return Convert.ToInt32(GetValue("SurveyResult1")); else return 0; }
            set { SetValue("SurveyResult1", value.ToString()); }
        }

        public string SurveyItem2
        {
            get { if (GetValue("SurveyItem2") != null && GetValue("SurveyItem2") != "") return GetValue("SurveyItem2"); else return null; }
            set { SetValue("SurveyItem2", value); }
        }

        public int SurveyResult2
        {
            get { if (GetValue("SurveyResult2") != null && GetValue("SurveyResult2") != "") return Convert.ToInt32(GetValue("SurveyResult2")); else return 0; }
            set { SetValue("SurveyResult2", value.ToString()); }
        }

        public string SurveyItem3
        {
            get { if (GetValue("SurveyItem3") != null && GetValue("SurveyItem3") != "") return GetValue("SurveyItem3"); else return null; }
            set { SetValue("SurveyItem3", value); }
        }

        public int SurveyResult3
        {
            get { if (GetValue("SurveyResult3") != null && GetValue("SurveyResult3") != "") return Convert.ToInt32(GetValue("SurveyResult3")); else return 0; }
            set { SetValue("SurveyResult3", value.ToString()); }
        }

        public string SurveyItem4
        {
            get { if (GetValue("SurveyItem4") != null && GetValue("SurveyItem4") != "") return GetValue("SurveyItem4"); else return null; }
            set { SetValue("SurveyItem4", value); }
        }

        public int SurveyResult4
        {
            get { if (GetValue("SurveyResult4") != null && GetValue("SurveyResult4") != "") return Convert.ToInt32(GetValue("SurveyResult4")); else return 0; }
            set { SetValue("SurveyResult4", value.ToString()); }
        }

        public string SurveyItem5
        {
            get { if (GetValue("SurveyItem5") != null && GetValue("SurveyItem5") != "") return GetValue("SurveyItem5"); else return null; }
            set { SetValue("SurveyItem5", value); }
        }

        public int SurveyResult5
        {
            get { if (GetValue("SurveyResult5") != null && GetValue("SurveyResult5") != "") return Convert.ToInt32(GetValue("SurveyResult5")); else return 0; }
            set { SetValue("SurveyResult5", value.ToString()); }
        }

        /// <summary>
        /// Any int is accepted and round-trips unchanged. A missing value reads as 0, so a fresh
        /// record with nothing stored shows as 0.
        /// </summary>
        public int IsShow
        {
            get { if (GetValue("IsShow") != null && GetValue("IsShow") != "") return Convert.ToInt32(GetValue("IsShow")); else return 0; }
            set { SetValue("IsShow", value.ToString()); }
        }

        /// <summary>
        /// A long, so it takes IDs beyond int range; non-numeric stored text throws FormatException
        /// on read.
        /// </summary>
        public long SurveyTypeID
        {
            get { if (GetValue("SurveyTypeID") != null && GetValue("SurveyTypeID") != "") return Convert.ToInt64(GetValue("SurveyTypeID")); else return 0; }
            set { SetValue("SurveyTypeID", value.ToString()); }
        }

        /// <summary>
        /// Pairs 6 to 10 are declared after IsShow and SurveyTypeID. Declaration order has no
        /// effect, because each property reaches its value only through its own key string.
        /// </summary>
        public string SurveyItem6
        {
            get { if (GetValue("SurveyItem6") != null && GetValue("SurveyItem6") != "") return GetValue("SurveyItem6"); else return null; }
            set { SetValue("SurveyItem6", value); }
        }

        public int SurveyResult6
        {
            get { if (GetValue("SurveyResult6") != null && GetValue("SurveyResult6") != "") return Convert.ToInt32(GetValue("SurveyResult6")); else return 0; }
            set { SetValue("SurveyResult6", value.ToString()); }
        }

        public string SurveyItem7
        {
            get { if (GetValue("SurveyItem7") != null && GetValue("SurveyItem7") != "") return GetValue("SurveyItem7"); else return null; }
            set { SetValue("SurveyItem7", value); }
        }

        public int SurveyResult7
        {
            get { if (GetValue("SurveyResult7") != null && GetValue("SurveyResult7") != "") return Convert.ToInt32(GetValue("SurveyResult7")); else return 0; }
            set { SetValue("SurveyResult7", value.ToString()); }
        }

        public string SurveyItem8
        {
            get { if (GetValue("SurveyItem8") != null && GetValue("SurveyItem8") != "") return GetValue("SurveyItem8"); else return null; }
            set { SetValue("SurveyItem8", value); }
        }

        public int SurveyResult8
        {
            get { if (GetValue("SurveyResult8") != null && GetValue("SurveyResult8") != "") return Convert.ToInt32(GetValue("SurveyResult8")); else return 0; }
            set { SetValue("SurveyResult8", value.ToString()); }
        }

        public string SurveyItem9
        {
            get { if (GetValue("SurveyItem9") != null && GetValue("SurveyItem9") != "") return GetValue("SurveyItem9"); else return null; }
            set { SetValue("SurveyItem9", value); }
        }

        public int SurveyResult9
        {
            get { if (GetValue("SurveyResult9") != null && GetValue("SurveyResult9") != "") return Convert.ToInt32(GetValue("SurveyResult9")); else return 0; }
            set { SetValue("SurveyResult9", value.ToString()); }
        }

        public string SurveyItem10
        {
            get { if (GetValue("SurveyItem10") != null && GetValue("SurveyItem10") != "") return GetValue("SurveyItem10"); else return null; }
            set { SetValue("SurveyItem10", value); }
        }

        /// <summary>
        /// This is the last numbered result; the class has no eleventh pair and no collection to
        /// iterate over the ten.
        /// </summary>
        public int SurveyResult10
        {
            get { if (GetValue("SurveyResult10") != null && GetValue("SurveyResult10") != "") return Convert.ToInt32(GetValue("SurveyResult10")); else return 0; }
            set { SetValue("SurveyResult10", value.ToString()); }
        }

        /// <summary>
        /// Plain pass-through text, where "" reads back as null like the other strings here.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
