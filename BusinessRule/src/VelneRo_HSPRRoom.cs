/*
 * Room records are written and read through RDAHSPRRoom: each write or filter method hands the
 * caller's TbHSPRRoom to a new data-access object, asks it for a DbParamters built for one
 * operation kind, runs that through DAccess, and then calls Dispose. Insert first fills RoomID by
 * querying GetMaxNum for the item's CommID, so the caller's variable comes back holding the
 * assigned ID, which is also returned. The three pagers share one pattern: each names a view, a
 * sort field and a key column, and forwards caller-supplied where-text to GetProcCutPages, which
 * fills the page table and both out counts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using RuleDataAchieve;
using KernelDev.DataAccess;
using RuleDataAchieve.House;
using DBComTables.House;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 房间资料

        /// <summary>
        /// 插入房间资料
        /// </summary>
        /// <param name="Item"></param>
        public Int64 HSPR_Room_Base_Insert(ref TbHSPRRoom Item)
        {
            // RoomID is assigned before the parameters are built so that the insert carries it,
            // and because Item is passed by ref the caller's variable sees the new value. If the
            // max-number query returns no row or an unconvertible value, RoomID becomes 0.
            Item.RoomID = HSPR_Room_GetMaxNum(Item.CommID, "");
            RDAHSPRRoom da = new RDAHSPRRoom();
            da.Item = Item;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Param);
            Dispose();
            return Item.RoomID;
        }
        /// <summary>
        /// 更新房间资料
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Room_Base_Update(ref TbHSPRRoom Item)
        {
            RDAHSPRRoom da = new RDAHSPRRoom();
            da.Item = Item;
            // Update, UpdateState and Delete have the same body and differ only in the
            // DbParamtersEnum value passed to SQLParamters.
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Param);
            Dispose();
        }

        /// <summary>
        /// 房源状态更新
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Room_Base_UpdateState(ref TbHSPRRoom Item)
        {
            RDAHSPRRoom da = new RDAHSPRRoom();
            da.Item = Item;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.UpdateState);
            DAccess.Excute(Param);
            Dispose();
        }

        /// <summary>
        /// 删除房间资料
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_Room_Base_Delete(ref TbHSPRRoom Item)
        {
            RDAHSPRRoom da = new RDAHSPRRoom();
            da.Item = Item;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Param);
            Dispose();
        }
        /// <summary>
        /// 房间筛选接口
        /// </summary>
        /// <param name="Item">房间对象</param>
        /// <returns></returns>
        public DataTable HSPR_Room_Base_Filter(ref TbHSPRRoom Item)
        {
            RDAHSPRRoom da = new RDAHSPRRoom();
            da.Item = Item;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.Filter);
            // Filter reads rows through DAccess.DataTable instead of Excute, and the table is
            // taken into dt before Dispose runs.
            DataTable dt = DAccess.DataTable(Param);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 房间分页
        /// </summary>
        /// <param name="pageCount">总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_Room_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The other two pagers use view_HSPR_RoomHis_Filter and view_HSPR_Room_AllFilter; only
            // the history pager changes the key column.
            string TableName = "view_HSPR_Room_Filter";
            string ps_FldName = "*";
            string OrderfldName = "RoomSign";	// 排序字段（必须是数据库中的真实字段名）
            int OrderType = 0; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            string ID = "RoomSign";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            // SQLEx is used as where-text exactly as given, with one leading space in front. A
            // null SQLEx appends nothing, so strWhere becomes a single space.
            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, which is
            // the reverse of this method's own parameter order.
            dt = this.GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        /// <summary>
        /// 房间分页(历史)
        /// </summary>
        /// <param name="pageCount">总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_RoomHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TableName = "view_HSPR_RoomHis_Filter";
            string ps_FldName = "*";
            string OrderfldName = "RoomSign";	// 排序字段（必须是数据库中的真实字段名）
            int OrderType = 0; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            // The key column here is RoomID while the sort field stays RoomSign; the other two
            // room pagers use RoomSign for both.
            string ID = "RoomID";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            dt = this.GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        /// <summary>
        /// 房间分页(租务资料)
        /// </summary>
        /// <param name="pageCount">总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable HSPR_RoomAll_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TableName = "view_HSPR_Room_AllFilter";
            string ps_FldName = "*";
            string OrderfldName = "RoomSign";	// 排序字段（必须是数据库中的真实字段名）
            int OrderType = 0; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            string ID = "RoomSign";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            dt = this.GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        /// <summary>
        /// 得到最大ID+1
        /// </summary>
        /// <returns></returns>
        private Int64 HSPR_Room_GetMaxNum(int CommID, string strSQL)
        {
            Int64 maxNum = 0;
            RDAHSPRRoom da = new RDAHSPRRoom();
            // Only CommID and SQLEx are set, on the data-access object's own Item rather than a
            // caller's item. Insert passes an empty SQLEx, so only CommID and empty text reach the
            // query.
            da.Item.CommID = CommID;
            da.Item.SQLEx = strSQL;
            DbParamters Param = da.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Param);
            // Only the first cell of the first row is read. The empty catch swallows conversion
            // failures and leaves maxNum at 0: for example, a DBNull cell turns into an empty
            // string, Convert.ToInt64 throws FormatException, and 0 is returned.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    maxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // This helper disposes only its DataTable and does not call the instance's Dispose.
            // Insert calls Dispose after running its own statement.
            dt.Dispose();
            return maxNum;
        }
        #endregion
    }
}
