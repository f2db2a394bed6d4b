/*
 * Shows reimbursement workflow records in one grid, in one of three modes chosen by radio buttons:
 * records whose UserCode is the logged-in user (Bindata), a list fetched by a filter call keyed on
 * the login code (WaitInfoBindata), and records whose workflow instance has a flow record for the
 * login user (OverInfoBindata). On the first request the mode comes from the SelValue query value.
 * After that, the radio changes, the filter button and the pager call the same three bind methods.
 * Filter inputs become SQL condition text, and numeric bounds are normalised by SqlNumber. Rows
 * and the edit command open ReimbursementManage.aspx with the current mode, so the list can be
 * restored later. Deleting a row first passes two checks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessRule;
using Wuqi.Webdiyer;

namespace M_Main.OAPublicWork
{
    /// <summary>
    /// ReimbursementBrowse にあるコードビハインド。
    /// </summary>
    public class ReimbursementBrowse : Libraries.BasePage
    {
        /// <summary>
        /// rbSel1, rbSel2 and rbSel3 select the list mode. GetSelValue, the filter button and the
        /// pager all read which one is checked.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rbSel1;
        protected System.Web.UI.WebControls.RadioButton rbSel2;
        protected System.Web.UI.WebControls.RadioButton rbSel3;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        /// <summary>
        /// The pager's CurrentPageIndex and PageSize feed the two paged queries. It is hidden in
        /// mode 2, which is not paged here.
        /// </summary>
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
        protected System.Web.UI.HtmlControls.HtmlSelect IsSuccess;
        protected System.Web.UI.HtmlControls.HtmlSelect IsPay;
        protected System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected System.Web.UI.HtmlControls.HtmlInputText OrganName;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelDep;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
        protected System.Web.UI.HtmlControls.HtmlTableCell IsWait;
        protected System.Web.UI.HtmlControls.HtmlInputText StartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EndDate;
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkDays;
        /// <summary>
        /// A hidden field. When it is non-empty, it limits modes 1 and 3 to one
        /// Tb_WorkFlow_FlowSort_InfoId.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
        protected System.Web.UI.HtmlControls.HtmlSelect CompleteName;
        protected System.Web.UI.HtmlControls.HtmlInputText CheckStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText CheckEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText Title;
        protected System.Web.UI.HtmlControls.HtmlInputText UseDepart;
        protected System.Web.UI.HtmlControls.HtmlInputText SRealMoney;
        protected System.Web.UI.HtmlControls.HtmlInputText ERealMoney;
        protected System.Web.UI.HtmlControls.HtmlInputText SReimbursementDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EReimbursementDate;
        protected System.Web.UI.HtmlControls.HtmlInputText RealUserName;
        protected System.Web.UI.HtmlControls.HtmlInputText SWorkDays;
        protected System.Web.UI.HtmlControls.HtmlInputText EWorkDays;

        #region Web フォーム デザイナで生成されたコード
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so Page_Load is already attached when the
        /// Load event fires.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: この呼び出しは、ASP.NET Web フォーム デザイナで必要とされます。
            //
            InitializeComponent();
            base.OnInit(e);
        }
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbSel1.CheckedChanged += new System.EventHandler(this.rbSel1_CheckedChanged);
            this.rbSel2.CheckedChanged += new System.EventHandler(this.rbSel2_CheckedChanged);
            this.rbSel3.CheckedChanged += new System.EventHandler(this.rbSel3_CheckedChanged);
            this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnFilter.ServerClick += new System.EventHandler(this.btnFilter_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Binding happens only on the first request. On postbacks the grid is rebound only by the
        /// event handlers further down.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
                mOperatTitle.FunName = "公共办公";
                mOperatTitle.OperName = "报账审批";

                // InitValue picks the mode from the query string and binds the matching list.
                InitValue();
            }
        }

        //初始值
        private void InitValue()
        {
            //条件选择符
            if (Request["SelValue"] == null)
            {
                // With no SelValue, the page opens in mode 1.
                rbSel1.Checked = true;
                Bindata();
            }
            else if (Request["SelValue"] != null)
            {
                // Only "1", "2" and "3" are handled. Any other value, for example SelValue=4,
                // leaves every radio unchecked and the grid unbound.
                if (Request["SelValue"].ToString() == "1")
                {
                    rbSel1.Checked = true;
                    Bindata();
                }
                else if (Request["SelValue"].ToString() == "2")
                {
                    rbSel2.Checked = true;
                    WaitInfoBindata();
                }
                else if (Request["SelValue"].ToString() == "3")
                {
                    rbSel3.Checked = true;
                    OverInfoBindata();
                }
                else
                {
                    // do nothing
                }
            }
        }

        //取得选择条件符
        private string GetSelValue()
        {
            // Maps the checked radio to the SelValue text used in links. It falls back to "1" when
            // none is checked, so an unknown SelValue returns as mode 1.
            if (rbSel1.Checked)
            {
                return "1";
            }
            else if (rbSel2.Checked)
            {
                return "2";
            }
            else if (rbSel3.Checked)
            {
                return "3";
            }
            else
                return "1";
        }

        //数值条件
        private static string SqlNumber(string value)
        {
            // Parses with the current culture and writes with the invariant culture, so the SQL
            // always uses '.' as the decimal mark. Text that does not parse becomes "0": "12.50"
            // stays "12.50", but "abc" turns the clause into "WorkDays >=0".
            decimal dValue;
            return decimal.TryParse(value, out dValue) ? dValue.ToString(System.Globalization.CultureInfo.InvariantCulture) : "0";
        }

        #region 事件定义
        //删除和编辑
        protected void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cell 0 holds the record id. The same id is used for the delete and the edit link.
            String iDepId = e.Item.Cells[0].Text.ToString();
            // Lower-casing makes the command names match whatever their case.
            switch (e.CommandName.ToLower())
            {
                #region 删除
                case "delete":
                    //已完结的工作计划不能删除
                    if (e.Item.Cells[7].Text.ToString() == "已完结")
                    {
                        // A row whose column 7 text equals the completed label gets an alert and
                        // is not deleted.
                        string script1 = "<script language=\"javascript\" >window.alert('该项工作已完结,不能删除');</script>";
                        // Both alerts use the key "onOk". Each branch returns right after
                        // registering, so only one is registered per request.
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", script1);
                        return;
                    }
                    else
                    {
                        //判断该项工作是否可以被删除
                        DataTable dsTemp = new TWOAWorkFlow(LoginSQLConnStr).
                            OAWorkFlow_IsCouldDeleteWorkFlow_Filter(AppGlobal.StrToInt(iDepId), "0005");
                        // Any row returned by the check for this id and type code "0005" blocks
                        // the delete.
                        if (dsTemp.Rows.Count > 0)
                        {
                            string script2 = "<script language=\"javascript\" >window.alert('该项工作已在办理中,不能删除');</script>";
                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", script2);
                            return;
                        }
                    }


                    // The reimbursement record is deleted first, then the workflow with the same
                    // id and code.
                    new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_Reimbursement_Delete(AppGlobal.StrToInt(iDepId.ToString()));
                    new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(iDepId.ToString()), "0005");
                    // Rebinds the mode 1 list, whichever radio is checked.
                    Bindata();

                    break;
                #endregion

                #region 编辑
                case "edit":

                    // Passes the current mode and the record id to the manage page, so it can
                    // return to this list in the same mode.
                    Response.Redirect("ReimbursementManage.aspx" + "?From=ReimbursementBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + iDepId + "");

                    break;
                #endregion

            }
        }

        //绑定数据行
        protected void DGrid_ItemDataBound(object source, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // The id is read for every item type, but only data rows use it below.
            String iDepId = e.Item.Cells[0].Text.ToString();

            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item)
            {
                // Item and alternating rows become clickable and go to the same address as the
                // edit command.
                e.Item.Style.Add("cursor", "hand");
                e.Item.Attributes.Add("onclick", "window.location.href='ReimbursementManage.aspx"
                                                + "?From=ReimbursementBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + iDepId + "';");

            }

        }
        #endregion

        //绑定数据
        private void Bindata()
        {
            //总记录数
            int iRecordCount;
            //每页的记录数
            int iPageCount;

            string strWhere;

            // The list is always limited to the login user's records. Every later clause starts
            // with " AND" and is appended in order.
            strWhere = " AND UserCode='" + LoginUserCode + "'";


            //工作类型
            if (WorkFlowTypeId.Value.ToString() != "")
            {
                // Text values go through AppGlobal.ChkStr and are wrapped in quotes. Empty inputs
                // add no clause, except the name LIKE clause just below, which is always added.
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) + "'";
            }


            //姓名
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%'";



            //发起日期开始
            if (CheckStartDate.Value.ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(CheckStartDate.Value.ToString()) + "'";
            }

            //发起日期结束
            if (CheckEndDate.Value.ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(CheckEndDate.Value.ToString()) + "'";
            }


            //开始耗时
            if (SWorkDays.Value.ToString() != "")
            {
                // Numeric bounds are added without quotes, after SqlNumber has normalised them.
                strWhere = strWhere + " AND WorkDays >=" + SqlNumber(SWorkDays.Value.ToString());
            }

            //结束耗时
            if (EWorkDays.Value.ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + SqlNumber(EWorkDays.Value.ToString());
            }
            //是否完结
            if (CompleteName.Value.ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(CompleteName.Value.ToString()) + "'";
            }

            //标题
            if (Title.Value.ToString() != "")
            {
                strWhere = strWhere + " AND Title LIKE  '%" + AppGlobal.ChkStr(Title.Value.ToString()) + "%'";
            }

            //报销部门
            if (UseDepart.Value.ToString() != "")
            {
                // The department matches either as a substring or exactly.
                strWhere = strWhere + " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(UseDepart.Value.ToString()) + "%' OR UseDepart =  '" + AppGlobal.ChkStr(UseDepart.Value.ToString()) + "')";
            }
            //报销人
            if (RealUserName.Value.ToString() != "")
            {
                strWhere = strWhere + " AND RealUserName LIKE  '%" + AppGlobal.ChkStr(RealUserName.Value.ToString()) + "%'";
            }


            //开始款项
            if (SRealMoney.Value.ToString() != "")
            {
                strWhere = strWhere + " AND RealMoney >=" + SqlNumber(SRealMoney.Value.ToString());
            }
            //结束款项
            if (ERealMoney.Value.ToString() != "")
            {
                strWhere = strWhere + " AND RealMoney <=" + SqlNumber(ERealMoney.Value.ToString());
            }

            //报销日期开始
            if (SReimbursementDate.Value.ToString() != "")
            {
                strWhere = strWhere + " AND ReimbursementDate >='" + AppGlobal.ChkStr(SReimbursementDate.Value.ToString()) + "'";
            }
            //报销日期结束
            if (EReimbursementDate.Value.ToString() != "")
            {
                strWhere = strWhere + " AND ReimbursementDate <='" + AppGlobal.ChkStr(EReimbursementDate.Value.ToString()) + "'";
            }

            // Sorted by "IsComplete ASC,WorkDays". The two counts come back through out
            // parameters.
            DataTable dsTemp = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_Reimbursement_CutPage(out iRecordCount,
                out iPageCount,
                strWhere,
                ANPCut.CurrentPageIndex, ANPCut.PageSize, "IsComplete ASC,WorkDays", 0);

            DGrid.DataSource = dsTemp.DefaultView;
            DGrid.DataBind();

            ANPCut.Visible = true;
            // The pager's RecordCount is set from iPageCount, and the info text shows that value
            // with the current page index.
            ANPCut.RecordCount = iPageCount;
            ANPCut.CustomInfoText = "共查询到 " + "<font color=red>" + ANPCut.RecordCount.ToString() + "</font> " + "条记录,"
                    + " 当前第 " + "<font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> " + "页";

            // DataBind has already built the grid items from the table before it is disposed.
            dsTemp.Dispose();

        }

        #region 列表

        //等待办理事项列表绑定
        private void WaitInfoBindata()
        {
            // Only the login code, user name, title, the two reimbursement dates and the two start
            // dates are passed, plus an empty last argument. Work type, days, money, department,
            // reimburser and completion inputs have no effect in this mode.
            DataTable dsTemp = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_Reimbursement_CutPageFilter(LoginUserCode.ToString(),
                UserName.Value.ToString(),
                Title.Value.ToString(),
                SReimbursementDate.Value.ToString(),
                EReimbursementDate.Value.ToString(),

                CheckStartDate.Value.ToString(),
                CheckEndDate.Value.ToString(),
                "");


            DGrid.DataSource = dsTemp.DefaultView;
            DGrid.DataBind();

            // The table is released once the grid has bound its rows.
            dsTemp.Dispose();

            // The whole result is bound on one grid page, so the pager is hidden.
            ANPCut.Visible = false;
        }


        //已完结办理事项列表绑定
        private void OverInfoBindata()
        {
            // The instance type code here is the same one the delete path checks against.
            string strInstanceCode = "0005";

            //总记录数
            int iRecordCount;
            //每页的记录数
            int iPageCount;

            string strWhere;

            // Builds a full SELECT on the view. "WHERE 1=1" lets every filter be appended as " AND
            // ...", even when all inputs are empty.
            strWhere = "SELECT * FROM view_OAPublicWork_Reimbursement_Filter WHERE 1=1";

            //工作类型
            if (WorkFlowTypeId.Value.ToString() != "")
            {
                strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) + "'";
            }


            //姓名
            strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%'";



            //发起日期开始
            if (CheckStartDate.Value.ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(CheckStartDate.Value.ToString()) + "'";
            }

            //发起日期结束
            if (CheckEndDate.Value.ToString() != "")
            {
                strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(CheckEndDate.Value.ToString()) + "'";
            }


            //开始耗时
            if (SWorkDays.Value.ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays >=" + SqlNumber(SWorkDays.Value.ToString());
            }

            //结束耗时
            if (EWorkDays.Value.ToString() != "")
            {
                strWhere = strWhere + " AND WorkDays <=" + SqlNumber(EWorkDays.Value.ToString());
            }
            //是否完结
            if (CompleteName.Value.ToString() != "")
            {
                strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(CompleteName.Value.ToString()) + "'";
            }

            //标题
            if (Title.Value.ToString() != "")
            {
                strWhere = strWhere + " AND Title LIKE  '%" + AppGlobal.ChkStr(Title.Value.ToString()) + "%'";
            }

            //报销部门
            if (UseDepart.Value.ToString() != "")
            {
                strWhere = strWhere + " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(UseDepart.Value.ToString()) + "%' OR UseDepart =  '" + AppGlobal.ChkStr(UseDepart.Value.ToString()) + "')";
            }
            //报销人
            if (RealUserName.Value.ToString() != "")
            {
                strWhere = strWhere + " AND RealUserName LIKE  '%" + AppGlobal.ChkStr(RealUserName.Value.ToString()) + "%'";
            }


            //开始款项
            if (SRealMoney.Value.ToString() != "")
            {
                strWhere = strWhere + " AND RealMoney >=" + SqlNumber(SRealMoney.Value.ToString());
            }
            //结束款项
            if (ERealMoney.Value.ToString() != "")
            {
                strWhere = strWhere + " AND RealMoney <=" + SqlNumber(ERealMoney.Value.ToString());
            }

            //报销日期开始
            if (SReimbursementDate.Value.ToString() != "")
            {
                strWhere = strWhere + " AND ReimbursementDate >='" + AppGlobal.ChkStr(SReimbursementDate.Value.ToString()) + "'";
            }
            //报销日期结束
            if (EReimbursementDate.Value.ToString() != "")
            {
                strWhere = strWhere + " AND ReimbursementDate <='" + AppGlobal.ChkStr(EReimbursementDate.Value.ToString()) + "'";
            }

            // Keeps only rows of this instance type.
            strWhere = strWhere + " AND Tb_Dictionary_InstanceType_DictionaryCode='" + strInstanceCode + "'";

            // A correlated subquery. It keeps a row only when the login user has a flow record on
            // a node belonging to that row's InstanceInfoId.
            strWhere = strWhere + " AND '" + LoginUserCode + "' IN (SELECT UserCode FROM Tb_WorkFlow_FlowRecord A INNER JOIN Tb_WorkFlow_FlowNode B ON A.Tb_WorkFlow_FlowNode_InfoId=B.InfoId AND B.Tb_WorkFlow_Instance_InfoId=view_OAPublicWork_Reimbursement_Filter.InstanceInfoId  WHERE A.UserCode='" + LoginUserCode + "')";

            // A different paged call is used, with no sort argument. The counts are read the same
            // way as in Bindata.
            DataTable dsTemp = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_Reimbursement_WaitWorkInfoCutPage(out iRecordCount,
                out iPageCount,
                strWhere,
                ANPCut.CurrentPageIndex, ANPCut.PageSize);

            DGrid.DataSource = dsTemp.DefaultView;
            DGrid.DataBind();

            ANPCut.Visible = true;
            // The pager is filled the same way as in Bindata, so page changes in this mode show
            // the same info text.
            ANPCut.RecordCount = iPageCount;
            ANPCut.CustomInfoText = "共查询到 " + "<font color=red>" + ANPCut.RecordCount.ToString() + "</font> " + "条记录,"
                    + " 当前第 " + "<font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> " + "页";
            // Disposed only after binding, as in the other two list methods.
            dsTemp.Dispose();
        }
        #endregion

        //过滤条件
        private void btnFilter_ServerClick(object sender, System.EventArgs e)
        {
            // The filter button rebinds the list for each checked radio, using the current filter
            // inputs and page index.
            if (rbSel1.Checked) Bindata();

            if (rbSel2.Checked) WaitInfoBindata();

            if (rbSel3.Checked) OverInfoBindata();
        }

        //待办工作
        private void rbSel2_CheckedChanged(object sender, System.EventArgs e)
        {
            // Choosing this mode binds its unpaged list at once.
            WaitInfoBindata();
        }

        //已办工作
        private void rbSel3_CheckedChanged(object sender, System.EventArgs e)
        {
            // Choosing this mode binds the list of records the login user took part in.
            OverInfoBindata();
        }

        //已提交
        private void rbSel1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Choosing this mode binds the login user's own records.
            Bindata();
        }

        //分页
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The new index must be set before rebinding, because the paged queries read
            // ANPCut.CurrentPageIndex.
            ANPCut.CurrentPageIndex = e.NewPageIndex;

            // Only the checked mode is rebound. The page index is shared by modes 1 and 3.
            if (rbSel1.Checked) Bindata();

            if (rbSel2.Checked) WaitInfoBindata();

            if (rbSel3.Checked) OverInfoBindata();
        }
    }
}
