/*
 * Code-behind for the add/edit form of an introduction record. On the first request Page_Load
 * takes the operation type and id from the request, and InitData decides whether to load an
 * existing row. InitRecord then reads that row from the filter view with Dapper and copies its
 * columns into the form controls. The hidden hiOPType carries the mode to the client: it starts as
 * the add value and becomes the update value only after a record is loaded.
 */
using System;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using ELBELIA.Common;
using Dapper;

namespace M_Main.IntroductionManage
{
    public class IntroductionManage : Libraries.BasePage
    {
        #region 控件申明
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Id;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Longitude;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Latitude;

        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputText RegionName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RegionCode;

        protected System.Web.UI.HtmlControls.HtmlInputText CommunityAddress;
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Add mode is the default when the request has no OPType; a request OPType
                // replaces it below.
                hiOPType.Value = "IntroductionAdd";
                OrganCode.Value = LoginOrganCode;

                if (Request["OPType"] != null)
                { hiOPType.Value = Request["OPType"].ToString(); }
                if (Request["Id"] != null)
                { Id.Value = Request["Id"].ToString(); }

                // Example: OPType=IntroductionSearch with Id=42 loads row 42 and leaves hiOPType
                // as IntroductionUpdata. Any OPType other than the two handled cases keeps its
                // request value and loads nothing.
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
            switch (strOPType)
            {
                case "IntroductionAdd":
                    break;
                case "IntroductionSearch":
                    InitRecord(strID);
                    hiOPType.Value = "IntroductionUpdata";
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
                    // The id is sent as a Dapper parameter. Only the first returned row is read,
                    // and with no rows the controls keep their earlier values.
                    var reader = db.ExecuteReader(@"SELECT * FROM view_HSPR_Introduction_Filter WHERE Id = @Id", new { Id = strID });
                    var ds = reader.ToDataSet();

                    if (ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            DataRow dr = dt.Rows[0];
                            this.Id.Value = dr["Id"].ToString();
                            this.CommName.Value = dr["CommName"].ToString();
                            this.RegionName.Value = dr["RegionName"].ToString();
                            this.RegionCode.Value = dr["RegionCode"].ToString();
                            this.Longitude.Value = dr["Longitude"].ToString();
                            this.Latitude.Value = dr["Latitude"].ToString();
                            this.CommunityAddress.Value = dr["CommunityAddress"].ToString();
                        }
                        dt.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new Exception that carries only the original
                // message, so the original exception type and stack are not passed on.
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}
