/*
 * Holds one record over ExtensibleObjectBase: an Int64 IID; integer CorpID and BackupFileSize; and
 * text fields for UserCode, BackupDBName, BackupDate, BackupFileName and BackupDemo. Each property
 * round-trips through the base store as a string under its own name. Numbers are written with
 * ToString and read back with Convert. A missing or empty entry reads as 0 for a number and null
 * for text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbDataStorageBackup : ExtensibleObjectBase
    {
        public TbDataStorageBackup()
        {
        }

        public TbDataStorageBackup(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string BackupDBName
        {
            get { if (GetValue("BackupDBName") != null && GetValue("BackupDBName") != "") return GetValue("BackupDBName"); else return null; }
            set { SetValue("BackupDBName", value); }
        }

        /// <summary>
        /// BackupDate is kept as whatever string the caller sets, and no date format is applied on
        /// write or read.
        /// </summary>
        public string BackupDate
        {
            get { if (GetValue("BackupDate") != null && GetValue("BackupDate") != "") return GetValue("BackupDate"); else return null; }
            set { SetValue("BackupDate", value); }
        }

        public string BackupFileName
        {
            get { if (GetValue("BackupFileName") != null && GetValue("BackupFileName") != "") return GetValue("BackupFileName"); else return null; }
            set { SetValue("BackupFileName", value); }
        }

        /// <summary>
        /// BackupFileSize is an Int32, so a stored size above 2147483647, for example "3000000000",
        /// makes the getter throw OverflowException. The setter itself cannot write a value outside
        /// that range.
        /// </summary>
        public int BackupFileSize
        {
            get { if (GetValue("BackupFileSize") != null && GetValue("BackupFileSize") != "") return Convert.ToInt32(GetValue("BackupFileSize")); else return 0; }
            set { SetValue("BackupFileSize", value.ToString()); }
        }

        public string BackupDemo
        {
            get { if (GetValue("BackupDemo") != null && GetValue("BackupDemo") != "") return GetValue("BackupDemo"); else return null; }
            set { SetValue("BackupDemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
