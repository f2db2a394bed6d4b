/*
 * Handles file-sharing records: insert, update, delete, filter, two extra update operations, paged
 * listing and a per-user download check. Six methods build their command through
 * RDACommonFileSharing from an item and an operation code, run it via DAccess and then call
 * Dispose. CutPage passes a view name, a sort field and the caller's filter to GetProcCutPages.
 * CheckDown calls a stored procedure directly and turns its first cell into a boolean. Insert
 * reads the new identity back into Item.IID, so callers hold the key as soon as the call returns.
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
        public void Common_FileSharing_Base_Insert(ref TbCommonFileSharing Item)
        {
            #region 添加部分

            RDACommonFileSharing RDA = new RDACommonFileSharing();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // The insert goes through DataTable instead of Excute because its result row carries
            // the IDENTITY column read on the next line.
            DataTable tb = DAccess.DataTable(parmaters);
            // Rows[0] is read without a row-count check, so an empty result throws before IID is
            // set. The value is parsed as a 32-bit int, so an identity above 2147483647 throws
            // OverflowException even though IID is passed as Int64 in Delete.
            Item.IID = Convert.ToInt32(tb.Rows[0]["IDENTITY"].ToString());
            Dispose();

            #endregion
        }


        /// <summary>
        /// 修改功能
        /// </summary>
        public void Common_FileSharing_Base_Update(ref TbCommonFileSharing Item)
        {
            #region 修改部分

            RDACommonFileSharing RDA = new RDACommonFileSharing();
            RDA.Item = Item;
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(parmaters);
            Dispose();

            #endregion
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="IID">ID</param>

        public void Common_FileSharing_Base_Delete(Int64 IID)
        {
            #region "删除操作"

            RDACommonFileSharing RDA = new RDACommonFileSharing();
            // Only IID is set on the helper item, so the Delete command is built from that key.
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
        public DataTable Common_FileSharing_Base_Filter(ref TbCommonFileSharing Item)
        {
            RDACommonFileSharing RDA = new RDACommonFileSharing();
            RDA.Item = Item;
            // The caller's Item supplies the values for the generated Filter command.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable tb = DAccess.DataTable(parmaters);
            Dispose();
            return tb;
        }

        public void Common_FileSharing_Base_UpdateView(ref TbCommonFileSharing Item)
        {
            RDACommonFileSharing RDA = new RDACommonFileSharing();
            RDA.Item = Item;
            // Same build-and-run flow as Update, but with the UpdateView operation; which columns
            // change is decided by the command the helper generates for it.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.UpdateView);
            DAccess.Excute(parmaters);
            Dispose();
        }

        public void Common_FileSharing_Base_UpdateDown(ref TbCommonFileSharing Item)
        {
            RDACommonFileSharing RDA = new RDACommonFileSharing();
            RDA.Item = Item;
            // Same as UpdateView except for the UpdateDown operation code.
            DbParamters parmaters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.UpdateDown);
            DAccess.Excute(parmaters);
            Dispose();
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
        public DataTable Common_FileSharing_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable tb = null;
            string tableName = "view_Common_FileSharing_Filter";
            string fields = "*";
            string orderField = "IssueDate";
            // reverse, whereField and isReorder are fixed values handed unchanged to
            // GetProcCutPages; only the caller's filter and the paging arguments vary per call.
            int reverse = 1;
            string filter = "";
            string whereField = "IID";
            int isReorder = 0;

            // The filter always starts with a space, followed by SQLEx as given. For SQLEx "Status
            // = 1" it becomes " Status = 1". A null SQLEx leaves just " ", because string
            // concatenation treats null as empty.
            filter = " ";
            filter = filter + SQLEx;

            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // opposite of this method's own order. Arguments bind by position, so keep this order
            // when editing.
            tb = GetProcCutPages(out Counts, out pageCount, tableName, fields, PageSize, PageNo, orderField, reverse, filter, whereField, isReorder);
            return tb;
        }

        /// <summary>
        /// 判断用户能否下载
        /// </summary>
        public bool Common_FileSharing_CheckDown(Int64 IID, string UserCode)
        {
            bool r = false;
            int rep = 0;
            DbParamters parmaters = new DbParamters();
            parmaters.CommandText = "Proc_Common_FileSharing_CheckDown";
            parmaters.CommandType = CommandType.StoredProcedure;
            parmaters.ProcParamters = "@IID,@UserCode";

            parmaters.Add("IID", IID, SqlDbType.BigInt);
            // The user code goes in as the second named parameter, matching its place in
            // ProcParamters above.
            parmaters.Add("UserCode", UserCode, 20);

            DataTable tb = DAccess.DataTable(parmaters);
            if (tb.Rows.Count > 0)
            {
                try
                {
                    // A value that cannot be parsed is swallowed and leaves rep at 0. For example,
                    // a DBNull cell's ToString gives an empty string, and Convert.ToInt32 throws
                    // FormatException on it.
                    rep = Convert.ToInt32(tb.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Dispose runs before the result is decided, including when the procedure returns no
            // rows.
            Dispose();
            // Only the exact value 1 grants download. For example, 1 gives true, while 0, 2, an
            // unparseable cell or an empty result give false.
            if (rep == 1) { r = true; }
            return r;
        }
        #endregion
    }
}
