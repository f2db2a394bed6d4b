/*
 * Maps the TbCostBudgetContractType record in Item to the stored procedure parameters for insert,
 * update, delete or filter. SQLParamters sets the procedure name and its ordered @-name list for
 * the requested operation, then adds the five item fields for every operation. The item must be
 * filled before the call. The Filter branch gets its condition text from GetFilterFields, which
 * reads the same item and keys on the string Code rather than a numeric ID.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using System.Text;
using DBComTables.CostBudget;

namespace RuleDataAchieve.CostBudget
{
    /// <summary>
    ///	RDACostBudgetContractType 的规则存储。
    /// </summary>
    public class RDACostBudgetContractType
    {
        /// <summary>
        /// DBComTables.CostBudget.TbCostBudgetContractType 的实例对象
        /// </summary>
        private TbCostBudgetContractType mItem;

        /// <summary>
        /// 类 RDACostBudgetContractType 的构造函数
        /// </summary>
        public RDACostBudgetContractType()
        {
            // The empty initial item means SQLParamters never starts with a null Item unless a
            // caller assigns one.
            this.Item = new TbCostBudgetContractType();
        }

        /// <summary>
        /// DBComTables.CostBudget.TbCostBudgetContractType 的实例对象（获取或设置）
        /// </summary>
        public TbCostBudgetContractType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 获取数据库存储参数集合

        /// <summary>
        /// 获取数据库存储参数集合
        /// </summary>
        /// <param name="Type">增加、修改 或 删除</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mSQL = new StringBuilder("");
            DbParamters mPara = new DbParamters();
            string mFilter = "";

            // Insert and Update share one five-name list in which Code is the key. Delete passes
            // only Code. Each listed name has a matching Add below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                     mPara.CommandText = "Proc_CostBudget_ContractType_Insert";
                     mPara.CommandType = CommandType.StoredProcedure;
                     mPara.ProcParamters = "@Code,@SortCode,@TypeName,@TypeCode,@IsDelete";
                    break;

                case DbParamtersEnum.Update:
                     mPara.CommandText = "Proc_CostBudget_ContractType_Update";
                     mPara.CommandType = CommandType.StoredProcedure;
                     mPara.ProcParamters = "@Code,@SortCode,@TypeName,@TypeCode,@IsDelete";
                    break;

                case DbParamtersEnum.Delete:
                     mPara.CommandText = "Proc_CostBudget_ContractType_Delete";
                     mPara.CommandType = CommandType.StoredProcedure;
                     mPara.ProcParamters = "@Code";
                    break;

                case DbParamtersEnum.Filter:
                     mPara.CommandText = "Proc_CostBudget_ContractType_Filter";
                     mPara.CommandType = CommandType.StoredProcedure;
                     mPara.ProcParamters = "@SQLEx";
                     mFilter = GetFilterFields();
                     // Only the filter branch adds SQLEx, and it does so before the shared field
                     // parameters.
                     mPara.Add("SQLEx", mFilter, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }

            // The text fields are all sized 36, and IsDelete goes as an int. These five are added
            // whichever operation was chosen.
            mPara.Add("Code", Item.Code, 36);
            mPara.Add("SortCode", Item.SortCode, 36);
            mPara.Add("TypeName", Item.TypeName, 36);
            mPara.Add("TypeCode", Item.TypeCode, 36);
            mPara.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
			return mPara;
        }

        #endregion

        /// <summary>
        /// 组织过滤数据
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQL = new StringBuilder("");

            // A null Code adds no clause. Single quotes are doubled so the value stays inside its
            // literal: Code O'K gives " And Tb_CostBudget_ContractType.Code='O''K'". The
            // table-qualified column name keeps the clause tied to this table.
            if (mItem.Code!=null)
            {
                mSQL.Append(" And Tb_CostBudget_ContractType.Code='" + mItem.Code.ToString().Replace("'", "''") + "'");
            }

			if (mItem.SQLEx != null)
			{
				// Extra conditions from SQLEx follow the Code clause as written. Both null yields
				// an empty string.
				mSQL.Append(mItem.SQLEx.ToString());
			}

		    return mSQL.ToString();
        }
    }
}
