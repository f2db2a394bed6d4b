/*
 * Builds the stored-procedure parameter sets for producing and querying a monthly rent detail
 * table held in Item. Create names a procedure that takes CommID, a filter string and a
 * StartDate/EndDate/OptName triple. Filter names a query procedure that takes only the filter
 * string. Both kinds build @SQLEx through GetFilterFields from Item.SQLEx. After the switch, each
 * column of Item is added whatever the kind, including twenty a/b pairs.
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
    /// 类名：RDAHSPRFeesMonthAccount
    /// 描述：按月统计租金明细表[HSPR.TbHSPRFeesMonthAccount]的数据规则层
    /// 时间：2015/10/30 14:57:25
    /// </summary>
    public class RDAHSPRFeesMonthAccount
    {

        #region ========变量属性========

        /// <summary>
        /// Shared by the Item property and GetFilterFields. The constructor sets a new entity, so
        /// Item starts non-null.
        /// </summary>
        private TbHSPRFeesMonthAccount mItem;
        public RDAHSPRFeesMonthAccount()
        {
            Item = new TbHSPRFeesMonthAccount();
        }

        /// <summary>
        /// 定义数据表对象
        /// </summary>
        public TbHSPRFeesMonthAccount Item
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
            // There is no UpdateState case here. Any kind other than Create or Filter sets no
            // command and returns only the column parameters.
            switch (Type)
            {
                case DbParamtersEnum.Create:
                    parameters.CommandText = "Proc_HSPR_FeesMonthAccount";
                    parameters.CommandType = CommandType.StoredProcedure;
                    // StartDate, EndDate and OptName come from Item's columns added below, so Item
                    // must carry them before the call, along with CommID.
                    parameters.ProcParamters = "@CommID,@SQLEx,@StartDate,@EndDate,@OptName";
                    // Both branches build the same filter string; only the procedure and the list
                    // differ.
                    whereSQL = GetFilterFields();
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
                case DbParamtersEnum.Filter:
                    parameters.CommandText = "Proc_HSPR_FeesMonthAccount_Filter";
                    parameters.CommandType = CommandType.StoredProcedure;
                    // Filter's list names only @SQLEx, so the date and operator columns are added
                    // but not named in this call.
                    parameters.ProcParamters = "@SQLEx";
                    whereSQL = GetFilterFields();
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
            }
            // The whole column set is added regardless of Type. Texts pass numbers (30) where
            // other fields pass an SqlDbType.
            parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            parameters.Add("BuildSNum", Item.BuildSNum, SqlDbType.BigInt);
            parameters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            parameters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            parameters.Add("BuildName", Item.BuildName, 30);
            parameters.Add("CustName", Item.CustName, 30);
            parameters.Add("RoomSign", Item.RoomSign, 30);
            parameters.Add("PreDebts", Item.PreDebts, SqlDbType.Decimal);
            parameters.Add("DueAmount", Item.DueAmount, SqlDbType.Decimal);
            parameters.Add("WaivAmount", Item.WaivAmount, SqlDbType.Decimal);
            parameters.Add("PrecAmount", Item.PrecAmount, SqlDbType.Decimal);
            parameters.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);
            parameters.Add("RefundAmount", Item.RefundAmount, SqlDbType.Decimal);
            parameters.Add("DebtsAmount", Item.DebtsAmount, SqlDbType.Decimal);
            // Twenty pairs follow in order from 1 to 20: each aN passes 30, and each bN passes
            // SqlDbType.Decimal.
            parameters.Add("a1", Item.a1, 30);
            parameters.Add("b1", Item.b1, SqlDbType.Decimal);
            parameters.Add("a2", Item.a2, 30);
            parameters.Add("b2", Item.b2, SqlDbType.Decimal);
            parameters.Add("a3", Item.a3, 30);
            parameters.Add("b3", Item.b3, SqlDbType.Decimal);
            parameters.Add("a4", Item.a4, 30);
            parameters.Add("b4", Item.b4, SqlDbType.Decimal);
            parameters.Add("a5", Item.a5, 30);
            parameters.Add("b5", Item.b5, SqlDbType.Decimal);
            parameters.Add("a6", Item.a6, 30);
            parameters.Add("b6", Item.b6, SqlDbType.Decimal);
            parameters.Add("a7", Item.a7, 30);
            parameters.Add("b7", Item.b7, SqlDbType.Decimal);
            parameters.Add("a8", Item.a8, 30);
            parameters.Add("b8", Item.b8, SqlDbType.Decimal);
            parameters.Add("a9", Item.a9, 30);
            parameters.Add("b9", Item.b9, SqlDbType.Decimal);
            parameters.Add("a10", Item.a10, 30);
            parameters.Add("b10", Item.b10, SqlDbType.Decimal);
            parameters.Add("a11", Item.a11, 30);
            parameters.Add("b11", Item.b11, SqlDbType.Decimal);
            parameters.Add("a12", Item.a12, 30);
            parameters.Add("b12", Item.b12, SqlDbType.Decimal);
            parameters.Add("a13", Item.a13, 30);
            parameters.Add("b13", Item.b13, SqlDbType.Decimal);
            parameters.Add("a14", Item.a14, 30);
            parameters.Add("b14", Item.b14, SqlDbType.Decimal);
            parameters.Add("a15", Item.a15, 30);
            parameters.Add("b15", Item.b15, SqlDbType.Decimal);
            parameters.Add("a16", Item.a16, 30);
            parameters.Add("b16", Item.b16, SqlDbType.Decimal);
            parameters.Add("a17", Item.a17, 30);
            parameters.Add("b17", Item.b17, SqlDbType.Decimal);
            parameters.Add("a18", Item.a18, 30);
            parameters.Add("b18", Item.b18, SqlDbType.Decimal);
            parameters.Add("a19", Item.a19, 30);
            parameters.Add("b19", Item.b19, SqlDbType.Decimal);
            parameters.Add("a20", Item.a20, 30);
            parameters.Add("b20", Item.b20, SqlDbType.Decimal);
            // The two totals follow the twentieth pair as Decimal values.
            parameters.Add("DebtsTotal", Item.DebtsTotal, SqlDbType.Decimal);
            parameters.Add("PrecTotal", Item.PrecTotal, SqlDbType.Decimal);
            // These three are the values named by the Create list. StartDate and EndDate pass 30
            // like the text columns.
            parameters.Add("OptName", Item.OptName, 30);
            parameters.Add("StartDate", Item.StartDate, 30);
            parameters.Add("EndDate", Item.EndDate, 30);
            return parameters;
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        private string GetFilterFields()
        {
            // Starting empty, a null SQLEx yields an empty filter string for both Create and
            // Filter.
            StringBuilder where = new StringBuilder("");

            // Item.SQLEx supplies the whole condition; no column adds its own piece.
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
