/*
 * Business-layer operations on incident location records. Each one fills an
 * RDAHSPRIncidentLocation helper's Item and runs the DbParamters it builds for one DbParamtersEnum
 * action through DAccess.DataTable. Insert takes its LocationID from the private GetMaxID, and
 * ObjectNum reads a single count for a CommID plus SQL extra. Paging goes through GetProcCutPages
 * over view_HSPR_IncidentLocation_Filter rather than the base table.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 安全事件地点
        public void HSPR_IncidentLocation_Insert(ref TbHSPRIncidentLocation Item)
        {

            //获取最大编号
            Int64 GroupNum = HSPR_IncidentLocation_GetMaxID(Item.CommID, "");
            // This must be set before the helper builds the insert. Because of ref, the caller
            // sees the new LocationID. If GetMaxID finds no rows or an unparsable cell, the value
            // is 0.
            Item.LocationID = GroupNum;
            //初始化对象参数
            RDAHSPRIncidentLocation RDAHSPRIncidentLocation = new RDAHSPRIncidentLocation();
            RDAHSPRIncidentLocation.Item = Item;
            //返回SQL语句，参数集合
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentLocation.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            //执行SQL语句
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
        }
        /// <summary>
        /// Parses the first cell of the GetMaxNum query as Int64. An empty result or a parse
        /// failure, such as a DBNull cell that becomes "", returns 0. It leaves Dispose() to its
        /// caller.
        /// </summary>
        private Int64 HSPR_IncidentLocation_GetMaxID(Int32 CommID, string strSQL)
        {
            Int64 lngRV = 0;
            RDAHSPRIncidentLocation RDAHSPRIncidentLocation = new RDAHSPRIncidentLocation();
            RDAHSPRIncidentLocation.Item.CommID = CommID;
            RDAHSPRIncidentLocation.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentLocation.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                try
                {
                    lngRV = Convert.ToInt64(DataTable.Rows[0][0].ToString());
                }
                catch { }
            }

            DataTable.Dispose();

            return lngRV;
        }
        /// <summary>
        /// 统计
        /// </summary>
        public Int64 HSPR_IncidentLocation_ObjectNum(Int32 CommID, string strSQL)
        {
            Int64 lngRV = 0;
            RDAHSPRIncidentLocation RDAHSPRIncidentLocation = new RDAHSPRIncidentLocation();
            RDAHSPRIncidentLocation.Item.CommID = CommID;
            RDAHSPRIncidentLocation.Item.SQLEx = strSQL;

            // Uses the GetSNum action with the given CommID and SQLEx, and returns the first cell
            // of the result.
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentLocation.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetSNum);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                try
                {
                    // The cell is parsed as Int32 and then widened into the Int64 result. A value
                    // outside Int32 range throws inside the try and leaves 0, as does an empty or
                    // DBNull cell.
                    lngRV = Convert.ToInt32(DataTable.Rows[0][0].ToString());
                }
                catch { }
            }
            DataTable.Dispose();

            return lngRV;
        }
        public void HSPR_IncidentLocation_Update(ref TbHSPRIncidentLocation Item)
        {

            RDAHSPRIncidentLocation RDAHSPRIncidentLocation = new RDAHSPRIncidentLocation();
            RDAHSPRIncidentLocation.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentLocation.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="LocationID">地点编号</param>
        public void HSPR_IncidentLocation_Delete(Int64 LocationID)
        {

            // The Delete statement is built from an item carrying only LocationID.
            RDAHSPRIncidentLocation RDAHSPRIncidentLocation = new RDAHSPRIncidentLocation();
            RDAHSPRIncidentLocation.Item.LocationID = LocationID;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentLocation.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        public DataTable HSPR_IncidentLocation_Filter(ref TbHSPRIncidentLocation Item)
        {
            RDAHSPRIncidentLocation RDAHSPRIncidentLocation = new RDAHSPRIncidentLocation();
            RDAHSPRIncidentLocation.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentLocation.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }

        public DataTable HSPR_IncidentLocation_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dataTable = null;
            // Pages the filter view rather than Tb_ table, ordered by LocationID with orderType 0
            // and Distinct 0.
            string TableName = "view_HSPR_IncidentLocation_Filter";
            string flds = "*";
            string orderfld = "LocationID";
            int orderType = 0;
            string WhereSql = "";
            string DistinctFlds = "LocationID";
            int Distinct = 0;

            // A single space is followed by SQLEx unchanged. An empty SQLEx leaves " " as the
            // where text.
            WhereSql = " ";
            WhereSql += SQLEx;

            // Counts is passed as the helper's first out and pageCount as its second.
            dataTable = GetProcCutPages(out Counts, out pageCount, TableName, flds, PageSize, PageNo, orderfld, orderType, WhereSql, DistinctFlds, Distinct);

            return dataTable;
        }

        #endregion
    }
}
