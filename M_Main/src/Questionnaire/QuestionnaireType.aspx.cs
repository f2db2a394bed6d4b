/*
 * On the first request, computes the next sort number as one above the largest SNum in
 * tb_hspr_QuestionnaireType and shows it read-only in the SNum input.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Aspose.Cells;
using System.Data;
using Common;
using System.Web.UI.HtmlControls;
using Dapper;

namespace M_Main.Questionnaire
{
    public partial class QuestionnaireType : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                using (IDbConnection _db = new SqlConnection(LoginSQLConnStr))
                {
                    // ISNULL turns the NULL max of an empty table into 0, so the first number is
                    // 1; a largest SNum of 7 gives 8.
                    string strSNum = _db.Query<string>(string.Format(@"select isnull(max(SNum),0)+1 as SNum from tb_hspr_QuestionnaireType")).FirstOrDefault();
                    SNum.Value = strSNum;
                    SNum.Disabled = true;
                }
            }
        }
    }
}
