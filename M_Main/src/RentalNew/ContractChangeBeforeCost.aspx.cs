/*
 * On first load copies OriginalContID from the request into the hidden ContID field, so ContID
 * carries the pre-change contract's ID for the markup; when the key is absent ContID keeps its
 * markup value, and postbacks keep what was posted.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using Wuqi.Webdiyer;
using ELBELIA.DBUtility;
using BusinessRule;
using System.Resources;
namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同变更 变更前收费基准
    /// </summary>
    public class ContractChangeBeforeCost : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm LeaseRoomThdManage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ContID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OriginalContID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden NowContID;

        #region  查询、分页、删除
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["OriginalContID"] != null)
                {
                    ContID.Value = Request["OriginalContID"].ToString();
                }


            }
        }
        #endregion
    }
}
