/*
 * Moves the fee and prepayment records of one leased room from the customer on the room's LiveType
 * 1 live record to the contract's tenant. Page_Load reads LeaseRoomID, and InitRecord resolves it
 * into room, tenant and that customer in hidden fields. LoadFeeData and LoadPrecData then list
 * that customer's unpaid fees and open prepayments as JSON in SearchResult and SearchResult2.
 * Saving transfers each fee ID in FeesIDs and each prepayment row in AllData to CustID and reloads
 * both lists. The month drop-down filters the fee list only.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DBComTables;
using System.Data;
using Common;
using ELBELIA.DBUtility;
using DBComTables.Charges;
using BusinessRule;

namespace M_Main.Renting.Contract.Handle
{
    public partial class FeesTramsfer : Libraries.BasePage
    {
        /// <summary>
        /// First-request setup. InitRecord has to run first, because both load methods build their
        /// filters from the RoomID and MasterID fields it fills.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this block, and from then on the IDs come from the posted hidden
            // inputs, not from a fresh query.
            if (!Page.IsPostBack)
            {
                if (Request["LeaseRoomID"] != null)
                {
                    LeaseRoomID.Value = Request["LeaseRoomID"].ToString();
                }
                else
                {
                    // Without a LeaseRoomID in the request, "0" is looked up instead. When no row
                    // matches, the hidden IDs stay unchanged.
                    LeaseRoomID.Value = "0";
                }

                //初始化页面信息
                InitRecord();

                //加载数据
                LoadFeeData();
                LoadPrecData();

                // Exposed to the client through a hidden field. This class never reads the value
                // back.
                LimitCount.Value = AppGlobal.LimitCount.ToString();
            }
        }

        #region 窗口前端事件

        /// <summary>
        /// OnInit
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // Wiring happens before base.OnInit, so the handlers exist before this request's load
            // and postback events fire.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.FeesYearMonth.SelectedIndexChanged += new EventHandler(this.FeesYearMonth_SelectedIndexChanged);
            this.btnSave.ServerClick += new EventHandler(this.btnSave_ServerClick);
            this.Load += new EventHandler(this.Page_Load);
        }

        #endregion

        #region region_houseProp
        /// <summary>
        /// FeesYearMonth_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FeesYearMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A month change refreshes the fee JSON only. The prepayment JSON is left as posted.
            LoadFeeData();
        }

        /// <summary>
        /// btnSave_ServerClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_ServerClick(object sender, EventArgs e)
        {
            //租赁费用ID
            string TransFeesIDs = FeesIDs.Value.ToString();
            //租赁押金

            DataTable PrecTable =Libraries.JSONHelper.JsonToDataTable( AllData.Value);

            // The target is CustID, the contract's tenant, while the listed fees and prepayments
            // belong to MasterID. A CustID of 0 skips every transfer, but the lists still reload
            // and the success script is still registered.
            long CustID = AppGlobal.StrToLong(this.CustID.Value.ToString());
            string OperID = LoginUserCode;
            // Description sent with the login user code on every transfer call in this handler.
            string OperDesc = "房屋出租,费用转移";
            if (CustID != 0)
            {
                #region  处理费用数据
                if (TransFeesIDs != "")
                {
                    // Splits the comma-separated ID list. For example, "7,8,0" yields calls for 7
                    // and 8, and the piece converting to 0 is skipped.
                    string[] TransFilesID = TransFeesIDs.Split(new char[] { ',' });
                    foreach (string item in TransFilesID)
                    {
                        long TransFeeID = AppGlobal.StrToLong(item);
                        if (TransFeeID != 0)
                        {
                            // Each fee is handed to HSPR_Fees_Trans separately, in the order
                            // listed, through a VelneRo created on the login connection string.
                            new VelneRo(LoginSQLConnStr).HSPR_Fees_Trans(TransFeeID, CustID, OperID, OperDesc);
                        }
                    }
                }
                #endregion

                #region  处理费用数据
                // The JSON from AllData becomes a table with PrecID and PrecAmountE per row. A
                // null or empty table skips prepayments entirely.
                if (PrecTable!=null&&PrecTable.Rows.Count > 0)
                {

                    foreach (DataRow item in PrecTable.Rows)
                    {
                        long TransPrecID = AppGlobal.StrToLong(item["PrecID"].ToString());
                        decimal TransPrecAmnt = AppGlobal.StrToDec(item["PrecAmountE"].ToString());
                        // A row needs a nonzero ID and a positive amount. For example, PrecID 4
                        // with PrecAmountE 50 sends 50 of prepayment 4 to CustID, while an amount
                        // of 0 is skipped.
                        if (TransPrecID != 0 && TransPrecAmnt>0)
                        {
                            new VelneRo(LoginSQLConnStr).HSPR_PreCosts_TransOther(TransPrecID, TransPrecAmnt, CustID, OperID, OperDesc);
                        }
                    }
                }
                #endregion
            }
            // Re-queried after the transfers so both hidden JSON fields match the database as it
            // now stands.
            LoadFeeData();
            LoadPrecData();

            // Startup script that opens the client information dialog with the success text after
            // the page reloads.
            ClientScript.RegisterStartupScript(ClientScript.GetType(),
                    "onCheck", "<script>HDialog.Info('费用转移成功!');</script>");
        }


        #endregion

        /// <summary>
        /// 初始化用户数据
        /// </summary>
        private void InitRecord()
        {
            // 查询条件
            string TreeQuery = @"SELECT t.ContractID,
                                                   t.ID,
                                                   t.CommID,
                                                   c.TenantryCustID as CustID,
                                                   t.RoomID,
                                                   r.RoomSign,
                                                   ct.CustName,
                                                   d.CustID AS MasterID,
                                                   e.CustName AS MasterName,
                                                   t.CheckInTime
                                            FROM dbo.Tb_Renting_ContractRoom t
                                                 LEFT JOIN dbo.Tb_Renting_Contract c ON t.ContractID = c.ID
                                                 LEFT JOIN dbo.Tb_HSPR_Room r WITH (NOLOCK)
                                                    ON t.CommID = r.CommID AND t.RoomID = r.RoomID
                                                 LEFT JOIN dbo.Tb_HSPR_Customer ct WITH (NOLOCK)
                                                    ON c.TenantryCustID = ct.CustID
                                                 LEFT JOIN Tb_HSPR_CustomerLive AS d
                                                    ON t.RoomID = d.RoomID AND d.LiveType = 1 AND d.IsDelLive = 0
                                                 LEFT JOIN Tb_HSPR_Customer AS e ON d.CustID = e.CustID
                                            WHERE t.ID='" + LeaseRoomID.Value.ToString().Replace("'", "''") + "' ";

            // Joins the contract room to its contract, room, tenant customer and the room's
            // LiveType 1 live record that is not marked deleted. Single quotes in LeaseRoomID are
            // doubled before the value goes into the literal.
            DataTable dt = new DbHelperSQLP(LoginSQLConnStr).Query(TreeQuery).Tables[0];


            if (dt.Rows.Count > 0)
            {
                // Only the first row counts. If the room has several matching live records, the
                // extra rows are ignored, and with no rows nothing below runs.
                DataRow dr = dt.Rows[0];

                // CustID holds the contract's tenant and MasterID the live-record customer. Both
                // load methods filter on MasterID, and saving targets CustID.
                CustID.Value = dr["CustID"].ToString();
                RoomID.Value = dr["RoomID"].ToString();
                MasterID.Value = dr["MasterID"].ToString();

                CustName.InnerHtml = dr["CustName"].ToString();
                MasterName.InnerHtml = dr["MasterName"].ToString();
                RoomSign.InnerHtml = dr["RoomSign"].ToString();
                ChargeTime.InnerHtml = dr["CheckInTime"].ToString();
            }
        }



        /// <summary>
        /// 加载费用相关数据
        /// </summary>
        private void LoadFeeData()
        {
            // Lists MasterID's unpaid fees for this room, optionally for one month, and then
            // rebuilds the month drop-down, so the months refresh with every fee reload.
            int CommID = AppGlobal.StrToInt(LoginCommID);
            int FeeYYMM = AppGlobal.StrToInt(FeesYearMonth.SelectedValue.ToString());

            long RoomID = AppGlobal.StrToLong(this.RoomID.Value.ToString());
            // The customer filter here is MasterID, the side the fees are moved away from.
            long CustID = AppGlobal.StrToLong(this.MasterID.Value.ToString());
            string sWhere = " and CommID = " + CommID.ToString() + " And IsCharge = 0 ";
            sWhere += " And RoomID = " + RoomID.ToString();
            sWhere += " And CustID = " + CustID.ToString() + " ";
            if (FeeYYMM != 0)
            {
                // The drop-down value encodes year Y and month M as Y*100+M and is compared to the
                // due date computed the same way. A value of 0 skips this condition.
                sWhere += " and year(FeesDueDate)*100 + month(FeesDueDate) = " + FeeYYMM.ToString();
            }
            TbHSPRFees curTable = new TbHSPRFees();
            curTable.SQLEx = sWhere;

            // The extra WHERE text is passed through SQLEx on the table object, handed over by
            // ref.
            DataTable dt = new VelneRo(LoginSQLConnStr).HSPR_Fees_Base_Filter(ref curTable);
            DataView dv = dt.DefaultView;
            // In-memory sort by room, due date and CostSNum, so the client grid gets the rows in
            // that order.
            dv.Sort = " RoomID asc,FeesDueDate asc,CostSNum asc ";

            SearchResult.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dv.ToTable());

            // Runs after the filter has used the current selection, so repopulating the list
            // cannot affect this load.
            LoadFeesYearMonth(ref FeesYearMonth);
        }


        /// <summary>
        /// 填写费用日期
        /// </summary>
        /// <param name="cboFill"></param>
        private void LoadFeesYearMonth(ref DropDownList cboFill)
        {
            int CommID = AppGlobal.StrToInt(LoginCommID);
            // Months come from MasterID's fees on this room, with ContractRoomID passed as 0.
            long CustID = AppGlobal.StrToLong(this.MasterID.Value.ToString());
            long RoomID = AppGlobal.StrToLong(this.RoomID.Value.ToString());
            long ContractRoomID = 0;
            // Captured before the list is cleared, because clearing the list loses the selection
            // that is re-applied below.
            int ToValue = AppGlobal.StrToInt(FeesYearMonth.SelectedValue.ToString());

            //租赁管理
            cboFill.Items.Clear();
            string ItemName;
            string ItemValue = "0";
            ItemName = "全部";
            // The leading "all months" entry has value "0", which LoadFeeData reads as no month
            // filter.
            ListItem li = new ListItem(ItemName, ItemValue);
            cboFill.Items.Add(li);
            DataTable dt = new VelneRo(LoginSQLConnStr).HSPR_Fees_YearMonth(CommID, CustID, RoomID, ContractRoomID);
            foreach (DataRow dr in dt.Rows)
            {
                ItemValue = dr["FeesYearMonth"].ToString();
                ItemName = dr["FeesYear"].ToString() + "年" + dr["FeesMonth"].ToString() + "月";
                ListItem li2 = new ListItem(ItemName, ItemValue);
                // The previous choice is re-selected by numeric comparison. If nothing matches, no
                // item is marked and the list's default selection applies.
                if (AppGlobal.StrToInt(ItemValue) == ToValue)
                {
                    li2.Selected = true;
                }
                cboFill.Items.Add(li2);
            }
            // Disposed after the loop, since only the string values were kept in the items.
            dt.Dispose();
        }

        /// <summary>
        /// 加载费用相关数据
        /// </summary>
        private void LoadPrecData()
        {
            // Lists MasterID's open prepayments on this room, sorted by CostSNum, as JSON in
            // SearchResult2 for the client grid.
            int CommID = AppGlobal.StrToInt(LoginCommID);

            long RoomID = AppGlobal.StrToLong(this.RoomID.Value.ToString());
            long CustID = AppGlobal.StrToLong(this.MasterID.Value.ToString());
            // isnull makes a missing FeesCount count as 0, so those prepayments are included
            // whenever PrecAmount is above 0.
            string sWhere = " and CommID = " + CommID.ToString() + " and isnull(FeesCount,0) = 0 and PrecAmount > 0 ";
            sWhere += " And RoomID = " + RoomID.ToString();
            sWhere += " And CustID = " + CustID.ToString() + " ";

            // 设置表格模板
            TemplateColumn PrecTransAmountTemplateColumn = new TemplateColumn();
            PrecTransAmountTemplateColumn.HeaderText = "转移金额";
            PrecTransAmountTemplateColumn.ItemTemplate = new LeasePrecInputTextTemplate("TransAmount");

            TemplateColumn PrecCheckTemplateColumn = new TemplateColumn();
            PrecCheckTemplateColumn.HeaderTemplate = new LeasePrecCheckHeadTemplate("CkAll", "全选");
            PrecCheckTemplateColumn.ItemTemplate = new LeasePrecCheckTemplate("Ck");

            TbHSPRPreCosts curTable = new TbHSPRPreCosts();
            curTable.SQLEx = sWhere;

            DataTable dt = new VelneRo(LoginSQLConnStr).HSPR_PreCosts_Base_Filter(ref curTable);
            DataView dv = dt.DefaultView;
            dv.Sort = " CostSNum asc  ";

            SearchResult2.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dv.ToTable());
        }

        #region 设置DataGrid模版
        /// <summary>
        /// 转移金额模板
        /// </summary>
        public class LeasePrecInputTextTemplate : ITemplate
        {
            /// <summary>
            /// Item template for an amount text box with the given ID and fixed size. Blur calls
            /// onblurPrecOne, and the box is prefilled with the row's PrecAmount during binding.
            /// </summary>
            private string _TextID;
            public LeasePrecInputTextTemplate(string TextID)
            {
                _TextID = TextID;
            }

            public void InstantiateIn(Control container)
            {
                HtmlInputText itxt = new HtmlInputText();
                itxt.ID = _TextID;
                itxt.Attributes.Add("Style", "width:100px;HEIGHT:19px");
                itxt.Attributes.Add("onblur", "onblurPrecOne(this)");
                // The value is set in the DataBinding handler, because the row data exists only
                // when the grid binds, not when the template is instantiated.
                itxt.DataBinding += new EventHandler(OnDataBinding);
                container.Controls.Add(itxt);
            }

            public void OnDataBinding(object sender, EventArgs e)
            {
                try
                {
                    HtmlInputText itxt = (HtmlInputText)sender;
                    // Expects a DataGridItem container holding a DataRowView. A failed cast or
                    // lookup is caught, and the box stays empty.
                    DataGridItem container = (DataGridItem)itxt.NamingContainer;
                    if (container != null)
                    {
                        decimal PrecTotal = AppGlobal.StrToDec(((DataRowView)container.DataItem)["PrecAmount"].ToString());
                        itxt.Value = PrecTotal.ToString();
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// 全选架构
        /// </summary>
        public class LeasePrecCheckHeadTemplate : ITemplate
        {
            /// <summary>
            /// Header template: a labelled check box whose click calls onClickPrecAll.
            /// </summary>
            private string _CheckBoxID;
            private string _CheckName;
            public LeasePrecCheckHeadTemplate(string CheckBoxID, string CheckName)
            {
                _CheckBoxID = CheckBoxID;
                _CheckName = CheckName;
            }

            public void InstantiateIn(Control container)
            {
                CheckBox icheck = new CheckBox();
                icheck.ID = _CheckBoxID;
                icheck.Text = _CheckName;

                icheck.Attributes.Add("onclick", "onClickPrecAll(this)");
                container.Controls.Add(icheck);
            }
        }

        /// <summary>
        /// 全选架构
        /// </summary>
        public class LeasePrecCheckTemplate : ITemplate
        {
            private string _CheckBoxID;
            public LeasePrecCheckTemplate(string CheckBoxID)
            {
                _CheckBoxID = CheckBoxID;
            }

            /// <summary>
            /// One check box per row with a shared ID, kept apart by each DataGridItem's naming
            /// container. Clicks call onClickPrecOne.
            /// </summary>
            public void InstantiateIn(Control container)
            {
                CheckBox icheck = new CheckBox();
                icheck.ID = _CheckBoxID;

                icheck.Attributes.Add("onclick", "onClickPrecOne(this)");
                container.Controls.Add(icheck);
            }
        }
        #endregion
    }

}
