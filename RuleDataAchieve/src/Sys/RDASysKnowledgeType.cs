/*
 * Builds stored-procedure call descriptions for knowledge-type records, which form a tree encoded
 * in KnowTypeCode. SQLParamters chooses the procedure from the command type and adds the fields of
 * Item. Filter and ListFilter take a condition built by GetFilterFields. GetTreeNodeMaxChildNum
 * builds its own condition that selects the codes exactly one level below the current code.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：知识库类型
    /// </summary>
    public class RDASysKnowledgeType
    {
        // 知识库类型配置数据集对象。
        private DBComTables.Sys.TbSysKnowledgeType mItem;

        /// <summary>
        /// 数据访问层：知识库类型配置类构造函数
        /// </summary>
        public RDASysKnowledgeType()
        {
            Item = new DBComTables.Sys.TbSysKnowledgeType();
        }

        /// <summary>
        /// 获取或设置知识库类型配置数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysKnowledgeType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 功能：根据指令类型获取对应的存储指令和参数
        /// </summary>
        /// <param name="Type">指令的类型</param>
        /// <returns>返回对应的数据存储的指令和参数</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQLEx = new StringBuilder("");
            DbParamters rValue = new DbParamters();
            string strWhere = "";
            int lSize = 0;
            int lLen = 0;

            // lLen is the length of the current code, or 0 when the code is null. Only
            // GetTreeNodeMaxChildNum uses it.
            if (Item.KnowTypeCode == null)
            {
                lLen = 0;
            }
            else
            {
                lLen = Item.KnowTypeCode.Length;
            }
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_Sys_KnowledgeType_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only Insert lists @TypeCode. Update uses the same names without it.
                    rValue.ProcParamters = "@KnowTypeCode,@OrganCode,@CommID,@KnowTypeName,@TypeCode";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_Sys_KnowledgeType_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@KnowTypeCode,@OrganCode,@CommID,@KnowTypeName";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_Sys_KnowledgeType_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@KnowTypeCode";
                    break;

                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_Sys_KnowledgeType_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;

                // ListFilter uses the same condition as Filter and differs only in the procedure
                // it names.
                case DbParamtersEnum.ListFilter:
                    rValue.CommandText = "Proc_Sys_KnowledgeType_ListFilter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    rValue.CommandText = "Proc_Sys_KnowledgeType_GetMaxChildNum";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    // A child code is the parent code plus six more characters. For example,
                    // parent "000001" gives lLen 6 and lSize 12, so "000001000003" matches, but
                    // "000001" and longer grandchildren do not. A null code gives lLen 0 and lSize
                    // 6, which selects only the six-character top-level codes.
                    lSize = lLen + 6;
                    // Doubling each single quote keeps a quote inside the code from ending the SQL
                    // string literal early.
                    strWhere = " And (SUBSTRING(KnowTypeCode,1," + lLen.ToString() + ") = '" + (Item.KnowTypeCode == null ? "" : Item.KnowTypeCode.Replace("'", "''")) + "') AND (LEN(KnowTypeCode) = " + lSize.ToString() + ")";
                    sbSQLEx.Append(strWhere);

                    rValue.Add("SQLEx", sbSQLEx.ToString(), 1000);
                    break;
            }

            // These are added for every command type after the switch. The result of the switch
            // only decides which of them the procedure names.
            rValue.Add("KnowTypeCode", Item.KnowTypeCode, 100);
            rValue.Add("OrganCode", Item.OrganCode, 20);
            rValue.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            rValue.Add("KnowTypeName", Item.KnowTypeName, 500);
            rValue.Add("TypeCode", Item.TypeCode, 500);
            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            if (mItem.KnowTypeCode != null)
            {
                // A non-null code becomes an exact-match condition, for example "01" gives " And
                // KnowTypeCode='01'". The caller's SQLEx follows, so both narrow the result.
                sbSQL.Append(" And KnowTypeCode='" + mItem.KnowTypeCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}
