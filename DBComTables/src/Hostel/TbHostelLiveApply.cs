/*
 * Holds one application header row with the same properties as TbHostelExitApply, as named string
 * values in the inherited store. Properties parse numbers on read and write them back with
 * ToString, and empty or missing values read as 0 or null; SQLEx is filter text for
 * RDAHostelLiveApply.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelLiveApply : ExtensibleObjectBase
    {
        public TbHostelLiveApply()
        {
        }

        public TbHostelLiveApply(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Key checked by the data-access filter; a value of 0 means no key condition is added.
        /// </summary>
        public long ApplyID
        {
            get { if (GetValue("ApplyID") != null && GetValue("ApplyID") != "") return Convert.ToInt64(GetValue("ApplyID")); else return 0; }
            set { SetValue("ApplyID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// ApplySign and ApplyUserCode are plain text with no length check here; an empty value
        /// reads back as null.
        /// </summary>
        public string ApplySign
        {
            get { if (GetValue("ApplySign") != null && GetValue("ApplySign") != "") return GetValue("ApplySign"); else return null; }
            set { SetValue("ApplySign", value); }
        }

        public string ApplyUserCode
        {
            get { if (GetValue("ApplyUserCode") != null && GetValue("ApplyUserCode") != "") return GetValue("ApplyUserCode"); else return null; }
            set { SetValue("ApplyUserCode", value); }
        }

        public string ApplyDate
        {
            get { if (GetValue("ApplyDate") != null && GetValue("ApplyDate") != "") return GetValue("ApplyDate"); else return null; }
            set { SetValue("ApplyDate", value); }
        }

        /// <summary>
        /// Read with Convert.ToInt32; missing or empty gives 0, the same as a stored "0".
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
