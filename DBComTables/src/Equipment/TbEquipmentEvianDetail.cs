/*
 * Holds one record as named text values in the ExtensibleObjectBase store and exposes them as
 * typed properties, each reading and writing the key that matches its own property name. A read
 * converts the stored text: a missing or empty value gives 0 for number properties and null for
 * string properties, and any other text goes to Convert, so text that is not a number throws
 * rather than falling back to 0. A write stores a number as value.ToString() and a string as
 * given. The fields are a base group of date, user, content and memo strings with numbered copies
 * 1 to 4, plus two int codes, the IDs and a SQLEx string.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    /// <summary>
    /// [Serializable] lets the runtime serialize the type; the constructor taking SerializationInfo
    /// passes that data back to the base class.
    /// </summary>
    [Serializable]
    public class TbEquipmentEvianDetail : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets no values itself, so until a key is set or loaded, a read falls back to 0 or null
        /// whenever the base store has nothing under that key.
        /// </summary>
        public TbEquipmentEvianDetail()
        {
        }

        /// <summary>
        /// Rebuilds the object from serialized data by handing info and context straight to the
        /// base Deserialize; no property is set here, so every value comes back under whatever keys
        /// that data holds.
        /// </summary>
        public TbEquipmentEvianDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Stored text "42" reads back as 42, while a missing or empty value reads 0, so an unset
        /// ID and an ID of 0 cannot be told apart. GetValue is called up to three times for each
        /// read.
        /// </summary>
        public long EvianID
        {
            get { if (GetValue("EvianID") != null && GetValue("EvianID") != "") return Convert.ToInt64(GetValue("EvianID")); else return 0; }
            set { SetValue("EvianID", value.ToString()); }
        }

        /// <summary>
        /// TbEquipmentEvianDetailAdjunct has a property of the same name, key and long type, read
        /// and written the same way.
        /// </summary>
        public long EvianDetailID
        {
            get { if (GetValue("EvianDetailID") != null && GetValue("EvianDetailID") != "") return Convert.ToInt64(GetValue("EvianDetailID")); else return 0; }
            set { SetValue("EvianDetailID", value.ToString()); }
        }

        /// <summary>
        /// Read with Convert.ToInt32, not ToInt64 like the other IDs, so stored text outside the
        /// Int32 range, such as "3000000000", throws OverflowException instead of returning 0.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        /// <summary>
        /// String properties return the stored text unchanged, except that empty text comes back as
        /// null, so setting "" and setting null read back the same. The date is kept as plain text
        /// and is never parsed or checked here.
        /// </summary>
        public string ActualGenreDate
        {
            get { if (GetValue("ActualGenreDate") != null && GetValue("ActualGenreDate") != "") return GetValue("ActualGenreDate"); else return null; }
            set { SetValue("ActualGenreDate", value); }
        }

        public string ActualGenreUser
        {
            get { if (GetValue("ActualGenreUser") != null && GetValue("ActualGenreUser") != "") return GetValue("ActualGenreUser"); else return null; }
            set { SetValue("ActualGenreUser", value); }
        }

        public string ActualGenreContent
        {
            get { if (GetValue("ActualGenreContent") != null && GetValue("ActualGenreContent") != "") return GetValue("ActualGenreContent"); else return null; }
            set { SetValue("ActualGenreContent", value); }
        }

        public string ActualMemo
        {
            get { if (GetValue("ActualMemo") != null && GetValue("ActualMemo") != "") return GetValue("ActualMemo"); else return null; }
            set { SetValue("ActualMemo", value); }
        }

        /// <summary>
        /// Numbered copy of the group above, under keys ending in 1; suffixes 1 to 4 each have
        /// their own date, user, content and memo keys, with no link between them in this class.
        /// </summary>
        public string ActualGenreDate1
        {
            get { if (GetValue("ActualGenreDate1") != null && GetValue("ActualGenreDate1") != "") return GetValue("ActualGenreDate1"); else return null; }
            set { SetValue("ActualGenreDate1", value); }
        }

        public string ActualGenreUser1
        {
            get { if (GetValue("ActualGenreUser1") != null && GetValue("ActualGenreUser1") != "") return GetValue("ActualGenreUser1"); else return null; }
            set { SetValue("ActualGenreUser1", value); }
        }

        public string ActualGenreContent1
        {
            get { if (GetValue("ActualGenreContent1") != null && GetValue("ActualGenreContent1") != "") return GetValue("ActualGenreContent1"); else return null; }
            set { SetValue("ActualGenreContent1", value); }
        }

        public string ActualMemo1
        {
            get { if (GetValue("ActualMemo1") != null && GetValue("ActualMemo1") != "") return GetValue("ActualMemo1"); else return null; }
            set { SetValue("ActualMemo1", value); }
        }

        public string ActualGenreDate2
        {
            get { if (GetValue("ActualGenreDate2") != null && GetValue("ActualGenreDate2") != "") return GetValue("ActualGenreDate2"); else return null; }
            set { SetValue("ActualGenreDate2", value); }
        }

        public string ActualGenreUser2
        {
            get { if (GetValue("ActualGenreUser2") != null && GetValue("ActualGenreUser2") != "") return GetValue("ActualGenreUser2"); else return null; }
            set { SetValue("ActualGenreUser2", value); }
        }

        public string ActualGenreContent2
        {
            get { if (GetValue("ActualGenreContent2") != null && GetValue("ActualGenreContent2") != "") return GetValue("ActualGenreContent2"); else return null; }
            set { SetValue("ActualGenreContent2", value); }
        }

        public string ActualMemo2
        {
            get { if (GetValue("ActualMemo2") != null && GetValue("ActualMemo2") != "") return GetValue("ActualMemo2"); else return null; }
            set { SetValue("ActualMemo2", value); }
        }

        public string ActualGenreDate3
        {
            get { if (GetValue("ActualGenreDate3") != null && GetValue("ActualGenreDate3") != "") return GetValue("ActualGenreDate3"); else return null; }
            set { SetValue("ActualGenreDate3", value); }
        }

        public string ActualGenreUser3
        {
            get { if (GetValue("ActualGenreUser3") != null && GetValue("ActualGenreUser3") != "") return GetValue("ActualGenreUser3"); else return null; }
            set { SetValue("ActualGenreUser3", value); }
        }

        public string ActualGenreContent3
        {
            get { if (GetValue("ActualGenreContent3") != null && GetValue("ActualGenreContent3") != "") return GetValue("ActualGenreContent3"); else return null; }
            set { SetValue("ActualGenreContent3", value); }
        }

        public string ActualMemo3
        {
            get { if (GetValue("ActualMemo3") != null && GetValue("ActualMemo3") != "") return GetValue("ActualMemo3"); else return null; }
            set { SetValue("ActualMemo3", value); }
        }

        public string ActualGenreDate4
        {
            get { if (GetValue("ActualGenreDate4") != null && GetValue("ActualGenreDate4") != "") return GetValue("ActualGenreDate4"); else return null; }
            set { SetValue("ActualGenreDate4", value); }
        }

        public string ActualGenreUser4
        {
            get { if (GetValue("ActualGenreUser4") != null && GetValue("ActualGenreUser4") != "") return GetValue("ActualGenreUser4"); else return null; }
            set { SetValue("ActualGenreUser4", value); }
        }

        public string ActualGenreContent4
        {
            get { if (GetValue("ActualGenreContent4") != null && GetValue("ActualGenreContent4") != "") return GetValue("ActualGenreContent4"); else return null; }
            set { SetValue("ActualGenreContent4", value); }
        }

        public string ActualMemo4
        {
            get { if (GetValue("ActualMemo4") != null && GetValue("ActualMemo4") != "") return GetValue("ActualMemo4"); else return null; }
            set { SetValue("ActualMemo4", value); }
        }

        /// <summary>
        /// Parsed as an int with no range check, so any integer text is accepted; which codes are
        /// meaningful is not decided here.
        /// </summary>
        public int ActualEvianType
        {
            get { if (GetValue("ActualEvianType") != null && GetValue("ActualEvianType") != "") return Convert.ToInt32(GetValue("ActualEvianType")); else return 0; }
            // int.ToString() and Convert.ToInt32 both use the current culture, so a value written
            // here reads back as the same number, for example 3 is stored as "3" and returns 3.
            set { SetValue("ActualEvianType", value.ToString()); }
        }

        public int ActualTempStatus
        {
            get { if (GetValue("ActualTempStatus") != null && GetValue("ActualTempStatus") != "") return Convert.ToInt32(GetValue("ActualTempStatus")); else return 0; }
            set { SetValue("ActualTempStatus", value.ToString()); }
        }

        /// <summary>
        /// Handled like the other string properties; this class does nothing else with the text.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
