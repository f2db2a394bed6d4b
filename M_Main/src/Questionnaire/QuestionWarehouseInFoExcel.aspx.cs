/*
 * On the first request, runs proc_hspr_QuestionWarehouseInFoExcel and drops the QuestionID column
 * from its first result set. It then hands the table to NPOIHelper.ExportByWebSetWidth with a
 * sheet name and a fixed download file name.
 */
using Aspose.Cells;
using Common;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections.Generic;
using Dapper;

namespace M_Main.Questionnaire
{
    public partial class QuestionWarehouseInFoExcel : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string strDateTime = DateTime.Now.ToString("yyyyMMdd");
                string strFileNewName = "问题题库.xlsx";

                DataTable dt_Data = new DataTable();
                using (IDbConnection _db = new SqlConnection(LoginSQLConnStr))
                {
                    dt_Data = _db.ExecuteReader(" exec proc_hspr_QuestionWarehouseInFoExcel ").ToDataSet().Tables[0];
                }

                // Columns.Remove throws ArgumentException if the procedure's result has no
                // QuestionID column.
                dt_Data.Columns.Remove("QuestionID");

                NPOIHelper.ExportByWebSetWidth(dt_Data, "问题题库", strFileNewName);
            }
        }
    }
}
