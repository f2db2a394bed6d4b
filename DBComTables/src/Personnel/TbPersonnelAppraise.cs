/*
 * Exposes one Appraise record, held as keyed strings in the inherited ExtensibleObjectBase store,
 * as typed properties: an id, name, description and type as text, a CommID integer and an SQLEx
 * text. Getters read through GetValue, folding null or empty into null or 0, and setters write
 * through SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelAppraise : ExtensibleObjectBase
    {
        public TbPersonnelAppraise()
        {
        }

        public TbPersonnelAppraise(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string AppraiseID
        {
            // AppraiseID is text and never parsed, so an empty id reads as null, not 0, and
            // leading zeros such as "007" are kept.
            get { if (GetValue("AppraiseID") != null && GetValue("AppraiseID") != "") return GetValue("AppraiseID"); else return null; }
            set { SetValue("AppraiseID", value); }
        }

        public string AppraiseName
        {
            get { if (GetValue("AppraiseName") != null && GetValue("AppraiseName") != "") return GetValue("AppraiseName"); else return null; }
            set { SetValue("AppraiseName", value); }
        }

        public string AppraiseDescribe
        {
            get { if (GetValue("AppraiseDescribe") != null && GetValue("AppraiseDescribe") != "") return GetValue("AppraiseDescribe"); else return null; }
            set { SetValue("AppraiseDescribe", value); }
        }

        public int CommID
        {
            // CommID is the only number: 0 is written as "0" and reads back as 0, exactly like a
            // missing or empty value, so the two cannot be told apart on read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string AppraiseType
        {
            get { if (GetValue("AppraiseType") != null && GetValue("AppraiseType") != "") return GetValue("AppraiseType"); else return null; }
            set { SetValue("AppraiseType", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
