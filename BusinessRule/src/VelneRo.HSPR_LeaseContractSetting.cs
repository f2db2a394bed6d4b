/*
 * Manages lease-contract plan rows. Insert, update, delete by SetID and filter go through
 * RDAHSPRLeaseContractSetting. Four named stored procedures fetch continuation dates, fetch the
 * customers of a contract, recompute due dates and compute renewal charges. Results reach the
 * caller either through ref strings or as a DataTable produced by a procedure, and no arithmetic
 * on dates or amounts is done in this code.
 */
using System;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using System.Data;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 租约计划
        /// <summary>
        /// 增加
        /// </summary>
        public void HSPR_LeaseContractSetting_Base_Insert(TbHSPRLeaseContractSetting Item)
        {
            // Item is taken by value here, unlike the ref parameters of the contract methods, and
            // the helper builds the parameters from whatever it holds.
            RDAHSPRLeaseContractSetting oRDA = new RDAHSPRLeaseContractSetting();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_LeaseContractSetting_Base_Update(TbHSPRLeaseContractSetting Item)
        {

            RDAHSPRLeaseContractSetting oRDA = new RDAHSPRLeaseContractSetting();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_LeaseContractSetting_Base_Delete(Int64 SetID)
        {
            RDAHSPRLeaseContractSetting oRDA = new RDAHSPRLeaseContractSetting();
            // Only SetID is filled in on the fresh item before the delete parameters are built.
            oRDA.Item.SetID = SetID;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable HSPR_LeaseContractSetting_Base_Filter(ref TbHSPRLeaseContractSetting Item)
        {
            RDAHSPRLeaseContractSetting oRDA = new RDAHSPRLeaseContractSetting();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(oPar);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 查询某一租约中指定费用继续的日期设置信息
        /// </summary>
        public void HSPR_LeaseContractSetting_FilterContinue(Int64 ContID, Int64 CustID, Int64 RoomID, Int64 CostID, ref string strBeginDate, ref string strEndDate, ref string strDueDate)
        {
            // The three ref strings are written only when the procedure returns a row. With no row
            // they keep whatever the caller passed in, so callers should initialise them.
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseContractSetting_FilterContinue";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            oPar.ProcParamters = "@ContID,@CustID,@RoomID,@CostID";

            oPar.Add("ContID", ContID, SqlDbType.BigInt);
            oPar.Add("CustID", CustID, SqlDbType.BigInt);
            oPar.Add("RoomID", RoomID, SqlDbType.BigInt);
            oPar.Add("CostID", CostID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(oPar);
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read, and a DBNull date column becomes an empty string
                // through ToString().
                DataRow dr = dt.Rows[0];
                strBeginDate = dr["BeginDate"].ToString();
                strEndDate = dr["EndDate"].ToString();
                strDueDate = dr["DueDate"].ToString();
            }
            dt.Dispose();
            Dispose();
        }
        /// <summary>
        ///重构租约明细的租约内容客户关系
        /// </summary>
        public DataTable HSPR_LeaseContractSetting_FilterCust(Int64 ContID)
        {
            // Unlike the other methods in this file, this one returns the table straight from
            // DAccess and makes no Dispose() call.
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseContractSetting_FilterCust";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            oPar.ProcParamters = "@ContID";

            oPar.Add("ContID", ContID, SqlDbType.BigInt);
            return DAccess.DataTable(oPar);
        }
        /// <summary>
        /// 计算租约明细到期算账日期
        /// </summary>
        public void HSPR_LeaseContractSetting_UpdateDueDate(Int64 ContID)
        {
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseContractSetting_UpdateDueDate";
            oPar.CommandType = CommandType.StoredProcedure;
            oPar.ProcParamters = "@ContID";

            // Only ContID is sent, so the procedure decides from that one key which rows change.
            oPar.Add("ContID", ContID, SqlDbType.BigInt);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 租约续签费用计算
        /// </summary>
        public DataTable HSPR_Contract_Calc(int PayType, int Period, DateTime DueDate, DateTime BeginDate, DateTime EndDate, decimal Amount)
        {
            // All six inputs go to the procedure as typed parameters and its result table is
            // returned as is. PayType and Period are plain ints whose meaning is set by the
            // procedure.
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_Contract_Calc";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            oPar.ProcParamters = "@PayType,@Period,@DueDate,@BeginDate,@EndDate,@Amount";
            oPar.Add("PayType", PayType, SqlDbType.Int);
            oPar.Add("Period", Period, SqlDbType.Int);
            oPar.Add("DueDate", DueDate, SqlDbType.DateTime);
            oPar.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            oPar.Add("EndDate", EndDate, SqlDbType.DateTime);
            oPar.Add("Amount", Amount, SqlDbType.Decimal);
            DataTable dt = DAccess.DataTable(oPar);
            Dispose();
            return dt;
        }
        #endregion
    }
}
