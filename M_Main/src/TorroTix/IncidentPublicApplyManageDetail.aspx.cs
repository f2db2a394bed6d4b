/*
 * Backs a page for creating and deciding an application tied to an incident. On the first request
 * it either prefills a new application from the incident view or loads a saved one and shows or
 * hides the buttons according to its audit state. Saving in "insert" mode writes the application
 * row. If AuditType 4 settings exist for the incident's big-type code, it copies those role steps
 * into the workflow table and auto-completes the leading steps; otherwise it marks the application
 * approved straight away. Approve and reject re-read the role order and incident keys from the
 * database and check the user's roles against the current step before updating the application,
 * the workflow rows and, on final approval, the push procedure. Hidden fields carry OPType, IID
 * and IncidentID across postbacks.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace M_Main.TorroTix
{
    public partial class IncidentPublicApplyManageDetail : Libraries.BasePage
    {
        /// <summary>
        /// Only the first request copies the OPType, id and IncidentID query values into hidden
        /// fields. Later button postbacks read them from there, since the query string is no longer
        /// consulted. A missing key leaves the field at its markup default.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {

                if (Request["OPType"] != null)
                {
                    this.hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["id"] != null)
                {
                    this.IID.Value = Request["id"].ToString();
                }


                if (Request["IncidentID"] != null)
                {
                    this.IncidentID.Value = Request["IncidentID"].ToString();
                }

                // Runs after the copies because InitData branches on hiOPType and queries by
                // IncidentID.
                InitData();
            }
        }

        /// <summary>
        /// Builds a string-typed parameter and turns a null value into an empty string, so a
        /// parameter always carries a value. Numeric columns such as CommID are therefore sent as
        /// text and converted by SQL Server.
        /// </summary>
        private static SqlParameter NewParam(string name, string value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// The switch lower-cases OPType. "edit" loads the stored record and returns. Any value
        /// other than "insert" returns with the form untouched. Only "insert" falls through to the
        /// prefill below.
        /// </summary>
        private void InitData()
        {

            switch (this.hiOPType.Value.ToLower())
            {
                case "insert":
                    break;
                case "edit":
                    InitRecord(IID.Value);
                    return;
                default:
                    return;
            }



            // The time and login user set here become WorkStartDate and UserCode when SaveData
            // inserts the row.
            WorkStartDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            UserCode.Value = this.LoginUserCode;
            UserName.Value = this.LoginUserName;

            // The new key is a GUID in "N" format (32 hex digits, no hyphens). SaveData inserts it
            // as the application IID and reuses it as KeyIID for the workflow rows.
            IID.Value = Guid.NewGuid().ToString("N");
            string strSql = "select top 1 * from dbo.view_HSPR_TorroTix_Search_Filter t where t.IncidentID=@IncidentID";

            // Reads the first matching row of the incident filter view. If none matches, the
            // incident fields stay blank and the title below is still built with an empty incident
            // number.
            System.Data.DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql, NewParam("@IncidentID", IncidentID.Value.ToString())).Tables[0];

            if (dt.Rows.Count > 0)
            {
                DataRow Row = dt.Rows[0];

                this.CommID.Value = Row["CommID"].ToString();
                // int.Parse throws when the view returns an empty or non-numeric CommID.
                this.CommName.Value = AppGlobal.GetCommName(int.Parse(Row["CommID"].ToString()), PubConstant.PrivateConnectionString);
                this.IncidentNum.Value = Row["IncidentNum"].ToString();
                this.RoomSign.Value = Row["RoomSign"].ToString();
                this.BigReasonName.Value = Row["BigTypeName"].ToString();
                this.BigReasonCode.Value = Row["BigCorpTypeID"].ToString();
                this.SmallReasonName.Value = Row["FineTypeName"].ToString();
                this.SmalReasonCode.Value = Row["FineCorpTypeID"].ToString();
                this.CoordinateNum.Value = Row["CoordinateNum"].ToString();

            }
            Title.Value = UserName.Value.ToString() + "提交的公区工单处理(" + IncidentNum.Value + ")的审核申请";

            // A new application has no workflow rows yet, so only the save-and-start button is
            // left visible.
            this.BtnCheckNoPass.Visible = false;
            this.BtnCheckPass.Visible = false;
            return;
        }

        /// <summary>
        /// Loads the newest row for the IID (ordered by WorkStartDate descending) into the form and
        /// sets the controls by AuditState. "未启动" hides approve and reject. "审核中" hides the start
        /// button and locks the reason and title. "已审核", "已驳回" and "审核不通过" hide all three buttons
        /// and lock both fields. Any other state leaves every button visible, and no row leaves the
        /// form unchanged.
        /// </summary>
        private void InitRecord(string strIID)
        {
            string strSql = "select top 1 * from dbo.View_HSPR_IncidentPublicApplyList t where t.IID=@IID order by WorkStartDate desc";
            System.Data.DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql, NewParam("@IID", strIID)).Tables[0];

            if (dt.Rows.Count > 0)
            {
                DataRow Row = dt.Rows[0];

                // Re-formats the stored date as "yyyy-MM-dd HH:mm:ss". DateTime.Parse throws if
                // the column is null or empty.
                WorkStartDate.Value = DateTime.Parse(Row["WorkStartDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                UserName.Value = Row["UserName"].ToString();
                UserCode.Value = Row["UserCode"].ToString();
                CommName.Value = Row["CommName"].ToString();
                Title.Value = Row["Title"].ToString();
                State.Value = Row["AuditState"].ToString();
                IncidentNum.Value = Row["IncidentNum"].ToString();
                DelayReason.Value = Row["PublicReason"].ToString();
                FeesRoleCodes.Value = Row["FeesRoleCodes"].ToString();
                FeesRoleCodes_Order.Value = Row["FeesRoleCodes_Order"].ToString();
                RatedWorkHourNumber.Value = Row["RatedWorkHourNumber"].ToString();
                CommID.Value = Row["CommID"].ToString();
                if (Row["AuditState"].ToString() == "未启动")
                {
                    this.BtnCheckNoPass.Visible = false;
                    this.BtnCheckPass.Visible = false;
                }
                else if (Row["AuditState"].ToString() == "审核中")
                {
                    this.BtnSaveStartWorkFlow.Visible = false;
                    this.DelayReason.Disabled = true;
                    this.Title.Disabled = true;
                }
                else if (Row["AuditState"].ToString() == "已审核" || Row["AuditState"].ToString() == "已驳回" || Row["AuditState"].ToString() == "审核不通过")
                {
                    this.BtnCheckNoPass.Visible = false;
                    this.BtnCheckPass.Visible = false;
                    this.BtnSaveStartWorkFlow.Visible = false;
                    this.DelayReason.Disabled = true;
                    this.Title.Disabled = true;
                }
            }
            dt.Dispose();
            return;
        }

        /// <summary>
        /// Only "insert" does any work. "edit" breaks out with nothing written and any other value
        /// returns. The insert path runs several separate statements with no shared transaction, so
        /// a failure part way leaves the earlier writes in place.
        /// </summary>
        private void SaveData()
        {
            string strSql = "";
            switch (this.hiOPType.Value.ToString().ToLower())
            {
                case "insert":
                    strSql = @"insert into Tb_HSPR_IncidentPublicApply([IID]
                                                                       ,[CommID]
                                                                       ,[CommName]
                                                                       ,[IncidentID]
                                                                       ,[IncidentNum]
                                                                       ,[Title]
                                                                       ,[PublicReason]
                                                                       ,[WorkStartDate]
                                                                       ,[UserCode]
                                                                       ,[UserName]
                                                                       ,[AuditUser]
                                                                       ,[AuditState],[RatedWorkHourNumber])
                                                                     values(@IID,@CommID,@CommName,@IncidentID,@IncidentNum,@Title,@PublicReason,@WorkStartDate,@UserCode,@UserName,'','审核中',@RatedWorkHourNumber)";
                    // AuditUser starts empty and AuditState starts as "审核中". @UserName comes from
                    // LoginUserName, not from the UserName field.
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql,
                        NewParam("@IID", IID.Value.ToString()),
                        NewParam("@CommID", CommID.Value.ToString()),
                        NewParam("@CommName", CommName.Value.ToString()),
                        NewParam("@IncidentID", IncidentID.Value.ToString()),
                        NewParam("@IncidentNum", IncidentNum.Value.ToString()),
                        NewParam("@Title", Title.Value.ToString()),
                        NewParam("@PublicReason", DelayReason.Value.ToString()),
                        NewParam("@WorkStartDate", WorkStartDate.Value.ToString()),
                        NewParam("@UserCode", UserCode.Value.ToString()),
                        NewParam("@UserName", LoginUserName),
                        NewParam("@RatedWorkHourNumber", RatedWorkHourNumber.Value.ToString()));
                    // The incident's big-type code from the temp table selects which audit
                    // settings apply to this application.
                    strSql = @" select BigCorpTypeCode from Tb_HSPR_IncidentAccept_Temp  where IncidentID = @IncidentID ";
                    string TypeCode = (string)new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(strSql, NewParam("@IncidentID", IncidentID.Value.ToString()));
                    strSql = @" select   count(1) from  Tb_HSPR_IncidentAuditingSet  Where AuditType = 4  and TypeCode = @TypeCode";
                    // A positive count of AuditType 4 settings for that code means a multi-step
                    // workflow must be built.
                    int Count = (int)new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(strSql, NewParam("@TypeCode", TypeCode));
                    if (Count > 0)
                    {
                        //插入审核工作流
                        strSql = @" insert into Tb_HSPR_IncidentAuditingWorkFlow
                      (IID,KeyIID,CommID,RoleCode,AuditUserCode,AuditDate,IsAudit,AuditType,orderID)
                      select newid(),@KeyIID,@CommID,RoleCode,null,null,0,4,orderID
                      from Tb_HSPR_IncidentAuditingSet
                            Where AuditType = 4   and TypeCode = @TypeCode
                            order by OrderId";
                        // Copies each configured role step into the workflow table with a fresh
                        // id, KeyIID set to this application's IID, IsAudit 0 and the configured
                        // orderID. The workflow CommID is LoginCommID, whereas the application row
                        // used the CommID field.
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql,
                            NewParam("@KeyIID", IID.Value.ToString()),
                            NewParam("@CommID", this.LoginCommID),
                            NewParam("@TypeCode", TypeCode));
                        // 修改工单的状态
                        strSql = "update Tb_HSPR_IncidentPublicApply set AuditState='审核中' where IID=@IID";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql, NewParam("@IID", AppGlobal.CutSqlStr(IID.Value)));

                        // Reads the new steps back in OrderId order so the leading steps can be
                        // checked for assigned users.
                        strSql = "select  * from  [dbo].[View_HSPR_IncidentAuditingWorkFlow_Filter]  Where AuditType = 4 and KeyIID=@KeyIID  order by OrderId";
                        System.Data.DataTable dtRole = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql, NewParam("@KeyIID", IID.Value.ToString())).Tables[0];
                        int ItemCount = 0;
                        // Steps at the front whose UserCount is 0 are marked audited by the
                        // current user, and the loop stops at the first step that has users.
                        // Example: three steps with UserCount 0, 0 and 2 auto-complete the first
                        // two, giving ItemCount 2; since 2 is not 3, the state stays "审核中". If all
                        // three are 0, the state becomes "已审核". An empty result also gives 0 == 0
                        // and counts as approved.
                        foreach (DataRow Row in dtRole.Rows)
                        {
                            if (AppGlobal.StrToInt(Row["UserCount"].ToString()) == 0)
                            {
                                ItemCount++;
                                int OrderId = AppGlobal.StrToInt((Row["OrderId"].ToString()));
                                // OrderId has already been through StrToInt, so only its integer
                                // text is concatenated into the SQL.
                                strSql = @" update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode=@AuditUserCode,AuditDate= GETDATE(),IsAudit= 1  Where  AuditType = 4 and KeyIID=@KeyIID and OrderId=" + OrderId.ToString();
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql,
                                    NewParam("@AuditUserCode", LoginUserCode),
                                    NewParam("@KeyIID", IID.Value.ToString()));
                            }
                            else
                            {
                                break;
                            }
                        }
                        string sAuditState = "审核中";
                        if (ItemCount == dtRole.Rows.Count)
                        {
                            sAuditState = "已审核";


                        }
                        // sAuditState can only be one of the two literals set above.
                        strSql = "update Tb_HSPR_IncidentPublicApply set AuditState='" + sAuditState + "' where IID=@IID";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql, NewParam("@IID", AppGlobal.CutSqlStr(IID.Value)));
                        // The incident is pushed on by the stored procedure only when every step
                        // was auto-completed.
                        if (sAuditState=="已审核")
                        {
                            //如果审核通过则插入工单已经就绪
                            string sql = "EXEC proc_hspr_IncidentAccept_PushFormal_InsertJH @IncidentID,@CommID";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql,
                                NewParam("@IncidentID", IncidentID.Value.ToString()),
                                NewParam("@CommID", CommID.Value.ToString()));
                        }
                        

                    }
                    else
                    {
                        // With no audit settings for the type code, the application is approved at
                        // once and the incident is pushed.
                        strSql = "update Tb_HSPR_IncidentPublicApply set  AuditState='已审核' where IID=@IID";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql, NewParam("@IID", IID.Value.ToString()));
                        //如果审核通过则插入工单已经就绪
                        string sql = "EXEC proc_hspr_IncidentAccept_PushFormal_InsertJH @IncidentID,@CommID";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql,
                            NewParam("@IncidentID", IncidentID.Value.ToString()),
                            NewParam("@CommID", CommID.Value.ToString()));

                    }
                    break;
                case "edit":
                    break;
                default:
                    return;
            }
            return;
        }

        /// <summary>
        /// Registers a startup script that calls HDialog.Close('1') when the response renders. The
        /// "onOk" key means only one such script is added per request.
        /// </summary>
        private void PageRegisUrl()
        {
            string onOk = "<script language=\"javascript\" >HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", onOk);
        }
        /// <summary>
        /// The dialog closes after SaveData returns. An exception in SaveData propagates before the
        /// close script is registered.
        /// </summary>
        protected void BtnSaveStartWorkFlow_ServerClick(object sender, EventArgs e)
        {
            SaveData();

            PageRegisUrl();
        }


        /// <summary>
        /// Any type other than "审批通过" takes the reject path in AuditRecord. The dialog closes only
        /// on true; false means no permission, so the error alert stays visible.
        /// </summary>
        protected void BtnCheckNoPass_ServerClick(object sender, EventArgs e)
        {
            bool IfSuccess = AuditRecord("审批不通过");
            if (IfSuccess)
            {

                PageRegisUrl();
            }
        }

        protected void BtnCheckPass_ServerClick(object sender, EventArgs e)
        {
            bool IfSuccess = AuditRecord("审批通过");
            if (IfSuccess)
            {
                PageRegisUrl();
            }
        }

        /// <summary>
        /// Reads the role order from the database rather than from the posted hidden field. A null
        /// or DBNull result becomes an empty string, which selects the no-workflow path in
        /// AuditRecord.
        /// </summary>
        private string LoadFeesRoleCodesOrder(string strIID)
        {
            string strSql = "select top 1 FeesRoleCodes_Order from dbo.View_HSPR_IncidentPublicApplyList t where t.IID=@IID order by WorkStartDate desc";
            object obj = new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(strSql, NewParam("@IID", strIID));
            return (obj == null || obj == DBNull.Value) ? string.Empty : obj.ToString();
        }

        /// <summary>
        /// Refreshes IncidentID and CommID from the stored application. With no row both are
        /// cleared, so the incident updates and the procedure call later get empty keys.
        /// </summary>
        private void LoadIncidentKeys(string strIID)
        {
            string strSql = "select top 1 IncidentID,CommID from Tb_HSPR_IncidentPublicApply where IID=@IID";
            System.Data.DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql, NewParam("@IID", strIID)).Tables[0];
            if (dt.Rows.Count > 0)
            {
                IncidentID.Value = dt.Rows[0]["IncidentID"].ToString();
                CommID.Value = dt.Rows[0]["CommID"].ToString();
            }
            else
            {
                IncidentID.Value = string.Empty;
                CommID.Value = string.Empty;
            }
            dt.Dispose();
        }

        /// <summary>
        /// Approves when type is "审批通过" and rejects otherwise. It returns false only when the user
        /// lacks a role for the current step, and true after any write path.
        /// </summary>
        private bool AuditRecord(string type)
        {

            string strUpdate = "";
            string strIID = "";

            // These reloads overwrite the posted values, so the permission check and the updates
            // use the database copy.
            FeesRoleCodes_Order.Value = LoadFeesRoleCodesOrder(IID.Value);
            LoadIncidentKeys(IID.Value);

            string ordernum = string.Empty;
            // The role order is a comma-separated list of "roleCode|orderNum" items. When it is
            // empty, the branch at the end decides without any permission check.
            if (!string.IsNullOrEmpty((FeesRoleCodes_Order.Value.ToString())))
            {
                string[] lstRole = FeesRoleCodes_Order.Value.ToString().Split(',');
                bool IsPower = false;
                bool IsSubmit = true;
                // With a single item, the user has power if any login role (single quotes removed)
                // equals its role code, and the decision is final. Indexing [1] throws if the item
                // lacks a '|'.
                if (lstRole.Length == 1)
                {
                    IsPower = this.LoginRoles.Split(',').Any(r => r.Replace("'", "") == lstRole[0].Split('|')[0]);
                    IsSubmit = lstRole.Length == 1;
                    ordernum = lstRole[0].Split('|')[1];
                }
                else
                {

                    // With several items, the current step is the order number of the first item.
                    // Power needs a login role matching an item with that same order. Example:
                    // "R1|2,R2|2,R3|3" gives ordernum "2", and a user holding 'R2' qualifies.
                    ordernum = lstRole[0].Split('|')[1];
                    foreach (string LoginUserrole in this.LoginRoles.Split(','))
                    {
                        foreach (string item in FeesRoleCodes_Order.Value.ToString().Split(','))
                        {
                            if ((item.Split('|')[0] == LoginUserrole.Replace("'", "")) && item.Split('|')[1] == ordernum)
                            {
                                IsPower = true;
                                break;
                            }

                        }
                        if (IsPower == true)
                        {
                            break;
                        }
                    }
                    // The decision is final only if no item has a higher order. In the example, 3
                    // > 2 sets IsSubmit false. Convert.ToInt32 throws on a non-numeric order.
                    foreach (string item in FeesRoleCodes_Order.Value.ToString().Split(','))
                    {
                        if (Convert.ToInt32(item.Split('|')[1]) > Convert.ToInt32(ordernum))
                        {

                            IsSubmit = false;
                        }
                    }
                }
                if (IsPower)
                {
                    if (type == "审批通过")
                    {
                        // A final approval sets "已审核", records the approver and posted
                        // RatedWorkHourNumber, and pushes the incident. A non-final approval
                        // writes nothing here; the block at 409 handles it.
                        if (IsSubmit)
                        {
                            strUpdate = "update Tb_HSPR_IncidentPublicApply set AuditState='已审核',AuditUser=@AuditUser" +
                                ",[RatedWorkHourNumber]=@RatedWorkHourNumber  where IID=@IID";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strUpdate,
                                NewParam("@AuditUser", LoginUserCode),
                                NewParam("@RatedWorkHourNumber", RatedWorkHourNumber.Value.ToString()),
                                NewParam("@IID", IID.Value.ToString()));
                            //如果审核通过则插入工单已经就绪
                            string sql = "EXEC proc_hspr_IncidentAccept_PushFormal_InsertJH @IncidentID,@CommID";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql,
                                NewParam("@IncidentID", IncidentID.Value.ToString()),
                                NewParam("@CommID", CommID.Value.ToString()));
                         
                        }
                    }
                    else
                    {
                        {
                            // A rejection at any step sets "审核不通过" and marks the incident's temp
                            // row as disused by the current user.
                            strUpdate = "update Tb_HSPR_IncidentPublicApply set AuditState='审核不通过',AuditUser=@AuditUser,[RatedWorkHourNumber]="

                                + "@RatedWorkHourNumber where IID=@IID";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strUpdate,
                                NewParam("@AuditUser", LoginUserCode),
                                NewParam("@RatedWorkHourNumber", RatedWorkHourNumber.Value.ToString()),
                                NewParam("@IID", IID.Value.ToString()));
                            //如果审批不通过则改变工单状态
                            strUpdate = "UPDATE Tb_HSPR_IncidentAccept_Temp SET [DisuseDate]=GETDATE(),[DisuseUser]=@DisuseUser,[DisuseReason]='审核不通过' "
                                + " WHERE IncidentID=@IncidentID AND CommID=@CommID";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strUpdate,
                                NewParam("@DisuseUser", LoginUserCode),
                                NewParam("@IncidentID", IncidentID.Value.ToString()),
                                NewParam("@CommID", CommID.Value.ToString()));

                        }

                    }
                    // Selects the current step by orderid, or by rolecode when ordernum is empty.
                    // Both parameters are always supplied, and @RoleCode gets the first item
                    // unsplit.
                    string Indexorder = !string.IsNullOrEmpty(ordernum) ? " and orderid=@OrderNum" : " and rolecode=@RoleCode ";



                    // Runs for both approval and rejection. It marks every workflow row of this
                    // application at the current order, including all roles sharing that order, as
                    // audited by this user. The time stamp comes from the web server clock.
                    strUpdate = "update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode=@AuditUserCode,AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")

                      + "',IsAudit='1' where KeyIID=@KeyIID and audittype='4' " + Indexorder + "  ";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strUpdate,
                        NewParam("@AuditUserCode", LoginUserCode),
                        NewParam("@KeyIID", IID.Value.ToString()),
                        NewParam("@OrderNum", ordernum),
                        NewParam("@RoleCode", lstRole[0]));
                    // A non-final approval auto-completes the later steps that have no users, as
                    // SaveData does. Example: with ordernum "2" and later steps 3 (UserCount 0)
                    // and 4 (UserCount 1), step 3 is completed, and ItemCount 1 versus 2 rows
                    // leaves "审核中". No later rows gives 0 == 0 and "已审核".
                    if (IsSubmit == false && type == "审批通过")
                    {
                        string strsql = "select  * from  [dbo].[View_HSPR_IncidentAuditingWorkFlow_Filter]  Where AuditType = 4 and KeyIID=@KeyIID and OrderId >=" + (AppGlobal.StrToInt(ordernum) + 1).ToString() + "  order by OrderId";
                        System.Data.DataTable dtRole = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strsql, NewParam("@KeyIID", IID.Value.ToString())).Tables[0];
                        int ItemCount = 0;
                        foreach (DataRow Row in dtRole.Rows)
                        {
                            if (AppGlobal.StrToInt(Row["UserCount"].ToString()) == 0)
                            {
                                ItemCount++;
                                int OrderId = AppGlobal.StrToInt((Row["OrderId"].ToString()));
                                strsql = @" update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode=@AuditUserCode,AuditDate= GETDATE(),IsAudit= 1  Where  AuditType = 4 and KeyIID=@KeyIID and OrderId=" + OrderId.ToString();
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strsql,
                                    NewParam("@AuditUserCode", LoginUserCode),
                                    NewParam("@KeyIID", IID.Value.ToString()));
                            }
                            else
                            {
                                break;
                            }
                        }
                        string sAuditState = "审核中";
                        if (ItemCount == dtRole.Rows.Count)
                        {
                            sAuditState = "已审核";
                           
                          
                        }
                        strUpdate = "update Tb_HSPR_IncidentPublicApply set AuditState='" + sAuditState + "',AuditUser=@AuditUser,[RatedWorkHourNumber]="
                                + "@RatedWorkHourNumber where IID=@IID";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strUpdate,
                            NewParam("@AuditUser", LoginUserCode),
                            NewParam("@RatedWorkHourNumber", RatedWorkHourNumber.Value.ToString()),
                            NewParam("@IID", AppGlobal.CutSqlStr(IID.Value)));
                        if (sAuditState == "已审核")
                        {
                            //如果审核通过则插入工单已经就绪
                            string sql = "EXEC proc_hspr_IncidentAccept_PushFormal_InsertJH @IncidentID,@CommID";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql,
                                NewParam("@IncidentID", IncidentID.Value.ToString()),
                                NewParam("@CommID", CommID.Value.ToString()));

                        }
                    }

                }
                else
                {
                    // Without permission the user gets an alert and nothing is written.
                    string onError = "<script language=\"javascript\" >HDialog.Info('审核失败,没有权限!');</script>";
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onError", onError);

                    return false;
                }
            }
            else
            {
                // With no role order, any user's decision is applied directly, and a rejection
                // also disuses the temp incident row.
                if (type == "审批通过")
                {
                    strUpdate = "update Tb_HSPR_IncidentPublicApply set AuditState='已审核',AuditUser=@AuditUser,[RatedWorkHourNumber]="
                               + "@RatedWorkHourNumber  where IID=@IID";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strUpdate,
                        NewParam("@AuditUser", LoginUserCode),
                        NewParam("@RatedWorkHourNumber", RatedWorkHourNumber.Value.ToString()),
                        NewParam("@IID", IID.Value.ToString()));
                    //如果审核通过则插入工单已经就绪
                    string sql = "EXEC proc_hspr_IncidentAccept_PushFormal_InsertJH @IncidentID,@CommID";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql,
                        NewParam("@IncidentID", IncidentID.Value.ToString()),
                        NewParam("@CommID", CommID.Value.ToString()));
                }
                else
                {
                    strUpdate = "update Tb_HSPR_IncidentPublicApply set AuditState='审核不通过',AuditUser=@AuditUser,[RatedWorkHourNumber]="
                                    + "@RatedWorkHourNumber  where IID=@IID";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strUpdate,
                        NewParam("@AuditUser", LoginUserCode),
                        NewParam("@RatedWorkHourNumber", RatedWorkHourNumber.Value.ToString()),
                        NewParam("@IID", IID.Value.ToString()));
                    //如果审批不通过则改变工单状态
                    strUpdate = "UPDATE Tb_HSPR_IncidentAccept_Temp SET [DisuseDate]=GETDATE(),[DisuseUser]=@DisuseUser,[DisuseReason]='审核不通过' "
                        + " WHERE IncidentID=@IncidentID AND CommID=@CommID";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strUpdate,
                        NewParam("@DisuseUser", LoginUserCode),
                        NewParam("@IncidentID", IncidentID.Value.ToString()),
                        NewParam("@CommID", CommID.Value.ToString()));

                }

            }
            return true;
        }

    }
}
