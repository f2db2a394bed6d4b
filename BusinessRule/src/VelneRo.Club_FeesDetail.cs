/*
 * Reads and deletes club fee-detail records. CutPage pages through view_Club_FeesDetail_Filter via
 * GetProcCutPages, keyed and grouped by RecdID. Filter runs a procedure with a raw SQLEx condition
 * of declared size 1000. Delete removes one record by its Int64 RecdID through Excute and returns
 * nothing.
 */
using System;
using System.Data;
using RuleDataAchieve;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        ///【Club.proc_Club_FeesDetail_CutPage】分页(Auth:1576)
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录数量</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数,默认15行</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_FeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//分页
        {
            DataTable dt = null;
            string TbName = "view_Club_FeesDetail_Filter";
            string Fields = "*";
            string OrderBy = "RecdID";
            // OrderType is 1 here, where the consumption-list paging passes 0; the value goes to
            // GetProcCutPages as the sort type.
            int OrderType = 1;
            string FilterKey = "";
            string GroupBy = "RecdID";
            int CategFlag = 0;
            // FilterKey becomes one space plus SQLEx, e.g. "AND RecdID>10" gives " AND RecdID>10".
            FilterKey = " ";
            FilterKey += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderBy, OrderType, FilterKey, GroupBy, CategFlag);
            return dt;
        }
        /// <summary>
        ///【ClubReceipts.Proc_Club_FeesDetail_Filter】(Auth:1576)
        /// </summary>
        /// <param name="SQLEx">条件</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_FeesDetail_Filter(string SQLEx)
        {
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_FeesDetail_Filter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@SQLEx";
            //条件
            Para.Add("SQLEx",SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【ClubReceipts.Proc_Club_FeesDetail_Delete】删除(Auth:1576)
        /// </summary>
        public void Club_FeesDetail_Delete(Int64 RecdID)
        {
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_FeesDetail_Delete";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@RecdID";
            // Only the single key is sent, as BigInt to match the Int64 parameter.
            Para.Add("RecdID",RecdID, SqlDbType.BigInt);
            DAccess.Excute(Para);
            Dispose();
        }
    }
}
