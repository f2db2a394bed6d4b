/*
 * Sends CommID, an AdvReceID, the user code and a memo to Proc_HSPR_FeesReceiptsInto_Insert. The
 * stored records are read back either through the matching filter procedure or by paging
 * view_HSPR_FeesReceiptsInto_Filter.
 */
using System.Data;
using System.Web;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region HSPR_FeesChangeTable
        /// <summary>
        /// Nothing is read back from the procedure. A caller that needs the new record has to query
        /// it through the filter or paging method.
        /// </summary>
        public void HSPR_FeesReceiptsInto_Insert(int CommID, long AdvReceID, string UserCode, string ChangeMemo)
        {
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesReceiptsInto_Insert";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@AdvReceID,@UserCode,@ChangeMemo";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("AdvReceID", AdvReceID, SqlDbType.BigInt);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChangeMemo", ChangeMemo, 200);

            DAccess.Excute(Paramters);
            Dispose();
        }

        public DataTable HSPR_FeesReceiptsInto_Filter(string SQLEx)
        {
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesReceiptsInto_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);

            DataTable Tbl = DAccess.DataTable(Paramters);

            Dispose();
            return Tbl;
        }

        /// <summary>
        /// Pages by ChangeID with Descending 1. It passes a space plus SQLEx as the condition, and
        /// Counts ahead of pageCount, to GetProcCutPages.
        /// </summary>
        public DataTable HSPR_FeesReceiptsInto_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo,
                                                       int PageSize)
        {
            DataTable Tbl = null;
            string Temptable = "view_HSPR_FeesReceiptsInto_Filter";
            string selection = "*";
            string ID = "ChangeID";
            int Descending = 1;
            string strTemp = "";
            string OrderField = "ChangeID";
            int PrintMode = 0;

            strTemp = " ";
            strTemp += SQLEx;

            Tbl = GetProcCutPages(out Counts, out pageCount, Temptable, selection, PageSize, PageNo, ID, Descending,
                                  strTemp, OrderField, PrintMode);
            return Tbl;
        }

        #endregion
    }
}
