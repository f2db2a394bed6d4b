/*
 * Creates a lease contract for one or more rooms and saves the tenant's customer record in a
 * single postback. The first load fills the lookup lists and interest checkboxes. If DestID names
 * a reservation that passes the sign check, it also shows the reservation panel and pre-fills the
 * customer and attachments from it. Attachments live in view state as a DataTable between
 * postbacks: upload adds rows, grid delete removes them, and OK replaces the customer's stored
 * attachments with that table. OK inserts the contract header and its room details, updates open
 * reservations, customer, interests, room signs and VAT settings, then sends the browser to the
 * contract edit page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using DBComTables;
using BusinessRule;
using DBComTables.TELTEVIA;
using System.IO;
using M_Main;
using DBComTables.House;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;

namespace M_Main.RentalNew
{
    public partial class NewLeaseRoomThdCreManage : Libraries.BasePage
    {
        /// <summary>
        /// All setup runs once; on postbacks the lists, checkboxes and typed values survive only
        /// through view state and posted form values.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Optional request values are copied only when present, so an absent key keeps the
                // hidden field's default.
                if (Request["IsCheck"] != null)
                {
                    IsCheck.Value = Request["IsCheck"].ToString();
                }

                if (Request["DestID"] != null)
                {
                    DestID.Value = Request["DestID"].ToString();
                }
                // Both room selections start empty for a new contract.
                LoginSelRoomIDs = "";
                LoginSelRoomSigns = "";
                // ToString on the enum stores the member name, not its numeric value.
                LiveType.Value = TypeRule.TWLiveType.Client.ToString();//默认签约方为租客
                AppGlobal.FillDictionary(ref this.PaperName, true,  "PaperName", false, LoginSQLConnStr);
                AppGlobal.FillDictionary(ref this.Nationality, true, "Nationality", false, LoginSQLConnStr);
                AppGlobal.FillSex(ref this.Sex, true);
                // The customer type list is narrowed to the logged-in community by appending this
                // condition to the lookup's filter.
                string strCustTypeID = " and CommID = " + LoginCommID + " ";
                AppGlobal.FillCustType(ref this.CustTypeID, true, false, strCustTypeID, LoginSQLConnStr);
                AppGlobal.FillDictionary(ref this.DrJob, true,"Job", false, LoginSQLConnStr);
                // Each Interests entry becomes a checkbox whose text and value are both the
                // DictionaryName; InitRecord ticks boxes and btnOK saves interests by comparing
                // this text.
                DataTable MyTable = AppGlobal.TableDictionary("Interests", LoginSQLConnStr);
                if (MyTable.Rows.Count > 0)
                {
                    for (int i = 0; i < MyTable.Rows.Count; i++)
                    {
                        this.ChkList.Items.Add(new ListItem(MyTable.Rows[i]["DictionaryName"].ToString(), MyTable.Rows[i]["DictionaryName"].ToString()));
                    }
                }
                MyTable.Dispose();
                // The three date parts are shown separately and joined again by CheckDate when the
                // customer is saved.
                AppGlobal.FillYear(ref this.nYear, true, 0);
                AppGlobal.FillMonth(ref this.nMonth, true, 0);
                AppGlobal.FillDay(ref this.nDay, true, 0);
                // ShowDestine treats 0 as no reservation and hides the panel without a database
                // call.
                long lDestID = AppGlobal.StrToLong(this.DestID.Value.ToString());
                ShowDestine(lDestID);
                // When room IDs arrive in the URL, the browser runs setRoom() after the page loads
                // to act on them.
                if (Request["hiUrlRoomIDs"] != null)
                {
                    hiUrlRoomIDs.Value = Request["hiUrlRoomIDs"].ToString();
                    this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onCheck", "<script>    setRoom();</script>");
                }
            }
        }

        /// <summary>
        /// InitializeComponent must run before base.OnInit so that the handlers, including
        /// Page_Load, are attached before the Init and Load events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 -  不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.DGrid.ItemCommand += new DataGridCommandEventHandler(this.DGrid_ItemCommand);
            this.btnSelNewCust.ServerClick += new System.EventHandler(this.btnSelNewCust_ServerClick);
            this.btnFileUp.ServerClick += new System.EventHandler(this.btnFileUp_ServerClick);
            this.btnOK.ServerClick += new System.EventHandler(this.btnOK_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// 预定信息显示状态
        /// </summary>
        /// <param name="iDestID"></param>
        private void ShowDestine(long iDestID)
        {
            // The panel shows only when the ID is non-zero and HSPR_Destine_SignCheck returns
            // true; then LoadDestine fills the reservation fields. Every other case hides the
            // panel, e.g. DestID 0 or a failed check.
            if (iDestID != 0)
            {
                bool bResult = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_Destine_SignCheck(iDestID);
                if (bResult == true)
                {
                    this.SinglePanel.Visible = true;
                    LoadDestine(iDestID.ToString());
                }
                else
                {
                    this.SinglePanel.Visible = false;
                }
            }
            else
            {
                this.SinglePanel.Visible = false;
            }
        }

        #region 加载客户
        private void LoadCust()
        {
            long lRoomID = AppGlobal.StrToLong(this.RoomID.Value.ToString());
            string strWhere = " and RoomID = " + lRoomID.ToString() + " and LiveType = 1 and IsDelLive = 0 and IsActive = 1 ";
            TbHSPRCustomerLive theTb = new TbHSPRCustomerLive();
            theTb.SQLEx = strWhere;
            DataTable MyTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_CustomerLive_Base_Filter(ref theTb);
            if (MyTable.Rows.Count > 0)
            {
                DataRow dr = MyTable.Rows[0];
            }
            MyTable.Dispose();

        }
        #endregion

        /// <summary>
        /// Fills the customer form from the first row with this customer ID; if no row matches,
        /// every field keeps its current value.
        /// </summary>
        private void InitRecord(string strCustID)
        {
            long lCustID = AppGlobal.StrToLong(strCustID);
            TbHSPRCustomer theTb = new TbHSPRCustomer();
            theTb.CustID = lCustID;
            DataTable MyTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_Customer_Base_Filter(ref theTb);
            if (MyTable.Rows.Count > 0)
            {
                DataRow dr = MyTable.Rows[0];
                this.CustTypeID.Value = dr["CustTypeID"].ToString();
                this.NewCustName.Value = dr["CustName"].ToString();
                this.FixedTel.Value = dr["FixedTel"].ToString();
                this.MobilePhone.Value = dr["MobilePhone"].ToString();
                this.FaxTel.Value = dr["FaxTel"].ToString();
                this.EMail.Value = dr["EMail"].ToString();
                this.Surname.Value = dr["Surname"].ToString();
                this.Name.Value = dr["Name"].ToString();
                this.Sex.Value = dr["Sex"].ToString();
                this.Birthday.Value = dr["Birthday"].ToString();
                this.Address.Value = dr["Address"].ToString();
                this.PostCode.Value = dr["PostCode"].ToString();
                // A birthday that Convert.ToDateTime cannot parse is ignored by the empty catch,
                // leaving the dropdowns unchanged. Example: 1985-03-07 sets year "1985", month "3"
                // and day "7", with no zero padding.
                if (this.Birthday.Value.ToString() != "")
                {
                    try
                    {
                        DateTime birth = Convert.ToDateTime(this.Birthday.Value.ToString());
                        this.nYear.Value = birth.Year.ToString();

                        this.nMonth.Value = birth.Month.ToString();
                        this.nDay.Value = birth.Day.ToString();
                    }
                    catch { }
                }

                // The dropdowns are matched by display text because the customer row stores the
                // text; a value with no matching item leaves the selection as it was.
                if (this.Nationality.Items.FindByText(dr["Nationality"].ToString()) != null)
                {
                    this.Nationality.SelectedValue = this.Nationality.Items.FindByText(dr["Nationality"].ToString()).Value;
                }
                this.WorkUnit.Value = dr["WorkUnit"].ToString();
                if (this.PaperName.Items.FindByText(dr["PaperName"].ToString()) != null)
                {
                    this.PaperName.SelectedValue = this.PaperName.Items.FindByText(dr["PaperName"].ToString()).Value;
                }
                this.PaperCode.Value = dr["PaperCode"].ToString();
                this.PassSign.Value = dr["PassSign"].ToString();
                this.LegalRepr.Value = dr["LegalRepr"].ToString();
                this.LegalReprTel.Value = dr["LegalReprTel"].ToString();
                this.Charge.Value = dr["Charge"].ToString();
                this.ChargeTel.Value = dr["ChargeTel"].ToString();
                this.Linkman.Value = dr["Linkman"].ToString();
                // An empty contact name falls back to the customer name.
                if (this.Linkman.Value == "")
                {
                    this.Linkman.Value = dr["CustName"].ToString();
                }
                this.LinkmanTel.Value = dr["LinkmanTel"].ToString();
                // An empty contact phone falls back to the mobile number, cut to at most 11
                // characters. iLen shrinks for shorter numbers so Substring does not throw.
                // Example: a 13-character mobile keeps its first 11 characters; "12345" is kept
                // whole.
                int iLen = 11;
                if (this.LinkmanTel.Value == "")
                {
                    if (dr["MobilePhone"].ToString() != "")
                    {
                        if (dr["MobilePhone"].ToString().Length < 11)
                        {
                            iLen = dr["MobilePhone"].ToString().Length;
                        }
                        this.LinkmanTel.Value = dr["MobilePhone"].ToString().Substring(0, iLen);
                    }
                }
                this.BankName.Value = dr["BankName"].ToString();
                this.BankIDs.Value = dr["BankIDs"].ToString();
                this.BankAccount.Value = dr["BankAccount"].ToString();
                this.BankAgreement.Value = dr["BankAgreement"].ToString();
                this.Memo.Value = dr["Memo"].ToString();                                
                this.Recipient.Value = dr["Recipient"].ToString();
                if (this.DrJob.Items.FindByText(dr["Job"].ToString()) != null)
                {
                    this.DrJob.SelectedValue = this.DrJob.Items.FindByText(dr["Job"].ToString()).Value;
                }
                // Ticks every checkbox whose text equals one of the customer's stored interests;
                // stored interests that match no checkbox are ignored.
                TbHSPRCustomerInterests theTb5 = new TbHSPRCustomerInterests();
                theTb5.SQLEx = " and CustID = " + lCustID.ToString() + " ";
                DataTable MyTable5 = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_CustomerInterests_Filter(ref theTb5);
                if (MyTable5.Rows.Count > 0)
                {
                    for (int i = 0; i < MyTable5.Rows.Count; i++)
                    {
                        for (int j = 0; j < this.ChkList.Items.Count; j++)
                        {
                            if (MyTable5.Rows[i]["CustInterests"].ToString() == this.ChkList.Items[j].Text)
                            {
                                this.ChkList.Items[j].Selected = true;
                            }
                        }
                    }
                }

                MyTable5.Dispose();

            }
            MyTable.Dispose();
        }

        /// <summary>
        /// Fills the reservation fields, then loads that reservation's customer and attachments
        /// through the same path btnSelNewCust uses.
        /// </summary>
        private void LoadDestine(string strDestID)
        {
            TbHSPRDestine TbHSPRDestine = new TbHSPRDestine();
            TbHSPRDestine.DestID = AppGlobal.StrToLong(strDestID);
            DataTable MyTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_Destine_Base_Filter(ref TbHSPRDestine);
            if (MyTable.Rows.Count > 0)
            {
                DataRow dr = MyTable.Rows[0];
                this.DestDate.Value = dr["DestDate"].ToString();
                this.DestCustName.Value = dr["DestCustName"].ToString();
                this.DestLinkMan.Value = dr["DestLinkMan"].ToString();
                this.DestLinkTel.Value = dr["DestLinkTel"].ToString();
                this.DestDealPurpose.Value = dr["DestDealPurpose"].ToString();
                this.DestRoomName.Value = dr["DestRoomName"].ToString();
                this.DestArea.Value = dr["DestArea"].ToString();
                this.DestAmount.Value = dr["DestAmount"].ToString();
                this.DestPrice.Value = dr["DestPrice"].ToString();
                this.DestPromise.Value = dr["DestPromise"].ToString();
                this.DestMemo.Value = dr["DestMemo"].ToString();
                // A room choice already made on the page takes priority; the reservation's room is
                // used only when RoomIDs is empty.
                if (RoomIDs.Value == "")
                {
                    RoomIDs.Value = dr["RoomID"].ToString();
                }
                NewCustID.Value = dr["NewCustID"].ToString();
                InitRecord(NewCustID.Value.ToString());
                LoadAdjunctData(NewCustID.Value.ToString());
                // Saves the loaded name so btnOK can tell whether the user kept this customer or
                // typed a new name.
                hiNewCustName.Value = NewCustName.Value;
            }
            MyTable.Dispose();
        }

        /// <summary>
        /// Writes run in a fixed order: contract header, per-room details and reservations,
        /// customer, attachments, interests, room signs, VAT, and log. The header call supplies the
        /// customer ID that every later step uses.
        /// </summary>
        private void btnOK_ServerClick(object sender, System.EventArgs e)
        {
            int iCommID = AppGlobal.StrToInt(LoginCommID);
            long iCustID = 0;
            string bDT = AppGlobal.StrDateToDate(this.StartDate.Value.ToString());//起始时间
            string eDT = AppGlobal.StrDateToDate(this.EndDate.Value.ToString());//结束时间
            string rDT = AppGlobal.StrDateToDate(this.ReletDate.Value.ToString());//租户应迁出日期
            string strRoomID = this.RoomIDs.Value;
            // With no rooms selected, a message is shown and the handler returns before anything
            // is written.
            if (strRoomID == "")
            {
                string strScript = "<script>HDialog.Info(\"请选择要出租的房屋！\");</script>";
                this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onHit", strScript);
                return;
            }

            // These fields are cleared before the writes; strRoomID still holds the list for the
            // detail loop and the log entry.
            this.RoomIDs.Value = "";
            this.hiRoomSigns.Value = "";
            this.RoomSigns.Value = "";
            // If the name is unchanged, the loaded customer's ID is reused; otherwise iCustID
            // stays 0. ReletInsert receives it by ref, so whatever value it leaves is the ID used
            // for all following writes.
            if (NewCustName.Value.ToString().Trim() == hiNewCustName.Value.ToString().Trim()) //如果客户名称没有改变，则取已经存在的客户编码，反之是新客户
            {
                iCustID = AppGlobal.StrToLong(this.NewCustID.Value.ToString());
            }

            long lContID = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_LeaseContract_ReletInsert(iCommID, NewCustName.Value.ToString().Trim(), ref iCustID);
            // One detail row is written per non-zero room ID, all under the same contract and
            // dates. Example: "12,15" writes two details.
            string[] strTemp = strRoomID.Split(',');
            foreach (string iRmID in strTemp)
            {
                long iRoomID = AppGlobal.StrToLong(iRmID);
                if (iRoomID != 0)
                {
                    new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_LeaseContract_ReletDetailInsert(iCommID, lContID, iRoomID, iCustID, bDT, eDT, rDT, LoginUserCode);
                    // Only an open reservation for the room (DestState 0, not deleted, in this
                    // community) gets the contract start and end dates.
                    long lDestID = LoadDestID(iRoomID);
                    if (lDestID != 0)
                    {
                        new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_Destine_SignUpdate(lDestID, bDT, eDT);
                    }
                }
            }

            //客户主表更新
            TbHSPRCustomer theTb = new TbHSPRCustomer();
            theTb.CustID = iCustID;
            theTb.CommID = iCommID;
            theTb.CustTypeID = AppGlobal.StrToLong(this.CustTypeID.Value.ToString());
            theTb.CustName = this.NewCustName.Value.ToString();
            theTb.FixedTel = this.FixedTel.Value.ToString();
            theTb.MobilePhone = this.MobilePhone.Value.ToString();
            theTb.FaxTel = this.FaxTel.Value.ToString();
            theTb.EMail = this.EMail.Value.ToString();
            theTb.Surname = this.Surname.Value.ToString();
            theTb.Name = this.Name.Value.ToString();
            theTb.Sex = this.Sex.Value.ToString();
            // CheckDate builds the birthday from the three date dropdowns.
            theTb.Birthday = AppGlobal.CheckDate(this.nYear.Value.ToString(), this.nMonth.Value.ToString(), this.nDay.Value.ToString());
            // Nationality, paper type and job are saved as the selected text, matching how
            // InitRecord selects them by text.
            theTb.Nationality = this.Nationality.SelectedItem.Text;
            theTb.WorkUnit = this.WorkUnit.Value.ToString();
            theTb.PaperName = this.PaperName.SelectedItem.Text;
            theTb.PaperCode = this.PaperCode.Value.ToString();
            theTb.PassSign = this.PassSign.Value.ToString();
            theTb.LegalRepr = this.LegalRepr.Value.ToString();
            theTb.LegalReprTel = this.LegalReprTel.Value.ToString();
            theTb.Charge = this.Charge.Value.ToString();
            theTb.ChargeTel = this.ChargeTel.Value.ToString();
            theTb.Linkman = this.Linkman.Value.ToString();
            theTb.LinkmanTel = this.LinkmanTel.Value.ToString();
            theTb.BankName = this.BankName.Value.ToString();
            theTb.BankIDs = this.BankIDs.Value.ToString();
            theTb.BankAccount = this.BankAccount.Value.ToString();
            theTb.BankAgreement = this.BankAgreement.Value.ToString();
            theTb.InquireAccount = this.InquireAccount.Value.ToString();
            theTb.Memo = this.Memo.Value.ToString();
            // If neither radio button is checked, IsUnit keeps the value it was given when theTb
            // was created.
            if (this.IsUnit1.Checked)
            {
                theTb.IsUnit = 0;
            }
            if (this.IsUnit2.Checked)
            {
                theTb.IsUnit = 1;
            }
            theTb.Address = this.Address.Value.ToString();
            theTb.PostCode = this.PostCode.Value.ToString();
            theTb.Recipient = this.Recipient.Value.ToString();
            theTb.Job = this.DrJob.SelectedItem.Text;
            //附件表
            TbHSPRCustomerAdjunct[] MyTable7 = null;
            // The view-state table is the working copy of the attachment grid. A missing or empty
            // table leaves MyTable7 null, so the customer ends up with no attachments after the
            // delete below.
            DataTable MyTable6 = (DataTable)this.ViewState["TbHSPRCustomerAdjunct"];
            if (MyTable6 != null)
            {
                if (MyTable6.Rows.Count > 0)
                {
                    MyTable7 = new TbHSPRCustomerAdjunct[MyTable6.Rows.Count];
                }
                int i = 0;
                foreach (DataRow drInsert in MyTable6.Rows)
                {
                    TbHSPRCustomerAdjunct theTb1 = new TbHSPRCustomerAdjunct();
                    theTb1.AdjunctCode = drInsert["AdjunctCode"].ToString();
                    theTb1.AdjunctName = drInsert["AdjunctName"].ToString();
                    theTb1.FilPath = drInsert["FilPath"].ToString();
                    theTb1.FileExName = drInsert["FileExName"].ToString();
                    // FileSize holds kilobytes, as computed in btnFileUp.
                    theTb1.FileSize = Convert.ToDouble(drInsert["FileSize"].ToString());
                    MyTable7[i] = theTb1;
                    i += 1;
                }
            }
            // Existing attachments are deleted first and then re-inserted from the array, so the
            // stored set matches the grid exactly, including rows removed there.
            new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_CustomerAdjunct_Base_DeleteMain(iCustID);
            new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_Customer_Base_Update(ref theTb);
            //如果附件不为空，则插入数据，先删除再插入
            if (MyTable7 != null)
            {
                foreach (TbHSPRCustomerAdjunct strInsert in MyTable7)
                {
                    strInsert.CustID = iCustID;
                    new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_CustomerAdjunct_Base_Insert(strInsert);
                }
            }


            // Interests are replaced the same way: delete all, then insert one row per ticked
            // checkbox.
            new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_CustomerInterests_Delete(iCustID);
            for (int i = 0; i < this.ChkList.Items.Count; i++)
            {
                if (this.ChkList.Items[i].Selected == true)
                {
                    TbHSPRCustomerInterests theTb1 = new TbHSPRCustomerInterests();
                    theTb1.CommID = (long)iCommID;
                    theTb1.CustID = iCustID;
                    theTb1.CustInterests = this.ChkList.Items[i].Text;
                    new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_CustomerInterests_Insert(ref theTb1);
                }
            }
            // The room-sign updates run after every detail and customer write so they see the new
            // contract.
            AppGlobal.Customer_UpdateRoomSigns(iCommID, iCustID, LoginSQLConnStr);
            AppGlobal.LeaseContract_UpdateRoomSigns(iCommID, lContID, LoginSQLConnStr);
            Bll_Tb_HSPR_CustVATSetting bllCustVAT = new Bll_Tb_HSPR_CustVATSetting();
            Tb_HSPR_CustVATSetting modVAT = new Tb_HSPR_CustVATSetting();
            // Each save adds a new VAT setting row with a fresh GUID code.
            modVAT.VATCode = System.Guid.NewGuid().ToString();
            modVAT.VATCustID = iCustID;
            modVAT.VATName = this.VATName.Value;
            modVAT.VATNumber = this.VATNumber.Value;
            modVAT.VATAddLinkTel = this.VATAddLinkTel.Value;
            modVAT.VATBankAccoutNumber = this.VATBankAccoutNumber.Value;
            bllCustVAT.Add(modVAT);
            WriteLog("房屋出租办理", "添加" + strRoomID + "," + NewCustName.Value.ToString() + "　房屋出租信息", "");
            // The success message is shown, then the browser moves to the edit page for the new
            // contract ID.
            string strScript1 = "<script>HDialog.Info(\"办理成功!\");window.location.href='../RentalNew/LeaseRoomThdManage.aspx?OPType=Edit&ContID=" + lContID.ToString() + "';</script>";

            this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onSave", strScript1);
        }
        /// <summary>
        /// 选择客户事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelNewCust_ServerClick(object sender, System.EventArgs e)
        {
            // NewCustID is set on the client before this postback; the customer form and
            // attachment grid are reloaded from it, and LoadLeaseRoomCostStanList then runs in the
            // browser.
            InitRecord(NewCustID.Value.ToString());
            LoadAdjunctData(this.NewCustID.Value.ToString());
            string strScript = "<script>LoadLeaseRoomCostStanList();</script>";
            this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "OnSel", strScript);
            
        }
        #region  客户附件

        /// <summary>
        /// Binds the customer's stored attachments to the grid and makes that table the view-state
        /// working copy, discarding any unsaved grid changes.
        /// </summary>
        private void LoadAdjunctData(string strCustID)
        {
            TbHSPRCustomerAdjunct theTb = new TbHSPRCustomerAdjunct();
            theTb.SQLEx = " and CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
            DataTable MyTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_CustomerAdjunct_Base_Filter(ref theTb);
            this.DGrid.DataSource = MyTable;
            this.DGrid.DataBind();
            this.ViewState["TbHSPRCustomerAdjunct"] = MyTable;

        }
        private void btnFileUp_ServerClick(object sender, System.EventArgs e)
        {
            //上传附件
            string strAdjunctCode = "";//附件代码
            string strRetPath = "";//返回下载WEB相对地址不含附件名称
            string strFileExName = "";//附件类型

            // The generated code becomes the stored file name, so the uploaded file's own name is
            // not kept; AdjunctName supplies the label.
            strAdjunctCode = new BusinessRule.VelneRo().BulidAutoDateCode(3);
            strFileExName = System.IO.Path.GetExtension(btnFile.PostedFile.FileName).ToUpper();
            string[] strDenyExNames = { ".ASPX", ".ASP", ".ASMX", ".ASHX", ".ASAX", ".ASCX", ".AXD", ".CONFIG", ".CSHTML", ".VBHTML", ".SVC", ".SOAP", ".REM", ".ASA", ".CER", ".CDX", ".SHTML", ".SHTM", ".STM", ".PHP", ".JSP", ".EXE", ".DLL", ".BAT", ".CMD" };
            // Rejects an extension that contains a colon or that, after trailing spaces and dots
            // are trimmed, is on the deny list. Example: "report.aspx" gives ".ASPX" and is
            // refused before anything is written.
            if (strFileExName.IndexOf(':') >= 0 || Array.IndexOf(strDenyExNames, strFileExName.TrimEnd(' ', '.')) >= 0)
            {
                this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "onHit", "<script>HDialog.Info(\"不允许上传该类型的附件！\");</script>");
                return;
            }
            // Files are grouped by upload year and month, with the month padded to two digits,
            // e.g. 3 becomes "03".
            strRetPath = AppGlobal.CustFilePath + DateTime.Now.Year.ToString() + @"\" + DateTime.Now.Month.ToString().PadLeft(2, '0') + @"\";
            // Size is stored in kilobytes, e.g. 2048 bytes gives 2.0.
            double dataLen = btnFile.PostedFile.ContentLength / 1024d;
            string sFile = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strRetPath);
            if (!System.IO.Directory.Exists(sFile))
            {
                System.IO.Directory.CreateDirectory(sFile);
            }
            sFile = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strRetPath + strAdjunctCode + strFileExName);
            btnFile.PostedFile.SaveAs(sFile);
            // With no working table yet, the customer's stored attachments are loaded first so the
            // new row has the right columns and keeps the existing rows.
            if (this.ViewState["TbHSPRCustomerAdjunct"] == null)
            {
                LoadAdjunctData(this.NewCustID.Value.ToString());
            }
            DataTable MyTable = (DataTable)this.ViewState["TbHSPRCustomerAdjunct"];
            if (MyTable != null)
            {
                DataRow dr = MyTable.NewRow();
                dr["AdjunctCode"] = strAdjunctCode;
                dr["AdjunctName"] = this.AdjunctName.Value.ToString();
                dr["FilPath"] = strRetPath;
                dr["FileExName"] = strFileExName;
                dr["FileSize"] = dataLen;
                MyTable.Rows.Add(dr);
                // AcceptChanges keeps row positions aligned with grid item indexes, which
                // DGrid_ItemCommand relies on.
                MyTable.AcceptChanges();
                this.DGrid.DataSource = MyTable;
                this.DGrid.DataBind();
                this.ViewState["TbHSPRCustomerAdjunct"] = MyTable;
            }
            this.AdjunctName.Value = "";
        }
        /// <summary>
        /// e.Item.ItemIndex is used directly as the row index into the view-state table, which
        /// works because every bind here sets the grid to that table in row order.
        /// </summary>
        private void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            DataTable MyTable = (DataTable)this.ViewState["TbHSPRCustomerAdjunct"];
            if (MyTable != null)
            {
                switch (e.CommandName.ToLower())
                {
                    case "delete":
                        // Delete only changes the working copy; the database changes when OK is
                        // pressed.
                        MyTable.Rows.RemoveAt(e.Item.ItemIndex);
                        MyTable.AcceptChanges();
                        this.DGrid.DataSource = MyTable;
                        this.DGrid.DataBind();
                        this.ViewState["TbHSPRCustomerAdjunct"] = MyTable;
                        break;
                    case "download"://下载
                        // Rebuilds the stored path as folder, generated code and extension, in the
                        // same way btnFileUp saved it.
                        string strFilePath = MyTable.Rows[e.Item.ItemIndex]["FilPath"].ToString() + MyTable.Rows[e.Item.ItemIndex]["AdjunctCode"].ToString() + MyTable.Rows[e.Item.ItemIndex]["FileExName"].ToString();
                        Response.Redirect("../House/AdjunctDownLoad.aspx?AdjunctFile=" + strFilePath);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns the ID of the first open reservation (not deleted, DestState 0) for the room in
        /// the logged-in community, or 0 if there is none.
        /// </summary>
        private long LoadDestID(long iRoomID)
        {
            int iCommID = AppGlobal.StrToInt(LoginCommID);
            long lDestID = 0;
            string strWhere = " and CommID = " + iCommID.ToString() + "  and IsDelete = 0 and DestState = 0 and RoomID = " + iRoomID.ToString();
            TbHSPRDestine TbHSPRDestine = new TbHSPRDestine();
            TbHSPRDestine.SQLEx = strWhere;
            DataTable MyTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_Destine_Base_Filter(ref TbHSPRDestine);
            if (MyTable.Rows.Count > 0)
            {
                DataRow dr = MyTable.Rows[0];
                lDestID = AppGlobal.StrToLong(dr["DestID"].ToString());
            }
            else
            {
                lDestID = 0;
            }
            MyTable.Dispose();
            return lDestID;
        }
        /// <summary>
        /// Only the first room in the list decides which reservation is shown. Split always returns
        /// at least one element, e.g. "15,16" shows the reservation for room 15.
        /// </summary>
        private void btnSelRooms_ServerClick(object sender, System.EventArgs e)
        {
            string strRoomID = this.RoomIDs.Value;
            string[] strTemp = strRoomID.Split(new char[] { ',' });
            if (strTemp.Length >= 1)
            {
                long iRoomID = AppGlobal.StrToLong(strTemp[0]);
                if (iRoomID != 0)
                {
                    long iDestID = LoadDestID(iRoomID);
                    ShowDestine(iDestID);
                }
            }

        }
    }
}
