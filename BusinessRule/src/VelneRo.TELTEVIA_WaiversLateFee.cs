/*
 * Manages late-fee waivers: filtered and paged lists of waiver records, applying and lifting a
 * waiver on a fee, and adjusting the late fee stored on a fee row. Each call builds a DbParamters
 * command for a named stored procedure or view and runs it through DAccess, with this.Dispose()
 * after the non-paged calls. The paged list follows the same pattern as the other CutPage methods,
 * keyed and ordered by WaivID.
 */
using System;
using System.Data;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 根据条件筛选滞纳金豁免
        /// </summary>
        /// <param name="SQLEx">SQL条件</param>
        public DataTable TELTEVIA_WaiversLateFee_Filter(string SQLEx)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversLateFee_Filter";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@SQLEx";
            // The caller's condition goes to the procedure as one SQLEx string, and the rows are
            // returned unchanged.
            Dbpar.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(Dbpar);
            this.Dispose();
            return DT;
        }
        /// <summary>
        /// 根据条件筛选滞纳金豁免 C# 控制分页
        /// </summary>
        public System.Data.DataTable TELTEVIA_WaiversLateFee_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string tableName = "view_TELTEVIA_WaiversLateFee_Filter";
            string term = "*";
            string primaryKey = "WaivID";
            int orderType = 1;
            string SelStr = "";
            string orderKey = "WaivID";//排序字段  声明一个字符串类型变量用于绑定排序字段
            int ifGetCounts = 0;
            // A single space precedes the caller's condition, so "and CommID=5" becomes " and
            // CommID=5" before paging.
            SelStr = " ";
            SelStr += SQLEx;
            // As in the other paged lists, PageSize is passed before PageNo and Counts is filled
            // before pageCount; orderType 1 and ifGetCounts 0 are fixed.
            dt = GetProcCutPages(out Counts, out pageCount, tableName, term, PageSize, PageNo,
                                   primaryKey, orderType, SelStr, orderKey, ifGetCounts);
            return dt;
        }


        /// <summary>
        /// 滞纳金豁免
        /// </summary>
        public void TELTEVIA_WaiversLateFee_InWaiv(int CommID, long WaivID,long FeesID, int WaivType, decimal WaivFeesAmount, string LateFeeEndDate, decimal WaivRates, string UserCode, string WaivMemo)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversLateFee_InWaiv";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // Applying a waiver names both the waiver record and the fee; type, amount, rate and
            // end date go to the procedure without any check in C#.
            Dbpar.ProcParamters = "@CommID,@WaivID,@FeesID,@WaivType,@WaivFeesAmount,@LateFeeEndDate,@WaivRates,@UserCode,@WaivMemo";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("FeesID", FeesID, SqlDbType.BigInt);
            Dbpar.Add("WaivType", WaivType, SqlDbType.SmallInt);
            Dbpar.Add("WaivFeesAmount", WaivFeesAmount, SqlDbType.Decimal);
            // The end date arrives as a string but is declared DateTime on the command.
            Dbpar.Add("LateFeeEndDate", LateFeeEndDate, SqlDbType.DateTime);
            Dbpar.Add("WaivRates", WaivRates, SqlDbType.Decimal);
            Dbpar.Add("UserCode", UserCode, 20);
            Dbpar.Add("WaivMemo", WaivMemo, 50);
            DAccess.Excute(Dbpar);

            this.Dispose();
        }

        /// <summary>
        /// 滞纳金解除豁免
        /// </summary>
        public void TELTEVIA_WaiversLateFee_UnWaiv(int CommID,long WaivID,long FeesID,string UserCode)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversLateFee_UnWaiv";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // Lifting a waiver needs only the community, waiver, fee and operator; no amounts or
            // dates are sent.
            Dbpar.ProcParamters = "@CommID,@WaivID,@FeesID,@UserCode";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("FeesID", FeesID, SqlDbType.BigInt);
            Dbpar.Add("UserCode", UserCode, 20);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 修改费用表中的滞纳金
        /// </summary>
        /// <param name="FeesID">费用ID</param>
        /// <param name="IsLate">滞纳金修改方向 1天减，2天加</param>
        /// <param name="ThisDay">结束日期</param>
        public void TELTEVIA_Fees_UpdateLateFeeAfter(long FeesID, int IsLate, string ThisDay)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_Fees_UpdateLateFeeAfter";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@FeesID,@IsLate,@ThisDay";
            Dbpar.Add("FeesID", FeesID, SqlDbType.BigInt);
            // The direction flag is declared SmallInt, and the day, which arrives as a string, is
            // declared DateTime.
            Dbpar.Add("IsLate", IsLate, SqlDbType.SmallInt);
            Dbpar.Add("ThisDay", ThisDay, SqlDbType.DateTime);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }
    }//class
}//ns
