/*
 * Holds one statistics row as text values in ExtensibleObjectBase, with each property mapped to
 * the key of its own name through GetValue and SetValue. IID is an int parsed with
 * Convert.ToInt32. CommID, the year and month, the user and department codes and the thirty-one
 * properties a1 to a31 are strings. An empty stored value reads as null, and a missing IID reads
 * as 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCheckOnStatistics : ExtensibleObjectBase
    {
        public TbPersonnelCheckOnStatistics()
        {
        }

        /// <summary>
        /// The base Deserialize restores the stored keys directly, so a1 to a31 come back as
        /// serialized without passing through the setters.
        /// </summary>
        public TbPersonnelCheckOnStatistics(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int IID
        {
            // IID here is an int, not a long as in TbPersonnelCheckOnCalStat. A stored value above
            // 2147483647 makes Convert.ToInt32 throw OverflowException. Setting 7 stores "7".
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt32(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// CommID is text, so no numeric conversion is applied when it is read or written.
        /// </summary>
        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        public string StatisticsYear
        {
            get { if (GetValue("StatisticsYear") != null && GetValue("StatisticsYear") != "") return GetValue("StatisticsYear"); else return null; }
            set { SetValue("StatisticsYear", value); }
        }

        public string StatisticsMonth
        {
            get { if (GetValue("StatisticsMonth") != null && GetValue("StatisticsMonth") != "") return GetValue("StatisticsMonth"); else return null; }
            set { SetValue("StatisticsMonth", value); }
        }

        /// <summary>
        /// StatisticsUserCode and UserCode are separate keys. Setting one never changes the other.
        /// </summary>
        public string StatisticsUserCode
        {
            get { if (GetValue("StatisticsUserCode") != null && GetValue("StatisticsUserCode") != "") return GetValue("StatisticsUserCode"); else return null; }
            set { SetValue("StatisticsUserCode", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// a1 to a31 are thirty-one independent text properties under the keys "a1" to "a31". Each
        /// stores whatever string is set and returns it unchanged.
        /// </summary>
        public string a1
        {
            get { if (GetValue("a1") != null && GetValue("a1") != "") return GetValue("a1"); else return null; }
            set { SetValue("a1", value); }
        }

        /// <summary>
        /// Each key is the literal lower-case "a" followed by the index, for example "a2". Code
        /// that builds these keys from an index must produce that exact text to reach the values.
        /// </summary>
        public string a2
        {
            get { if (GetValue("a2") != null && GetValue("a2") != "") return GetValue("a2"); else return null; }
            set { SetValue("a2", value); }
        }

        public string a3
        {
            get { if (GetValue("a3") != null && GetValue("a3") != "") return GetValue("a3"); else return null; }
            set { SetValue("a3", value); }
        }

        public string a4
        {
            get { if (GetValue("a4") != null && GetValue("a4") != "") return GetValue("a4"); else return null; }
            set { SetValue("a4", value); }
        }

        public string a5
        {
            get { if (GetValue("a5") != null && GetValue("a5") != "") return GetValue("a5"); else return null; }
            set { SetValue("a5", value); }
        }

        public string a6
        {
            get { if (GetValue("a6") != null && GetValue("a6") != "") return GetValue("a6"); else return null; }
            set { SetValue("a6", value); }
        }

        public string a7
        {
            get { if (GetValue("a7") != null && GetValue("a7") != "") return GetValue("a7"); else return null; }
            set { SetValue("a7", value); }
        }

        public string a8
        {
            get { if (GetValue("a8") != null && GetValue("a8") != "") return GetValue("a8"); else return null; }
            set { SetValue("a8", value); }
        }

        /// <summary>
        /// As with the other a properties, setting "" and reading back gives null. Any non-empty
        /// text, even " ", comes back unchanged.
        /// </summary>
        public string a9
        {
            get { if (GetValue("a9") != null && GetValue("a9") != "") return GetValue("a9"); else return null; }
            set { SetValue("a9", value); }
        }

        public string a10
        {
            get { if (GetValue("a10") != null && GetValue("a10") != "") return GetValue("a10"); else return null; }
            set { SetValue("a10", value); }
        }

        public string a11
        {
            get { if (GetValue("a11") != null && GetValue("a11") != "") return GetValue("a11"); else return null; }
            set { SetValue("a11", value); }
        }

        public string a12
        {
            get { if (GetValue("a12") != null && GetValue("a12") != "") return GetValue("a12"); else return null; }
            set { SetValue("a12", value); }
        }

        public string a13
        {
            get { if (GetValue("a13") != null && GetValue("a13") != "") return GetValue("a13"); else return null; }
            set { SetValue("a13", value); }
        }

        /// <summary>
        /// The getter reads the "a14" key up to three times per access. It assumes the stored value
        /// does not change between those reads.
        /// </summary>
        public string a14
        {
            get { if (GetValue("a14") != null && GetValue("a14") != "") return GetValue("a14"); else return null; }
            set { SetValue("a14", value); }
        }

        public string a15
        {
            get { if (GetValue("a15") != null && GetValue("a15") != "") return GetValue("a15"); else return null; }
            set { SetValue("a15", value); }
        }

        public string a16
        {
            get { if (GetValue("a16") != null && GetValue("a16") != "") return GetValue("a16"); else return null; }
            set { SetValue("a16", value); }
        }

        public string a17
        {
            get { if (GetValue("a17") != null && GetValue("a17") != "") return GetValue("a17"); else return null; }
            set { SetValue("a17", value); }
        }

        public string a18
        {
            get { if (GetValue("a18") != null && GetValue("a18") != "") return GetValue("a18"); else return null; }
            set { SetValue("a18", value); }
        }

        public string a19
        {
            get { if (GetValue("a19") != null && GetValue("a19") != "") return GetValue("a19"); else return null; }
            set { SetValue("a19", value); }
        }

        /// <summary>
        /// The a properties are not linked. Filling a20 neither requires nor affects a19 or a21.
        /// </summary>
        public string a20
        {
            get { if (GetValue("a20") != null && GetValue("a20") != "") return GetValue("a20"); else return null; }
            set { SetValue("a20", value); }
        }

        public string a21
        {
            get { if (GetValue("a21") != null && GetValue("a21") != "") return GetValue("a21"); else return null; }
            set { SetValue("a21", value); }
        }

        public string a22
        {
            get { if (GetValue("a22") != null && GetValue("a22") != "") return GetValue("a22"); else return null; }
            set { SetValue("a22", value); }
        }

        public string a23
        {
            get { if (GetValue("a23") != null && GetValue("a23") != "") return GetValue("a23"); else return null; }
            set { SetValue("a23", value); }
        }

        public string a24
        {
            get { if (GetValue("a24") != null && GetValue("a24") != "") return GetValue("a24"); else return null; }
            set { SetValue("a24", value); }
        }

        public string a25
        {
            get { if (GetValue("a25") != null && GetValue("a25") != "") return GetValue("a25"); else return null; }
            set { SetValue("a25", value); }
        }

        public string a26
        {
            get { if (GetValue("a26") != null && GetValue("a26") != "") return GetValue("a26"); else return null; }
            set { SetValue("a26", value); }
        }

        public string a27
        {
            get { if (GetValue("a27") != null && GetValue("a27") != "") return GetValue("a27"); else return null; }
            set { SetValue("a27", value); }
        }

        public string a28
        {
            get { if (GetValue("a28") != null && GetValue("a28") != "") return GetValue("a28"); else return null; }
            set { SetValue("a28", value); }
        }

        public string a29
        {
            get { if (GetValue("a29") != null && GetValue("a29") != "") return GetValue("a29"); else return null; }
            set { SetValue("a29", value); }
        }

        public string a30
        {
            get { if (GetValue("a30") != null && GetValue("a30") != "") return GetValue("a30"); else return null; }
            set { SetValue("a30", value); }
        }

        /// <summary>
        /// a31 is the last of these properties. There is no a32, so a value meant for a
        /// thirty-second slot has no place in this class.
        /// </summary>
        public string a31
        {
            get { if (GetValue("a31") != null && GetValue("a31") != "") return GetValue("a31"); else return null; }
            set { SetValue("a31", value); }
        }
    }
}
