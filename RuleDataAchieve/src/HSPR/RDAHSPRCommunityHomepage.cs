/*
 * Builds the stored-procedure call for a community homepage record from the entity in Item.
 * SQLParamters sets the procedure and parameter-name list per operation, then adds the four Item
 * values for every operation. For Filter it also adds SQLEx, which GetFilterFields builds from the
 * same Item, so callers must set Item before calling.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///小区主页信息类
    /// </summary>
    public class RDAHSPRCommunityHomepage
    {
        private DBComTables.TELTEVIA.TbHSPRCommunityHomepage mItem;
        public RDAHSPRCommunityHomepage()
        {
            // Keeps Item non-null until a caller assigns a different entity.
            this.Item = new DBComTables.TELTEVIA.TbHSPRCommunityHomepage();
        }
        /// <summary>
        /// 获取或设置实现IDataParameters参数接口的对象。
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCommunityHomepage Item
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
                    _dbParameters.CommandText = "Proc_HSPR_CommunityHomepage_Insert";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same four names in the same order as the four
                    // values added below.
                    _dbParameters.ProcParamters = "@IID,@CommID,@HomepageName,@PhotoName";//存储过程参数集
                    break;
                case DbParamtersEnum.Update:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityHomepage_Update";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@IID,@CommID,@HomepageName,@PhotoName";//存储过程参数集
                    break;
                case DbParamtersEnum.Delete:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityHomepage_Delete";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @IID, so only Item.IID matters for it, though all four
                    // values are still added.
                    _dbParameters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParameters.CommandText = "Proc_HSPR_CommunityHomepage_Filter";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SQLEx";
                    fielter = this.GetFilterFields();
                    // SQLEx is added only in this branch, before the common values.
                    _dbParameters.Add("SQLEx", fielter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            //公共参数信息
            _dbParameters.Add("IID", Item.IID, SqlDbType.Int);
            // Runs for every Type, so the result always holds IID, CommID, HomepageName and
            // PhotoName.
            _dbParameters.Add("CommID", Item.CommID, SqlDbType.Int);
            _dbParameters.Add("HomepageName", Item.HomepageName, 30);
            _dbParameters.Add("PhotoName", Item.PhotoName, 30);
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
            // Zero counts as unset and adds no id clause, so an IID of 0 filters on SQLEx alone.
            if (mItem.IID != 0)
            {
                // A number's ToString has no quote characters, so no escaping is done. It is still
                // wrapped in quotes, so IID 12 gives And IID='12'.
                stringSql.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            //添加自定义条件
            if (mItem.SQLEx != null)
            {
                // Appended verbatim with no separator, so SQLEx must start with its own joining
                // keyword. With IID 0 and SQLEx null the filter is empty.
                stringSql.Append(mItem.SQLEx.ToString());
            }
            return stringSql.ToString();
        }
        #endregion
    }

}
