/*
 * Builds stored-procedure call descriptions for knowledge-base records. The caller sets Item, and
 * SQLParamters picks a procedure and its parameter-name list from the command type, then adds
 * every field of Item. For Filter, GetFilterFields combines a KnowID match with the caller's SQLEx
 * text into one condition string.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：知识库
    /// </summary>
    public class RDASysKnowledge
    {

        // 知识库数据集对象。
        private DBComTables.Sys.TbSysKnowledge mItem;

        /// <summary>
        /// 数据访问层：知识库类构造函数
        /// </summary>
        public RDASysKnowledge()
        {
            // An empty record keeps Item non-null, so the field reads in SQLParamters do not fail
            // on a fresh instance.
            Item = new DBComTables.Sys.TbSysKnowledge();
        }

        /// <summary>
        /// 获取或设置知识库数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysKnowledge Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Each call returns a new DbParamters, so results from different command types never share
        /// state. The switch sets the procedure, and the code after it adds the field values.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters rValue = new DbParamters();
            string strWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_Sys_Knowledge_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share the same nine-name list, and that list includes
                    // @KnowID, so Insert also sends the key.
                    rValue.ProcParamters = "@KnowID,@KnowTypeCode,@OrganCode,@CommID,@KnowName,@IsDelete,@UserCode,@KnowDate,@KnowContent";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_Sys_Knowledge_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@KnowID,@KnowTypeCode,@OrganCode,@CommID,@KnowName,@IsDelete,@UserCode,@KnowDate,@KnowContent";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_Sys_Knowledge_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete takes only the key.
                    rValue.ProcParamters = "@KnowID";
                    break;

                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_Sys_Knowledge_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }

            // All field parameters are added whatever the command type. KnowContent is sent as
            // NText, so its length is not capped the way KnowName is capped at 500.
            rValue.Add("KnowID", Item.KnowID, System.Data.SqlDbType.BigInt);
            rValue.Add("KnowTypeCode", Item.KnowTypeCode, 100);
            rValue.Add("OrganCode", Item.OrganCode, 20);
            rValue.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            rValue.Add("KnowName", Item.KnowName, 500);
            rValue.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            rValue.Add("UserCode", Item.UserCode, 20);
            rValue.Add("KnowDate", Item.KnowDate, System.Data.SqlDbType.DateTime);
            rValue.Add("KnowContent", Item.KnowContent, System.Data.SqlDbType.NText);
            rValue.Add("TypeCode", Item.TypeCode, System.Data.SqlDbType.Int);

            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // A nonzero KnowID becomes an unquoted numeric condition, for example 42 gives " And
            // KnowID=42". Zero adds nothing. SQLEx is appended after it, so when both are set both
            // conditions apply.
            if (mItem.KnowID != 0)
            {
                sbSQL.Append(" And KnowID=" + mItem.KnowID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}
