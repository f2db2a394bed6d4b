/*
 * Builds the stored-procedure call for a community enquiry record from the entity in Item.
 * SQLParamters chooses the procedure and parameter-name list per operation, including GetMaxNum,
 * then adds all fifteen Item values whatever the operation. Filter also adds an SQLEx condition
 * that GetFilterFields builds from the same Item. Values are read when SQLParamters runs, so Item
 * must be filled first.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///小区咨询类
    /// </summary>
    public class RDAHSPRCommunityRefer
    {
        /// <summary>
        /// Shared by both methods. GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommunityRefer mItem;
        public RDAHSPRCommunityRefer()
        {
            // Keeps Item non-null until a caller replaces it.
            this.Item = new DBComTables.TELTEVIA.TbHSPRCommunityRefer();
        }
        /// <summary>
        /// 获取或设置实现IDataParameters参数接口的对象。
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommunityRefer Item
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
                    _dbParameters.CommandText = "Proc_HSPR_CommunityRefer_Insert";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same fifteen names in the same order as the
                    // values added below.
                    _dbParameters.ProcParamters = "@ReferID,@CommID,@ReferType,@CustID,@RoomID,@RoomSign,@ReferMan,@ReferDate,@ReferContent,@Contact,@ReplyMan,@ReplyDate,@ReplyContent,@AcceptType,@IsPublic";//存储过程参数集
                    break;
                case DbParamtersEnum.Update:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityRefer_Update";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@ReferID,@CommID,@ReferType,@CustID,@RoomID,@RoomSign,@ReferMan,@ReferDate,@ReferContent,@Contact,@ReplyMan,@ReplyDate,@ReplyContent,@AcceptType,@IsPublic";//存储过程参数集
                    break;
                case DbParamtersEnum.Delete:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityRefer_Delete";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Only @ReferID is named, though the other fourteen values are still added.
                    _dbParameters.ProcParamters = "@ReferID";
                    break;
                case DbParamtersEnum.GetMaxNum:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityRefer_GetMaxNum";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names only @CommID, whose value comes from Item.CommID in the
                    // common block, so that field must be set first.
                    _dbParameters.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityRefer_Filter";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SQLEx";
                    fielter = this.GetFilterFields();
                    // Only Filter adds SQLEx, ahead of the common values.
                    _dbParameters.Add("SQLEx", fielter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            //公共参数信息
            _dbParameters.Add("ReferID", Item.ReferID, SqlDbType.BigInt);
            // Runs for every Type, so each result carries every Item value whichever names
            // ProcParamters lists.
            _dbParameters.Add("CommID", Item.CommID, SqlDbType.Int);
            _dbParameters.Add("ReferType", Item.ReferType, 20);
            _dbParameters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            _dbParameters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            _dbParameters.Add("RoomSign", Item.RoomSign, 20);
            _dbParameters.Add("ReferMan", Item.ReferMan, 50);
            _dbParameters.Add("ReferDate", Item.ReferDate, SqlDbType.DateTime);
            _dbParameters.Add("ReferContent", Item.ReferContent, 1000);
            _dbParameters.Add("Contact", Item.Contact, 50);
            _dbParameters.Add("ReplyMan", Item.ReplyMan, 50);
            _dbParameters.Add("ReplyDate", Item.ReplyDate, SqlDbType.DateTime);
            _dbParameters.Add("ReplyContent", Item.ReplyContent, 1000);
            _dbParameters.Add("AcceptType", Item.AcceptType, 20);
            _dbParameters.Add("IsPublic", Item.IsPublic, SqlDbType.SmallInt);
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
            // Zero counts as unset, so a ReferID of 0 adds no id clause.
            if (mItem.ReferID != 0)
            {
                // No quotes and no trailing space. ReferID 7 gives And ReferID=7, and SQLEx is
                // joined straight onto it, so SQLEx needs its own leading space.
                stringSql.Append(" And ReferID=" + mItem.ReferID.ToString());
            }

            //添加自定义条件
            if (mItem.SQLEx != null)
            {
                // Appended as-is. With ReferID 0 and SQLEx null the filter is an empty string.
                stringSql.Append(mItem.SQLEx.ToString());
            }
            return stringSql.ToString();
        }
        #endregion
    }

}
