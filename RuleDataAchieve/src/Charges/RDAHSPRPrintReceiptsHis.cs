/*
 * Builds the stored-procedure call for a print-history record keyed by IID, holding the receipt
 * and refund ids, customer and room, bill sign, print count, printing user, print date and bill
 * type. The caller sets Item and calls SQLParamters. The switch chooses the procedure and names,
 * and Filter adds an SQLEx fragment built by GetFilterFields. All 11 fields are then added for
 * every operation, so Item must be non-null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 发票打印情况
    /// </summary>
    public class RDAHSPRPrintReceiptsHis
    {
        /// <summary>
        /// Backing field wrapped by Item and read by GetFilterFields.
        /// </summary>
        private TbHSPRPrintReceiptsHis mItem;

        /// <summary>
        /// 表数据层类构造函数
        /// </summary>
        public RDAHSPRPrintReceiptsHis()
        {
            // An empty entity so callers can set fields before building parameters.
            Item = new TbHSPRPrintReceiptsHis();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRPrintReceiptsHis Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        #region 生成sql参数
        /// <summary>
        /// 生成sql参数
        /// </summary>
        /// <param name="Type">（枚举）修改类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            DbParamters sqlParam = new DbParamters();
            string strFilterFields = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sqlParam.CommandText = "Proc_HSPR_PrintReceiptsHis_Insert";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // Insert lists ten names without IID. Update lists the same ten preceded by
                    // IID.
                    sqlParam.ProcParamters = "@CommID,@ReceID,@CustID,@RoomID,@RefundID,@BillsSign,@PrintTimes,@PrintUserCode,@PrintDate,@BillType";
                    break;
                case DbParamtersEnum.Update:
                    sqlParam.CommandText = "Proc_HSPR_PrintReceiptsHis_Update";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@IID,@CommID,@ReceID,@CustID,@RoomID,@RefundID,@BillsSign,@PrintTimes,@PrintUserCode,@PrintDate,@BillType";
                    break;
                case DbParamtersEnum.Delete:
                    sqlParam.CommandText = "Proc_HSPR_PrintReceiptsHis_Delete";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // Delete needs only IID.
                    sqlParam.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    sqlParam.CommandText = "Proc_HSPR_PrintReceiptsHis_Filter";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();
                    // SQLEx is added only for Filter, with 1000 as the third argument.
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }
            // This block runs for every operation, so Insert also carries the IID currently on
            // Item.
            sqlParam.Add("IID", Item.IID, SqlDbType.BigInt);
            sqlParam.Add("CommID", Item.CommID, SqlDbType.Int);
            sqlParam.Add("ReceID", Item.ReceID, SqlDbType.BigInt);
            sqlParam.Add("CustID", Item.CustID, SqlDbType.BigInt);
            sqlParam.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            sqlParam.Add("RefundID", Item.RefundID, SqlDbType.BigInt);
            // BillsSign takes 50 here, where the receipt and detail records use 20.
            sqlParam.Add("BillsSign", Item.BillsSign, 50);
            sqlParam.Add("PrintTimes", Item.PrintTimes, SqlDbType.Int);
            sqlParam.Add("PrintUserCode", Item.PrintUserCode, 20);
            sqlParam.Add("PrintDate", Item.PrintDate, SqlDbType.DateTime);
            sqlParam.Add("BillType", Item.BillType, SqlDbType.Int);
            return sqlParam;
        }

        #region 获取主Filter查询语句中的FilterField部分
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // IID 0 adds no condition. IID 12 with a null SQLEx yields " And IID='12'". Any SQLEx
            // is appended after the key condition.
            if (mItem.IID != 0)
            { SQLString.Append(" And IID='" + mItem.IID.ToString() + "'"); };
            if (mItem.SQLEx != null) { SQLString.Append(mItem.SQLEx.ToString()); }
            return SQLString.ToString();
        }
        #endregion
        #endregion
    }
}
