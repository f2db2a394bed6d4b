/*
 * Prepares the question-bank edit form on the first request. Page_Load takes the mode from
 * operationtype, defaulting to "insert", and stores QuestionID in strQuestionID before calling
 * InitData. InitData fills the QTIDs select and then either asks AppGlobal for the next QWCode or,
 * for "update", runs UpdateInit. UpdateInit loads one View_hspr_QuestionWarehouse row into the
 * inputs and puts the question's tb_hspr_QuestionAnswer rows into hiAnswer as JSON.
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
    public partial class QuestionWarehouseInFo : Libraries.BasePage
    {
        string strQuestionID = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string operationtype = "insert";
                if (Request["operationtype"] != null)
                {
                    operationtype = Request["operationtype"].ToString();
                }
                if (Request["QuestionID"] != null)
                {
                    // The ID is stored in a field of this page instance, and UpdateInit
                    // reads it from there.
                    strQuestionID = Request["QuestionID"].ToString();
                    this.QuestionID.Value = strQuestionID;
                }
                InitData(operationtype);
            }
        }

        private void InitData(string Type)
        {
            AppGlobal.FillQuestionType(ref QTIDs, false, false, "", LoginSQLConnStr);
            // Any mode other than "insert" or "update" leaves the form with only the QTIDs options
            // filled.
            if (Type == "insert")
            {
                this.QWCode.Value = AppGlobal.HSPR_Question_GetMaxNumNew(LoginSQLConnStr);
            }
            else if (Type == "update")
            {
                UpdateInit();
            }
        }

        private void UpdateInit()
        {
            using (IDbConnection _db = new SqlConnection(LoginSQLConnStr))
            {
                // Without a QuestionID parameter strQuestionID stays empty; when no row matches,
                // dt has no rows and Rows[0] throws IndexOutOfRangeException.
                DataTable dt = _db.ExecuteReader(" select * from View_hspr_QuestionWarehouse where QuestionID=@QuestionID ", new { QuestionID = strQuestionID }).ToDataSet().Tables[0];

                DataRow drUpdateInit = dt.Rows[0];

                this.QWCode.Value = drUpdateInit["QWCode"].ToString();
                this.QuestionType.Value = drUpdateInit["QuestionType"].ToString();//题型
                this.QuestionName.Value = drUpdateInit["QuestionName"].ToString();//题目
                this.StandardScore.Value = drUpdateInit["StandardScore"].ToString();//分值
                this.hiQTIDs.Value = drUpdateInit["QTIDs"].ToString();//类型
                this.IsStopUsing.Value = drUpdateInit["IsStopUsing"].ToString();//停用
                this.point.Value = drUpdateInit["point"].ToString();//分数
            }

            using (IDbConnection _db = new SqlConnection(LoginSQLConnStr))
            {
                DataTable dt = _db.ExecuteReader(" select * from tb_hspr_QuestionAnswer where QuestionID=@QuestionID ", new { QuestionID = strQuestionID }).ToDataSet().Tables[0];
                // Json.NET writes the table as an array of objects keyed by column name, giving
                // "[]" when the question has no answers.
                this.hiAnswer.Value = Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }
        }
    }
}
