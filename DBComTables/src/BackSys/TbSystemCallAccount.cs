/*
 * Maps call-account fields onto typed properties backed by the inherited string store, with one
 * key per property name. IID and ServerIPID parse as long and CorpID as int, and each reads 0 when
 * the stored text is null or empty. Callee and SQLEx return null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemCallAccount : ExtensibleObjectBase
    {
        public TbSystemCallAccount()
        {
        }

        public TbSystemCallAccount(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string Callee
        {
            get { if (GetValue("Callee") != null && GetValue("Callee") != "") return GetValue("Callee"); else return null; }
            set { SetValue("Callee", value); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        /// <summary>
        /// Because ServerIPID is a long, it accepts stored values up to Int64.MaxValue; text past
        /// that throws OverflowException from Convert.ToInt64 rather than reading 0.
        /// </summary>
        public long ServerIPID
        {
            get { if (GetValue("ServerIPID") != null && GetValue("ServerIPID") != "") return Convert.ToInt64(GetValue("ServerIPID")); else return 0; }
            set { SetValue("ServerIPID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
