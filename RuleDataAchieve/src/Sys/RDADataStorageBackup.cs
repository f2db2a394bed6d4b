/*
 * Builds the stored-procedure call description for backup-record rows. A caller puts a
 * TbDataStorageBackup in Item and calls SQLParamters with an operation kind. It gets back a
 * DbParamters carrying the procedure name, its ordered parameter-name list and all eight fields of
 * Item. Only the Filter kind adds an SQLEx text, which GetFilterFields derives from the same Item.
 * Item must hold the intended values before each call, and every call creates a new DbParamters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据备份信息表 RDADataStorageBackup
    /// </summary>
    public class RDADataStorageBackup
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so the object last assigned
        /// through Item drives both the values and the filter.
        /// </summary>
        private TbDataStorageBackup mItem;
        /// <summary>
        /// constructor
        /// </summary>
        public RDADataStorageBackup()
        {
            // An empty TbDataStorageBackup is set up front so Item is never null on a new
            // instance. Assigning null later makes SQLParamters throw a NullReferenceException on
            // the field reads.
            Item = new TbDataStorageBackup();
        }
        /// <summary>
        /// TbDataStorageBackup
        /// </summary>
        public DBComTables.Sys.TbDataStorageBackup Item
        {
            set { mItem = value; }
            get { return (mItem); }
        }
        /// <summary>
        /// SQL parameters
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();
            string GetFilter = "";
            // Type decides only the procedure name, the command type and the ProcParamters list.
            // There is no GetMaxNum case here, so that kind falls through like any unmatched
            // value.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_DataStorage_Backup_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@IID,@CorpID,@UserCode,@BackupDBName,@BackupDate,@BackupFileName,@BackupFileSize,@BackupDemo";
                    break;
                case DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_DataStorage_Backup_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@IID,@CorpID,@UserCode,@BackupDBName,@BackupDate,@BackupFileName,@BackupFileSize,@BackupDemo";
                    break;
                case DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_DataStorage_Backup_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @IID, yet all eight field values are still added below.
                    mParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_DataStorage_Backup_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // Example: IID 12 and SQLEx " And CorpID=4" give GetFilter " And IID='12' And
                    // CorpID=4".
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                // UpdateState sets no procedure name or command type. The field values below are
                // added all the same.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every field is added in every case, whatever the switch chose. The id goes in as
            // BigInt, integers as Int, the date as DateTime and strings with a numeric length.
            mParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            mParamters.Add("CorpID", Item.CorpID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", Item.UserCode, 20);
            mParamters.Add("BackupDBName", Item.BackupDBName, 30);
            mParamters.Add("BackupDate", Item.BackupDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("BackupFileName", Item.BackupFileName, 100);
            mParamters.Add("BackupFileSize", Item.BackupFileSize, System.Data.SqlDbType.Int);
            mParamters.Add("BackupDemo", Item.BackupDemo, 200);
            return (mParamters);
        }
        /// <summary>
        /// SQL 语句的组合  过滤条件 IID
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            // An IID of 0 adds no ID condition. Otherwise it is quoted, as in " And IID='12'".
            if (mItem.IID != 0)
            {
                mSQlBuilder.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the ID condition. Both absent yields an empty
            // string.
            if (mItem.SQLEx != null)
            {
                mSQlBuilder.Append(mItem.SQLEx.ToString());
            }
            return (mSQlBuilder.ToString());
        }
    }
}
