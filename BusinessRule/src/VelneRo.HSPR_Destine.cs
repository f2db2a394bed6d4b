/*
 * Handles reservation records: a paged listing read from a filter view, a number lookup, refund
 * and sign-in updates, and a check that gates sign-in. Each operation builds a DbParamters and
 * runs it on the shared DAccess object. The number lookup gets its parameters from the
 * RDAHSPRDestine helper, while the other operations name a stored procedure directly. Most public
 * methods call Dispose() on this object when they finish, but the private number lookup and the
 * paging method do not.
 */
using System;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using System.Data;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial  class VelneRo
    {
        #region 预订单
        /// <summary>
        /// 分页
        /// </summary>
        public DataTable HSPR_Destine_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable ds = null;
            // Rows come from the filter view with all columns selected, and DestID is used both as
            // the sort field and as the key field.
            string Selname = "view_HSPR_Destine_Filter";
            string Colname = "*";
            string orderfld = "DestID";
            int Nowpage = 0;
            string ByRefSQLWhere = "";
            string maxfld = "DestID";
            int BysetTop = 0;
            // The caller's SQLEx is appended unchanged after a single space, so an empty SQLEx
            // passes just " " as the condition text.
            ByRefSQLWhere = " ";
            ByRefSQLWhere += SQLEx;

            ds = GetProcCutPages(out Counts, out pageCount, Selname, Colname, PageSize, PageNo, orderfld, Nowpage, ByRefSQLWhere, maxfld, BysetTop);
            return ds;
        }
        /// <summary>
        /// 取得最大单号
        /// </summary>
        private long m_HSPR_Destine_GetMaxNum(int CommID, string strSQL)
        {
            // Does the same lookup as the public HSPR_Destine_GetMaxNum below but leaves out the
            // closing Dispose() call. Only CommID and SQLEx are set on the helper's item, and the
            // result is the first cell of the first row.
            long retable = 0;
            RDAHSPRDestine oRDA = new RDAHSPRDestine();
            oRDA.Item.CommID = CommID;
            oRDA.Item.SQLEx = strSQL;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(oPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // A DBNull cell becomes an empty string, Convert.ToInt64 throws, and the empty
                    // catch leaves the result at 0. An empty result table also returns 0.
                    retable = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            return retable;
        }
        /// <summary>
        /// 取得最大单号
        /// </summary>
        public long HSPR_Destine_GetMaxNum(int CommID, string strSQL)
        {
            long retable = 0;
            RDAHSPRDestine oRDA = new RDAHSPRDestine();
            oRDA.Item.CommID = CommID;
            oRDA.Item.SQLEx = strSQL;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(oPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    retable = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            // Dispose() runs only after the table has been read and released, so the returned
            // number is already held in a local.
            Dispose();
            return retable;
        }
        /// <summary>
        /// 退订
        /// </summary>
        public void HSPR_Destine_RefundUpdate(Int64 DestID, string RefundDestDate, decimal RefundDestAmount, string RefundDestReason, string DestMemo)
        {
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_Destine_RefundUpdate";
            oPar.CommandType = CommandType.StoredProcedure;
            // These names match, in order and without the @, the Add calls below, so a parameter
            // added to one list needs a matching entry in the other.
            oPar.ProcParamters = "@DestID,@RefundDestDate,@RefundDestAmount,@RefundDestReason,@DestMemo";

            oPar.Add("DestID", DestID, SqlDbType.BigInt);
            oPar.Add("RefundDestDate", RefundDestDate, SqlDbType.DateTime);
            oPar.Add("RefundDestAmount", RefundDestAmount, SqlDbType.Decimal);
            oPar.Add("RefundDestReason", RefundDestReason, 200);
            oPar.Add("DestMemo", DestMemo, 400);

            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 签入
        /// </summary>
        public void HSPR_Destine_SignUpdate(Int64 DestID, string StartDate, string EndDate)
        {
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_Destine_SignUpdate";
            oPar.CommandType = CommandType.StoredProcedure;
            oPar.ProcParamters = "@DestID,@StartDate,@EndDate";

            oPar.Add("DestID", DestID, SqlDbType.BigInt);
            oPar.Add("StartDate", StartDate, SqlDbType.DateTime);
            oPar.Add("EndDate", EndDate, SqlDbType.DateTime);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 检测可否签入
        /// </summary>
        public bool HSPR_Destine_SignCheck(Int64 DestID)
        {
            // Starts as true and becomes false as soon as the procedure returns any row, so an
            // empty result means sign-in is allowed.
            bool retable = true;
            DbParamters oPar = new DbParamters();
            oPar.CommandText = "Proc_HSPR_Destine_SignCheck";
            oPar.CommandType = CommandType.StoredProcedure;
            oPar.ProcParamters = "@DestID";

            oPar.Add("DestID", DestID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(oPar);
            if (dt.Rows.Count > 0)
            {
                retable = false;
            }
            Dispose();
            return retable;
        }
        #endregion
    }
}
