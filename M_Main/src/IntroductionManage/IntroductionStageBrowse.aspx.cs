/*
 * Code-behind for a browse page of introduction project stages, with inputs for region, project,
 * project state, stage name and an estimated-date range. On the first request it stores the
 * signed-in organization code in the hidden OrganCode field; it does nothing else on the server.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using ELBELIA.BLL;
using ELBELIA.Model;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using ELBELIA.Common;
using Dapper;


namespace M_Main.IntroductionManage
{
    public class IntroductionStageBrowse : Libraries.BasePage
    {
        #region 控件申明
        protected System.Web.UI.HtmlControls.HtmlInputButton btnDel;
        //查询条件
        protected System.Web.UI.HtmlControls.HtmlInputHidden Id;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected System.Web.UI.HtmlControls.HtmlInputText RegionName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RegionCode;
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IntroductionId;
        protected System.Web.UI.HtmlControls.HtmlSelect CommState;
        protected System.Web.UI.HtmlControls.HtmlInputText StageName;
        /// <summary>
        /// These are the start and end of the estimated-date range. Like the other query inputs,
        /// they are bound by id to markup controls, but no server code here reads them.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText EstimateDateStar;
        protected System.Web.UI.HtmlControls.HtmlInputText EstimateDateEnd;
        #endregion

        #region 全局变量
        protected System.Web.UI.HtmlControls.HtmlForm FrmForm;
        #endregion



        #region 页面加载


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                OrganCode.Value = LoginOrganCode;
            }
        }


        #endregion

    }
}
