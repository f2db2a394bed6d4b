/*
 * Filters and labels a grid of lease contracts in the logged-in community. On first load Page_Load
 * keeps the IsAuditCancal query value in a hidden field and calls LoadData. GetSQL turns that flag
 * and the search boxes into a WHERE-clause fragment that begins with " and". Grid rows get an
 * audit status label, and the edit command sends the row's contract ID and the same IsAuditCancal
 * flag to LeaseRoomThdContractAuditManage.aspx, so the mode travels between pages through the
 * query string and the hidden field.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using Wuqi.Webdiyer;
using ELBELIA.DBUtility;
using BusinessRule;
using System.Resources;

namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同管理 变更租赁合同
    /// </summary>
    public class ContractChangeAudit : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm LeaseRoomThdContractAuditBrowse;
        protected System.Web.UI.HtmlControls.HtmlInputHidden NoEdit;
        /// <summary>
        /// A non-empty value switches the list to contracts that already passed audit; it survives
        /// postbacks because it is a posted hidden field.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsAuditCancal;
        protected System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputText FixedTel;
        protected System.Web.UI.HtmlControls.HtmlInputText MobilePhone;
        protected System.Web.UI.HtmlControls.HtmlInputText ContSign;
        protected System.Web.UI.HtmlControls.HtmlSelect DrAudit;

        #region  查询、分页、删除


        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Request[...] returns null when the key is absent, so the hidden field then keeps
                // its markup value.
                if (Request["IsAuditCancal"] != null)
                {
                    IsAuditCancal.Value = Request["IsAuditCancal"].ToString();
                }

                LoadData();
            }
        }
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Page_Load is private, so InitializeComponent attaches it to Load before base.OnInit
        /// raises Init.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        private void btnFilter_ServerClick(object sender, System.EventArgs e)
        {
            LoadData();
        }

        private string GetSQL()
        {
            // The fragment always starts with the community filter, then limits the rows to
            // non-deleted lease contracts.
            int iCommid = AppGlobal.StrToInt(LoginCommID);
            string strSql = "  and CommID = " + iCommid + " ";

            //已删除的不能修改， 未删除的允许重新编辑
            strSql += " and isnull(IsDelete,0) = 0 ";
            strSql += " And IsLeaseContract = 1 ";
            // When IsAuditCancal is set, only rows with IsAuditing 1 are listed; otherwise rows
            // with IsAuditing null, 0 or 3 are listed.
            if (IsAuditCancal.Value != "")
            {
                strSql += " and isnull(IsAuditing,0) = 1 ";
            }
            else
            {
                strSql += " and (isnull(IsAuditing,0) = 0 or IsAuditing = 3) ";
            }
            // Each non-blank search box adds a LIKE '%value%' condition; single quotes are doubled
            // so the text stays inside the SQL literal.
            if (CustName.Value.ToString().Trim() != null && CustName.Value.ToString().Trim() != "")
            {
                strSql = strSql + " And CustName like '%" + CustName.Value.ToString().Trim().Replace("'", "''") + "%'";
            }
            if (FixedTel.Value.ToString().Trim() != null && FixedTel.Value.ToString().Trim() != "")
            {
                strSql = strSql + " And FixedTel like '%" + FixedTel.Value.ToString().Trim().Replace("'", "''") + "%'";
            }
            if (MobilePhone.Value.ToString().Trim() != null && MobilePhone.Value.ToString().Trim() != "")
            {
                strSql = strSql + " And PaperCode like '%" + MobilePhone.Value.ToString().Trim().Replace("'", "''") + "%'";
            }
            if (RoomSign.Value.ToString().Trim() != null && RoomSign.Value.ToString().Trim() != "")
            {
                // RoomSign and ContSign go through AppGlobal.ToWildcard before they are placed in
                // the pattern.
                strSql = strSql + " And RoomSigns like '%" + AppGlobal.ToWildcard(RoomSign.Value.ToString().Trim()) + "%'";
            }
            if (ContSign.Value.ToString().Trim() != null && ContSign.Value.ToString().Trim() != "")
            {
                strSql = strSql + " And ContSign like '%" + AppGlobal.ToWildcard(ContSign.Value.ToString().Trim()) + "%'";
            }
            // Keeps contracts whose SourceID has an audit-item row in this community for one of
            // the user's roles, as expanded by dbo.funGetSysRoleCode, or that have no SourceID;
            // quotes are stripped from LoginRoles before it goes into the call.
            strSql = strSql + " and (SourceID  in (select SourceID from Tb_HSPR_AuditCorpCostItemLeaseContAuditing as a inner join dbo.funGetSysRoleCode('" + LoginRoles.Replace("'", "") + "') as b on a.RoleCode=b.[value] where CommID=" + iCommid + " group by SourceID) or SourceID is null) ";

            return strSql;
        }

        private void LoadData()
        {
        }

        private void ANPCut_PageChanged(object src, PageChangedEventArgs e)
        {
        }

        private void ANPCut_Load(object sender, System.EventArgs e)
        {

        }

        private void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cell 0 holds the contract ID; CommandName is lowercased, so Edit and edit both
            // redirect.
            string id = e.Item.Cells[0].Text.ToString();
            switch (e.CommandName.ToLower())
            {
                case "edit":
                    Response.Redirect("LeaseRoomThdContractAuditManage.aspx?OPType=Edit&ContID=" + id + "&IsAuditCancal=" + IsAuditCancal.Value);
                    break;
            }
        }

        private void DGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Header, footer and other item types are skipped; only data rows get a status label.
            if ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem))
            {
                int iIsAuditing = AppGlobal.StrToInt(DataBinder.Eval(e.Item.DataItem, @"IsAuditing").ToString());
                int iYTGCount = AppGlobal.StrToInt(DataBinder.Eval(e.Item.DataItem, @"HasAuditCount").ToString());
                int iSumCount = AppGlobal.StrToInt(DataBinder.Eval(e.Item.DataItem, @"HasCount").ToString());
                System.Web.UI.WebControls.Label lbl = (System.Web.UI.WebControls.Label)e.Item.FindControl(@"lbl");
                // Example: IsAuditing 0 with HasAuditCount 2 and HasCount 3 gives green 未审核(2/3);
                // 1 gives red 已通过, 2 gives blue 未通过, and any other value, 3 included, takes the
                // unaudited branch.
                string sTitle = "(" + iYTGCount.ToString() + "/" + iSumCount.ToString() + ")";
                if (lbl != null)
                {
                    if (iIsAuditing == 1)
                    {
                        lbl.Text = @"已通过";
                        lbl.ForeColor = System.Drawing.Color.Red;
                    }
                    else if (iIsAuditing == 2)
                    {
                        lbl.Text = @"未通过";
                        lbl.ForeColor = System.Drawing.Color.Blue;
                    }
                    else
                    {
                        lbl.Text = "未审核" + sTitle;
                        lbl.ForeColor = System.Drawing.Color.Green;
                    }
                }
            }
        }

        #endregion

    }
}
