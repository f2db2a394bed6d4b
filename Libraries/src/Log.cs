/*
 * Serves the paged log list. Operate routes LogList, which turns the posted row into a WHERE
 * fragment and adds an optional role-name filter. It then pages through view_Sys_Log_Filter by
 * LogTime and returns EasyUI grid JSON.
 */
using System;
using System.Text;
using System.Web;
using ELBELIA.Model.Sys;
using ELBELIA.DBUtility;
using System.Data;
using ELBELIA.BLL;
using System.Data.SqlClient;
using System.Transactions;
using Common;

namespace Libraries
{
    /// <summary>
    /// 日志
    /// </summary>
    public class Log : PubInfo
    {
        private BasePage Bp = new BasePage();

        public override string Operate(string OpType, DataTable Data)
        {
            string rData = "";
            EasyUiTree EasyTree = new EasyUiTree();

            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "LogList":
                    rData = LogList(Data);
                    break;
            }
            return rData;
        }

        /// <summary>
        /// 日志列表
        /// </summary>
        /// <returns></returns>
        private string LogList(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];

            // Pairs of posted column name and kind string, which BaseFun.ConvertSearchSql turns
            // into the search conditions.
            string[,] testParam = new string[,]
            {
				{ "StartLogTime", "mindate" },
				{ "EndLogTime", "maxdate" },
				{ "LocationIP", "string" },
				{ "CommName", "string" },
                { "OperateName", "string" },
				{ "Memo", "string" },
				{ "DepName", "string" },
				{"UserName","string"}
			};
            string conditions = BaseFun.ConvertSearchSql(dr, testParam);

            //用于搜索角色名称
            if (dr["RoleName"].ToString() != "")
            {
                // Keeps log rows whose ManagerCode belongs to a user holding any role whose name
                // contains the posted text.
                conditions += " AND ManagerCode IN(SELECT UserCode  "
                              + @" FROM View_Sys_UserRole_Filter WHERE RoleName LIKE '%" + dr["RoleName"].ToString().Replace("'", "''") + "%')";
            }
            // The page and rows columns must hold integers, otherwise Convert.ToInt32 throws.
            // LogCode is passed as the key column.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, conditions.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "LogTime", 1, "view_Sys_Log_Filter", "LogCode");
            string rStr = JSONHelper.ToEasyUiGrid(ds);
            return rStr;
        }
    }
}
