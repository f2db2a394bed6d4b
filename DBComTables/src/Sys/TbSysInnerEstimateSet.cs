/*
 * Holds one record whose InnEstID is read as a 64-bit number and whose other properties are text,
 * all kept in the inherited string key/value store. Reads go through GetValue and turn null or
 * empty text into 0 or null, and writes go through SetValue under the same keys.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysInnerEstimateSet : ExtensibleObjectBase
    {
        public TbSysInnerEstimateSet()
        {
        }

        /// <summary>
        /// Restores field values from serialized data by passing both arguments to the inherited
        /// Deserialize.
        /// </summary>
        public TbSysInnerEstimateSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InnEstID
        {
            get { if (GetValue("InnEstID") != null && GetValue("InnEstID") != "") return Convert.ToInt64(GetValue("InnEstID")); else return 0; }
            set { SetValue("InnEstID", value.ToString()); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string StanName
        {
            get { if (GetValue("StanName") != null && GetValue("StanName") != "") return GetValue("StanName"); else return null; }
            set { SetValue("StanName", value); }
        }

        /// <summary>
        /// Estimate is text, not a number, so no Convert call runs and any content, numeric or not,
        /// reads back unchanged.
        /// </summary>
        public string Estimate
        {
            get { if (GetValue("Estimate") != null && GetValue("Estimate") != "") return GetValue("Estimate"); else return null; }
            set { SetValue("Estimate", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// As with every text property here, an empty value written to SQLEx reads back as null.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
