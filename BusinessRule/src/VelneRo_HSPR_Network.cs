/*
 * Maintains network attachment records. Insert first asks the private GetMaxNum for an ID by
 * CommID and writes it into Item. An RDAHSPRNetwork accessor then builds and runs the insert.
 * Update, Delete and Filter pass Item, or only its key, to the same accessor. These four run their
 * command through DAccess.DataTable and then call Dispose(); GetMaxNum and the paging method do
 * not.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;

namespace BusinessRule
{
    //*******网络附件表---规则执行类********
    public partial class VelneRo
    {
        #region 网络附件表类相关方法

        /// <summary>
        /// 插入一条网络附件表记录
        /// </summary>
        /// <param name="Item">实体类参数</param>
        public long HSPR_Network_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRNetwork Item)
        {
            // The ID lookup runs before the insert and with an empty condition, so the new ID
            // depends only on Item.CommID.
            long NetwID = HSPR_Network_Base_GetMaxNum(Item.CommID, "");
            // Item is passed by ref, so the caller's Item also carries the NetwID assigned here.
            Item.NetwID = NetwID;
            RDAHSPRNetwork DAHSPRNetwork = new RDAHSPRNetwork();
            DAHSPRNetwork.Item = Item;
            DbParamters pars = DAHSPRNetwork.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(pars);
            Dispose();
            // Returns the ID that was placed in Item before the insert.
            return NetwID;

        }

        /// <summary>
        /// 更新一条网络附件表记录
        /// </summary>
        /// <param name="Item">实体类参数</param>
        public void HSPR_Network_Base_Update(ref DBComTables.TELTEVIA.TbHSPRNetwork Item)
        {
            RDAHSPRNetwork DAHSPRNetwork = new RDAHSPRNetwork();
            DAHSPRNetwork.Item = Item;
            DbParamters pars = DAHSPRNetwork.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();

        }

        /// <summary>
        /// 删除一条网络附件表记录
        /// </summary>
        /// <param name="NetwID">主键ID号</param>
        public void HSPR_Network_Base_Delete(long NetwID)
        {
            RDAHSPRNetwork DAHSPRNetwork = new RDAHSPRNetwork();
            // Only NetwID is set, on the accessor's own Item, which must be non-null for this
            // line.
            DAHSPRNetwork.Item.NetwID = NetwID;
            DbParamters pars = DAHSPRNetwork.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();

        }

        /// <summary>
        /// 返回网络附件表记录列表
        /// </summary>
        /// <param name="Item">实体类参数</param>
        /// <returns>返回DataTable</returns>
        public DataTable HSPR_Network_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRNetwork Item)
        {
            RDAHSPRNetwork DAHSPRNetwork = new RDAHSPRNetwork();
            DAHSPRNetwork.Item = Item;
            DbParamters pars = DAHSPRNetwork.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
            return dt;

        }

        /// <summary>
        /// 得到下一个记录的内码ID
        /// </summary>
        /// <param name="CommID">字营销项目码</param>
        /// <param name="strSQL">一般sql筛选参数，如：A=@A</param>
        /// <returns>内码ID号加1后的数</returns>
        private long HSPR_Network_Base_GetMaxNum(int CommID, string strSQL)
        {
            long strmax = 0;

            RDAHSPRNetwork DAHSPRNetwork = new RDAHSPRNetwork();
            DAHSPRNetwork.Item.CommID = CommID;
            // The condition string travels on the Item's SQLEx field, not as a separate argument
            // to SQLParamters.
            DAHSPRNetwork.Item.SQLEx = strSQL;
            DbParamters pars = DAHSPRNetwork.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(pars);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The first cell is parsed as long, e.g. "15" gives 15; a DBNull cell (which
                    // ToString turns into "") or non-numeric text throws inside the try and leaves
                    // 0, as does an empty table.
                    strmax = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the table is disposed here, not this instance; the calling Insert calls
            // Dispose() after its own command.
            dt.Dispose();

            return strmax;

        }

        /// <summary>
        /// 网络附件表分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_Network_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "view_HSPR_Network_Filter";
            string pfldName = "*";
            string pstrSortstr = "NetwID";
            int pOrderType = 1;
            string pstrWhere = "";
            string pMaxfldName = "NetwID";
            int IsReCount = 0;
            pstrWhere = " ";
            pstrWhere += SQLEx;
            // Sorted and keyed by NetwID with pOrderType 1; Counts and pageCount are passed in the
            // reverse of this method's own order.
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            int aa = dt.Rows.Count;
            return dt;
        }
        #endregion
    }
}
