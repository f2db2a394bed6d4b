/*
 * Prepares the form for one question inside a published questionnaire. Page_Load copies
 * operationtype, QPID, QTIDs and QPQWID into hidden fields, then InitData does nothing for
 * "insert" and calls UpdateInit for "update". UpdateInit reads the
 * View_hspr_QuestionnairePublishQWarehouse row for QPQWID.Value into the inputs and stores the
 * matching View__hspr_QuestionnairePublishQAnswer rows in hiAnswer as JSON. QPQWID must reach its
 * hidden field before InitData runs, because UpdateInit reads it from there.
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
    public partial class QuestionnairePublishInFoADD : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string operationtype = "insert";
                if (Request["operationtype"] != null)
                {
                    operationtype = Request["operationtype"].ToString();
                    // The hidden operationtype field is written only when the parameter is
                    // present; otherwise it keeps its markup value while the local mode is
                    // "insert".
                    this.operationtype.Value = operationtype;
                }
                if (Request["QPID"] != null)
                {
                    this.QPID.Value = Request["QPID"].ToString();
                }

                string QWCode = "";
                if (Request["QWCode"] != null)
                {
                    QWCode = Request["QWCode"].ToString();
                }
                if (Request["QTIDs"] != null)
                {
                    QTIDs.Value = Request["QTIDs"].ToString();
                }
                if (Request["QPQWID"] != null)
                {
                    QPQWID.Value = Request["QPQWID"].ToString();
                }
                InitData(operationtype);
            }
        }

        private void InitData(string Type)
        {
            if (Type == "insert")
            {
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
                // Without a QPQWID parameter, the query uses the field's markup value; if no row
                // matches, Rows[0] throws IndexOutOfRangeException.
                DataTable dt = _db.ExecuteReader(" select * from View_hspr_QuestionnairePublishQWarehouse where QPQWID=@QPQWID ", new { QPQWID = QPQWID.Value }).ToDataSet().Tables[0];

                DataRow drUpdateInit = dt.Rows[0];

                this.QuestionID.Value = drUpdateInit["QuestionID"].ToString();

                this.selQWCode.Value = drUpdateInit["QWCode"].ToString();
                this.QPQWQuestionSelType.Value = drUpdateInit["QPQWQuestionSelType"].ToString();//选项类型
                this.QPQWName.Value = drUpdateInit["QPQWName"].ToString();//问题名称
                this.QPQWStandardScore.Value = drUpdateInit["QPQWStandardScore"].ToString();//标准分
                this.QPQWpoint.Value = drUpdateInit["QPQWpoint"].ToString();//分数
                this.QPQWQuestionType.Value = drUpdateInit["QPQWQuestionType"].ToString();//问题类别
                this.QPQWNum.Value = drUpdateInit["QPQWNum"].ToString();//内容序号
                this.IsMustAnswer.Value = drUpdateInit["IsMustAnswer"].ToString();//必答题
            }

            using (IDbConnection _db = new SqlConnection(LoginSQLConnStr))
            {
                // Answers are linked by QPQAQPQWID equal to the same QPQWID, and Json.NET turns an
                // empty result into "[]".
                DataTable dt = _db.ExecuteReader(" select * from View__hspr_QuestionnairePublishQAnswer where QPQAQPQWID=@QPQAQPQWID ", new { QPQAQPQWID = QPQWID.Value }).ToDataSet().Tables[0];
                this.hiAnswer.Value = Newtonsoft.Json.JsonConvert.SerializeObject(dt);
            }
        }
    }
}
