/*
 * Typed properties over the inherited GetValue/SetValue store, one per key of the same name. IID
 * is read with Convert.ToInt64, and OperType, IsDelete and SNum with Convert.ToInt32, each giving
 * 0 for null or empty text. Title, Content, OperTime and SType read null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysOperatorHelp : ExtensibleObjectBase
    {
        public TbSysOperatorHelp()
        {
        }

        public TbSysOperatorHelp(SerializationInfo info, StreamingContext context)
        {
            // The serialization data goes to the inherited Deserialize.
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int OperType
        {
            get { if (GetValue("OperType") != null && GetValue("OperType") != "") return Convert.ToInt32(GetValue("OperType")); else return 0; }
            set { SetValue("OperType", value.ToString()); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        /// <summary>
        /// OperTime is returned as the stored text, without date parsing.
        /// </summary>
        public string OperTime
        {
            get { if (GetValue("OperTime") != null && GetValue("OperTime") != "") return GetValue("OperTime"); else return null; }
            set { SetValue("OperTime", value); }
        }

        /// <summary>
        /// IsDelete is a plain int, not a bool. Any value that is set is kept, and an unset one
        /// reads 0, the same as an explicit 0.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int SNum
        {
            get { if (GetValue("SNum") != null && GetValue("SNum") != "") return Convert.ToInt32(GetValue("SNum")); else return 0; }
            set { SetValue("SNum", value.ToString()); }
        }

        /// <summary>
        /// SType is text while SNum is an int, so "01" survives in SType but would read back as 1
        /// if stored under SNum.
        /// </summary>
        public string SType
        {
            get { if (GetValue("SType") != null && GetValue("SType") != "") return GetValue("SType"); else return null; }
            set { SetValue("SType", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
