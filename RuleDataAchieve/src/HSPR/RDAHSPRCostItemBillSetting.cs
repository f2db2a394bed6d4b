/*
 * Turns the record held in Item into a DbParamters object for the Proc_HSPR_CostItemBillSetting_*
 * stored procedures. A caller fills or replaces Item, then calls SQLParamters with the wanted
 * operation. The switch picks the procedure name and the list of parameter names for that
 * operation. Afterwards every field of Item is added as a parameter, whatever the operation. For
 * Filter and GetMaxNum, GetFilterFields first turns Item.SetID and Item.SQLEx into one condition
 * text, passed as SQLEx. Item is the only state, so its values at the moment of the call decide
 * the whole result.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 费用单据分类设置
    /// </summary>
    public class RDAHSPRCostItemBillSetting
    {
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCostItemBillSetting mItem;
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public RDAHSPRCostItemBillSetting()
        {
            // Creating an empty record here keeps Item non-null, so SQLParamters and
            // GetFilterFields can read its fields on a fresh instance.
            this.Item = new DBComTables.TELTEVIA.TbHSPRCostItemBillSetting();
        }
        #region --- 自动生成函数 ---
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCostItemBillSetting Item
        {
            get { return mItem; }
            // Replacing the record swaps every value the next SQLParamters call reads; a null
            // value makes that call throw NullReferenceException as soon as it reads a field of
            // Item.
            set { mItem = value; }
        }
        /// <summary>
        /// 返回数据库执行语句
        /// </summary>
        /// <param name="Type">类型的枚举数(插入,修改,删除,仅过滤)</param>
        /// <returns>数据库监护句柄</returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strMsg = new StringBuilder("");
            KernelDev.DataAccess.DbParamters mDbParamters = new DbParamters();
            string mSQLEx;
            // Only the operations with a case below set CommandText and ProcParamters.
            // UpdateState, or any value with no case, reaches the field parameters with neither
            // set.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_CostItemBillSetting_Insert";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SetID,@CommID,@CostID,@BillTypeID,@UseRepID,@UserCode,@ChangeDate";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_CostItemBillSetting_Update";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SetID,@CommID,@CostID,@BillTypeID,@UseRepID,@UserCode,@ChangeDate";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_CostItemBillSetting_Delete";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Delete names only @SetID and @CostID, yet all seven field parameters are
                        // still added after the switch.
                        mDbParamters.ProcParamters = "@SetID,@CostID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_CostItemBillSetting_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        // The condition is built at call time from the current Item, and SQLEx is
                        // added before the field parameters.
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        // GetMaxNum uses the same condition text as Filter, plus @CommID in its
                        // name list, and calls the GetMaxID procedure.
                        mDbParamters.CommandText = "Proc_HSPR_CostItemBillSetting_GetMaxID";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@CommID,@SQLEx";
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // Every operation reaches this block, so all seven fields are added in this order;
            // what differs between operations is the name list set in the switch. SetID, CostID,
            // BillTypeID and UseRepID go as BigInt and CommID as Int.
            mDbParamters.Add("SetID", this.Item.SetID, SqlDbType.BigInt);
            mDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
            mDbParamters.Add("CostID", this.Item.CostID, SqlDbType.BigInt);
            mDbParamters.Add("BillTypeID", this.Item.BillTypeID, SqlDbType.BigInt);
            mDbParamters.Add("UseRepID", this.Item.UseRepID, SqlDbType.BigInt);
            mDbParamters.Add("UserCode", this.Item.UserCode, 50);
            mDbParamters.Add("ChangeDate", this.Item.ChangeDate, SqlDbType.DateTime);
            return mDbParamters;
        }
        /// <summary>
        /// 过滤用SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strMsg = new StringBuilder("");
            // A zero SetID adds no key condition. For example, SetID 15 with SQLEx " And CommID=3"
            // gives " And SetID='15' And CommID=3", while SetID 0 with a null SQLEx gives an empty
            // string.
            if (this.mItem.SetID != 0)
            {
                strMsg.Append(" And SetID='" + this.mItem.SetID.ToString() + "'");
            }
            // SQLEx is appended exactly as given, after the key condition, so it must itself start
            // with its own connective to join on correctly.
            if (this.mItem.SQLEx != null)
            {
                strMsg.Append(this.mItem.SQLEx.ToString());
            }
            return strMsg.ToString();
        }
        #endregion
    }
}
