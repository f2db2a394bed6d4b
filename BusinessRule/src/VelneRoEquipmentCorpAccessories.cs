/*
 * Offers two reads over the corporate accessories data. A private lookup builds its command
 * through the RDAEquipmentCorpAccessories helper. A paged query goes through the shared
 * GetProcCutPages pager on Tb_Equipment_CorpAccessories, keyed and ordered on AccessoriesID.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve.Equipment; 
using System.Data.SqlClient;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 获取表的最大编号
        /// </summary>
        /// <returns></returns>
        private long Equipment_CorpAccessories_GetMaxNum(string strSQL)
        {
            long ReturnNum = 0; ;
            RDAEquipmentCorpAccessories Rda = new RDAEquipmentCorpAccessories();
            Rda.Item.SQLEx = strSQL;
            // SQLParamters builds the command from the helper's Item fields for the GetMaxNum
            // action; the only field set here is SQLEx.
            DbParamters DbParam = Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            if (dt.Rows.Count > 0)
            {
                // Only the first cell of the first row is read. A DBNull cell becomes an empty
                // string and Convert.ToInt64 throws; the catch then leaves the result at 0, which
                // is also the result for an empty table.
                try
                {
                    ReturnNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            return ReturnNum;
        }



        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public System.Data.DataTable Equipment_CorpAccessories_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            String tbName = "Tb_Equipment_CorpAccessories";
            String fldName = "*";
            String pk = "AccessoriesID";
            int isDesc = 1;
            String order = "AccessoriesID";
            string pageWhere = "";
            int isTemp = 0;

            // The condition goes behind a single space, so SQLEx "and Status=1" reaches the pager
            // as " and Status=1".
            pageWhere = " ";
            pageWhere += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, tbName, fldName, PageSize, PageNo, pk, isDesc, pageWhere, order, isTemp);
            return dt;
        }
    }
}
