/*
 * Read-side operations on incident regional records through an RDAHSPRIncidentRegional helper.
 * Filter returns the helper's Filter query result. RegionalNum returns a GetSNum count as Int32,
 * and CutPage pages Tb_HSPR_IncidentRegional ordered by RegionalNum. A private GetMaxID reads a
 * GetMaxNum value the same way the other incident files do.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Dispose() runs before the result table is returned. The caller owns the table.
        /// </summary>
        public DataTable HSPR_IncidentRegional_Filter(ref TbHSPRIncidentRegional Item)
        {
            RDAHSPRIncidentRegional RDAHSPRIncidentRegional = new RDAHSPRIncidentRegional();
            RDAHSPRIncidentRegional.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentRegional.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }
        /// <summary>
        /// 取最大编号
        /// </summary>
        /// <param name="CommID">小区编号</param>
        /// <param name="strSQL">SQLEX</param>
        private long HSPR_IncidentRegional_GetMaxID(Int32 CommID,string strSQL)
        {
            // Stays 0 unless the first cell of the first row parses as Int64. An empty table or a
            // DBNull cell, which becomes "", returns 0.
            long lngRV = 0;
            RDAHSPRIncidentRegional RDAHSPRIncidentRegional = new RDAHSPRIncidentRegional();
            RDAHSPRIncidentRegional.Item.CommID = CommID;
            RDAHSPRIncidentRegional.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentRegional.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                try
                {
                    lngRV = Convert.ToInt64(DataTable.Rows[0][0].ToString());
                }
                catch { }
            }

            // Only the table is released here. There is no Dispose() call on the class in this
            // method.
            DataTable.Dispose();

            return lngRV;
        }

        public Int32 HSPR_IncidentRegional_RegionalNum(Int32 CommID, string strSQL)
        {
            // The result type is Int32 here, so the parsed count is not widened. A value beyond
            // Int32 range throws and is swallowed, leaving 0.
            Int32 lngRV = 0;
            RDAHSPRIncidentRegional RDAHSPRIncidentRegional = new RDAHSPRIncidentRegional();
            RDAHSPRIncidentRegional.Item.CommID = CommID;
            RDAHSPRIncidentRegional.Item.SQLEx = strSQL;

            // Uses the GetSNum action with the given CommID and SQLEx.
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentRegional.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetSNum);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                try
                {
                    lngRV = Convert.ToInt32(DataTable.Rows[0][0].ToString());
                }
                catch { }
            }
            DataTable.Dispose();

            return lngRV;
        }




        public DataTable HSPR_IncidentRegional_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dataTable = null;
            // Pages the base table, with all columns, ordered by RegionalNum with orderType 0 and
            // Distinct 0.
            string TableName = "Tb_HSPR_IncidentRegional";
            string flds = "*";
            string orderfld = "RegionalNum";
            int orderType = 0;
            string WhereSql = "";
            string DistinctFlds = "RegionalNum";
            int Distinct = 0;

            // SQLEx is appended after a single space. An empty SQLEx leaves " " as the where text.
            WhereSql = " ";
            WhereSql += SQLEx;

            // GetProcCutPages fills Counts through its first out and pageCount through its second.
            dataTable = GetProcCutPages(out Counts, out pageCount, TableName, flds, PageSize, PageNo, orderfld, orderType, WhereSql, DistinctFlds, Distinct);

            return dataTable;
        }
    }
}
