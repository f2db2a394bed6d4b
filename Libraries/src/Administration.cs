/*
 * Routes a request table by operation name to private handlers that list or delete department-user
 * operation-level records. Search turns fields of the first row into a SQL condition and returns
 * one page of view_DepartUserOprLevel_Filter as EasyUI grid JSON. Delete removes one record by its
 * InfoId and reports "true". Every handler reads only the first row of the table.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using BusinessRule;
using Common;
using DBComTables.Sys;
using Model;

namespace Libraries
{
    /// <summary>
    /// 接口文档：Libraries.Administration企业管理者
    /// </summary>
    public class Administration : PubInfo
    {
        BasePage Bp = new BasePage();

        #region 基础方法
        /// <summary>
        ///功能描述：按不同操作类型返回对应的操作结果
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Str = "";
            // Data must hold at least one row, because an empty table throws here before any
            // operation runs.
            DataRow Row = Data.Rows[0];//当前行记录
            DataSet ds = new DataSet();
            // An operation name not matched below leaves Str empty, so the caller gets an empty
            // string.
            switch (OpType)
            {
                case "Search":
                    Str = Search(Data);
                    break;

                case "Delete":
                    Str = Delete(Data);
                    break;
            }
            return Str;
        }
        #endregion

        #region 辅助方法
        private string Delete(DataTable Data)
        {
            DataRow Row = Data.Rows[0];//当前行记录
            TWOAWorkFlow wf = new TWOAWorkFlow(Bp.LoginSQLConnStr);
            wf.OAWorkFlow_DepartUserOprLevel_Delete(AppGlobal.StrToInt(Row["InfoId"].ToString()));
            return "true";
        }
        private string Search(DataTable Data)
        {
            int PageCount;
            int Counts;
            DataRow Row = Data.Rows[0];//当前行记录
            string[,] c = new string[,] { 
                {"UserName", "string"}
            };

            // The array pairs each searchable column with its type. Only UserName is listed, so it
            // is the only field ConvertSearchSql turns into a condition; the other two filters are
            // appended by hand and skipped when empty.
            string strview = BaseFun.ConvertSearchSql(Row, c);
            if (Row["OprLevelList"].ToString() != "")
            {
                strview += " AND OprLevelCode='" + Row["OprLevelList"].ToString().Replace("'", "''") + "'";
            }
            if (Row["DepCode"].ToString() != "")
            {
                strview += " AND DepCode='" + Row["DepCode"].ToString().Replace("'", "''") + "'";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strview.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "InfoId", 0, "view_DepartUserOprLevel_Filter", "InfoId");
            string Str = JSONHelper.ToEasyUiGrid(ds);
            return Str;
        }
        #endregion
    }
}
