/*
 * Turns the TbCostBudgetCostChangeType record in Item into a DbParamters set naming one stored
 * procedure and its arguments. SQLParamters first chooses the procedure and its ordered parameter
 * names from the operation, then adds every item field regardless of that choice. Callers set the
 * item's fields before calling. For Filter, GetFilterFields converts the item's Code and SQLEx
 * into chained " And ..." condition text, which is passed as SQLEx.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using System.Text;
using DBComTables.CostBudget;

namespace RuleDataAchieve.CostBudget
{
    /// <summary>
    ///	RDACostBudgetCostChangeType 的规则存储。
    /// </summary>
    public class RDACostBudgetCostChangeType
    {
        /// <summary>
        /// DBComTables.CostBudget.TbCostBudgetCostChangeType 的实例对象
        /// </summary>
        private TbCostBudgetCostChangeType mItem;

        /// <summary>
        /// 类 RDACostBudgetCostChangeType 的构造函数
        /// </summary>
        public RDACostBudgetCostChangeType()
        {
            // Starts from an empty item so SQLParamters can be called right after construction.
            // Every field it reads then holds the item's defaults.
            this.Item = new TbCostBudgetCostChangeType();
        }

        /// <summary>
        /// DBComTables.CostBudget.TbCostBudgetCostChangeType 的实例对象（获取或设置）
        /// </summary>
        public TbCostBudgetCostChangeType Item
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

            // Insert and Update share the same five names with Code as the key, and Delete takes
            // Code alone. Every listed name has an Add below with the @ removed.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPara.CommandText = "Proc_CostBudget_CostChangeType_Insert";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@Code,@CostChangeTypeName,@CostChangeTypeCode,@Sort,@IsDelete";
                    break;

                case DbParamtersEnum.Update:
                    mPara.CommandText = "Proc_CostBudget_CostChangeType_Update";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@Code,@CostChangeTypeName,@CostChangeTypeCode,@Sort,@IsDelete";
                    break;

                case DbParamtersEnum.Delete:
                    mPara.CommandText = "Proc_CostBudget_CostChangeType_Delete";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@Code";
                    break;

                case DbParamtersEnum.Filter:
                    mPara.CommandText = "Proc_CostBudget_CostChangeType_Filter";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@SQLEx";
                    mFilter = GetFilterFields();
                    // The condition text is sent with a declared size of 1000. Only Filter adds
                    // it.
                    mPara.Add("SQLEx", mFilter, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These are added for every operation. The two text fields are sized 36, and Sort and
            // IsDelete are ints.
            mPara.Add("Code", Item.Code, 36);
            mPara.Add("CostChangeTypeName", Item.CostChangeTypeName, 36);
            mPara.Add("CostChangeTypeCode", Item.CostChangeTypeCode, 36);
            mPara.Add("Sort", Item.Sort, SqlDbType.Int);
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

            // A null Code skips the key clause. Otherwise each single quote is doubled, so Code
            // A'1 yields " And Tb_CostBudget_CostChangeType.Code='A''1'", and an empty Code yields
            // Code=''.
            if (mItem.Code != null)
            {
                mSQL.Append(" And Tb_CostBudget_CostChangeType.Code='" + mItem.Code.ToString().Replace("'", "''") + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended after the Code clause unchanged. With Code "C1" and SQLEx "
                // And Sort>2" the result is " And Tb_CostBudget_CostChangeType.Code='C1' And
                // Sort>2".
                mSQL.Append(mItem.SQLEx.ToString());
            }

            return mSQL.ToString();
        }
    }
}
