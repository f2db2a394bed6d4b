/*
 * Runs one personnel change request (recruitment, entry, rehire, regularisation, adjustment or
 * departure approval) through an approval flow by overriding the BussFlowForm hooks. Save turns
 * the submitted DataRow into a change record. It derives a memo and a person state from the
 * business type, writes blacklist and role-change rows, and inserts or updates the record by
 * BussId. Complete reads that record back by Id, marks it approved and copies its values onto the
 * person record, so it relies on Save having stored it first. Cancel and Reject only change the
 * state, Del hands deletion to a stored procedure, and Select and Edit return JSON for the grid
 * and the form. Save and Complete branch on whether the login corporation ID is "1824", which
 * selects the Tb_Pm_Change_1824 model and the *_1824 business calls instead of the plain ones.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using ELBELIA.DBUtility;
using BusinessRule;
using KernelDev;
using System.Data.SqlClient;
using ELBELIA.BLL;
using ELBELIA.BLL.Sys;
using ELBELIA.Model.Sys;
using ELBELIA.Model;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// Model and business objects live in instance fields and are reused by every call on the same
    /// instance, so any field a call does not overwrite keeps the value an earlier call left there.
    /// </summary>
    public class PmChange : BussFlowForm
    {
        /// <summary>
        /// Save replaces M_Change or M_Change_1824 wholesale with the model that ToModel builds
        /// from the row, so nothing from an earlier save carries over into these two.
        /// </summary>
        Tb_Pm_Change M_Change = new Tb_Pm_Change();
        Tb_Pm_Change_1824 M_Change_1824 = new Tb_Pm_Change_1824();
        Bll_Tb_Pm_Change B_Change = new Bll_Tb_Pm_Change();
        /// <summary>
        /// M_Blacklist is never reassigned; Save sets its fields one by one, so a field it skips
        /// keeps the value from an earlier save on this instance.
        /// </summary>
        Tb_Pm_Blacklist M_Blacklist = new Tb_Pm_Blacklist();
        Bll_Tb_Pm_Blacklist B_Blacklist = new Bll_Tb_Pm_Blacklist();
        /// <summary>
        /// Complete reassigns M_PersonListExtend from a lookup or a new instance before each use.
        /// </summary>
        Tb_Pm_PersonListExtend M_PersonListExtend = new Tb_Pm_PersonListExtend();
        Bll_Tb_Pm_PersonListExtend B_PersonListExtend = new Bll_Tb_Pm_PersonListExtend();

        /// <summary>
        /// Provides the login connection string, user name and code, and corporation ID to Edit,
        /// Complete and the paged query; Save declares its own local BasePage instead.
        /// </summary>
        private BasePage Bp = new BasePage();

        /// <summary>
        /// Path of the form template the flow shows for this request type.
        /// </summary>
        public override string View()
        {
            return (@"FormView/change.htm");
        }
        /// <summary>
        /// 审批时保存
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Save(DataRow Row)
        {
            // Permission check for operation code "1001". When it answers "false", Save returns
            // "false" at once and writes nothing.
            if (BaseFun.CheckIsCanOperate(Common.Global_Var.LoginRoles.ToString(), "1001") == "false")
            {
                return "false";
            }
            BasePage Bp = new BasePage();
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            // The corporation ID decides which model and business calls are used; inside Save the
            // two branches otherwise run the same steps in the same order.
            if (Bp.LoginCorpID.ToString() == "1824")
            {
                // ToModel maps same-named row columns onto a new model, and the record key is
                // taken from BussId, which the Exists check below also uses. Each save resets the
                // state to "审核中" (under review) and stores the change time as text in the form
                // "yyyy-MM-dd HH:mm:ss".
                M_Change_1824 = BaseModel<Tb_Pm_Change_1824>.ToModel(Row);
                M_Change_1824.Id = Row["BussId"].ToString();
                M_Change_1824.ChangeState = "审核中";
                M_Change_1824.ChangeDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Round-trips StartDate through its text form. DateTime.Parse throws on text it
                // cannot read, which ends Save before any write has happened.
                M_Change_1824.StartDate = DateTime.Parse(M_Change_1824.StartDate.ToString());
                M_Change_1824.HandleUserName = Bp.LoginUserName;
                // The business type decides ChangeMemo, a summary line built from the relevant
                // dates and codes, and PersonState, the person's status after the change. A type
                // not listed here leaves both as ToModel mapped them from the row.
                switch (M_Change_1824.BussType.ToString())
                {
                    case "招聘审批":
                        M_Change_1824.ChangeMemo = "招聘时间：" + AppGlobal.StrToStr(M_Change_1824.RecruitDate.ToString()) + ",应聘部门：" + AppGlobal.StrToStr(M_Change_1824.RecruitDepart.ToString()) + ",应聘岗位：" + AppGlobal.StrToStr(M_Change_1824.RecruitRole.ToString());
                        // The state follows which milestone dates are filled: a recruit date alone
                        // gives "已应聘未入职", recruit and entry dates give "已入职未转正", and all three
                        // give "已转正未离职". For example, RecruitDate and EntryDate set with
                        // FormalDate empty fails this first test, passes the next one and yields
                        // "已入职未转正". With no recruit date no test matches, and the mapped state
                        // stays.
                        if ((!string.IsNullOrEmpty(M_Change_1824.RecruitDate.ToString())) && (string.IsNullOrEmpty(M_Change_1824.EntryDate.ToString())))
                        {
                            M_Change_1824.PersonState = "已应聘未入职";
                        }
                        else
                        {
                            if ((!string.IsNullOrEmpty(M_Change_1824.RecruitDate.ToString())) && (!string.IsNullOrEmpty(M_Change_1824.EntryDate.ToString())) && (string.IsNullOrEmpty(M_Change_1824.FormalDate.ToString())))
                            {
                                M_Change_1824.PersonState = "已入职未转正";
                            }
                            else
                            {
                                if ((!string.IsNullOrEmpty(M_Change_1824.RecruitDate.ToString())) && (!string.IsNullOrEmpty(M_Change_1824.EntryDate.ToString())) && (!string.IsNullOrEmpty(M_Change_1824.FormalDate.ToString())))
                                {
                                    M_Change_1824.PersonState = "已转正未离职";
                                }
                            }
                        }
                        break;
                    case "入职审批":
                        M_Change_1824.ChangeMemo = "入职时间：" + AppGlobal.StrToStr(M_Change_1824.EntryDate.ToString());
                        // An entry date without a regularisation date gives "已入职未转正", and both
                        // dates give "已转正未离职". Without an entry date the mapped state stays.
                        if (!string.IsNullOrEmpty(M_Change_1824.EntryDate.ToString()) && string.IsNullOrEmpty(M_Change_1824.FormalDate.ToString()))
                        {
                            M_Change_1824.PersonState = "已入职未转正";
                        }
                        else
                        {
                            if ((!string.IsNullOrEmpty(M_Change_1824.EntryDate.ToString())) && (!string.IsNullOrEmpty(M_Change_1824.FormalDate.ToString())))
                            {
                                M_Change_1824.PersonState = "已转正未离职";
                            }
                        }
                        break;
                    // Rehire builds its memo and state exactly as entry approval does.
                    case "返聘审批":
                        M_Change_1824.ChangeMemo = "入职时间：" + AppGlobal.StrToStr(M_Change_1824.EntryDate.ToString());
                        if (!string.IsNullOrEmpty(M_Change_1824.EntryDate.ToString()) && string.IsNullOrEmpty(M_Change_1824.FormalDate.ToString()))
                        {
                            M_Change_1824.PersonState = "已入职未转正";
                        }
                        else
                        {
                            if ((!string.IsNullOrEmpty(M_Change_1824.EntryDate.ToString())) && (!string.IsNullOrEmpty(M_Change_1824.FormalDate.ToString())))
                            {
                                M_Change_1824.PersonState = "已转正未离职";
                            }
                        }
                        break;
                    case "转正审批":
                        M_Change_1824.ChangeMemo = "转正时间：" + AppGlobal.StrToStr(M_Change_1824.FormalDate.ToString());
                        // Regularisation sets the state without looking at whether FormalDate is
                        // filled.
                        M_Change_1824.PersonState = "已转正未离职";
                        break;
                    case "调整审批":
                        // Adjustment copies the person's current state from the person record, so
                        // the change does not move the person's status; only the level and role go
                        // into the memo.
                        Tb_Pm_PersonList person1 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList().GetModel(M_Change_1824.Pid.ToString());
                        M_Change_1824.ChangeMemo = "调整审批,职级：" + AppGlobal.StrToStr(M_Change_1824.PersonLevelCode) + ",岗位：" + M_Change_1824.RoleCode;
                        M_Change_1824.PersonState = person1.PersonState;
                        break;
                    // Departure always sets "已离职". The blacklist lookup here runs before the
                    // change record is added below, because FindBlacklistId treats a change that
                    // is not stored yet as a first save.
                    case "离职审批":
                        M_Change_1824.ChangeMemo = "预计离职时间：" + AppGlobal.StrToStr(M_Change_1824.DimissionDate.ToString()) + "," + "办理离职时间：" + M_Change_1824.WorkDimissionDate.ToString();
                        M_Change_1824.PersonState = "已离职";
                        // Every resignation writes one blacklist entry, whether IsRemove is 0 or
                        // 1, and later saves of the same request update it. IsRemove must be
                        // present in the row and convertible to an int.
                        string blackId1824 = FindBlacklistId(Row["BussId"].ToString(), Row["Pid"].ToString());
                        // A null from FindBlacklistId means a first save, so a new GUID becomes
                        // the key, and the same null chooses Add rather than Update a few lines
                        // down.
                        M_Blacklist.BlacklistId = blackId1824 ?? System.Guid.NewGuid().ToString();
                        M_Blacklist.BlacklistTime = DateTime.Now;
                        // Cause is written only when the column exists and is non-empty; otherwise
                        // M_Blacklist keeps the Cause this instance last held.
                        if ((Row.Table.Columns.Contains("Cause")) && (!string.IsNullOrEmpty(Row["Cause"].ToString())))
                        {
                            M_Blacklist.Cause = Row["Cause"].ToString();
                        }
                        M_Blacklist.IsRemove = Convert.ToInt32(Row["IsRemove"]);
                        M_Blacklist.AddName = Bp.LoginUserName;
                        M_Blacklist.PersonId = Row["Pid"].ToString();
                        if (blackId1824 != null)
                            B_Blacklist.Update(M_Blacklist);
                        else
                            B_Blacklist.Add(M_Blacklist);
                        //更新人员扩展
                        if (Convert.ToInt32(Row["IsRemove"]) == 1)
                        {
                            // IsRemove 1 sets the person's extension blacklist flag to "是". Any
                            // other value clears it to an empty string, so the flag follows the
                            // most recent save. The statement runs on
                            // PubConstant.PrivateConnectionString with single quotes in Pid
                            // doubled.
                            string strSql0 = "update Tb_Pm_PersonListExtend set  blacklistperson='是' where PId='" + Row["Pid"].ToString().Replace("'", "''") + "'";
                            new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql0);
                        }
                        else
                        {
                            string strSql0 = "update Tb_Pm_PersonListExtend set  blacklistperson='' where PId='" + Row["Pid"].ToString().Replace("'", "''") + "'";
                            new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql0);
                        }
                        break;
                }
                // Insert or update keyed by BussId: the first save of a request inserts, and later
                // saves overwrite the stored record with the current row values.
                if (B_Change.Exists(Row["BussId"].ToString()))
                {
                    B_Change.Update_1824(M_Change_1824);
                }
                else
                {
                    B_Change.Add_1824(M_Change_1824);
                }
                
                // Runs after the change record is stored. For entry and rehire it clears the
                // person's departure fields, so a returning person no longer carries an old
                // departure.
                switch (M_Change_1824.BussType.ToString())
                {
                    case "入职审批":
                        Tb_Pm_PersonList person = new Tb_Pm_PersonList();
                        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList p = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
                        person = p.GetModel(M_Change_1824.Pid);

                        // Only a person who has a departure type is touched. The write goes
                        // through the DapperExtensions Update on a new connection to the login
                        // database and saves the whole Tb_Pm_PersonList model.
                        if (person != null && person.DimissionType != null)
                        {
                            person.DimissionReason = null;
                            person.EndCheckDate = null;
                            person.IsStopSalary = null;
                            person.DimissionType = null;
                            person.DimissionDate = null;
                            person.WorkDimissionDate = null;
                            conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                            conn.Update<ELBELIA.Model.Pm.Tb_Pm_PersonList>(person);
                        }
                        break;


                    // Same reset as for entry approval.
                    case "返聘审批":
                        Tb_Pm_PersonList person2 = new Tb_Pm_PersonList();
                        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList p2 = new Bll_Tb_Pm_PersonList();
                        person2 = p2.GetModel(M_Change_1824.Pid);
                        if (person2 != null && person2.DimissionType != null)
                        {
                            person2.DimissionReason = null;
                            person2.EndCheckDate = null;
                            person2.IsStopSalary = null;
                            person2.DimissionType = null;
                            person2.DimissionDate = null;
                            person2.WorkDimissionDate = null;
                            person2.EndCheckDate = null;
                            conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                            conn.Update<ELBELIA.Model.Pm.Tb_Pm_PersonList>(person2);
                        }
                        break;
                }

                //基于用户姓名方式进行角色匹配(转正时OaResult为空时)
                try
                {
                    // Role matching runs only when the row carries a non-blank system account. Any
                    // exception in this block is caught and ignored, and Save still returns
                    // "true".
                    if (Row.Table.Columns.Contains("SysAccount") && Row["SysAccount"].ToString().Trim() != "")
                    {
                        string strUserCode = "";
                        ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                        // Looks up the user code for the login account. The loop keeps the last
                        // row's UserCode; with no match strUserCode stays empty and no role rows
                        // change.
                        DataTable dt1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT UserCode FROM view_Sys_User_Filter WHERE LoginCode='" + Row["SysAccount"].ToString().Trim().Replace("'", "''") + "' ").Tables[0];
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            strUserCode = dt1.Rows[i]["UserCode"].ToString();
                        }

                        if (strUserCode != "")
                        {
                            // OaResult and SystemApprovalResult write two kinds of
                            // Tb_Pm_RoleChange rows for this change. OaResult rows have an empty
                            // RoleCode and carry OprLevelCode and DepCode; SystemApprovalResult
                            // rows have an empty OprLevelCode and carry RoleCode. Each delete
                            // removes only its own kind, so a resave replaces that kind without
                            // duplicates and leaves the other kind alone.
                            if ((Row.Table.Columns.Contains("OaResult")) && (Row["OaResult"].ToString().Trim() != ""))
                            {
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql("delete Tb_Pm_RoleChange where ChangeID='" + M_Change_1824.Id.Replace("'", "''") + "' and (RoleCode is null or len(RoleCode)=0) ");
                                // The JSON must parse into a table with OprLevelCode and DepCode
                                // columns; one role-change row is saved per entry.
                                DataTable dt2 = JSONHelper.JsonToDataTable(Row["OaResult"].ToString().Trim());

                                for (int i = 0; i < dt2.Rows.Count; i++)
                                {
                                    B_Change.SaveRoleChange(M_Change_1824.Id, M_Change_1824.Pid, strUserCode, "", dt2.Rows[i]["OprLevelCode"].ToString(), dt2.Rows[i]["DepCode"].ToString());
                                }

                            }

                            if ((Row.Table.Columns.Contains("SystemApprovalResult")) && (Row["SystemApprovalResult"].ToString().Trim() != ""))
                            {
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql("delete Tb_Pm_RoleChange where ChangeID='" + M_Change_1824.Id.Replace("'", "''") + "' and (OprLevelCode is null or len(OprLevelCode)=0) ");
                                // Each parsed entry must have a RoleCode column; one role-change
                                // row is saved per entry.
                                DataTable dt2 = JSONHelper.JsonToDataTable(Row["SystemApprovalResult"].ToString().Trim());

                                for (int i = 0; i < dt2.Rows.Count; i++)
                                {
                                    B_Change.SaveRoleChange(M_Change_1824.Id, M_Change_1824.Pid, strUserCode, dt2.Rows[i]["RoleCode"].ToString(), "", "");
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                }
                

                
            }
            else
            {
                // Same steps as the "1824" branch, using Tb_Pm_Change with the plain Add and
                // Update calls.
                M_Change = BaseModel<Tb_Pm_Change>.ToModel(Row);
                M_Change.Id = Row["BussId"].ToString();
                M_Change.ChangeState = "审核中";
                M_Change.ChangeDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                M_Change.StartDate = DateTime.Parse(M_Change.StartDate.ToString());
                M_Change.HandleUserName = Bp.LoginUserName;
                switch (M_Change.BussType.ToString())
                {
                    case "招聘审批":
                        M_Change.ChangeMemo = "招聘时间：" + AppGlobal.StrToStr(M_Change.RecruitDate.ToString()) + ",应聘部门：" + AppGlobal.StrToStr(M_Change.RecruitDepart.ToString()) + ",应聘岗位：" + AppGlobal.StrToStr(M_Change.RecruitRole.ToString());
                        if ((!string.IsNullOrEmpty(M_Change.RecruitDate.ToString())) && (string.IsNullOrEmpty(M_Change.EntryDate.ToString())))
                        {
                            M_Change.PersonState = "已应聘未入职";
                        }
                        else
                        {
                            if ((!string.IsNullOrEmpty(M_Change.RecruitDate.ToString())) && (!string.IsNullOrEmpty(M_Change.EntryDate.ToString())) && (string.IsNullOrEmpty(M_Change.FormalDate.ToString())))
                            {
                                M_Change.PersonState = "已入职未转正";
                            }
                            else
                            {
                                if ((!string.IsNullOrEmpty(M_Change.RecruitDate.ToString())) && (!string.IsNullOrEmpty(M_Change.EntryDate.ToString())) && (!string.IsNullOrEmpty(M_Change.FormalDate.ToString())))
                                {
                                    M_Change.PersonState = "已转正未离职";
                                }
                            }
                        }
                        break;
                    case "入职审批":
                        M_Change.ChangeMemo = "入职时间：" + AppGlobal.StrToStr(M_Change.EntryDate.ToString());
                        if (!string.IsNullOrEmpty(M_Change.EntryDate.ToString()) && string.IsNullOrEmpty(M_Change.FormalDate.ToString()))
                        {
                            M_Change.PersonState = "已入职未转正";
                        }
                        else
                        {
                            if ((!string.IsNullOrEmpty(M_Change.EntryDate.ToString())) && (!string.IsNullOrEmpty(M_Change.FormalDate.ToString())))
                            {
                                M_Change.PersonState = "已转正未离职";
                            }
                        }
                        break;
                    case "返聘审批":
                        M_Change.ChangeMemo = "入职时间：" + AppGlobal.StrToStr(M_Change.EntryDate.ToString());
                        if (!string.IsNullOrEmpty(M_Change.EntryDate.ToString()) && string.IsNullOrEmpty(M_Change.FormalDate.ToString()))
                        {
                            M_Change.PersonState = "已入职未转正";
                        }
                        else
                        {
                            if ((!string.IsNullOrEmpty(M_Change.EntryDate.ToString())) && (!string.IsNullOrEmpty(M_Change.FormalDate.ToString())))
                            {
                                M_Change.PersonState = "已转正未离职";
                            }
                        }
                        break;
                    case "转正审批":
                        M_Change.ChangeMemo = "转正时间：" + AppGlobal.StrToStr(M_Change.FormalDate.ToString());
                        M_Change.PersonState = "已转正未离职";
                        break;
                    case "调整审批":
                        Tb_Pm_PersonList person1 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList().GetModel(M_Change.Pid.ToString());
                        M_Change.ChangeMemo = "调整审批,职级：" + AppGlobal.StrToStr(M_Change.PersonLevelCode) + ",岗位：" + M_Change.RoleCode;
                        // The person's current state is kept, as in the "1824" branch.
                        M_Change.PersonState = person1.PersonState;
                        break;
                    case "离职审批":
                        M_Change.ChangeMemo = "预计离职时间：" + AppGlobal.StrToStr(M_Change.DimissionDate.ToString()) + "," + "办理离职时间：" + M_Change.WorkDimissionDate.ToString();
                        M_Change.PersonState = "已离职";
                        // The blacklist lookup again runs before the change record is added, so
                        // the first save creates a new entry and a resave updates the latest one.
                        string blackId = FindBlacklistId(Row["BussId"].ToString(), Row["Pid"].ToString());
                        M_Blacklist.BlacklistId = blackId ?? System.Guid.NewGuid().ToString();
                        M_Blacklist.BlacklistTime = DateTime.Now;
                        if ((Row.Table.Columns.Contains("Cause")) && (!string.IsNullOrEmpty(Row["Cause"].ToString())))
                        {
                            M_Blacklist.Cause = Row["Cause"].ToString();
                        }
                        M_Blacklist.IsRemove = Convert.ToInt32(Row["IsRemove"]);
                        M_Blacklist.AddName = Bp.LoginUserName;
                        M_Blacklist.PersonId = Row["Pid"].ToString();
                        if (blackId != null)
                            B_Blacklist.Update(M_Blacklist);
                        else
                            B_Blacklist.Add(M_Blacklist);
                        //更新人员扩展
                        if (Convert.ToInt32(Row["IsRemove"]) == 1)
                        {
                            // Sets or clears the extension blacklist flag from IsRemove, as in the
                            // "1824" branch.
                            string strSql0 = "update Tb_Pm_PersonListExtend set  blacklistperson='是' where PId='" + Row["Pid"].ToString().Replace("'", "''") + "'";
                            new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql0);
                        }
                        else
                        {
                            string strSql0 = "update Tb_Pm_PersonListExtend set  blacklistperson='' where PId='" + Row["Pid"].ToString().Replace("'", "''") + "'";
                            new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql0);
                        }
                        break;
                }
                // Insert or update keyed by BussId, as above.
                if (B_Change.Exists(Row["BussId"].ToString()))
                {
                    B_Change.Update(M_Change);
                }
                else
                {
                    B_Change.Add(M_Change);
                }
                
                // Clears departure fields of a returning person after the change is stored, as
                // above.
                switch (M_Change.BussType.ToString())
                {
                    case "入职审批":
                        Tb_Pm_PersonList person = new Tb_Pm_PersonList();
                        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList p = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
                        person = p.GetModel(M_Change.Pid);

                        if (person != null && person.DimissionType != null)
                        {
                            person.DimissionReason = null;
                            person.EndCheckDate = null;
                            person.IsStopSalary = null;
                            person.DimissionType = null;
                            person.DimissionDate = null;
                            person.WorkDimissionDate = null;
                            conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                            conn.Update<ELBELIA.Model.Pm.Tb_Pm_PersonList>(person);
                        }
                        break;


                    case "返聘审批":
                        Tb_Pm_PersonList person2 = new Tb_Pm_PersonList();
                        ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList p2 = new Bll_Tb_Pm_PersonList();
                        person2 = p2.GetModel(M_Change.Pid);
                        if (person2 != null && person2.DimissionType != null)
                        {
                            person2.DimissionReason = null;
                            person2.EndCheckDate = null;
                            person2.IsStopSalary = null;
                            person2.DimissionType = null;
                            person2.DimissionDate = null;
                            person2.WorkDimissionDate = null;
                            person2.EndCheckDate = null;
                            conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                            conn.Update<ELBELIA.Model.Pm.Tb_Pm_PersonList>(person2);
                        }
                        break;
                }

               
                //基于用户姓名方式进行角色匹配(转正时OaResult为空时)
                try
                {
                    // Same account lookup and role-change replacement as in the "1824" branch;
                    // errors are caught and ignored here too.
                    if (Row.Table.Columns.Contains("SysAccount") && Row["SysAccount"].ToString().Trim() != "")
                    {
                        string strUserCode = "";
                        ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                        DataTable dt1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT UserCode FROM view_Sys_User_Filter WHERE LoginCode='" + Row["SysAccount"].ToString().Trim().Replace("'", "''") + "' ").Tables[0];
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            strUserCode = dt1.Rows[i]["UserCode"].ToString();
                        }

                        if (strUserCode != "")
                        {
                            if ((Row.Table.Columns.Contains("OaResult")) && (Row["OaResult"].ToString().Trim() != ""))
                            {
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql("delete Tb_Pm_RoleChange where ChangeID='" + M_Change.Id.Replace("'", "''") + "' and (RoleCode is null or len(RoleCode)=0) ");
                                DataTable dt2 = JSONHelper.JsonToDataTable(Row["OaResult"].ToString().Trim());

                                for (int i = 0; i < dt2.Rows.Count; i++)
                                {
                                    B_Change.SaveRoleChange(M_Change.Id, M_Change.Pid, strUserCode, "", dt2.Rows[i]["OprLevelCode"].ToString(), dt2.Rows[i]["DepCode"].ToString());
                                }

                            }

                            if ((Row.Table.Columns.Contains("SystemApprovalResult")) && (Row["SystemApprovalResult"].ToString().Trim() != ""))
                            {
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql("delete Tb_Pm_RoleChange where ChangeID='" + M_Change.Id.Replace("'", "''") + "' and (OprLevelCode is null or len(OprLevelCode)=0) ");
                                DataTable dt2 = JSONHelper.JsonToDataTable(Row["SystemApprovalResult"].ToString().Trim());

                                for (int i = 0; i < dt2.Rows.Count; i++)
                                {
                                    B_Change.SaveRoleChange(M_Change.Id, M_Change.Pid, strUserCode, dt2.Rows[i]["RoleCode"].ToString(), "", "");
                                }
                            }
                        }
                    }
                }
                catch(Exception e)
                {
                }
                
            }
            return "true";
        }

        /// <summary>
        /// Returns the blacklist id to reuse on a resave, or null on a first save. When a change
        /// with bussId exists, it scans every blacklist row matched on PersonId alone and keeps the
        /// one with the latest BlacklistTime. A time that fails to parse counts as
        /// DateTime.MinValue, the first row is always taken as the starting point, and ties keep
        /// the earlier row. Example: row A with an unparseable time, then row B with a valid time,
        /// gives A first, then B replaces it because B is later than MinValue. No rows also gives
        /// null.
        /// </summary>
        private string FindBlacklistId(string bussId, string pid)
        {
            if (!B_Change.Exists(bussId))
            {
                return null;
            }
            DataTable dt = B_Blacklist.GetList("PersonId ='" + (pid ?? "").Replace("'", "''") + "'").Tables[0];
            string id = null;
            DateTime latest = DateTime.MinValue;
            foreach (DataRow r in dt.Rows)
            {
                DateTime t;
                DateTime.TryParse(r["BlacklistTime"].ToString(), out t);
                if (id == null || t > latest)
                {
                    id = r["BlacklistId"].ToString();
                    latest = t;
                }
            }
            return id;
        }

        /// <summary>
        /// Returns every column of View_Tb_Pm_Change_Edit_Files for the Id as JSON for the edit
        /// form. A null Id becomes an empty string, and single quotes are doubled inside the
        /// literal.
        /// </summary>
        public override string Edit(string Id)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM View_Tb_Pm_Change_Edit_Files WHERE Id='" + (Id ?? "").Replace("'", "''") + "' ").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// Needs permission code "1003". Without it the method returns "false" and deletes nothing;
        /// otherwise the stored procedure does the deletion and "true" is returned.
        /// </summary>
        public override string Del(string Id)
        {
            if (BaseFun.CheckIsCanOperate(Common.Global_Var.LoginRoles.ToString(), "1003") == "false")
            {
                return "false";
            }
            DelPmChange(Id);
            return "true";
        }
        /// <summary>
        /// Returns one page of change history for the row's Pid as grid JSON.
        /// </summary>
        public override string Select(DataRow Row)
        {
            return GetChangeList(Row);
        }
        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public override string DataRequest(DataRow Row)
        {
            string rtnStr = "";

            return rtnStr;
        }

        /// <summary>
        /// Final approval: marks the change "已审核" (approved), then carries it over to the person
        /// record. The change is updated first and read back as a raw row. Next the person's name,
        /// blacklist extension, department and role are adjusted and the change row is overlaid
        /// onto the person. Only then are the person and roles saved and, for departures, the
        /// external sync run.
        /// </summary>
        public override string Complete(string Id)
        {
            ELBELIA.Model.Pm.Tb_Pm_Change man = new ELBELIA.Model.Pm.Tb_Pm_Change();
            Tb_Pm_Change_1824 man_1824 = new Tb_Pm_Change_1824();
            // Points the shared private connection string at the login database before any
            // business object in this method queries.
            PubConstant.PrivateConnectionString = Bp.LoginSQLConnStr;
            ELBELIA.BLL.Pm.Bll_Tb_Pm_Change p = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Change();

            if (Bp.LoginCorpID.ToString() == "1824")
            {
                
                man_1824 = p.GetModel_1824(Id);
                man_1824.ChangeState = "已审核";
                p.Update_1824(man_1824);

                // Reads the just-updated change back as a raw row so its columns can be overlaid
                // onto the person later.
                DataRow rows = p.GetList_1824("Id='" + (Id ?? "").Replace("'", "''") + "'").Tables[0].Rows[0];
                //表单提交至（HM_PersonList）人员列表
                ELBELIA.Model.Pm.Tb_Pm_PersonList_1824 man1 = new ELBELIA.Model.Pm.Tb_Pm_PersonList_1824();
                ELBELIA.DBUtility.PubConstant.PrivateConnectionString = Bp.LoginSQLConnStr;
                ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList p1 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
                man1 = p1.GetModel_1824(man_1824.Pid.ToString());

                // The later company subject and its change date are applied only when both are
                // non-empty.
                if (man_1824.CompanySubjectLate!=null && man_1824.CompanySubjectLate!="" && man_1824.CompanySubjectChangeDateLate!=null && man_1824.CompanySubjectChangeDateLate.ToString() != "")
                {
                    man1.CompanySubject = man_1824.CompanySubjectLate;
                    man1.CompanySubjectChangeDate = man_1824.CompanySubjectChangeDateLate;
                }


                // Entry or rehire brings the person back. The departure date is cleared, the
                // formal date is cleared only when the child type is entry, and both name markers
                // are removed, so "X(离职)(黑名单)" becomes "X".
                if(man_1824.BussType=="入职审批" || man_1824.BussType=="返聘审批")
                {
                    if(man_1824.BussTypeChild=="入职审批")
                        man1.FormalDate = null;
                    man1.WorkDimissionDate = null;
                    man1.Name = man1.Name.Replace("(离职)", "");
                    man1.Name = man1.Name.Replace("(黑名单)", "");

                    // If the person has any blacklist entry, the first extension row gets its
                    // blacklist flag cleared, while the first blacklist row's cause and the
                    // current user and time are recorded. A person without an extension row is
                    // left as is.
                    DataTable dt_Black = B_Blacklist.GetList("PersonId ='" + (man1.Id ?? "").Replace("'", "''") + "'").Tables[0];
                    if (dt_Black.Rows.Count > 0)
                    {
                        DataSet ds_ext = B_PersonListExtend.GetList(" PId='" + (man1.Id ?? "").Replace("'", "''") + "'");
                        if (ds_ext.Tables[0].Rows.Count > 0)
                        {
                            M_PersonListExtend = B_PersonListExtend.GetModel(ds_ext.Tables[0].Rows[0]["PpId"].ToString());
                            M_PersonListExtend.BlacklistPerson = "";
                            M_PersonListExtend.BlackAddBecouse = dt_Black.Rows[0]["Cause"].ToString();
                            M_PersonListExtend.BlackAddTime = DateTime.Now;
                            M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                            B_PersonListExtend.Update(M_PersonListExtend);
                        }
                    }
                }

                if (man_1824.BussType == "离职审批")
                {
                    if (Bp.LoginCorpID == "1753")
                    {
                        man1.Name = man1.Name + "(离职)";
                        if (man1.SysAccount != "")
                        {
                            p1.DeleteUserByLoginCode(man1.SysAccount);
                        }

                        // Only blacklist entries with IsRemove=1 count here. The extension row is
                        // created with a new GUID key when the person has none, otherwise its flag
                        // is set to "是".
                        DataTable dt_Black = B_Blacklist.GetList("PersonId ='" + (man1.Id ?? "").Replace("'", "''") + "' and IsRemove=1").Tables[0];
                        if (dt_Black.Rows.Count > 0)
                        {
                            DataSet ds_ext = B_PersonListExtend.GetList(" PId='" + (man1.Id ?? "").Replace("'", "''") + "'");
                            if (ds_ext.Tables[0] == null || !(ds_ext.Tables[0].Rows.Count > 0))
                            {
                                M_PersonListExtend = new ELBELIA.Model.Pm.Tb_Pm_PersonListExtend();
                                M_PersonListExtend.BlackAddBecouse = dt_Black.Rows[0]["Cause"].ToString();
                                M_PersonListExtend.BlacklistPerson = "是";
                                M_PersonListExtend.BlackAddTime = DateTime.Now;
                                M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                                M_PersonListExtend.PId = man1.Id;
                                M_PersonListExtend.PpId = System.Guid.NewGuid().ToString(); ;
                                B_PersonListExtend.Add(M_PersonListExtend);
                            }
                            else
                            {
                                M_PersonListExtend = B_PersonListExtend.GetModel(ds_ext.Tables[0].Rows[0]["PpId"].ToString());
                                M_PersonListExtend.BlacklistPerson = "是";
                                M_PersonListExtend.BlackAddBecouse = dt_Black.Rows[0]["Cause"].ToString();
                                M_PersonListExtend.BlackAddTime = DateTime.Now;
                                M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                                B_PersonListExtend.Update(M_PersonListExtend);
                            }
                        }
                    }
                }

                ELBELIA.Model.Sys.Tb_Sys_Department dmodel = new ELBELIA.Model.Sys.Tb_Sys_Department();
                ELBELIA.DBUtility.PubConstant.PrivateConnectionString = Bp.LoginSQLConnStr;
                ELBELIA.BLL.Sys.Bll_Tb_Sys_Department dbll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
                // The department and role are looked up by the change's codes and copied onto the
                // person only when found, so an unknown code keeps the person's current values.
                string depcode = man_1824.DepCode;
                dmodel = dbll.GetModel(depcode);
                if (dmodel != null)
                {
                    man1.DepCode = dmodel.DepCode;
                    man1.DepName = dmodel.DepName;
                }

                ELBELIA.Model.Pm.Tb_Pm_PersonRole rmodel = new ELBELIA.Model.Pm.Tb_Pm_PersonRole();
                ELBELIA.DBUtility.PubConstant.PrivateConnectionString = Bp.LoginSQLConnStr;
                ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonRole rbll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonRole();
                string rolecode = man_1824.RoleCode;
                rmodel = rbll.GetModel(rolecode);
                if (rmodel != null)
                {
                    man1.RoleCode = rmodel.Code;
                    man1.RoleName = rmodel.TypeName;
                }

                // ToModel overlays the change row's same-named columns onto the person, which
                // would replace the memo, so the person's own Memo is saved here and restored
                // after. The level is copied by hand because the change stores it as
                // PersonLevelCode.
                string memo = man1.Memo;
                //人员主表里没有入职时间，所以需要重新赋值
               
                BaseModel<ELBELIA.Model.Pm.Tb_Pm_PersonList_1824>.ToModel(ref man1, rows);
                man1.Memo = memo;
                man1.LevelCode = rows["PersonLevelCode"].ToString();//加入职级
                p1.Update_1824(man1);

                //修改人员角色
                if (man_1824.BussType != "离职审批")
                {
                    // Roles are updated from the change only for types other than departure and
                    // only when the person has a non-blank system account.
                    if (man1.SysAccount.Trim() != "")
                    {
                        p.UpdateRole(man_1824.Id);
                    }
                }

                //禅道同步离职数据
                if (man_1824.BussType == "离职审批" && Bp.LoginCorpID == "1824")
                {
                    // Departure sync: rereads the saved person and maps its department to the
                    // external department number through Tb_Sys_Department_ZKEDepartSync, leaving
                    // the number empty when there is no department or no mapping. It then pushes
                    // the person. Failures are logged through CSPerson.ErrorRecord and do not stop
                    // Complete from returning "true".
                    try
                    {
                        ELBELIA.Model.Pm.Tb_Pm_PersonList psnmodel = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
                        psnmodel = p1.GetModel(man1.Id);

                        string zkeDeptNo = string.Empty; //禅道部门编号
                        if (!string.IsNullOrEmpty(psnmodel.DepCode))
                        {
                            string syncDepartsql = string.Format(@"SELECT * FROM Tb_Sys_Department_ZKEDepartSync
                                                                     where ERPDepCode = '{0}' ", psnmodel.DepCode.Replace("'", "''"));
                            DataTable syncdepartdt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(syncDepartsql).Tables[0];
                            if (syncdepartdt != null && syncdepartdt.Rows.Count > 0)
                            {
                                zkeDeptNo = syncdepartdt.Rows[0]["ZKEDeptnumbe"].ToString();
                            }
                        }
                        CSPerson.ERPPerson_SynctoZKEco(psnmodel.WorkSign, psnmodel.Name, psnmodel.Sex, psnmodel.MobilePhone, "", zkeDeptNo, "0", 0, psnmodel.Id, Bp.LoginUserCode);
                    }
                    catch(Exception e)
                    {
                        CSPerson.ErrorRecord("PmChange_Complete_离职同步", "", new Exception(e.Message));
                    }
                }
            }
            else
            {
                //获取当前业务表单的信息
                man = p.GetModel(Id);
                // Same sequence as the "1824" branch, on the plain Tb_Pm_Change and
                // Tb_Pm_PersonList models.
                man.ChangeState = "已审核";
                p.Update(man);

                DataRow rows = p.GetList("Id='" + (Id ?? "").Replace("'", "''") + "'").Tables[0].Rows[0];
                //表单提交至（HM_PersonList）人员列表
                ELBELIA.Model.Pm.Tb_Pm_PersonList man1 = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
                ELBELIA.DBUtility.PubConstant.PrivateConnectionString = Bp.LoginSQLConnStr;
                ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList p1 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
                man1 = p1.GetModel(man.Pid.ToString());


                // Entry or rehire clears the departure date and name markers, and the formal date
                // only for the entry child type, as above.
                if (man.BussType == "入职审批" || man.BussType == "返聘审批")
                {
                    if (man.BussTypeChild == "入职审批")
                        man1.FormalDate = null;
                    man1.WorkDimissionDate = null;
                    man1.Name = man1.Name.Replace("(离职)", "");
                    man1.Name = man1.Name.Replace("(黑名单)", "");


                    // Clears the extension blacklist flag when any blacklist entry exists,
                    // recording the first entry's cause, as above.
                    DataTable dt_Black = B_Blacklist.GetList("PersonId ='" + (man1.Id ?? "").Replace("'", "''") + "'").Tables[0];
                    if (dt_Black.Rows.Count > 0)
                    {
                        DataSet ds_ext = B_PersonListExtend.GetList(" PId='" + (man1.Id ?? "").Replace("'", "''") + "'");
                        if (ds_ext.Tables[0].Rows.Count > 0)
                        {
                            M_PersonListExtend = B_PersonListExtend.GetModel(ds_ext.Tables[0].Rows[0]["PpId"].ToString());
                            M_PersonListExtend.BlacklistPerson = "";
                            M_PersonListExtend.BlackAddBecouse = dt_Black.Rows[0]["Cause"].ToString();
                            M_PersonListExtend.BlackAddTime = DateTime.Now;
                            M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                            B_PersonListExtend.Update(M_PersonListExtend);
                        }
                    }
                }

                if (man.BussType == "离职审批")
                {
                    // For corporation "1753" a departure appends the "(离职)" marker to the name and
                    // deletes the login user by account when one is set. If a blacklist entry with
                    // IsRemove=1 exists, it also sets the extension blacklist flag to "是",
                    // creating the extension row when missing.
                    if (Bp.LoginCorpID == "1753")
                    {
                        man1.Name = man1.Name + "(离职)";
                        if (man1.SysAccount != "")
                        {
                            p1.DeleteUserByLoginCode(man1.SysAccount);
                        }

                        DataTable dt_Black = B_Blacklist.GetList("PersonId ='" + (man1.Id ?? "").Replace("'", "''") + "' and IsRemove=1").Tables[0];
                        if (dt_Black.Rows.Count > 0)
                        {
                            DataSet ds_ext = B_PersonListExtend.GetList(" PId='" + (man1.Id ?? "").Replace("'", "''") + "'");
                            if (ds_ext.Tables[0] == null || !(ds_ext.Tables[0].Rows.Count > 0))
                            {
                                M_PersonListExtend = new ELBELIA.Model.Pm.Tb_Pm_PersonListExtend();
                                M_PersonListExtend.BlackAddBecouse = dt_Black.Rows[0]["Cause"].ToString();
                                M_PersonListExtend.BlacklistPerson = "是";
                                M_PersonListExtend.BlackAddTime = DateTime.Now;
                                M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                                M_PersonListExtend.PId = man1.Id;
                                M_PersonListExtend.PpId = System.Guid.NewGuid().ToString(); ;
                                B_PersonListExtend.Add(M_PersonListExtend);
                            }
                            else
                            {
                                M_PersonListExtend = B_PersonListExtend.GetModel(ds_ext.Tables[0].Rows[0]["PpId"].ToString());
                                M_PersonListExtend.BlacklistPerson = "是";
                                M_PersonListExtend.BlackAddBecouse = dt_Black.Rows[0]["Cause"].ToString();
                                M_PersonListExtend.BlackAddTime = DateTime.Now;
                                M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                                B_PersonListExtend.Update(M_PersonListExtend);
                            }
                        }
                    }
                }

                ELBELIA.Model.Sys.Tb_Sys_Department dmodel = new ELBELIA.Model.Sys.Tb_Sys_Department();
                ELBELIA.DBUtility.PubConstant.PrivateConnectionString = Bp.LoginSQLConnStr;
                ELBELIA.BLL.Sys.Bll_Tb_Sys_Department dbll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
                // Here the department comes from SalaryDepCode, while the "1824" branch uses
                // DepCode.
                string depcode = man.SalaryDepCode;
                dmodel = dbll.GetModel(depcode);
                if (dmodel != null)
                {
                    man1.DepCode = dmodel.DepCode;
                    man1.DepName = dmodel.DepName;
                }

                ELBELIA.Model.Pm.Tb_Pm_PersonRole rmodel = new ELBELIA.Model.Pm.Tb_Pm_PersonRole();
                ELBELIA.DBUtility.PubConstant.PrivateConnectionString = Bp.LoginSQLConnStr;
                ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonRole rbll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonRole();
                string rolecode = man.RoleCode;
                rmodel = rbll.GetModel(rolecode);
                if (rmodel != null)
                {
                    man1.RoleCode = rmodel.Code;
                    man1.RoleName = rmodel.TypeName;
                }

                // The person's memo survives the overlay, and the level is copied from
                // PersonLevelCode, as above.
                string memo = man1.Memo;
                //人员主表里没有入职时间，所以需要重新赋值
                BaseModel<ELBELIA.Model.Pm.Tb_Pm_PersonList>.ToModel(ref man1, rows);
                man1.Memo = memo;
                man1.LevelCode = rows["PersonLevelCode"].ToString();//加入职级
                p1.Update(man1);

                //修改人员角色
                if (man.BussType != "离职审批" && man1.SysAccount.Trim() != "")
                {
                    // Same role rule as above, with both conditions in one test.
                    p.UpdateRole(man.Id);
                }

                //禅道同步离职数据
                if (man.BussType == "离职审批" && Bp.LoginCorpID == "1824")
                {
                    // Same departure sync and error logging as in the "1824" branch.
                    try
                    {
                        ELBELIA.Model.Pm.Tb_Pm_PersonList psnmodel = new ELBELIA.Model.Pm.Tb_Pm_PersonList();
                        psnmodel = p1.GetModel(man1.Id);

                        string zkeDeptNo = string.Empty; //禅道部门编号
                        if (!string.IsNullOrEmpty(psnmodel.DepCode))
                        {
                            string syncDepartsql = string.Format(@"SELECT * FROM Tb_Sys_Department_ZKEDepartSync
                                                                     where ERPDepCode = '{0}' ", psnmodel.DepCode.Replace("'", "''"));
                            DataTable syncdepartdt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(syncDepartsql).Tables[0];
                            if (syncdepartdt != null && syncdepartdt.Rows.Count > 0)
                            {
                                zkeDeptNo = syncdepartdt.Rows[0]["ZKEDeptnumbe"].ToString();
                            }
                        }
                        CSPerson.ERPPerson_SynctoZKEco(psnmodel.WorkSign, psnmodel.Name, psnmodel.Sex, psnmodel.MobilePhone, "", zkeDeptNo, "0", 0, psnmodel.Id, Bp.LoginUserCode);
                    }
                    catch (Exception e)
                    {
                        CSPerson.ErrorRecord("PmChange_Complete_离职同步", "", new Exception(e.Message));
                    }
                }
            }
            return "true";
        }

        //撤单
        public override string Cancel(string Id)
        {
            // Withdrawal sets the state to "审核不通过" (not approved) through the Tb_Pm_Change model
            // and Bll_Tb_Pm_Change for every corporation; the person record is not touched.
            ELBELIA.Model.Pm.Tb_Pm_Change man = new ELBELIA.Model.Pm.Tb_Pm_Change();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_Change p = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Change();
            man = p.GetModel(Id);
            man.ChangeState = "审核不通过";
            p.Update(man);
            return ("true");
        }

        public override string Reject(string Id)
        {
            // Rejection sets the state to "已驳回" (rejected) the same way, leaving the person record
            // unchanged.
            ELBELIA.Model.Pm.Tb_Pm_Change man = new ELBELIA.Model.Pm.Tb_Pm_Change();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_Change p = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Change();
            man = p.GetModel(Id);
            man.ChangeState = "已驳回";
            p.Update(man);
            return ("true");
        }

        //HR管理，人事异动记录表查询
        public string GetChangeList(DataRow Row)
        {
            Int32 PageCount;
            Int32 Counts;
            // Filters on the row's Pid after passing it through AppGlobal.ChkStr. The page number
            // and page size come from the "page" and "rows" columns, and the list is sorted by
            // checkid with sort flag 1.
            string StrCondition = " AND Pid='" + AppGlobal.ChkStr(Row["Pid"].ToString()) + "'";

            DataSet ds = GetChangeList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "  checkid  ", 1);
            // ToEasyUiGrid turns the data set into the JSON shape the EasyUI grid reads.
            string json = JSONHelper.ToEasyUiGrid(ds);//EasyUI Grid json
            return json;
        }

        #region 领导撤单
        /// <summary>
        /// Deletion happens inside Proc_Pm_Change_DelChange, which is called with the Id as a
        /// VarChar(36) parameter.
        /// </summary>
        public void DelPmChange(String Id)
        {
            SqlParameter[] parameter =
            {
                new SqlParameter("@Id", System.Data.SqlDbType.VarChar, 36)
            };
            parameter[0].Value = Id;
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_Change_DelChange", parameter);
        }
        #endregion

        /// <summary>
        /// Pages through View_Tb_Pm_Change_Filter with Proc_System_TurnPage. StrCondition is
        /// appended after "WHERE 1=1", so it must begin with AND; " AND Pid='X'" gives "SELECT *
        /// FROM View_Tb_Pm_Change_Filter WHERE 1=1  AND Pid='X'". "Id" is passed as the key column,
        /// and the field list is "*".
        /// </summary>
        public DataSet GetChangeList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {

            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters =
			{
				new SqlParameter("@FldName", SqlDbType.VarChar,255),
				new SqlParameter("@PageSize", SqlDbType.Int),
				new SqlParameter("@PageIndex", SqlDbType.Int),
				new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
				new SqlParameter("@Sort", SqlDbType.Int),
				new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                new SqlParameter("@Id",SqlDbType.VarChar,50),
				new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
                new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null) 
			};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = " SELECT * FROM View_Tb_Pm_Change_Filter WHERE 1=1 " + StrCondition;
            parameters[6].Value = "Id";
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            
            // Output parameter values are filled in only once RunProcedure returns, so these reads
            // must stay after the call.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
    }
}
