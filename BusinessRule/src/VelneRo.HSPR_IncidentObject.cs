/*
 * Business-layer operations on incident object records. These mirror the location methods step for
 * step, through an RDAHSPRIncidentObject helper and DAccess.DataTable. Insert numbers ObjectID
 * from the private GetMaxID before building the statement, ObjectNum returns a GetSNum count, and
 * paging reads view_HSPR_IncidentObject_Filter through GetProcCutPages.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;
using DBComTables;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 安全事件对象
        /// <summary>
        /// ObjectID is overwritten with the GetMaxID result, which is 0 when the query yields
        /// nothing parsable. Because of ref, the caller's Item carries it afterwards.
        /// </summary>
        public void HSPR_IncidentObject_Insert(ref TbHSPRIncidentObject Item)
        {

            //获取最大编号
            Int64 GroupNum = HSPR_IncidentObject_GetMaxID(Item.CommID, "");
            Item.ObjectID = GroupNum;
            //初始化对象参数
            RDAHSPRIncidentObject RDAHSPRIncidentObject = new RDAHSPRIncidentObject();
            RDAHSPRIncidentObject.Item = Item;
            //返回SQL语句，参数集合
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentObject.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            //执行SQL语句
            DataTable DataTable = DAccess.DataTable(DbParamters);

            // Dispose() is called only here, not in GetMaxID, so it runs once per insert.
            Dispose();
        }
        /// <summary>
        /// Example: a first cell of 15 returns 15. An empty table, or a cell whose text is not an
        /// integer, returns 0 through the empty catch.
        /// </summary>
        private Int64 HSPR_IncidentObject_GetMaxID(Int32 CommID, string strSQL)
        {
            Int64 lngRV = 0;
            RDAHSPRIncidentObject RDAHSPRIncidentObject = new RDAHSPRIncidentObject();
            RDAHSPRIncidentObject.Item.CommID = CommID;
            RDAHSPRIncidentObject.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentObject.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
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
        public Int64 HSPR_IncidentObject_ObjectNum(Int32 CommID, string strSQL)
        {
            Int64 lngRV = 0;
            RDAHSPRIncidentObject RDAHSPRIncidentObject = new RDAHSPRIncidentObject();
            RDAHSPRIncidentObject.Item.CommID = CommID;
            RDAHSPRIncidentObject.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentObject.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetSNum);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                try
                {
                    // Parsed as Int32, so a count beyond Int32 range throws and the method returns
                    // 0. An empty or DBNull cell also returns 0.
                    lngRV = Convert.ToInt32(DataTable.Rows[0][0].ToString());
                }
                catch { }
            }
            DataTable.Dispose();

            return lngRV;
        }
        /// <summary>
        /// Runs the Update action. The table that DAccess.DataTable returns is not used.
        /// </summary>
        public void HSPR_IncidentObject_Update(ref TbHSPRIncidentObject Item)
        {

            RDAHSPRIncidentObject RDAHSPRIncidentObject = new RDAHSPRIncidentObject();
            RDAHSPRIncidentObject.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentObject.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ObjectID">对象编号</param>
        public void HSPR_IncidentObject_Delete(Int64 ObjectID)
        {

            RDAHSPRIncidentObject RDAHSPRIncidentObject = new RDAHSPRIncidentObject();
            // Only ObjectID is set on the fresh helper item for the Delete statement.
            RDAHSPRIncidentObject.Item.ObjectID = ObjectID;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentObject.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// Dispose() runs before the result table is returned. The caller owns that table.
        /// </summary>
        public DataTable HSPR_IncidentObject_Filter(ref TbHSPRIncidentObject Item)
        {
            RDAHSPRIncidentObject RDAHSPRIncidentObject = new RDAHSPRIncidentObject();
            RDAHSPRIncidentObject.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentObject.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }

        public DataTable HSPR_IncidentObject_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dataTable = null;
            // Pages the filter view ordered by ObjectID, with orderType 0 and Distinct 0. SQLEx is
            // appended after a leading space as the where text.
            string TableName = "view_HSPR_IncidentObject_Filter";
            string flds = "*";
            string orderfld = "ObjectID";
            int orderType = 0;
            string WhereSql = "";
            string DistinctFlds = "ObjectID";
            int Distinct = 0;

            WhereSql = " ";
            WhereSql += SQLEx;

            // The helper's out order is Counts then pageCount, which is swapped relative to this
            // method's signature.
            dataTable = GetProcCutPages(out Counts, out pageCount, TableName, flds, PageSize, PageNo, orderfld, orderType, WhereSql, DistinctFlds, Distinct);

            return dataTable;
        }
        #endregion
    }
}
