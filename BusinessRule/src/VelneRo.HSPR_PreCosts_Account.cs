/*
 * Handles deposit refund records, balance lookups, balance transfers, amount updates, room lookups
 * and refunds for advance receipts. Record changes go through an RDAHSPRPreCostsReceiptsCan built
 * from a TbHSPRPreCostsReceiptsCan, and balance reads through an RDAHSPRPreCosts set up with
 * CommID, CustID and RoomID and the Account action. The remaining methods name a stored procedure
 * and add typed parameters. The two decimal lookups read PrecAmount from the first row and fall
 * back to 0, and the refund reads a new ReceID through an output parameter registered before the
 * call runs.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 押金退还
        /// </summary>
        public void HSPR_PreCostsReceiptsCan_Insert(ref DBComTables.Charges.TbHSPRPreCostsReceiptsCan Item)
        {
            // The RDA object turns the item into Insert parameters, which run through Excute so no
            // result set is read; Item is passed by ref but not reassigned.
            RuleDataAchieve.Charges.RDAHSPRPreCostsReceiptsCan rda = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceiptsCan();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_PreCostsReceiptsCan_Update(ref DBComTables.Charges.TbHSPRPreCostsReceiptsCan Item)
        {
            RuleDataAchieve.Charges.RDAHSPRPreCostsReceiptsCan rda = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceiptsCan();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_PreCostsReceiptsCan_Delete(long IID)
        {
            RuleDataAchieve.Charges.RDAHSPRPreCostsReceiptsCan rda = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceiptsCan();
            // Only IID is set on the RDA object's own Item before the Delete parameters are built.
            rda.Item.IID = IID;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public DataTable HSPR_PreCostsReceiptsCan_Filter(ref DBComTables.Charges.TbHSPRPreCostsReceiptsCan Item)
        {
            // Filter parameters are built from the caller's Item, and the resulting table is
            // returned.
            RuleDataAchieve.Charges.RDAHSPRPreCostsReceiptsCan rda = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceiptsCan();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 筛选获取最小催缴余额
        /// </summary>
        public decimal HSPR_PreCosts_Account_Filter(int iCommID, long iCustID, long iRoomID, bool IsAll)
        {
            // precAmount starts at 0m and stays there when the Account query returns no rows or
            // when its first PrecAmount value can't be converted.
            decimal precAmount = 0m;
            RuleDataAchieve.Charges.RDAHSPRPreCosts Rda = new RuleDataAchieve.Charges.RDAHSPRPreCosts();

            // Only CommID, CustID and RoomID are set on the RDA item; SQLParamters with the
            // Account action builds the query from them.
            Rda.Item.CommID = iCommID;
            Rda.Item.CustID = iCustID;
            Rda.Item.RoomID = iRoomID;
            DbParamters paramters = Rda.SQLParamters(DbParamtersEnum.Account);
            DataTable objDT = DAccess.DataTable(paramters);
            if (objDT.Rows.Count > 0)
            {
                try
                {
                    // The value goes through ToString before Convert.ToDecimal, so a DBNull
                    // becomes an empty string, the conversion throws, the empty catch swallows the
                    // exception and 0 is returned; a stored 125.50 converts to 125.50m.
                    precAmount = Convert.ToDecimal(objDT.Rows[0]["PrecAmount"].ToString());
                }
                catch
                {
                }
            }
            objDT.Dispose();
            Dispose();
            return precAmount;
        }

        /// <summary>
        /// 筛选获取最小催缴余额
        /// </summary>
        public DataTable HSPR_PreCosts_Account_Filter(int iCommID, long iCustID, long iRoomID)
        {
            // Builds the same Account query as the decimal overload above, with the same three key
            // fields, but returns the table instead of one converted amount.
            RuleDataAchieve.Charges.RDAHSPRPreCosts Rda = new RuleDataAchieve.Charges.RDAHSPRPreCosts();

            Rda.Item.CommID = iCommID;
            Rda.Item.CustID = iCustID;
            Rda.Item.RoomID = iRoomID;
            DbParamters paramters = Rda.SQLParamters(DbParamtersEnum.Account);
            DataTable objDT = DAccess.DataTable(paramters);
            objDT.Dispose();
            Dispose();
            return objDT;
        }

        /// <summary>
        /// 检测预缴费是否存在 外部调用
        /// </summary>
        public DataTable HSPR_PreCostsIsPrec_Account_Filter(int CommID, long CustID, long RoomID)
        {
            // Sends the three keys to the IsPrec account procedure and returns its rows as they
            // come.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCostsIsPrec_Account_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CustID,@RoomID";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            DataTable objDT = DAccess.DataTable(Paramters);
            Dispose();
            return objDT;
        }
        /// <summary>
        /// 预缴费计费项目收费金额统计--临时2012年8月30日
        /// </summary>
        public decimal HSPR_HSPR_PreCosts_FeesCount_Account_Filter(int CommID, long CustID, long RoomID)
        {
            // all stays 0 when the procedure returns no rows or when the first PrecAmount can't be
            // converted, the same fallback as the decimal Account lookup.
            decimal all = 0;
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_FeesCount_Account_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CustID,@RoomID";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            DataTable objDT = DAccess.DataTable(Paramters);
            if (objDT.Rows.Count>0)
            {
                try
                {
                    all = Convert.ToDecimal(objDT.Rows[0]["PrecAmount"].ToString());
                }
                catch
                {
                }
            }
            objDT.Dispose();
            Dispose();
            return all;
        }

        /// <summary>
        /// 余额转移
        /// </summary>
        public void HSPR_PreCosts_Transfer(long PrecID, long NewPrecID, int CommID, long CustID, long RoomID, long CostID, decimal PrecAmount, string TransferMemo, string UserCode)
        {
            // ReceID is a local that is sent to the procedure as 0.
            long ReceID = 0;
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_Transfer";
            Paramters.CommandType = CommandType.StoredProcedure;
            // Besides the source PrecID, the target NewPrecID and the amount, the procedure
            // receives the community, customer, room and cost keys; TransferMemo has length 30 and
            // UserCode has length 20.
            Paramters.ProcParamters = "@PrecID,@NewPrecID,@CommID,@CustID,@RoomID,@CostID,@ReceID,@PrecAmount,@TransferMemo,@UserCode";
            Paramters.Add("PrecID", PrecID, SqlDbType.BigInt);
            Paramters.Add("NewPrecID", NewPrecID, SqlDbType.BigInt);
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            Paramters.Add("ReceID", ReceID, SqlDbType.BigInt);
            Paramters.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            Paramters.Add("TransferMemo", TransferMemo, 30);
            Paramters.Add("UserCode", UserCode, 20);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 余额转移其客户余额
        /// </summary>
        public void HSPR_PreCosts_TransOther(long PrecID, decimal PrecAmount, long CustID, string UserCode, string TransMemo)
        {
            // Sends the source PrecID, the amount and the receiving CustID to the transfer
            // procedure; TransMemo has length 20 here, against 30 for TransferMemo above.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_TransOther";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@PrecID,@PrecAmount,@CustID,@UserCode,@TransMemo";
            Paramters.Add("PrecID", PrecID, SqlDbType.BigInt);
            Paramters.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("TransMemo", TransMemo, 20);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 余额转移其客户余额
        /// </summary>
        public void HSPR_ParkPreCosts_TransOther(long PrecID, decimal PrecAmount, long CustID, string UserCode, string TransMemo, long? roomId = null)
        {
            // Takes the same parameters as the other-customer transfer plus NewRoomID, but sends
            // them to a separate park procedure; when roomId is left out it is passed as null.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_ParkPreCosts_TransOther";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@PrecID,@PrecAmount,@CustID,@UserCode,@TransMemo,@NewRoomID";
            Paramters.Add("PrecID", PrecID, SqlDbType.BigInt);
            Paramters.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("TransMemo", TransMemo, 20);
            Paramters.Add("NewRoomID", roomId, SqlDbType.BigInt);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// PreCosts
        /// </summary>
        public DataTable HSPR_PreCosts_Check(int CommID, long CustID, long RoomID)
        {
            // Runs the check procedure for one community, customer and room and returns its rows
            // as they come.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_Check";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CustID,@RoomID";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            DataTable objDT = DAccess.DataTable(Paramters);
            Dispose();
            return objDT;
        }

        /// <summary>
        /// 修改预缴费金额
        /// </summary>
        public void HSPR_PreCosts_UpdateAmount(long PrecID, decimal PrecAmount)
        {
            // Sets one PrecID's amount through the procedure; the value is passed as given, with
            // no range check in this method.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_UpdateAmount";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@PrecID,@PrecAmount";
            Paramters.Add("PrecID", PrecID, SqlDbType.BigInt);
            Paramters.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 房屋查找
        /// </summary>
        public DataTable HSPR_PreCosts_FilterRoom(int CommID, int BuildSNum, long CustTypeID, long CostID
            , int CreYear, int CreMonth)
        {
            // Looks rooms up by building number, customer type, cost item, year and month, each
            // passed as its own int or bigint parameter.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_FilterRoom";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@BuildSNum,@CustTypeID,@CostID,@CreYear,@CreMonth";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            Paramters.Add("CreYear", CreYear, SqlDbType.Int);
            Paramters.Add("CreMonth", CreMonth, SqlDbType.Int);
            DataTable objDT = DAccess.DataTable(Paramters);
            Dispose();
            return objDT;
        }

        /// <summary>
        /// 退款
        /// </summary>
        public Int64 HSPR_PreCosts_Refund(int CommID, Int64 PrecID, decimal RefundAmount, DateTime RefundDate, string RefundMemo, string UserCode, string ChargeMode, string BillsSign, long BillTypeID, long FeesID)
        {
            // ReceID starts at 0 and is replaced by the procedure's output value.
            Int64 ReceID = 0;
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_Refund";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@PrecID,@RefundAmount,@RefundDate,@RefundMemo,@UserCode,@ChargeMode,@BillsSign,@BillTypeID,@FeesID";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("PrecID", PrecID, SqlDbType.BigInt);
            Paramters.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            Paramters.Add("RefundDate", RefundDate, SqlDbType.DateTime);
            Paramters.Add("RefundMemo", RefundMemo, 30);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChargeMode", ChargeMode, 20);
            Paramters.Add("BillsSign", BillsSign, 20);
            Paramters.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            Paramters.Add("FeesID", FeesID, SqlDbType.BigInt);
            // The order is PrepareCall, then RegisterOutParameter for @ReceID, then the
            // argument-free DataTable() that runs the call, and only then GetInt64; @ReceID is not
            // in the ProcParamters list and enters only as the registered output.
            DAccess.PrepareCall(Paramters);
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);
            DataTable objDT = DAccess.DataTable();
            ReceID = DAccess.GetInt64("ReceID");
            objDT.Dispose();
            Dispose();
            return ReceID;
        }

    }
}
