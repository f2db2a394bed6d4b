/*
 * Reads and writes payment-mode rows for prepaid receipts, building a DbParamters command for each
 * call and running it through DAccess. The insert-or-update and filter methods call named stored
 * procedures directly. The paged query instead hands a view name, key and the caller's condition
 * to GetProcCutPages.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        ///  插入或者更新预存收款支付方式
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="ReceID">预存收款ID</param>
        /// <param name="ChargeMode">支付方式</param>
        /// <param name="ChargeAmount">支付方式金额</param>
        public void TELTEVIA_PreCostsReceiptsMode_InsUpdate(int CommID, long ReceID, string ChargeMode, decimal ChargeAmount)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_PreCostsReceiptsMode_InsUpdate";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // The parameter list string names the procedure's parameters in the same order as the
            // Add calls below.
            Dbpar.ProcParamters = "@CommID,@ReceID,@ChargeMode,@ChargeAmount";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("ReceID", ReceID, SqlDbType.BigInt);
            Dbpar.Add("ChargeMode", ChargeMode, 20);
            Dbpar.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }


        /// <summary>
        ///  根据条件筛选预存收款支付方式
        /// </summary>
        /// <param name="SQLEx">SQL条件</param>
        public DataTable TELTEVIA_PreCostsReceiptsMode_Filter(string SQLEx)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_PreCostsReceiptsMode_Filter";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@SQLEx";
            // The caller supplies the whole condition as one SQLEx string, and the rows come back
            // unchanged.
            Dbpar.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(Dbpar);
            this.Dispose();
            return DT;
        }

        /// <summary>
        ///  根据条件筛选预存收款支付方式 C# 控制分页
        /// </summary>
        public System.Data.DataTable TELTEVIA_PreCostsReceiptsMode_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string tableName = "view_TELTEVIA_PreCostsReceiptsMode_Filter";
            string term = "*";
            string primaryKey = "ReceID";
            int orderType = 1;
            string SelStr = "";
            string orderKey = "ReceID";//排序字段  声明一个字符串类型变量用于绑定排序字段
            int ifGetCounts = 0;
            // A single space is put before the caller's condition, so "and CommID=5" becomes " and
            // CommID=5", and a null condition leaves just the space.
            SelStr = " ";
            SelStr += SQLEx;
            // GetProcCutPages takes PageSize before PageNo and fills Counts before pageCount, the
            // reverse of this method's own parameter order; orderType 1 and ifGetCounts 0 are
            // fixed.
            dt = GetProcCutPages(out Counts, out pageCount, tableName, term, PageSize, PageNo,
                                   primaryKey, orderType, SelStr, orderKey, ifGetCounts);
            return dt;
        }
    }//class
}//ns
