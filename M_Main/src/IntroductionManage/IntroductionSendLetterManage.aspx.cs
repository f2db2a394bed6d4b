/*
 * Code-behind for the add/edit form of a send-letter record tied to an introduction project and
 * stage. On the first request Page_Load takes the operation type and id from the request, and
 * InitData picks add or search mode. InitRecord copies the matching row from the send-letter
 * filter view into the visible and hidden controls. The hidden hiOPType carries the mode to the
 * client and becomes the update value only when a record has been loaded.
 */
using System;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using ELBELIA.Common;
using Dapper;


namespace M_Main.IntroductionManage
{
    public class IntroductionSendLetterManage : Libraries.BasePage
    {
        #region 控件申明
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Id;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;

        //文件信息
        protected System.Web.UI.HtmlControls.HtmlInputHidden FileType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FileId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Matter;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FileName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FilePath;
        protected System.Web.UI.HtmlControls.HtmlInputHidden StarDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden EndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Remarks;

        protected System.Web.UI.HtmlControls.HtmlInputText RegionName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RegionCode;
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IntroductionId;
        protected System.Web.UI.HtmlControls.HtmlInputText StageName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden StageId;
        protected System.Web.UI.HtmlControls.HtmlInputText ProposalNumber;
        /// <summary>
        /// IsReply is a select, so InitRecord sets it through its Value from the IsReply column
        /// text rather than through a text box.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect IsReply;
        protected System.Web.UI.HtmlControls.HtmlInputText AdoptNumber;
        protected System.Web.UI.HtmlControls.HtmlInputText ReplyNumber;
        protected System.Web.UI.HtmlControls.HtmlInputText NoReplyNumber;
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Add mode is the default; an OPType in the request replaces it.
                hiOPType.Value = "IntroductionSendLetterAdd";
                OrganCode.Value = LoginOrganCode;

                if (Request["OPType"] != null)
                { hiOPType.Value = Request["OPType"].ToString(); }
                if (Request["Id"] != null)
                { Id.Value = Request["Id"].ToString(); }

                // Without an Id in the request, Id.Value stays as the control already holds it,
                // and only search mode uses it.
                InitData(Id.Value, hiOPType.Value.ToString());

            }
        }



        #endregion

        #region 初始化数据
        /// <summary>
        ///  初始化数据的载入
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strOPType"></param>
        private void InitData(string strID, string strOPType)
        {
            // Only the search value loads data. For example, OPType=IntroductionSendLetterSearch
            // with Id=7 reads row 7 and switches hiOPType to IntroductionSendLetterUpdata; the add
            // value and any other value leave the form as it is.
            switch (strOPType)
            {
                case "IntroductionSendLetterAdd":
                    break;
                case "IntroductionSendLetterSearch":
                    InitRecord(strID);
                    hiOPType.Value = "IntroductionSendLetterUpdata";
                    break;
            }
        }
        #endregion

        #region 记录载入
        private void InitRecord(string strID)
        {
            try
            {
                using (IDbConnection db = new SqlConnection(LoginSQLConnStr))
                {
                    // The query is parameterized by Id. Only the first row is copied, and every
                    // value goes through ToString, so DBNull columns become empty strings.
                    var reader = db.ExecuteReader(@"SELECT * FROM view_HSPR_IntroductionSendLetter_Filter WHERE Id = @Id", new { Id = strID });
                    var ds = reader.ToDataSet();

                    if (ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            DataRow dr = dt.Rows[0];
                            this.Id.Value = dr["Id"].ToString();
                            this.CommName.Value = dr["CommName"].ToString();
                            this.IntroductionId.Value = dr["IntroductionId"].ToString();
                            this.RegionName.Value = dr["RegionName"].ToString();
                            this.RegionCode.Value = dr["RegionCode"].ToString();
                            this.StageName.Value = dr["StageName"].ToString();
                            this.StageId.Value = dr["StageId"].ToString();
                            this.ProposalNumber.Value = dr["ProposalNumber"].ToString();
                            this.AdoptNumber.Value = dr["AdoptNumber"].ToString();
                            this.IsReply.Value = dr["IsReply"].ToString();
                            this.ReplyNumber.Value = dr["ReplyNumber"].ToString();
                            this.NoReplyNumber.Value = dr["NoReplyNumber"].ToString();
                        }
                        // The table is disposed whether or not a row was found, and the using
                        // block closes the connection.
                        dt.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception holding only the message text,
                // without the original exception attached.
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}
