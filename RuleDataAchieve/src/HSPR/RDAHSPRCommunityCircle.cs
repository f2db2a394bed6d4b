/*
 * Builds the stored-procedure call for a community circle record from the entity held in Item.
 * SQLParamters chooses the procedure and parameter-name list by operation, then adds all eight
 * Item values for every operation. For Filter it first adds an SQLEx condition that
 * GetFilterFields builds from the same Item, so callers must fill Item before calling.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///小区商业范围类
    /// </summary>
    public class RDAHSPRCommunityCircle
    {
        /// <summary>
        /// Shared by both methods. SQLParamters reads it through Item and GetFilterFields reads it
        /// directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommunityCircle mItem;
        public RDAHSPRCommunityCircle()
        {
            // A default entity keeps Item non-null until a caller replaces it.
            this.Item = new DBComTables.TELTEVIA.TbHSPRCommunityCircle();
        }
        /// <summary>
        /// 获取或设置实现IDataParameters参数接口的对象。
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommunityCircle Item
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
                    _dbParameters.CommandText = "Proc_HSPR_CommunityCircle_Insert";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same eight names in the same order, matching the
                    // eight values the common block adds.
                    _dbParameters.ProcParamters = "@CircleID,@CircleName,@CircleMemo,@CircleIndex,@BussName,@BussID,@CommID,@IsDelete";//存储过程参数集
                    break;
                case DbParamtersEnum.Update:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityCircle_Update";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@CircleID,@CircleName,@CircleMemo,@CircleIndex,@BussName,@BussID,@CommID,@IsDelete";//存储过程参数集
                    break;
                case DbParamtersEnum.Delete:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityCircle_Delete";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Delete names only the key, but the common block still adds the other seven
                    // values.
                    _dbParameters.ProcParamters = "@CircleID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityCircle_Filter";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SQLEx";
                    fielter = this.GetFilterFields();
                    // SQLEx is added only for Filter, and ahead of the common fields.
                    _dbParameters.Add("SQLEx", fielter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            //公共参数信息
            _dbParameters.Add("CircleID", Item.CircleID, 50);
            _dbParameters.Add("CircleName", Item.CircleName, 200);
            _dbParameters.Add("CircleMemo", Item.CircleMemo, 500);
            _dbParameters.Add("CircleIndex", Item.CircleIndex, SqlDbType.Int);
            _dbParameters.Add("BussName", Item.BussName, 200);
            _dbParameters.Add("BussID", Item.BussID, SqlDbType.BigInt);
            _dbParameters.Add("CommID", Item.CommID, SqlDbType.BigInt);
            _dbParameters.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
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
            if (mItem.CircleID != null)
            {
                // Doubling single quotes keeps the id inside its literal. An id of a'b gives And
                // CircleID='a''b'.
                stringSql.Append(" And CircleID='" + mItem.CircleID.ToString().Replace("'", "''") + "'");
            }
            //添加自定义条件
            if (mItem.SQLEx != null)
            {
                // Appended as-is after the id clause, with no space or keyword added, so SQLEx
                // must bring its own leading And.
                stringSql.Append(mItem.SQLEx.ToString());
            }
            return stringSql.ToString();
        }
        #endregion
    }

}
