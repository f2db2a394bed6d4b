/*
 * Prepares the questionnaire-publish form on the first request. Page_Load sets hioperationtype and
 * the local mode, keeps QPID in strQPID, and calls InitData. InitData stamps publishTime with the
 * current time and fills QPType through FillQuestionTypeNum. It then either sets PublishMan to the
 * login name for "insert" or runs UpdateInit for "update". UpdateInit loads one
 * View_hspr_QuestionnairePublish row into the inputs and disables QPType and publishTime.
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
    public partial class QuestionnairePublishInFo : Libraries.BasePage
    {
        string strQPID = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string operationtype = "insert";
                this.hioperationtype.Value = "insert";
                if (Request["operationtype"] != null)
                {
                    operationtype = Request["operationtype"].ToString();
                    // Any operationtype parameter, even "insert", sets the hidden field to
                    // "update", while the local mode keeps the parameter's own value.
                    hioperationtype.Value = "update";
                }
                if (Request["QPID"] != null)
                {
                    // The ID is stored in a field of this page instance, and UpdateInit
                    // reads it from there.
                    strQPID = Request["QPID"].ToString();
                    QPID.Value = strQPID;
                }

                InitData(operationtype);
            }
        }

        private void InitData(string Type)
        {
            this.publishTime.Value = (DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");

            AppGlobal.FillQuestionTypeNum(ref QPType, false, false, "", LoginSQLConnStr);
            if (Type == "insert")
            {
                PublishMan.Value = LoginUserName;
            }
            else if (Type == "update")
            {
                UpdateInit();
            }
        }

        private void UpdateInit()
        {
            this.PublishMan.Value = LoginUserName;
            this.QPType.Disabled = true;
            using (IDbConnection _db = new SqlConnection(LoginSQLConnStr))
            {
                DataTable dt = _db.ExecuteReader(" select * from View_hspr_QuestionnairePublish where QPID=@QPID ", new { QPID = strQPID }).ToDataSet().Tables[0];

                DataRow drUpdateInit = dt.Rows[0];

                this.QPTitle.Value = drUpdateInit["QPTitle"].ToString();
                this.QPType.Value = drUpdateInit["QPType"].ToString();//问卷类型
                this.CustTypeID.Value = drUpdateInit["CustTypeID"].ToString();//服务对象
                this.CustTypeName.Value = drUpdateInit["CustTypeName"].ToString();//服务对象
                // IsUnit 0 picks the first label and any other integer the second; a DBNull IsUnit
                // makes Convert.ToInt32 throw InvalidCastException.
                this.UnitType.Value = Convert.ToInt32(drUpdateInit["IsUnit"]) == 0 ? "个人" : "单位";//设置服务对象/
                this.QPSlanguage.Value = drUpdateInit["QPSlanguage"].ToString();//开始语
                this.QPElanguage.Value = drUpdateInit["QPElanguage"].ToString();//结束语
                this.QPStarTime.Value = Convert.ToDateTime(drUpdateInit["QPStarTime"]).ToString("yyyy-MM-dd HH:mm:ss");//开始时间
                this.QPEndTime.Value = Convert.ToDateTime(drUpdateInit["QPEndTime"]).ToString("yyyy-MM-dd HH:mm:ss");//结束时间

                this.QPMaxQuestionNum.Value = drUpdateInit["QPMaxQuestionNum"].ToString();//最大问题数
                this.QPQuestionNum.Value = drUpdateInit["QPQuestionNum"].ToString();//问题数量
                this.QPStandardScore.Value = drUpdateInit["QPStandardScore"].ToString();//标准分
                this.IsPublish.Value = drUpdateInit["IsPublish"].ToString().Trim();//是否通过
                // Overwrites the login name set at the top of UpdateInit with the stored
                // publisher.
                this.PublishMan.Value = drUpdateInit["PublishMan"].ToString();//发布人
                // The stored value is turned into a string, parsed by Convert.ToDateTime under the
                // current culture, then reformatted like the insert-mode time.
                this.publishTime.Value = Convert.ToDateTime(drUpdateInit["publishTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");//发布时间
                this.Remarks.Value = drUpdateInit["Remarks"].ToString();//备注

                this.QuestionType.Value = drUpdateInit["QuestionType"].ToString();
            }
            // Disabled inputs, like QPType above, render with the disabled attribute, so browsers
            // leave them out of the posted form.
            this.publishTime.Disabled = true;
        }
    }
}
