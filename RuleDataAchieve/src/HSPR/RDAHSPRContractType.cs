/*
 * Builds the stored-procedure parameter sets for contract-type rows held in Item, for insert,
 * update, delete, filter and a GetMaxNum call. SQLParamters picks the procedure and the @-name
 * list by operation kind, then adds all five columns from Item. For Filter and GetMaxNum,
 * GetFilterFields builds a condition string from ContTypeCode and SQLEx, which is passed as SQLEx.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using KernelDev;
using KernelDev.DataAccess;

using DBComTables;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR //系统名称空间
{
    /// <summary>
    /// 类名：RDAHSPRContractType
    /// 描述：合同类型[HSPR.TbHSPRContractType]的数据规则层
    /// 时间：2015/8/6 15:50:29
    /// </summary>
    public class RDAHSPRContractType
    {

        #region ========变量属性========

        /// <summary>
        /// Shared by the Item property and GetFilterFields. The constructor sets it, so it is not
        /// null until a caller assigns null through Item.
        /// </summary>
        private TbHSPRContractType mItem;
        public RDAHSPRContractType()
        {
            Item = new TbHSPRContractType();
        }

        /// <summary>
        /// 定义数据表对象
        /// </summary>
        public TbHSPRContractType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion

        #region ========加载多个实体类========

        #region ========构造查询条件========

        /// <summary>
        /// 构造装载实体对象的存储过程参数（集）
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            StringBuilder builder = new StringBuilder("");

            DbParamters parameters = new DbParamters();
            string whereSQL = "";
            // The per-kind lists name subsets of the parameters added after the switch. Both
            // SQLEx-building branches call GetFilterFields first, so Item must be filled before
            // the call.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    parameters.CommandText = "Proc_HSPR_ContractType_Insert";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@ContTypeCode,@CommID,@ContTypeName,@IsDelete,@IsProcess";
                    break;
                case DbParamtersEnum.Update:
                    parameters.CommandText = "Proc_HSPR_ContractType_Update";
                    parameters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update send the same five names, while Delete names only
                    // @ContTypeCode.
                    parameters.ProcParamters = "@ContTypeCode,@CommID,@ContTypeName,@IsDelete,@IsProcess";
                    break;
                case DbParamtersEnum.Delete:
                    parameters.CommandText = "Proc_HSPR_ContractType_Delete";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@ContTypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    parameters.CommandText = "Proc_HSPR_ContractType_Filter";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@SQLEx";
                    whereSQL = GetFilterFields();
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
                // GetMaxNum's list pairs @CommID with the same filter string that Filter builds.
                // Both Item.CommID and the filter fields therefore shape this call.
                case DbParamtersEnum.GetMaxNum:
                    parameters.CommandText = "Proc_HSPR_ContractType_GetMaxNum";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@CommID,@SQLEx";
                    whereSQL = GetFilterFields();
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
                // UpdateState, and any kind without a case, leaves the command unset and adds only
                // the column parameters.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These five columns are added for every kind. The two text columns pass lengths-like
            // numbers (20 and 30) where the others pass an SqlDbType.
            parameters.Add("ContTypeCode", Item.ContTypeCode, 20);
            parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            parameters.Add("ContTypeName", Item.ContTypeName, 30);
            parameters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            parameters.Add("IsProcess", Item.IsProcess, SqlDbType.SmallInt);
            return parameters;
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder where = new StringBuilder("");

            // A null code adds no condition, but an empty code still adds ContTypeCode=''. Single
            // quotes are doubled, so a code A'1 yields " And ContTypeCode='A''1'".
            if (mItem.ContTypeCode != null)
            {
                where.Append(" And ContTypeCode='" + mItem.ContTypeCode.ToString().Replace("'", "''") + "'");
            }
            // SQLEx is appended unchanged after the code condition. If both are null, the result
            // is an empty string.
            if (mItem.SQLEx != null)
            {
                where.Append(mItem.SQLEx.ToString());
            }
            return where.ToString();
        }

        #endregion
        #endregion
    }
}
