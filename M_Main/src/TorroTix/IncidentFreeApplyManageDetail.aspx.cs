/*
 * Shows one free-of-charge application for an incident and runs its approval steps. On the first
 * request, Page_Load copies OPType, id and IncidentID from the query into hidden fields. InitData
 * then either fills a new record from the incident view or loads a stored one, and shows or hides
 * buttons by its audit state. Saving inserts the application, copies the configured role steps
 * into the workflow table and auto-completes leading steps that have no users. Approving or
 * rejecting goes through AuditRecord, which checks the login roles against the record's role/order
 * list. Each path that sets the state to "已审核" also deletes the incident's unpaid fee rows and
 * resets its fee flag.
 */
using System;
using System.Linq;
using System.Data;
using System.Web.UI.HtmlControls;

namespace M_Main.TorroTix
{
    public class IncidentFreeApplyManageDetail : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        /// <summary>
        /// These hidden fields carry the keys and incident data through postbacks, because
        /// Page_Load fills them only on the first request.
        /// </summary>
        protected HtmlInputHidden UserCode;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden IID;
        protected HtmlInputHidden IncidentID;
        protected HtmlInputHidden BussId;
        protected HtmlInputHidden State;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden RoomSign;
        protected HtmlInputHidden BigReasonName;
        protected HtmlInputHidden BigReasonCode;
        protected HtmlInputHidden SmallReasonName;
        protected HtmlInputHidden SmalReasonCode;
        /// <summary>
        /// AuditRecord reads FeesRoleCodes_Order as comma-separated "role|order" entries, for
        /// example "R1|1,R2|2".
        /// </summary>
        protected HtmlInputHidden FeesRoleCodes;
        protected HtmlInputHidden FeesRoleCodes_Order;
        protected HtmlInputHidden CoordinateNum;
        protected HtmlInputSubmit BtnCheckNoPass;
        protected HtmlInputSubmit BtnCheckPass;
        protected HtmlInputSubmit BtnSaveStartWorkFlow;
        protected HtmlInputText CommName;
        protected HtmlInputText IncidentNum;
        protected HtmlInputText UserName;
        protected HtmlInputText WorkStartDate;
        protected HtmlInputText Title;
        /// <summary>
        /// This box is bound to the FreeReason column both when a record is loaded and when one is
        /// inserted.
        /// </summary>
        protected HtmlTextArea DelayReason;

        protected void Page_Load(object sender, EventArgs e)
        {

            // On a postback the form already sends the hidden values back, and running InitData
            // again would overwrite fields the user edited.
            if (!this.Page.IsPostBack)
            {
                if (Request["OPType"] != null )
                {
                    this.hiOPType.Value = Request["OPType"].ToString();
                }

                if (Request["id"] != null)
                {
                    this.IID.Value = Request["id"].ToString();
                }

                if (Request["IncidentID"]!=null)
                {
                    this.IncidentID.Value = Request["IncidentID"].ToString();
                }

                // InitData needs hiOPType, IID and IncidentID to be set above before it runs.
                InitData();//初始化数据

            }


        }
        private void InitData()
        {
            // The match ignores case, so "Insert" also fills a new form; any other value,
            // including an empty one, leaves every field blank.
            switch (hiOPType.Value.ToLower())
            {
                case "insert":
                    // The application time is when the form is opened, not when it is saved;
                    // SaveData writes this shown value.
                    WorkStartDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    this.UserCode.Value = this.LoginUserCode;
                    this.UserName.Value = this.LoginUserName;
                    // A new 32-hex-digit key (the "N" format has no hyphens) is made now so
                    // SaveData can insert the record and its workflow rows under the same IID.
                    this.IID.Value = Guid.NewGuid().ToString("N");

                    #region  报事的公用件
                    // Only the first matching row is used; if the incident is not found, the
                    // community, number and reason fields stay empty and the insert later writes
                    // empty strings.
                    string strSql = "select top 1 * from dbo.view_HSPR_TorroTix_Search_Filter t where t.IncidentID='" + SqlText(this.IncidentID.Value.ToString()) + "'";
                    DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
                    if (Dt.Rows.Count > 0)
                    {
                        DataRow Dr = Dt.Rows[0];

                        CommID.Value = Dr["CommID"].ToString();
                        // int.Parse throws if the view's CommID is empty or not a whole number,
                        // which stops the page load.
                        CommName.Value = AppGlobal.GetCommName(int.Parse(Dr["CommID"].ToString()), ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                        IncidentNum.Value = Dr["IncidentNum"].ToString();
                        RoomSign.Value = Dr["RoomSign"].ToString();

                        BigReasonName.Value = Dr["BigTypeName"].ToString();
                        BigReasonCode.Value = Dr["BigCorpTypeID"].ToString();

                        SmallReasonName.Value = Dr["FineTypeName"].ToString();
                        SmalReasonCode.Value = Dr["FineCorpTypeID"].ToString();
                        CoordinateNum.Value = Dr["CoordinateNum"].ToString();


                    }



                    #endregion


                    // The title is built after the incident lookup so it can include the incident
                    // number; with no incident row it ends in "()".
                    Title.Value = UserName.Value.ToString() + "提交的报事处理(" + IncidentNum.Value + ")的免费申请";

                    // A new application has no workflow yet, so only the save-and-start button is
                    // shown.
                    this.BtnCheckNoPass.Visible = false;
                    this.BtnCheckPass.Visible = false;

                    break;
                case "edit":
                    // IID comes from the "id" query value; if that is missing, the lookup finds no
                    // row and the form stays blank with every button visible.
                    InitRecord(IID.Value);
                    break;
            }
        }


        private void InitRecord(string strIID)
        {
            // "top 1" with a descending WorkStartDate picks the newest row if the view returns
            // several rows for one IID.
            string strSql = "select top 1 * from dbo.View_HSPR_IncidentFreeApplyList t where t.IID='" + SqlText(strIID) + "' order by WorkStartDate desc";
            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
            if (Dt.Rows.Count > 0)
            {
                DataRow Dr = Dt.Rows[0];

                // DateTime.Parse throws on a null or unparseable value; reformatting gives the
                // same "yyyy-MM-dd HH:mm:ss" shape as the insert path.
                WorkStartDate.Value = DateTime.Parse(Dr["WorkStartDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                UserName.Value = Dr["UserName"].ToString();
                UserCode.Value = Dr["UserCode"].ToString();
                CommName.Value = Dr["CommName"].ToString();
                Title.Value = Dr["Title"].ToString();
                State.Value = Dr["AuditState"].ToString();
                IncidentNum.Value = Dr["IncidentNum"].ToString();


                DelayReason.Value = Dr["FreeReason"].ToString();


                // These lists are only shown here; AuditRecord does not use the posted
                // FeesRoleCodes_Order and reloads it from the database instead.
                this.FeesRoleCodes.Value = Dr["FeesRoleCodes"].ToString();
                this.FeesRoleCodes_Order.Value = Dr["FeesRoleCodes_Order"].ToString();
                // In "未启动" only saving is possible, so both audit buttons are hidden; a state not
                // listed below leaves every button visible and the fields editable.
                if (Dr["AuditState"].ToString() == "未启动")
                {
                    this.BtnCheckNoPass.Visible = false;
                    this.BtnCheckPass.Visible = false;
                }
                else if (Dr["AuditState"].ToString() == "审核中")
                {
                    // In "审核中" only the audit buttons stay visible, and the title and reason are
                    // locked.
                    this.BtnSaveStartWorkFlow.Visible = false;

                    DelayReason.Disabled = true;
                    Title.Disabled = true;


                }
                else if ((Dr["AuditState"].ToString() == "已审核" || Dr["AuditState"].ToString() == "已驳回") || Dr["AuditState"].ToString() == "审核不通过")
                {
                    // Each of the three final states hides every action button and makes the
                    // fields read-only.
                    this.BtnCheckNoPass.Visible = false;
                    this.BtnCheckPass.Visible = false;

                    this.BtnSaveStartWorkFlow.Visible = false;

                    DelayReason.Disabled = true;
                    Title.Disabled = true;
                }

            }
            // The table is released here because nothing else from the query is read after the
            // fields are copied.
            Dt.Dispose();
        }

        /// <summary>
        /// The order of steps matters. First the application row is inserted, then the workflow
        /// steps are created, then leading steps with no users are auto-audited. Only after that
        /// are the final state and any fee clearing decided.
        /// </summary>
        private void SaveData()
        {
            string strSql = "";

            switch (hiOPType.Value.ToString().ToLower())
            {
                case "insert":
                    #region 新增保存
                    // The record starts with an empty AuditUser and the state "审核中". UserName is
                    // written from the login name rather than the text box, while UserCode comes
                    // from the hidden field set at load.
                    strSql = @"insert into Tb_HSPR_IncidentFreeApply([IID]
                                                                       ,[CommID]
                                                                       ,[CommName]
                                                                       ,[IncidentID]
                                                                       ,[IncidentNum]
                                                                       ,[Title]
                                                                       ,[FreeReason]
                                                                       ,[WorkStartDate]
                                                                       ,[UserCode]
                                                                       ,[UserName]
                                                                       ,[AuditUser]
                                                                       ,[AuditState])
                                                                     values('" + SqlText(IID.Value.ToString()) + "'" +
                                                                 ",'" + SqlText(CommID.Value.ToString()) + "'" +
                                                                 ",'" + SqlText(CommName.Value.ToString()) + "'" +
                                                                 ",'" + SqlText(IncidentID.Value.ToString()) + "'" +

                                                                 ",'" + SqlText(IncidentNum.Value.ToString()) + "'" +
                                                                 ",'" + SqlText(Title.Value.ToString()) + "'" +

                                                                 ",'" + SqlText(DelayReason.Value.ToString()) + "'" +
                                                                 ",'" + SqlText(WorkStartDate.Value.ToString()) + "'" +

                                                                 ",'" + SqlText(UserCode.Value.ToString()) + "'" +
                                                                 ",'" + SqlText(LoginUserName) + "'" +
                                                                 ",'','审核中')";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);




                    // The incident's big-category code chooses which approval setup applies;
                    // AuditType 3 is used in every workflow query on this page.
                    strSql = " select BigCorpTypeCode from Tb_HSPR_IncidentAccept  where IncidentID = '" + SqlText(IncidentID.Value.ToString()) + "' ";
                    string CorpTypeIDLast = (string)new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).GetSingle(strSql);


                    //添加工作流
                    strSql = " select   count(1) from  Tb_HSPR_IncidentAuditingSet  Where AuditType = 3  and TypeCode = '" + SqlText(CorpTypeIDLast) + "'";
                    // The count decides whether a workflow is built or the application is approved
                    // at once.
                    int cnt= (int)new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).GetSingle(strSql);
                    
                    if (cnt>0)
                    {
                        // Each configured role step is copied into the workflow table under this
                        // application's IID. Each copy is unaudited (IsAudit 0), keeps its orderID
                        // and gets the login community.
                        strSql = @" insert into Tb_HSPR_IncidentAuditingWorkFlow
                      (IID,KeyIID,CommID,RoleCode,AuditUserCode,AuditDate,IsAudit,AuditType,orderID)
                      select newid(),'" + SqlText(IID.Value.ToString()) + "','" + LoginCommID + @"',RoleCode,null,null,0,3,orderID
                      from Tb_HSPR_IncidentAuditingSet
                            Where AuditType = 3   and TypeCode = '" + SqlText(CorpTypeIDLast) + @"'
                            order by OrderId";
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);

                        strSql = "update Tb_HSPR_IncidentFreeApply set AuditState='审核中' where IID='" + AppGlobal.CutSqlStr(IID.Value) + "'";
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);

                        // The filter view is read back in step order, and its UserCount column
                        // shows which steps no one can act on.
                        strSql = "select  * from  [dbo].[View_HSPR_IncidentAuditingWorkFlow_Filter]  Where AuditType = 3 and KeyIID='" + SqlText(IID.Value.ToString()) + "'  order by OrderId";
                        DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql).Tables[0];

                        int MaxOrder = 0;
                        // Leading steps whose UserCount is 0 are marked as audited by the current
                        // user, and the scan stops at the first step that has users. Example:
                        // three steps with UserCount 0, 0, 2 mark the first two, give MaxOrder 2
                        // and keep the state "审核中".
                        foreach (DataRow Dr in Dt.Rows)
                        {
                            if (AppGlobal.StrToInt(Dr["UserCount"].ToString()) == 0)
                            {
                                MaxOrder = MaxOrder + 1;

                                int curorderid = AppGlobal.StrToInt(Dr["OrderId"].ToString());
                                strSql = " update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode='" + LoginUserCode + "',AuditDate= GETDATE(),IsAudit= 1  Where  AuditType = 3 and KeyIID='" + SqlText(IID.Value.ToString()) + "' and OrderId=" + curorderid.ToString();
                                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }

                        string ccState = "审核中";
                        // The application is approved only when every returned step was
                        // auto-completed. An empty result also gives MaxOrder 0, which equals the
                        // count, so it approves too.
                        if (MaxOrder == Dt.Rows.Count)
                        {
                            ccState = "已审核";
                        }


                        strSql = "update Tb_HSPR_IncidentFreeApply set AuditState='" + ccState + "' where IID='" + AppGlobal.CutSqlStr(IID.Value) + "'";
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);


                        if (ccState == "已审核")
                        {
                            // This clears the incident's fee. It deletes the fee rows with a
                            // positive DebtsAmount whose IsCharge, IsBank, IsProperty and IsPrec
                            // flags are all 0 or null, and resets isfee and DueAmount in PMS_Base.
                            // It runs on the charge connection, and the same SQL appears in
                            // AuditRecord, so keep all copies alike.
                            string cnString1 = @"delete from tb_hspr_fees where IncidentID='" + SqlText(IncidentID.Value.ToString()) + @"' and DebtsAmount>0 and ISNULL(IsCharge,0)=0 and ISNULL(IsBank,0)=0 and ISNULL(IsProperty,0)=0 and ISNULL(IsPrec,0)=0;
                                                                    update [PMS_Base]..tb_hspr_IncidentAccept set isfee=0,DueAmount=NULL where IncidentID='" + SqlText(IncidentID.Value.ToString()) + "'";
                            new ELBELIA.DBUtility.DbHelperSQLP(ContionString_Burst_Charge_Main).ExecuteSql(cnString1);
                        }

                    }
                    else
                    {
                        // With no configured steps, the application is approved at once and the
                        // fee is cleared with the same SQL.
                        strSql = " update Tb_HSPR_IncidentFreeApply set  AuditState='已审核' where IID='" + SqlText(IID.Value.ToString()) + "'";
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);

                        string cnString1 = @"delete from tb_hspr_fees where IncidentID='" + SqlText(IncidentID.Value.ToString()) + @"' and DebtsAmount>0 and ISNULL(IsCharge,0)=0 and ISNULL(IsBank,0)=0 and ISNULL(IsProperty,0)=0 and ISNULL(IsPrec,0)=0;
                                                                update [PMS_Base]..tb_hspr_IncidentAccept set isfee=0,DueAmount=NULL where IncidentID='" + SqlText(IncidentID.Value.ToString()) + "'";
                        new ELBELIA.DBUtility.DbHelperSQLP(ContionString_Burst_Charge_Main).ExecuteSql(cnString1);
                    }
                    #endregion
                    break;
                case "edit":
                    break;
            }


        }



        private void PageRegisUrl()
        {

            // The script calls the client HDialog.Close with '1' when the browser loads the page.
            // It is registered under the key "onOk", so registering it twice in one request adds
            // it only once.
            string clientscript = "<script language=\"javascript\" >HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", clientscript);
        }

        protected void BtnSaveStartWorkFlow_ServerClick(object sender, EventArgs e)
        {
            SaveData();


            // If SaveData throws, this line is not reached and the dialog stays open.
            PageRegisUrl();
        }

        protected void BtnCheckNoPass_ServerClick(object sender, EventArgs e)
        {
            // The dialog closes only on success; a false result means a permission message was
            // registered instead.
            bool isOPSucc = AuditRecord("审批不通过");

            if (isOPSucc)
            {
                PageRegisUrl();
            }




        }

        protected void BtnCheckPass_ServerClick(object sender, EventArgs e)
        {
            bool isOPSucc = AuditRecord("审批通过");

            if (isOPSucc)
            {
                PageRegisUrl();
            }
        }


        /// <summary>
        /// The type argument is compared only with "审批通过"; any other string is treated as a
        /// rejection. The method returns false only when the login roles do not match the current
        /// step; every other path returns true.
        /// </summary>
        private bool AuditRecord(string type)
        {

            string strSql = "";
            string cnString1 = "";

            //审核步骤与报事以库中申请记录为准
            strSql = "select top 1 * from dbo.View_HSPR_IncidentFreeApplyList t where t.IID='" + SqlText(IID.Value.ToString()) + "' order by WorkStartDate desc";
            DataTable RecDt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
            // With no stored record the list is empty, which sends the call to the branch with no
            // role check.
            FeesRoleCodes_Order.Value = RecDt.Rows.Count > 0 ? RecDt.Rows[0]["FeesRoleCodes_Order"].ToString() : string.Empty;
            RecDt.Dispose();

            strSql = "select top 1 IncidentID from Tb_HSPR_IncidentFreeApply where IID='" + SqlText(IID.Value.ToString()) + "'";
            // The incident key is reloaded from the stored application so the fee clearing targets
            // that incident; Convert.ToString turns a missing result into an empty string.
            IncidentID.Value = Convert.ToString(new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).GetSingle(strSql));
            strSql = "";

            if (!string.IsNullOrEmpty(FeesRoleCodes_Order.Value.ToString()))
            {


                //判断当前角色是否是工单处理人
                string[] Jobtask = FeesRoleCodes_Order.Value.ToString().Split(',');
                // Each entry must contain '|', otherwise Split('|')[1] throws an index exception.
                bool isExists_RoleCode = false;

                bool isMaxStep = true;
                string curOrderID = string.Empty;
                // With a single entry, the user must hold that role, and that step is also the
                // last one.
                if (Jobtask.Length == 1)
                {
                    // Roles in LoginRoles may be quoted, so the quotes are removed before
                    // comparing them with the entry's role.
                    isExists_RoleCode = LoginRoles.Split(',').Any(r => r.Replace("'", "") == Jobtask[0].Split('|')[0]);

                    isMaxStep = Jobtask.Length == 1 ? true : false;
                    curOrderID = Jobtask[0].Split('|')[1];
                }
                else
                {
                    //当前签出角色的例子
                    curOrderID = Jobtask[0].Split('|')[1];
                    // With several entries, the first entry's order is taken as the current step,
                    // and the user qualifies only if one of their roles appears with that same
                    // order. Example: the list "A|1,B|2" with login roles "'B'" gives current
                    // order 1; B has order 2, so access is denied, while "'A'" is allowed.
                    foreach (string r in LoginRoles.Split(','))
                    {
                        foreach (string r_o in FeesRoleCodes_Order.Value.ToString().Split(','))
                        {
                            if ((r_o.Split('|')[0] == r.Replace("'", "")))
                            {
                                if (r_o.Split('|')[1] == curOrderID)
                                {
                                    isExists_RoleCode = true;
                                    break;
                                }
                            }
                        }


                        if (isExists_RoleCode)
                        {
                            break;
                        }
                    }

                    //为最后一步了
                    foreach (string r_o in FeesRoleCodes_Order.Value.ToString().Split(','))
                    {
                        // Any entry with a higher order than the current one means more steps
                        // follow; for "A|1,B|2" at order 1, isMaxStep becomes false.
                        // Convert.ToInt32 throws on an order that is not a number.
                        if (Convert.ToInt32(r_o.Split('|')[1]) > Convert.ToInt32(curOrderID))
                        {
                            isMaxStep = false;

                        }
                    }
                }


                if (isExists_RoleCode)
                {
                    if (type == "审批通过")
                    {
                        // Only the last step sets the final state and clears the fee here; an
                        // earlier step leaves the state to the next-step scan below.
                        if (isMaxStep)
                        {
                            strSql = "update Tb_HSPR_IncidentFreeApply set AuditState='已审核',AuditUser='" + LoginUserCode + "' where IID='" + SqlText(IID.Value.ToString()) + "'";
                            new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);

                            cnString1 = @"delete from tb_hspr_fees where IncidentID='" + SqlText(IncidentID.Value.ToString()) + @"' and DebtsAmount>0 and ISNULL(IsCharge,0)=0 and ISNULL(IsBank,0)=0 and ISNULL(IsProperty,0)=0 and ISNULL(IsPrec,0)=0;
                                                                    update [PMS_Base]..tb_hspr_IncidentAccept set isfee=0,DueAmount=NULL where IncidentID='" + SqlText(IncidentID.Value.ToString()) + "'";
                            new ELBELIA.DBUtility.DbHelperSQLP(ContionString_Burst_Charge_Main).ExecuteSql(cnString1);
                        }
                    }
                    else
                    {
                        // A rejection at any step ends the application and records the user who
                        // made it.
                        strSql = "update Tb_HSPR_IncidentFreeApply set AuditState='审核不通过',AuditUser='" + LoginUserCode + "' where IID='" + SqlText(IID.Value.ToString()) + "'";
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                    }

                    //当前步骤
                    string curorderwhere = !string.IsNullOrEmpty(curOrderID) ? " and orderid='" + SqlText(curOrderID) + "'" : " and rolecode='" + SqlText(Jobtask[0]) + "' ";

                    // The current workflow row is found by its order, or by the first entry when
                    // no order was read. It is stamped with the user and the server's local time
                    // written as text.
                    strSql = "update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode='" + LoginUserCode + "',AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='1' where KeyIID='" + SqlText(IID.Value.ToString()) + "' and audittype='3' " + curorderwhere + "  ";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);


                    // After a non-final step is approved, the later steps are scanned the same way
                    // SaveData does, auto-completing those with UserCount 0. If all of them
                    // complete, the application is approved and the fee is cleared.
                    if (!isMaxStep && type == "审批通过")
                    {
                        #region 查找下一个
                        // The scan starts one above the current order; for example, current order
                        // 1 selects rows with OrderId 2 and up.
                        strSql = "select  * from  [dbo].[View_HSPR_IncidentAuditingWorkFlow_Filter]  Where AuditType = 3 and KeyIID='" + SqlText(IID.Value.ToString()) + "' and OrderId >=" + (AppGlobal.StrToInt(curOrderID) + 1).ToString() + "  order by OrderId";
                        DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql).Tables[0];

                        int MaxOrder = 0;
                        foreach (DataRow Dr in Dt.Rows)
                        {
                            if (AppGlobal.StrToInt(Dr["UserCount"].ToString()) == 0)
                            {
                                MaxOrder = MaxOrder + 1;

                                int curorderid = AppGlobal.StrToInt(Dr["OrderId"].ToString());
                                strSql = " update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode='" + LoginUserCode + "',AuditDate= GETDATE(),IsAudit= 1  Where  AuditType = 3 and KeyIID='" + SqlText(IID.Value.ToString()) + "' and OrderId=" + curorderid.ToString();
                                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }

                        string ccState = "审核中";
                        if (MaxOrder == Dt.Rows.Count)
                        {
                            ccState = "已审核";
                        }

                        strSql = "update Tb_HSPR_IncidentFreeApply set AuditState='" + ccState + "' where IID='" + AppGlobal.CutSqlStr(IID.Value) + "'";
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);

                        if (ccState == "已审核")
                        {
                            cnString1 = @"delete from tb_hspr_fees where IncidentID='" + SqlText(IncidentID.Value.ToString()) + @"' and DebtsAmount>0 and ISNULL(IsCharge,0)=0 and ISNULL(IsBank,0)=0 and ISNULL(IsProperty,0)=0 and ISNULL(IsPrec,0)=0;
                                                                    update [PMS_Base]..tb_hspr_IncidentAccept set isfee=0,DueAmount=NULL where IncidentID='" + SqlText(IncidentID.Value.ToString()) + "'";
                            new ELBELIA.DBUtility.DbHelperSQLP(ContionString_Burst_Charge_Main).ExecuteSql(cnString1);
                        }
                        #endregion





                    }


                }
                else
                {

                    // When no role matches, nothing is updated, and the caller keeps the dialog
                    // open so this message can be shown.
                    string clientscript1 = "<script language=\"javascript\" >HDialog.Info('审核失败,没有权限!');</script>";
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onError", clientscript1);

                    return false;
                }


            }
            else
            {

                // With no role/order list, any user may approve or reject directly, and approval
                // clears the fee with the same SQL as above.
                if (type == "审批通过")
                {
                    strSql = "update Tb_HSPR_IncidentFreeApply set AuditState='已审核',AuditUser='" + LoginUserCode + "' where IID='" + SqlText(IID.Value.ToString()) + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);

                    cnString1 = @"delete from tb_hspr_fees where IncidentID='" + SqlText(IncidentID.Value.ToString()) + @"' and DebtsAmount>0 and ISNULL(IsCharge,0)=0 and ISNULL(IsBank,0)=0 and ISNULL(IsProperty,0)=0 and ISNULL(IsPrec,0)=0;
                                                                    update [PMS_Base]..tb_hspr_IncidentAccept set isfee=0,DueAmount=NULL where IncidentID='" + SqlText(IncidentID.Value.ToString()) + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(ContionString_Burst_Charge_Main).ExecuteSql(cnString1);
                }
                else
                {
                    strSql = "update Tb_HSPR_IncidentFreeApply set AuditState='审核不通过',AuditUser='" + LoginUserCode + "' where IID='" + SqlText(IID.Value.ToString()) + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                }
            }


            return true;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // A null input gives an empty string; for example, "a'b" becomes "a''b", so SQL Server
            // reads the quote as part of the text.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
