/*
 * Business-layer operations on incident common-phrase records, through an RDAHSPRIncidentPhrases
 * helper whose DbParamters are run by DAccess.DataTable. Paging reads Tb_HSPR_IncidentPhrases
 * through GetProcCutPages. No id is assigned here before insert.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 安全事件常用语

        /// <summary>
        /// Passes Item to the Insert action as the caller filled it. PhID is not set here, unlike
        /// the crew, location and object inserts.
        /// </summary>
        public void HSPR_IncidentPhrases_Insert(ref TbHSPRIncidentPhrases Item)
        {

            RDAHSPRIncidentPhrases RDAHSPRIncidentPhrases = new RDAHSPRIncidentPhrases();
            RDAHSPRIncidentPhrases.Item = Item;
            //返回SQL语句，参数集合
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentPhrases.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            //执行SQL语句
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
        }
        /// <summary>
        /// Runs the Update action and discards the returned table.
        /// </summary>
        public void HSPR_IncidentPhrases_Update(ref TbHSPRIncidentPhrases Item)
        {

            RDAHSPRIncidentPhrases RDAHSPRIncidentPhrases = new RDAHSPRIncidentPhrases();
            RDAHSPRIncidentPhrases.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentPhrases.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="PhID">安全事件常用语编号</param>
        public void HSPR_IncidentPhrases_Delete(Int64 PhID)
        {

            RDAHSPRIncidentPhrases RDAHSPRIncidentPhrases = new RDAHSPRIncidentPhrases();
            // The Delete statement is built from an item carrying only PhID.
            RDAHSPRIncidentPhrases.Item.PhID = PhID;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentPhrases.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// Dispose() runs before the result table is returned to the caller.
        /// </summary>
        public DataTable HSPR_IncidentPhrases_Filter(ref TbHSPRIncidentPhrases Item)
        {
            RDAHSPRIncidentPhrases RDAHSPRIncidentPhrases = new RDAHSPRIncidentPhrases();
            RDAHSPRIncidentPhrases.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentPhrases.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }

        public DataTable HSPR_IncidentPhrases_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dataTable = null;
            string TableName = "Tb_HSPR_IncidentPhrases";
            string flds = "*";
            string orderfld = "PhID";
            // This paging method passes orderType 1, while the other paging methods shown pass 0.
            // It orders by PhID.
            int orderType = 1;
            string WhereSql = "";
            string DistinctFlds = "PhID";
            int Distinct = 0;

            // The where text is a space followed by SQLEx, so an empty SQLEx gives " ".
            WhereSql = " ";
            WhereSql += SQLEx;

            // Counts goes in the helper's first out slot and pageCount in the second.
            dataTable = GetProcCutPages(out Counts, out pageCount, TableName, flds, PageSize, PageNo, orderfld, orderType, WhereSql, DistinctFlds, Distinct);

            return dataTable;
        }

        #endregion
    }
}
