/*
 * Business-layer operations on incident crew records. Each one loads a TbHSPRIncidentCrew into an
 * RDAHSPRIncidentCrew helper, takes the DbParamters for one DbParamtersEnum action, and runs it
 * through DAccess. Insert numbers the record through the private GetMaxID before building its
 * statement. Paging goes through GetProcCutPages over Tb_HSPR_IncidentCrew, and spreadsheet import
 * calls a stored procedure with one crew's values per call.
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
        #region 安全事件班组

        /// <summary>
        /// Writes a number from HSPR_IncidentCrew_GetMaxID into Item.CrewID before building the
        /// insert. Since Item is passed by ref, the caller reads the assigned id there. When
        /// numbering finds no rows or an unreadable cell, CrewID is 0.
        /// </summary>
        public void HSPR_IncidentCrew_Insert(ref TbHSPRIncidentCrew Item)
        {

            //获取最大编号
            Int64 GroupNum = HSPR_IncidentCrew_GetMaxID(Item.CommID, "");
            Item.CrewID = GroupNum;
            //初始化对象参数
            RDAHSPRIncidentCrew RDAHSPRIncidentCrew = new RDAHSPRIncidentCrew();
            RDAHSPRIncidentCrew.Item = Item;
            //返回SQL语句，参数集合
            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrew.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            //执行SQL语句
            DataTable DataTable = DAccess.DataTable(DbParamters);

            // GetMaxID does not call Dispose(), so this single call covers the whole insert.
            Dispose();
        }
        public void HSPR_IncidentCrew_Update(ref TbHSPRIncidentCrew Item)
        {

            RDAHSPRIncidentCrew RDAHSPRIncidentCrew = new RDAHSPRIncidentCrew();
            RDAHSPRIncidentCrew.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrew.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="CrewID">安全事件班组编号</param>
        public void HSPR_IncidentCrew_Delete(Int64 CrewID)
        {

            RDAHSPRIncidentCrew RDAHSPRIncidentCrew = new RDAHSPRIncidentCrew();
            // The fresh helper item carries only CrewID. The helper's Delete statement is built
            // from that item.
            RDAHSPRIncidentCrew.Item.CrewID = CrewID;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrew.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DataTable = DAccess.DataTable(DbParamters);
            Dispose();
        }
        public DataTable HSPR_IncidentCrew_Filter(ref TbHSPRIncidentCrew Item)
        {
            RDAHSPRIncidentCrew RDAHSPRIncidentCrew = new RDAHSPRIncidentCrew();
            RDAHSPRIncidentCrew.Item = Item;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrew.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            Dispose();
            return DataTable;
        }

        /// <summary>
        /// Reads the first cell of the query result as Int64. An empty result, or a cell that fails
        /// to parse (such as DBNull, which gives ""), yields 0.
        /// </summary>
        private Int64 HSPR_IncidentCrew_GetMaxID(Int32 CommID, string strSQL)
        {
            Int64 lngRV = 0;
            RDAHSPRIncidentCrew RDAHSPRIncidentCrew = new RDAHSPRIncidentCrew();
            RDAHSPRIncidentCrew.Item.CommID = CommID;
            RDAHSPRIncidentCrew.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters DbParamters = RDAHSPRIncidentCrew.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable DataTable = DAccess.DataTable(DbParamters);

            if (DataTable.Rows.Count > 0)
            {
                try
                {
                    lngRV = Convert.ToInt64(DataTable.Rows[0][0].ToString());
                }
                catch { }
            }

            // Only the table is released. Dispose() on the class is left to the insert that called
            // this method.
            DataTable.Dispose();

            return lngRV;
        }
        /// <summary>
        /// 多条件
        /// </summary>
        public DataTable HSPR_IncidentCrew_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages Tb_HSPR_IncidentCrew with all columns, ordered by CrewID with orderType 0 and
            // Distinct 0.
            DataTable dataTable = null;
            string TableName = "Tb_HSPR_IncidentCrew";
            string flds = "*";
            string orderfld = "CrewID";
            int orderType = 0;
            string WhereSql = "";
            string DistinctFlds = "CrewID";
            int Distinct = 0;

            // The where text is a single space followed by SQLEx as given, so an empty SQLEx
            // leaves just " ".
            WhereSql = " ";
            WhereSql += SQLEx;

            // GetProcCutPages takes Counts first and pageCount second, the reverse of this
            // method's own out order.
            dataTable = GetProcCutPages(out Counts, out pageCount, TableName, flds, PageSize, PageNo, orderfld, orderType, WhereSql, DistinctFlds, Distinct);

            return dataTable;
        }

        /// <summary>
        /// Sends one crew row per call to Proc_HSPR_IncidentCrew_InPutExcel. CommID is typed Int,
        /// and the five text values are typed NVarChar, in the order declared in ProcParamters.
        /// </summary>
        public void HSPR_IncidentCrew_InputExcel(Int32 CommID, String Departments, String CrewSNum, String CrewName, String CrewPhone, String CrewMemo)
        {
            DbParamters DbParamters = new DbParamters();
            DbParamters.CommandText = "Proc_HSPR_IncidentCrew_InPutExcel";
            DbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            DbParamters.ProcParamters = "@CommID,@Departments,@CrewSNum,@CrewName,@CrewPhone,@CrewMemo";

            DbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParamters.Add("Departments", Departments, System.Data.SqlDbType.NVarChar);
            DbParamters.Add("CrewSNum", CrewSNum, System.Data.SqlDbType.NVarChar);
            DbParamters.Add("CrewName", CrewName, System.Data.SqlDbType.NVarChar);
            DbParamters.Add("CrewPhone", CrewPhone, System.Data.SqlDbType.NVarChar);
            DbParamters.Add("CrewMemo", CrewMemo, System.Data.SqlDbType.NVarChar);

            DAccess.Excute(DbParamters);

            Dispose();
        }
        #endregion
    }
}
