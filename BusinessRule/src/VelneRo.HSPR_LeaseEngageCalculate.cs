/*
 * Works with estimate rows for lease transactions. Besides deleting by CalculateID, filtering and
 * paging over a view, it runs three stored procedures keyed by community and user code. One
 * removes a user's estimate rows, and one creates estimate rows for a contract, customer, room and
 * cost item using deduction terms and a date range. The third runs a trial calculation for a
 * contract and customer against a total transaction amount, and none of these three procedures
 * returns data to the caller.
 */
using System;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using System.Data;
using KernelDev.DataAccess;
// 预估明细服务器端
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 预估明细

        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_LeaseEngageCalculate_Base_Delete(Int64 CalculateID)
        {

            RDAHSPRLeaseEngageCalculate oRDA = new RDAHSPRLeaseEngageCalculate();
            // Only CalculateID is set on the fresh item, so the other fields keep their defaults.
            oRDA.Item.CalculateID = CalculateID;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable HSPR_LeaseEngageCalculate_Base_Filter(ref TbHSPRLeaseEngageCalculate Item)
        {
            RDAHSPRLeaseEngageCalculate oRDA = new RDAHSPRLeaseEngageCalculate();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Filter);
            // The returned table is not disposed here; the caller owns it.
            DataTable dt = DAccess.DataTable(oPar);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 分页
        /// </summary>
        public DataTable HSPR_LeaseEngageCalculate_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable ds = null;
            string Selname = "view_HSPR_LeaseEngageCalculate_Filter";
            string Colname = "*";
            string orderfld = "CalculateID";
            // Nowpage is 1 and CalculateID is both the sort field and the key field, and the
            // caller's SQLEx follows a single space.
            int Nowpage = 1;
            string ByRefSQLWhere = "";
            string maxfld = "CalculateID";
            int BysetTop = 0;
            ByRefSQLWhere = " ";
            ByRefSQLWhere += SQLEx;

            ds = GetProcCutPages(out Counts, out pageCount, Selname, Colname, PageSize, PageNo, orderfld, Nowpage, ByRefSQLWhere, maxfld, BysetTop);
            return ds;
        }
        /// <summary>
        /// 按照用户删除
        /// </summary>
        public void HSPR_LeaseEngageCalculate_UserDelete(int CommID, string UserCode)
        {
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseEngageCalculate_UserDelete";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            oPar.ProcParamters = "@CommID,@UserCode";

            // CommID and UserCode together select the rows, the same pair that Create and Cal pass
            // in.
            oPar.Add("CommID", CommID, SqlDbType.Int);
            oPar.Add("UserCode", UserCode, 20);

            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 生成
        /// </summary>
        public void HSPR_LeaseEngageCalculate_Create
            (int CommID, string UserCode, Int64 ContID, Int64 CustID, Int64 RoomID, Int64 CostID, int DeductType, decimal DeductRate,
             decimal PaulEndAmount, int IsCondition, DateTime BeginDate, DateTime EndDate)
        {
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseEngageCalculate_Create";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            oPar.ProcParamters = "@CommID,@UserCode,@ContID,@CustID,@RoomID,@CostID,@DeductType,@DeductRate,@PaulEndAmount,@IsCondition,@BeginDate,@EndDate";

            oPar.Add("CommID", CommID, SqlDbType.Int);
            oPar.Add("UserCode", UserCode, 20);
            oPar.Add("ContID", ContID, SqlDbType.BigInt);
            oPar.Add("CustID", CustID, SqlDbType.BigInt);
            oPar.Add("RoomID", RoomID, SqlDbType.BigInt);
            oPar.Add("CostID", CostID, SqlDbType.BigInt);
            // DeductType is an int in C# but is declared SmallInt here, so only values from -32768
            // to 32767 can be represented.
            oPar.Add("DeductType", DeductType, SqlDbType.SmallInt);
            oPar.Add("DeductRate", DeductRate, SqlDbType.Decimal);
            // DeductRate, PaulEndAmount and IsCondition are passed through unchanged, and any
            // arithmetic on them happens in the procedure.
            oPar.Add("PaulEndAmount", PaulEndAmount, SqlDbType.Decimal);
            oPar.Add("IsCondition", IsCondition, SqlDbType.Int);
            oPar.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            oPar.Add("EndDate", EndDate, SqlDbType.DateTime);

            // Runs as a non-query, so any rows it creates are not returned here.
            DAccess.Excute(oPar);
            Dispose();
        }

        /// <summary>
        /// 试算
        /// </summary>
        public void HSPR_LeaseEngageCalculate_Cal
        (int CommID, string UserCode, Int64 ContID, Int64 CustID, DateTime FeesDueDate, DateTime FeesStateDate, DateTime FeesEndDate, DateTime AccountsDueDate,
             decimal SumEngageAmount)
        {


            // Sends the fee dates, the accounts due date and SumEngageAmount for one contract and
            // customer. Nothing is read back, so the outcome stays in the database.
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_LeaseEngageCalculate_Cal";
            oPar.CommandType = System.Data.CommandType.StoredProcedure;
            oPar.ProcParamters = "@CommID,@UserCode,@ContID,@CustID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@AccountsDueDate,@SumEngageAmount";

            oPar.Add("CommID", CommID, SqlDbType.Int);
            oPar.Add("UserCode", UserCode, 20);
            oPar.Add("ContID", ContID, SqlDbType.BigInt);
            oPar.Add("CustID", CustID, SqlDbType.BigInt);
            oPar.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            oPar.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            oPar.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            oPar.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            oPar.Add("SumEngageAmount", SumEngageAmount, SqlDbType.Decimal);

            DAccess.Excute(oPar);
            Dispose();
        }
        #endregion

    }
}
