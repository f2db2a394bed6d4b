/*
 * Fills a push-setting edit form on the first request. The query's UpdateTable and IID select one
 * row of the push-setting view by IID and TableType, and the row fills the recipients, check boxes
 * and message fields. Nothing is saved by this class.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
namespace M_Main.TorroTix
{
    public partial class IncidentPushSetting_DetailUpdate : Libraries.BasePage
    {
        /// <summary>
        /// An empty or missing query value leaves its hidden field at the markup default before
        /// Init queries with it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["UpdateTable"]))
                {
                    UpdateTable.Value = Request["UpdateTable"].ToString();
                }
                if (!string.IsNullOrEmpty(Request["IID"]))
                {
                    IID.Value = Request["IID"].ToString();
                }
                Init();
            }
        }

        private void Init()
        {
            string GetModelSql = "select * from View_HSPR_IncidentPushSetting where IID=@IID and TableType=@TableType";
            System.Data.DataTable dtM = new DbHelperSQLP(LoginSQLConnStr).Query(GetModelSql,
                new SqlParameter("@IID", IID.Value.ToString()),
                new SqlParameter("@TableType", UpdateTable.Value.ToString())).Tables[0];
            if (dtM.Rows.Count > 0)
            {
                DataRow Row = dtM.Rows[0];
                PushObject.InnerText = Row["PushObject"].ToString();
                // Each flag column counts as checked only when its text is exactly "1".
                CheckPushObject.Checked = Row["CheckPushObject"].ToString()== "1";
                string PushTitle = Row["PushContent"].ToString();
                // PushContent must hold at least three '|'-separated parts, or the indexing below
                // throws. Example: "T|A<br>B|X" gives title "T", content "AB" and PushContent "X".
                string[] PushTitleArry = PushTitle.Split('|');
                PushTilte.Value = PushTitleArry[0].ToString().Replace("<br>","");
                HiPushContent.Value = PushTitleArry[1].ToString().Replace("<br>", "");
                this.showPushContent.InnerText = PushTitleArry[1].ToString().Replace("<br>", "");//替换掉内容中的回车符
                PushContent.Value = PushTitleArry[2];
                APP.Checked = Row["App"].ToString() == "1";
                Phone.Checked = Row["Phone"].ToString() == "1";
                
                
            }
        }
    }
}
