/*
 * Builds the stored-procedure call description for reading the daily fee carry-over table. Only
 * the Filter kind sets a procedure, and its list names SQLEx alone, which GetFilterFields takes
 * from Item.SQLEx. All key, code and amount columns of Item are then added as parameters
 * regardless of kind, using the same Item the filter text came from.
 */
using System;
using System.Text;
using System.Data;
using DBComTables;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 费用结转
    /// </summary>
    public class RDAHSPRFeesTransferDaily
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through the property, so both see the same object.
        /// </summary>
        private TbHSPRFeesTransferDaily mItem;

        /// <summary>
        /// Gives Item a default object so the Add calls below do not meet a null Item before a
        /// caller assigns one.
        /// </summary>
        public RDAHSPRFeesTransferDaily()
        {
            Item = new TbHSPRFeesTransferDaily();
        }

        /// <summary>
        /// 费用结转
        /// </summary>
        public TbHSPRFeesTransferDaily Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 处理 DbParamters
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="Type"></param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSqlEx = new StringBuilder("");
            DbParamters oInputParamters = new DbParamters();
            string sFramSQL = "";

            // Filter is the only kind handled. Any other value returns an object with no command
            // text or type, but with all the column parameters.
            switch (Type)
            {
                case DbParamtersEnum.Filter:		//过滤记录
                    oInputParamters.CommandText = "Proc_HSPR_FeesTransferDaily_Filter";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@SQLEx";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
            }

            // These are added even for Filter, whose list names only SQLEx. A column added to the
            // table object needs its own line here to be passed at all.
            oInputParamters.Add("ID", Item.ID, SqlDbType.BigInt);
            oInputParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            oInputParamters.Add("CostID", Item.CostID, SqlDbType.BigInt);
            oInputParamters.Add("CostSNum", Item.CostSNum, SqlDbType.Int);
            // These text columns use the overload that takes a number (30) in place of a
            // SqlDbType, unlike the key and amount columns around them.
            oInputParamters.Add("UserCode", Item.UserCode, 30);
            oInputParamters.Add("OperatorCode", Item.OperatorCode, 30);
            oInputParamters.Add("CostName", Item.CostName, 30);
            oInputParamters.Add("BefAmount", Item.BefAmount, SqlDbType.Decimal);
            oInputParamters.Add("NowAmount", Item.NowAmount, SqlDbType.Decimal);
            oInputParamters.Add("AffAmount", Item.AffAmount, SqlDbType.Decimal);
            oInputParamters.Add("PrecAmount", Item.PrecAmount, SqlDbType.Decimal);
            oInputParamters.Add("SumAmount", Item.SumAmount, SqlDbType.Decimal);
            oInputParamters.Add("OffsetAmount", Item.OffsetAmount, SqlDbType.Decimal);
            oInputParamters.Add("WaivAmount", Item.WaivAmount, SqlDbType.Decimal);
            oInputParamters.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);
            return oInputParamters;
        }

        /// <summary>
        /// 设置过滤字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {

            StringBuilder sbSqlEx = new StringBuilder("");

            // No key column is checked here. The result is exactly Item.SQLEx's text, or an empty
            // string when it is null.
            if (mItem.SQLEx != null) sbSqlEx.Append(mItem.SQLEx.ToString());

            return sbSqlEx.ToString();
        }
        #endregion
    }
}
