/*
 * Pages through view_HSPR_Room_NoRenoFilter, keyed and ordered by RoomID, by passing the view name
 * and a caller condition to GetProcCutPages.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
namespace BusinessRule
{
    /// <summary>
    /// 未给予装修的住户信息分页Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 实现分页显示
        /// </summary>
        /// <param name="pageCount">总数页</param>
        /// <param name="Counts">总数量</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>返回查询结果DataTable</returns>
        public DataTable HSPR_Room_NoReno_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            string vTableName = "view_HSPR_Room_NoRenoFilter";
            string vFields = "*";
            string vPriKey = "RoomID";
            // vOrderID is 0 here, whereas every other paging method in these files passes 1;
            // GetProcCutPages receives it unchanged.
            int vOrderID = 0;
            string vCndt = "";
            string vOrder = "RoomID";
            int vShowMethod = 0;
            vCndt = " ";
            // The condition is one space followed by SQLEx; "and CommID=4" becomes " and
            // CommID=4".
            vCndt += SQLEx;

            // Counts is filled before pageCount and PageSize is passed before PageNo, the reverse
            // of this method's parameter order.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }
    }
}
