/*
 * Records, changes, removes and filters pass application entries. It also pages through two views:
 * one of passes and one keyed by renovation ID. Insert, Update, Delete and Filter wrap a
 * TbHSPRPass in an RDAHSPRPass, request a DbParamters set for one DbParamtersEnum operation and
 * execute it with DAccess. Insert takes its PassID from the private GetMaxNum query, which parses
 * its result as a 32-bit value before widening it to long. The two paging methods differ only in
 * view name and key column.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    /// <summary>
    /// 出入证办理申请明细Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 出入证办理申请明细（新增）
        /// </summary>
        /// <param name="Item">出入证办理申请明细数据</param>
        public void HSPR_Pass_Base_Insert(ref TbHSPRPass Item)
        {
            //得到最大ID
            long MaxID = HSPR_Pass_Base_GetMaxNum(Item.CommID, "");
            // The ID is written back through the ref Item. Formatting MaxID and parsing it again
            // gives the same long: 17 becomes "17" and then 17.
            Item.PassID = long.Parse(MaxID.ToString());

            RDAHSPRPass Ro = new RDAHSPRPass();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Insert);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 出入证办理申请明细（修改）
        /// </summary>
        /// <param name="Item">出入证办理申请明细数据</param>
        public void HSPR_Pass_Base_Update(ref TbHSPRPass Item)
        {
            RDAHSPRPass Ro = new RDAHSPRPass();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Update);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 出入证办理申请明细（删除）
        /// </summary>
        /// <param name="PassID">编号</param>
        public void HSPR_Pass_Base_Delete(long PassID)
        {
            RDAHSPRPass Ro = new RDAHSPRPass();
            // Only PassID is set, so the Delete parameter set is built from that single key.
            Ro.Item.PassID = PassID;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Delete);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 出入证办理申请明细（过滤）
        /// </summary>
        /// <param name="Item">出入证办理申请明细数据</param>
        public DataTable HSPR_Pass_Base_Filter(ref TbHSPRPass Item)
        {
            RDAHSPRPass Ro = new RDAHSPRPass();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Filter);
            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return retDt;
        }

        /// <summary>
        /// 出入证办理申请明细（获的最大的ID）
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="strSQL">条件</param>
        /// <returns></returns>
        private long HSPR_Pass_Base_GetMaxNum(int CommID, string strSQL)
        {

            long retid = 0;

            RDAHSPRPass Ro = new RDAHSPRPass();
            Ro.Item.CommID = CommID;
            // strSQL is copied into SQLEx as an extra condition; Insert passes an empty string, so
            // only CommID narrows the lookup.
            Ro.Item.SQLEx = strSQL;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable retDt = DAccess.DataTable(DP);

            if (retDt.Rows.Count > 0)
            {
                try
                {
                    // Parsing uses Convert.ToInt32. A cell such as 3000000000 is above
                    // int.MaxValue, so it throws OverflowException; the empty catch swallows it
                    // and retid stays 0. An empty table or a DBNull cell also leaves retid at 0.
                    retid = Convert.ToInt32(retDt.Rows[0][0].ToString());
                }
                catch { }
            }

            // Only the local table is disposed; the class-level Dispose runs in Insert after the
            // insert itself.
            retDt.Dispose();


            return retid;
        }

        /// <summary>
        /// 实现分页显示
        /// </summary>
        /// <param name="pageCount">总数页</param>
        /// <param name="Counts">总数量</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>返回查询结果DataTable</returns>
        public DataTable HSPR_Pass_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            // Reads view_HSPR_Pass_Filter with PassID as both key and order column.
            string vTableName = "view_HSPR_Pass_Filter";
            string vFields = "*";
            string vPriKey = "PassID";
            int vOrderID = 1;
            string vCndt = "";
            string vOrder = "PassID";
            int vShowMethod = 0;
            vCndt = " ";
            // The caller's condition follows a leading space. For SQLEx "and CommID=3", the
            // condition becomes " and CommID=3".
            vCndt += SQLEx;

            // Note the argument order: Counts before pageCount and PageSize before PageNo, unlike
            // this method's own parameters.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }

        /// <summary>
        /// 实现出入登记办理明细分页显示
        /// </summary>
        /// <param name="pageCount">总数页</param>
        /// <param name="Counts">总数量</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>返回查询结果DataTable</returns>
        public DataTable HSPR_PassCunt_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            // This second paging method reads view_HSPR_PassCunt_Filter, keyed and ordered by
            // RenoID instead of PassID. All other arguments match the method above.
            string vTableName = "view_HSPR_PassCunt_Filter";
            string vFields = "*";
            string vPriKey = "RenoID";
            int vOrderID = 1;
            string vCndt = "";
            string vOrder = "RenoID";
            int vShowMethod = 0;
            vCndt = " ";
            vCndt += SQLEx;

            // As above, Counts and pageCount are filled by GetProcCutPages in that order.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }
    }
}
