/*
 * Handles flow records. RDACommonFlow turns an item and an operation code into a command, DAccess
 * runs it, and Dispose follows. Insert reads the generated IDENTITY back into Item.IID. CutPage
 * lists the flow view through GetProcCutPages, ordered on IssueDate and filtered by the caller's
 * SQLEx.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Common;
using RuleDataAchieve.Common;
namespace BusinessRule
{
    public partial class VelneRo
    {


        #region

        /// <summary>
        /// 插入功能
        /// </summary>
        public void Common_Flow_Base_Insert(ref TbCommonFlow Item)
        {
            #region 添加部分

            RDACommonFlow RDA = new RDACommonFlow();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // DataTable is used for the insert so that the result row with the IDENTITY column can
            // be read.
            DataTable tb = DAccess.DataTable(parmaters);
            // Rows[0] is read unchecked, so an empty result throws. Parsing to a 32-bit int throws
            // OverflowException above 2147483647, before IID is assigned.
            Item.IID = Convert.ToInt32(tb.Rows[0]["IDENTITY"].ToString());
            Dispose();

            #endregion
        }


        /// <summary>
        /// 修改功能
        /// </summary>
        public void Common_Flow_Base_Update(ref TbCommonFlow Item)
        {
            #region 修改部分

            RDACommonFlow RDA = new RDACommonFlow();
            RDA.Item = Item;
            DbParamters paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(paramters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="IID">ID</param>

        public void Common_Flow_Base_Delete(Int64 IID)
        {
            #region "删除操作"

            RDACommonFlow RDA = new RDACommonFlow();
            // The delete command is built from a helper item carrying only IID.
            RDA.Item.IID = IID;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 符合条件的记录
        /// </summary>
        /// <returns>DataTable</returns>       
        public DataTable Common_Flow_Base_Filter(ref TbCommonFlow Item)
        {
            RDACommonFlow RDA = new RDACommonFlow();
            RDA.Item = Item;
            // The caller's Item supplies the values for the generated Filter command.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(parmaters);
            Dispose();
            return tb;
        }

        /// <summary>
        /// 存储过程分页:默认排序IssueDate
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">条件</param>
        /// <param name="PageNo">页号</param>
        /// <param name="PageSize">单页记录数</param>
        /// <returns>DataTable</returns>
        public DataTable Common_Flow_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tb = null;
            string tableName = "view_Common_Flow_Filter";
            string fields = "*";
            string orderField = "IssueDate";
            int reverse = 1;
            string filter = "";
            string whereField = "IID";
            int isReorder = 0;

            // A space is always placed before SQLEx, so a null or empty condition leaves a
            // single-space filter.
            filter = " ";
            filter = filter + SQLEx;

            // The out arguments and the page size and number are passed in the reverse of this
            // method's own parameter order, bound by position.
            tb = GetProcCutPages(out Counts, out pageCount, tableName, fields, PageSize, PageNo, orderField, reverse, filter, whereField, isReorder);
            return tb;
        }
        #endregion
    }
}
