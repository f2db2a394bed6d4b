/*
 * Declares the file-detail inputs of a file path page: a hidden path plus matter, start date, end
 * date and remarks. Page_Load does nothing on either the first load or a postback, because its
 * first-load branch is empty.
 */
using System;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using ELBELIA.Common;
using Dapper;


namespace M_Main.IntroductionManage
{
    public class IntroductionFilePathManage : Libraries.BasePage
    {
        #region 控件申明
        //文件信息
        protected System.Web.UI.HtmlControls.HtmlInputHidden FilePath;
        protected System.Web.UI.HtmlControls.HtmlInputText Matter;
        protected System.Web.UI.HtmlControls.HtmlInputText StarDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText Remarks;

        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        #endregion


        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {


            }
        }


        #endregion

    }
}
