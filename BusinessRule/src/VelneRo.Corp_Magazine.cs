/*
 * Pages the magazine listing and reads a company's next magazine batch number. Paging differs from
 * the other paging methods in this class: the condition becomes a complete SELECT over
 * view_Corp_Magazine_Filter, it goes to GetProcCutPagesPage, and it sorts on four columns. The
 * batch-number read fills CorpID and TypeCode on RDACorpMagazine and runs its GetSNum command,
 * falling back to 0.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Corp;
using KernelDev;


namespace BusinessRule
{
    /// <summary>
    /// VelneRo
    /// </summary>
    public partial class VelneRo
    {
        #region 分页查询
        /// <summary>
        /// 刊物管理_分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录条数</param>
        /// <param name="SQLEx">限定条件语句</param>
        /// <param name="PageNo">查看页码</param>
        /// <param name="PageSize">分页条数</param>
        /// <returns></returns>
        public  DataTable Corp_Magazine_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtCutPageData = null;

            #region 单视图或表

            string sViewName = "view_Corp_Magazine_Filter";

            #endregion

            #region 分页语句


            string columnNames = "*";
            // The sort list covers four columns, grouping rows by company and type, then by page
            // number, with IID last.
            string orderName = "CorpID,TypeCode,PageNum,IID";//排序字段


            int desc = 1;//desc = 0,升序排列，节约性能
            string strWhere = "";//限定条件
            string keyName = "IID";

            int keydesc = 0;//是否需要排序字段外，再增加键值排序,条件和上面的一样

            strWhere = " ";
            // This replaces the " " set on the line above; strWhere ends up as a full SELECT with
            // SQLEx appended after WHERE 1=1, so SQLEx needs its own leading connective.
            strWhere = "SELECT * FROM view_Corp_Magazine_Filter WHERE 1=1 " + SQLEx;

            // This uses GetProcCutPagesPage, not GetProcCutPages, because strWhere here carries a
            // whole query rather than a bare condition.
            dtCutPageData = GetProcCutPagesPage(out Counts, out pageCount, sViewName, columnNames, PageSize, PageNo, orderName, desc, strWhere, keyName, keydesc);

            #endregion

            return dtCutPageData;

        }
        #endregion

        #region 得到企业刊物批次号
        /// <summary>
        /// 得到企业刊物批次号
        /// </summary>
        /// <param name="CorpID"></param>
        /// <param name="TypeCode"></param>
        /// <returns></returns>
        public int Corp_Magazine_GetSNum(int CorpID, string TypeCode)
        {
            int n = 0;
            RDACorpMagazine Base = new RDACorpMagazine();

            Base.Item.CorpID = CorpID;
            Base.Item.TypeCode = TypeCode;
            // GetSNum is built from only CorpID and TypeCode; any other item fields are left as
            // the constructor set them.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Only the first cell of the first row is read.
                    n = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {
                    // A value that is not an int, including a null cell rendered as "", is
                    // swallowed, and n stays 0.
                    ;
                }
            }
            dt.Dispose();
            Dispose();
            // The result is 0 both when no row returns and when conversion fails, so callers
            // cannot tell those apart.
            return n;
        }

        #endregion

    }
}
