/*
 * Builds the stored-procedure call for a community notice record from the entity in Item.
 * SQLParamters picks the procedure and parameter-name list for Insert, Update, Delete, Filter,
 * Shield or ListFilter, then adds every Item value. SQLEx is added last for every operation,
 * holding GetFilterFields output for Filter and ListFilter and an empty string otherwise. Delete
 * also adds an InfoKey value of its own, so the set differs by operation. Item must hold final
 * values before the call.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///小区通知类
    /// </summary>
    public class RDAHSPRCommunityInfo
    {
        /// <summary>
        /// Read through Item by SQLParamters and directly by GetFilterFields.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCommunityInfo mItem;
        public RDAHSPRCommunityInfo()
        {
            // Keeps Item non-null until replaced by the caller.
            this.Item = new DBComTables.TELTEVIA.TbHSPRCommunityInfo();
        }
        /// <summary>
        /// 获取或设置实现IDataParameters参数接口的对象。
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommunityInfo Item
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
            // Stays empty unless Filter or ListFilter fill it. It is added as SQLEx after the
            // common values for every Type, so other operations send an empty SQLEx.
            string fielter = "";//筛选语句
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityInfo_Insert";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Insert lists eighteen names without @InfoID. Update lists nineteen, with
                    // @InfoID first.
                    _dbParameters.ProcParamters = "@CommID,@Heading,@IssueDate,@InfoSource,@InfoType,@IsAudit,@ImageUrl,@InfoContent,@ShowEndDate,@IsEmphasisInform,@InformAbstract,@InformCommIDList,@InformBuildIDList,@InformCommNameList,@InformBuildNameList,@CreateUser,@CreateTime,@OrganCode";//存储过程参数集
                    break;
                case DbParamtersEnum.Update:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityInfo_Update";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@InfoID,@CommID,@Heading,@IssueDate,@InfoSource,@InfoType,@IsAudit,@ImageUrl,@InfoContent,@ShowEndDate,@IsEmphasisInform,@InformAbstract,@InformCommIDList,@InformBuildIDList,@InformCommNameList,@InformBuildNameList,@CreateUser,@CreateTime,@OrganCode";//存储过程参数集
                    break;
                case DbParamtersEnum.Delete:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityInfo_Delete";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Delete keys on InfoKey, not InfoID.
                    _dbParameters.ProcParamters = "@InfoKey";
                    // InfoKey is added only here, so only Delete results carry it alongside the
                    // common values.
                    _dbParameters.Add("InfoKey", Item.InfoKey, SqlDbType.BigInt);
                    break;
                case DbParamtersEnum.Filter:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityInfo_Filter";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SQLEx";
                    // Only computes the text here. It is added as SQLEx at the end of the method.
                    fielter = this.GetFilterFields();
                    break;
                case DbParamtersEnum.Shield:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityInfo_Shield";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Shield names only @InfoID, using the InfoID value the common block adds.
                    _dbParameters.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.ListFilter:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityInfo_ListFilter";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SQLEx";
                    // Uses the same filter text as Filter and differs only in procedure name.
                    fielter = this.GetFilterFields();
                    break;
            }
            //公共参数信息
            _dbParameters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            // Runs for every Type, so each result holds all nineteen Item values that Update
            // names.
            _dbParameters.Add("CommID", Item.CommID, SqlDbType.Int);
            _dbParameters.Add("Heading", Item.Heading, 50);
            _dbParameters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            _dbParameters.Add("InfoSource", Item.InfoSource, 20);
            _dbParameters.Add("InfoType", Item.InfoType, 20);
            _dbParameters.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt);
            _dbParameters.Add("ImageUrl", Item.ImageUrl, SqlDbType.VarChar);
            _dbParameters.Add("InfoContent", Item.InfoContent, SqlDbType.NText);
            _dbParameters.Add("ShowEndDate", Item.ShowEndDate, SqlDbType.DateTime);
            // This and the string fields below use an explicit type instead of the
            // numeric-argument overload used for Heading, InfoSource and InfoType.
            _dbParameters.Add("IsEmphasisInform", Item.IsEmphasisInform, SqlDbType.NVarChar);
            _dbParameters.Add("InformAbstract", Item.InformAbstract, SqlDbType.NVarChar);
            _dbParameters.Add("InformCommIDList", Item.InformCommIDList, SqlDbType.NVarChar);
            _dbParameters.Add("InformBuildIDList", Item.InformBuildIDList, SqlDbType.NVarChar);
            _dbParameters.Add("InformCommNameList", Item.InformCommNameList, SqlDbType.NVarChar);
            _dbParameters.Add("InformBuildNameList", Item.InformBuildNameList, SqlDbType.NVarChar);
            _dbParameters.Add("CreateUser", Item.CreateUser, SqlDbType.NVarChar);
            _dbParameters.Add("CreateTime", Item.CreateTime, SqlDbType.DateTime);
            _dbParameters.Add("OrganCode", Item.OrganCode, SqlDbType.NVarChar);
            // Added last and for every Type, with an empty string when no filter was built.
            _dbParameters.Add("SQLEx", fielter, 1000);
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
            // Zero counts as unset and adds no id clause.
            if (mItem.InfoID != 0)
            {
                // The id is left unquoted and followed by a space, so InfoID 25 gives And
                // InfoID=25 and SQLEx can be appended directly.
                stringSql.Append(" And InfoID=" + mItem.InfoID.ToString() + " ");
            }
            //添加自定义条件
            if (mItem.SQLEx != null)
            {
                // Appended verbatim, so SQLEx must carry its own joining keyword.
                stringSql.Append(mItem.SQLEx.ToString());
            }
            return stringSql.ToString();
        }
        #endregion
    }

}
