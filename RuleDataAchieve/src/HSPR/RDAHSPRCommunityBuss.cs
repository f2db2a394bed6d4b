/*
 * Builds the stored-procedure call for one community business record. A caller fills Item, then
 * calls SQLParamters with an operation type and gets back a DbParamters object holding the
 * procedure name, its parameter-name list and the values. The switch picks the procedure and name
 * list for each operation. A common block then adds every Item field, whatever the operation. For
 * Filter, GetFilterFields reads the same Item to build the SQLEx condition text, so Item must hold
 * its final values before SQLParamters runs.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///小区商业信息类
    /// </summary>
    public class RDAHSPRCommunityBuss
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly while SQLParamters goes
        /// through the property, so both read the same object.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommunityBuss mItem;
        public RDAHSPRCommunityBuss()
        {
            // Starts with an empty entity so the methods can run before a caller assigns Item.
            // Assigning null later makes both methods throw NullReferenceException on their first
            // field read.
            this.Item = new DBComTables.TELTEVIA.TbHSPRCommunityBuss();
        }
        /// <summary>
        /// 获取或设置实现IDataParameters参数接口的对象。
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommunityBuss Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }

        /// <summary>
        /// 通过SQLParamters方法创建参数数组
        /// </summary>
        /// <param name="Type">参见DbParamtersEnum定义</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder stringSql = new System.Text.StringBuilder("");
            DbParamters _dbParameters = new DbParamters();
            string fielter = "";//筛选语句
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityBuss_Insert";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same fifteen parameters in the same order and
                    // differ only in procedure name.
                    _dbParameters.ProcParamters = "@CommBussID,@BussName,@BussID,@CommID,@BussTypeName,@BussIndex,@StartDate,@EndDate,@Memo,@BussType,@IsDelete,@CorpBussIndex,@IntroCommSynchCode,@IntroCommName,@OtherIntroName";//存储过程参数集
                    break;
                case DbParamtersEnum.Update:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityBuss_Update";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@CommBussID,@BussName,@BussID,@CommID,@BussTypeName,@BussIndex,@StartDate,@EndDate,@Memo,@BussType,@IsDelete,@CorpBussIndex,@IntroCommSynchCode,@IntroCommName,@OtherIntroName";//存储过程参数集
                    break;
                case DbParamtersEnum.Delete:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityBuss_Delete";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@CommBussID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityBuss_Filter";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SQLEx";
                    // Filter is the only branch that reads Item inside the switch. It turns Item
                    // into the SQLEx text that is added just below.
                    fielter = this.GetFilterFields();
                    _dbParameters.Add("SQLEx", fielter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            //公共参数信息
            _dbParameters.Add("CommBussID", Item.CommBussID, 50);
            // This block runs after the switch for every Type, so each result carries all fifteen
            // Item values even when ProcParamters names only @CommBussID or @SQLEx.
            _dbParameters.Add("BussName", Item.BussName, 200);
            _dbParameters.Add("BussID", Item.BussID, SqlDbType.BigInt);
            _dbParameters.Add("CommID", Item.CommID, SqlDbType.BigInt);
            _dbParameters.Add("BussTypeName", Item.BussTypeName, 50);
            _dbParameters.Add("BussIndex", Item.BussIndex, SqlDbType.Int);
            _dbParameters.Add("StartDate", Item.StartDate, SqlDbType.DateTime);
            _dbParameters.Add("EndDate", Item.EndDate, SqlDbType.DateTime);
            _dbParameters.Add("Memo", Item.Memo, 500);
            _dbParameters.Add("BussType", Item.BussType, SqlDbType.Int);
            _dbParameters.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            _dbParameters.Add("CorpBussIndex", Item.CorpBussIndex, SqlDbType.Int);
            _dbParameters.Add("IntroCommSynchCode", Item.IntroCommSynchCode, 50);
            _dbParameters.Add("IntroCommName", Item.IntroCommName, 100);
            _dbParameters.Add("OtherIntroName", Item.OtherIntroName, 100);
            return _dbParameters;
        }

        #region...私有方法
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stringSql = new System.Text.StringBuilder("");
            if (mItem.CommBussID != null)
            {
                // Single quotes in the id are doubled so the value stays inside the quoted
                // literal. An id of a'b becomes And CommBussID='a''b'.
                stringSql.Append(" And CommBussID='" + mItem.CommBussID.ToString().Replace("'", "''") + "'");
            }
            //添加自定义条件
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended verbatim, with no separator, so any joining keyword must be
                // part of SQLEx itself. With both values null the result is an empty string.
                stringSql.Append(mItem.SQLEx.ToString());
            }
            return stringSql.ToString();
        }
        #endregion
    }

}
