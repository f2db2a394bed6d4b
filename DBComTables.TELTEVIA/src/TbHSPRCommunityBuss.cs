/*
 * Describes one business entry for a community. It holds the CommBussID and BussID keys, the
 * names, and the type as both BussTypeName text and BussType number. It also holds the index
 * numbers BussIndex and CorpBussIndex, StartDate and EndDate, a Memo, the IntroComm fields and the
 * IsDelete flag. Each property is a thin typed view over a string kept under its own key by the
 * inherited GetValue and SetValue. Numeric reads give 0 for missing or empty text, and text reads
 * give null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunityBuss : ExtensibleObjectBase
    {
        public TbHSPRCommunityBuss()
        {
        }

        /// <summary>
        /// Serialization constructor that leaves restoring the stored values to the inherited
        /// Deserialize.
        /// </summary>
        public TbHSPRCommunityBuss(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string CommBussID
        {
            // CommBussID stays text, while CommID and BussID are parsed as long.
            get { if (GetValue("CommBussID") != null && GetValue("CommBussID") != "") return GetValue("CommBussID"); else return null; }
            set { SetValue("CommBussID", value); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string BussName
        {
            get { if (GetValue("BussName") != null && GetValue("BussName") != "") return GetValue("BussName"); else return null; }
            set { SetValue("BussName", value); }
        }

        public long BussID
        {
            get { if (GetValue("BussID") != null && GetValue("BussID") != "") return Convert.ToInt64(GetValue("BussID")); else return 0; }
            set { SetValue("BussID", value.ToString()); }
        }

        public string BussTypeName
        {
            get { if (GetValue("BussTypeName") != null && GetValue("BussTypeName") != "") return GetValue("BussTypeName"); else return null; }
            set { SetValue("BussTypeName", value); }
        }

        public int BussIndex
        {
            // BussIndex is an int read with Convert.ToInt32, so an unset index and an explicit 0
            // read the same.
            get { if (GetValue("BussIndex") != null && GetValue("BussIndex") != "") return Convert.ToInt32(GetValue("BussIndex")); else return 0; }
            set { SetValue("BussIndex", value.ToString()); }
        }

        /// <summary>
        /// StartDate and EndDate are plain strings. Nothing here checks that either is a date or
        /// that EndDate follows StartDate.
        /// </summary>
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

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// BussType holds a number while BussTypeName holds text. They are stored under separate
        /// keys, and nothing here keeps them in step.
        /// </summary>
        public int BussType
        {
            get { if (GetValue("BussType") != null && GetValue("BussType") != "") return Convert.ToInt32(GetValue("BussType")); else return 0; }
            set { SetValue("BussType", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// CorpBussIndex is separate from BussIndex, and setting one leaves the other untouched.
        /// </summary>
        public int CorpBussIndex
        {
            get { if (GetValue("CorpBussIndex") != null && GetValue("CorpBussIndex") != "") return Convert.ToInt32(GetValue("CorpBussIndex")); else return 0; }
            set { SetValue("CorpBussIndex", value.ToString()); }
        }

        public string IntroCommSynchCode
        {
            // Setting null or "" both make this getter return null.
            get { if (GetValue("IntroCommSynchCode") != null && GetValue("IntroCommSynchCode") != "") return GetValue("IntroCommSynchCode"); else return null; }
            set { SetValue("IntroCommSynchCode", value); }
        }

        public string IntroCommName
        {
            get { if (GetValue("IntroCommName") != null && GetValue("IntroCommName") != "") return GetValue("IntroCommName"); else return null; }
            set { SetValue("IntroCommName", value); }
        }

        public string OtherIntroName
        {
            get { if (GetValue("OtherIntroName") != null && GetValue("OtherIntroName") != "") return GetValue("OtherIntroName"); else return null; }
            set { SetValue("OtherIntroName", value); }
        }
    }
}
