/*
 * Routes every human-resources request through one string switch. The caller passes an operation
 * key and a DataTable, and only the first row of that table supplies the form fields. Each case
 * reads those fields and then does one of these: builds SQL filter text or models, calls the
 * business objects, stored procedures or Dapper queries, and returns a string. That string is
 * usually JSON for EasyUI grids and trees, "true" or "false", or a message. Many cases reuse
 * shared members such as M_PersonList, M_Dictionary and M_PersonListExtend, plus the local where,
 * pages and records, so each case assigns what it needs before use. Write cases are usually gated
 * by BaseFun.CheckIsCanOperate returning the text "true" for a function code. Two private helpers
 * at the end run parameterised SQL on a connection opened and disposed per call.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using Common;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using System.Linq;
using System.Transactions;
using System.Data.OleDb;
using System.Collections.Generic;

namespace Libraries
{
    /// <summary>
    /// 人力资源基础信息
    /// </summary>
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 功能处理类
        /// </summary>
        /// <param name="OpType">类型标识</param>
        /// <param name="Data">数据（row或者ds）</param>
        /// <returns>结果</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Cases that never assign strRev return this empty string. That includes unmatched
            // keys, several save and delete cases, and branches denied without an explicit
            // "false".
            string strRev = "";    //返回值初始化
            // Only the first row of Data is ever read as the request. An empty table makes this
            // indexer throw before the switch is reached, so callers must always send at least one
            // row.
            DataRow Row = Data.Rows[0];   //将获取的数据集合赋值给指定的DataRow
            // Used only by the SelDepart case, which turns the department table into tree JSON
            // with this instance.
            EasyUiTree EasyUiTree = new EasyUiTree();
            // Table, DataSetEasyUiJson, where, pages and records are scratch locals shared by all
            // switch sections. A case that appends to where with += relies on it still being the
            // empty string set here.
            DataTable Table = null;
            DataSet DataSetEasyUiJson = null;
            string where = "";
            // pages and records are the out targets of the paging helpers (GetList,
            // GetSalaryDataList_New and similar). Their values are never read after the call in
            // this method.
            int pages = 0;
            int records = 0;

            // Keys are matched exactly and case-sensitively. The default section only breaks, so
            // an unknown key returns "" rather than throwing.
            switch (OpType)
            {
                #region  创建相关
                // Each of these single-call cases hands the whole request row to a method of the
                // same name and returns that method's string unchanged.
                case "GetBlacklistByPid":
                    strRev = GetBlacklistByPid(Row); //根据PID查询是否有黑名单信息
                    break;
                case "InsuredTypeList":
                    strRev = InsuredTypeList(Row); //投保类型列表
                    break;
                case "SaveInsured": //保险保存
                    strRev = SaveInsured(Row);
                    break;
                case "SavePersonAuthority": //投保授权
                    strRev = SavePersonAuthority(Row);
                    break;
                case "BindPersonAuthority":  //绑定授权
                    strRev = BindPersonAuthority(Row);
                    break;
                case "GetLoadRoleData":
                    strRev = GetLoadRoleData(Row);
                    break;
                case "getContractNo":
                    strRev = getContractNo(Row);  //获取合同编码
                    break;
                // The empty second argument is passed on as-is. This key takes the serial number
                // for the reward and punishment record from getRewardPunishmentNum.
                case "getRewardPunishmentNum":
                    strRev = getRewardPunishmentNum(Row, "");  //当年获取奖惩流水号
                    break;
                case "GetPersonCheckPersonName":
                    strRev = GetPersonCheckPersonName(Row);  //OA流程获取员工考勤工资信息
                    break;
                #endregion

                #region 奖惩信息
                // GetJCList and GetCFList load the reward and the punishment grids. SaveJCImport
                // is routed to SavaPersonJC even though the key name differs.
                case "GetJCList":
                    strRev = GetJCList(Row); //绩惩信息加载

                    break;
                case "GetCFList":
                    strRev = GetCFList(Row); //惩罚管理加载

                    break;
                case "SaveJCImport":
                    strRev = SavaPersonJC(Row);

                    break;

                #endregion

                #region 奖惩统计
                // Builds a WHERE fragment for the reward and punishment statistics columns. It
                // always starts from CheckState '已审核' (approved), so unapproved records never
                // count. If today's year is Y and no dates are sent, the range is CheckDate from
                // "Y-1/01/01" to "Y+1/01/01", compared as text in SQL.
                case "getRewardPunishmentStatisticsColoum":
                    string getRewardPunishmentStatisticsColoumWhere = " and CheckState='已审核' ";//默认是加载已审核数据
                    DateTime Statistics = DateTime.Now;
                    int Statisticsyear = Statistics.Year - 1;
                    string StartDate = Statisticsyear + "/01/01";//默认起始值
                    Statistics = DateTime.Now;
                    Statisticsyear = Statistics.Year + 1;
                    string EndDate = Statisticsyear + "/01/01";//默认结束值
                    // A supplied StartDate or EndDate replaces the matching default bound. Each
                    // bound is replaced independently, so sending only StartDate still keeps the
                    // default upper limit.
                    if (Data.Columns.Contains("StartDate") && Row["StartDate"].ToString() != "")//申请日期起始值
                    {
                        getRewardPunishmentStatisticsColoumWhere += " AND CheckDate >= '" + AppGlobal.ChkStr(Row["StartDate"].ToString()) + "'";
                    }
                    else
                        getRewardPunishmentStatisticsColoumWhere += " AND  CheckDate >= '" + StartDate + "'";
                    if (Data.Columns.Contains("EndDate") && Row["EndDate"].ToString() != "")//申请日期结束值
                    {
                        getRewardPunishmentStatisticsColoumWhere += " AND  CheckDate <= '" + AppGlobal.ChkStr(Row["EndDate"].ToString()) + "'";
                    }
                    else
                        getRewardPunishmentStatisticsColoumWhere += " AND CheckDate <= '" + EndDate + "'";
                    // A DepCode of "01" or blank adds no department filter at all. Every other
                    // value narrows the rows in one of the two ways below.
                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "01" && Row["DepCode"].ToString().Trim() != "")//部门
                    {
                        string statisticsDepCode = "";
                        // The value has already passed the non-blank trimmed test, so index 0
                        // exists. A leading comma marks a list of department codes rather than a
                        // single sort-code prefix.
                        if (Row["DepCode"].ToString()[0].ToString() == ",")
                        {
                            // The leading comma is dropped, and charindex(DepCode, list) > 0 keeps
                            // rows whose DepCode appears anywhere in the list. For example
                            // ",A01,A02" becomes "A01,A02", and a row with DepCode A02 matches.
                            statisticsDepCode = Row["DepCode"].ToString().Trim().Substring(1);
                            getRewardPunishmentStatisticsColoumWhere += " and charindex(DepCode,'" + AppGlobal.ChkStr(statisticsDepCode) + "')>0 ";
                        }
                        else
                        {
                            statisticsDepCode = Row["DepCode"].ToString().Trim();
                            // Without a leading comma the value is treated as a SortDepCode
                            // prefix. For example "0102" matches every department sorted under
                            // 0102, including 0102 itself.
                            getRewardPunishmentStatisticsColoumWhere += " and (SORTDEPCODE LIKE '" + AppGlobal.ChkStr(statisticsDepCode) + "%') ";
                        }
                    }
                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString() != "")//申请人
                    {
                        getRewardPunishmentStatisticsColoumWhere += " AND  PersonId ='" + AppGlobal.ChkStr(Row["PersonId"].ToString()) + "'";
                    }
                    if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString() != "")//人员类型
                    {
                        getRewardPunishmentStatisticsColoumWhere += " AND RoleCode='" + AppGlobal.ChkStr(Row["RoleCode"].ToString()) + "'";
                    }
                    // The finished fragment starts with " and ", so
                    // getRewardPunishmentStatisticsColoum must append it after its own WHERE
                    // condition.
                    strRev = getRewardPunishmentStatisticsColoum(getRewardPunishmentStatisticsColoumWhere);  //奖惩统计
                    break;
                // Unlike the column case above, this one has no approval filter and no default
                // date filter in the SQL. The defaults of one year back and one year ahead are
                // only passed as separate arguments for RewardPunishmentStatistics to use.
                case "RewardPunishmentStatistics":
                    StringBuilder RewardPunishmentStatisticsWhere = new StringBuilder();
                    string DepCode = "";//部门
                    string RoleCode = "";//人员类型ID
                    // These defaults are DateTime.ToString() in the server's current culture. They
                    // are used only when the row has no StartDate or EndDate, and they never enter
                    // the WHERE text.
                    string         RpStartDate = DateTime.Now.AddYears(-1).ToString();//默认起始值
                    string         RpEndDate =  DateTime.Now.AddYears(1).ToString();//默认结束值
                    if (Data.Columns.Contains("StartDate") && Row["StartDate"].ToString() != "")//申请日期起始值
                    {
                        RpStartDate = Row["StartDate"].ToString().Trim();
                        // RegDate is converted to datetime in SQL before comparing, so the
                        // supplied date text must be something SQL Server can convert.
                        RewardPunishmentStatisticsWhere.Append(" AND  CONVERT(datetime,RegDate) >= '" + AppGlobal.ChkStr(Row["StartDate"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("EndDate") && Row["EndDate"].ToString() != "")//申请日期结束值
                    {
                        RpEndDate = Row["EndDate"].ToString().Trim();
                        RewardPunishmentStatisticsWhere.Append(" AND  CONVERT(datetime,RegDate) <= '" + AppGlobal.ChkStr(Row["EndDate"].ToString()) + "'");
                    }
                    // Both department forms end up as a SortDepCode prefix LIKE here. The leading
                    // comma is only stripped, and the plain DepCode is still passed to the
                    // statistics method as its own argument.
                    if (Data.Columns.Contains("DepCode") && Row["DepCode"].ToString().Trim() != "01" && Row["DepCode"].ToString().Trim() != "")//部门
                    {
                        if (Row["DepCode"].ToString()[0].ToString() == ",")//如果为默认部门，直接加，不为默认部门，去掉前面的逗号 
                        {
                            DepCode = Row["DepCode"].ToString().Trim().Substring(1);
                        }
                        else
                        {
                            DepCode = Row["DepCode"].ToString().Trim();
                        }
                        RewardPunishmentStatisticsWhere.Append(" AND   (SORTDEPCODE LIKE '" + AppGlobal.ChkStr(DepCode) + "%') ");
                    }
                    if (Data.Columns.Contains("PersonId") && Row["PersonId"].ToString() != "")//申请人
                    {
                        RewardPunishmentStatisticsWhere.Append(" AND PersonId='" + AppGlobal.ChkStr(Row["PersonId"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("RoleCode") && Row["RoleCode"].ToString() != "")//人员类型
                    {
                        RoleCode = Row["RoleCode"].ToString().Trim();
                        RewardPunishmentStatisticsWhere.Append(" AND RoleCode='" + AppGlobal.ChkStr(Row["RoleCode"].ToString()) + "'");
                    }
                    // Nothing is computed unless StatisticType is present and non-empty, and
                    // otherwise the case returns "". The trimmed type (1 to 4 per the comment)
                    // selects the statistic inside RewardPunishmentStatistics.
                    if (Data.Columns.Contains("StatisticType") && Row["StatisticType"].ToString() != "")//统计类型（1、奖惩年度统计 2、奖惩类别统计 3、奖惩原因统计 4、员工个人统计）
                    {
                        strRev = RewardPunishmentStatistics(Row["StatisticType"].ToString().Trim(), RewardPunishmentStatisticsWhere.ToString(), DepCode, RoleCode,RpStartDate,RpEndDate);  //奖惩统计
                    }
                    break;
                // The permission check here reads Common.Global_Var.LoginRoles, while most other
                // cases read Bp.LoginRoles. A "false" result stops at once, because a break inside
                // the if leaves the whole switch.
                case "DelJC":
                    if (BaseFun.CheckIsCanOperate(Common.Global_Var.LoginRoles.ToString(), "1005") == "false")
                    {
                        strRev = "false";
                        break;
                    }
                    // The Id goes to the stored procedure as a VarChar(36) parameter, which is
                    // long enough for a GUID string. A longer value is truncated to 36 characters
                    // by the parameter size.
                    SqlParameter[] paraDelJC = {
                              new SqlParameter("@Id", SqlDbType.VarChar, 36)
                           };
                    paraDelJC[0].Value = AppGlobal.ChkStr(Row["Id"].ToString());
                    // What the procedure deletes or moves is decided inside it. This case reports
                    // "true" whenever RunProcedure returns without throwing.
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_RewardPunishment_DelIns", paraDelJC);
                    strRev = "true";
                    break;
                // Same flow as DelJC: the same permission code, with the punishment-management
                // procedure instead of the reward and punishment one.
                case "DelCF":
                    if (BaseFun.CheckIsCanOperate(Common.Global_Var.LoginRoles.ToString(), "1005") == "false")
                    {
                        strRev = "false";
                        break;
                    }
                    SqlParameter[] paraDelCF = {
                              new SqlParameter("@Id", SqlDbType.VarChar, 36)
                           };
                    paraDelCF[0].Value = AppGlobal.ChkStr(Row["Id"].ToString());
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_PunishmentManage_DelIns", paraDelCF);
                    strRev = "true";
                    break;

                #endregion

                #region 人员变动
                case "GetPersonChange"://变动信息加载
                    strRev = GetChangeList(Row);
                    break;
                #endregion

                #region 合同信息
                #region 合同台账
                case "GetPersonContractLedger":
                    strRev = GetPersonContractLedger(Row);
                    break;
                case "GetPersonnelContractledgerManagement":
                    strRev = GetPersonnelContractledgerManagement(Row);
                    break;
                #endregion
                #region 合同提醒
                //到期提醒
                case "GetContractReminderExpiration":
                    strRev = GetContractReminderExpiration(Row);
                    break;

                #endregion
                case "GetPersonContract":
                    strRev = GetContractList(Row);
                    break;
                case "GetPersonContract1":
                    strRev = GetContractList1(Row);
                    break;
                //终止合同保存
                case "StopContract":
                    // Ends a contract only when function 1001 is allowed. If it is not allowed,
                    // strRev stays "" rather than "false", so callers should treat anything but
                    // "true" as refusal.
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1001") == "true")
                    {
                        Model.Id = Row["Id"].ToString();
                        DateTime EndTime;
                        // An EndDate that fails DateTime.TryParse, including an empty one, falls
                        // back to the current time instead of rejecting the request.
                        if (DateTime.TryParse(Row["EndDate"].ToString(), out EndTime))
                        {
                            Model.EndDate = EndTime;
                        }
                        else
                        {
                            Model.EndDate = DateTime.Now;
                        }
                        // Model is a shared member. Only Id and EndDate are set before
                        // B_Contract.StopContract, so other properties keep whatever Model held
                        // from earlier use.
                        B_Contract.StopContract(Model);
                        strRev = "true";
                    }
                    break;
                case "StopHTDictionary":
                    // Only one specific corp id gets the contract category dictionary ('合同类别'),
                    // sorted by numeric Sort. Every other login gets "".
                    if (Bp.LoginCorpID == "1427")
                    {
                        DataTable dt = B_Dictionary.GetList(" DType='合同类别'  AND ISNULL(IsDelete,0)=0  ORDER BY CONVERT(INT,Sort) ").Tables[0];
                        strRev = JSONHelper.FromDataTable(dt);
                    }
                    else
                    {
                        strRev = "";
                    }
                    break;
                // Voiding a contract is a flagged update, not a delete. It records the reason, the
                // time, Bp.LoginUserCode as operator, and IsCancellation = 1. It returns "false"
                // when the Id finds no contract and "" when permission is denied.
                case "StopCancellation":  //合同作废
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1001") == "true")
                    {
                        Model = B_Contract.GetModel(Row["Id"].ToString());
                        if (Model != null)
                        {
                            Model.CancellationReason = Row["CancellationReason"].ToString();
                            Model.OperatingTime = DateTime.Now;
                            Model.Operator = Bp.LoginUserCode;
                            Model.IsCancellation = 1;
                            B_Contract.Update(Model);
                            strRev = "true";
                        }
                        else
                        {
                            strRev = "false";
                        }
                    }
                    break;
                #region 合同EASYUI
                // There is no permission check: any caller can set IsRemind to 1 on an existing
                // contract. It returns "false" when the contract Id is unknown.
                case "GetContractUpdateIsRemind":  //修改是否提醒
                    Model = B_Contract.GetModel(Row["Id"].ToString());
                    if (Model != null)
                    {
                        Model.IsRemind = 1;
                        B_Contract.Update(Model);
                        strRev = "true";
                    }
                    else
                    {
                        strRev = "false";
                    }
                    break;
                #endregion
                #endregion

                #region 字典库
                #region 字典库EASYUI
                //字典库相关
                case "BindDictionary":
                    // Only active entries (IsDelete null or 0) of the requested type are returned.
                    // Sort is cast to INT, so ordering is numeric: 10 comes after 9, not after 1
                    // as text ordering would give.
                    Table = B_Dictionary.GetList(" DType='" + AppGlobal.ChkStr(Row["DcTypeName"].ToString()) + "'  AND ISNULL(IsDelete,0)=0  ORDER BY CONVERT(INT,Sort) ").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                // Deletes by Id and returns "" with no confirmation value.
                case "DelDictionary":
                    //删除字典库
                    B_Dictionary.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "GetDictionaryList":
                    strRev = GetDictionaryList(Row);
                    break;
                // AppGlobal.FillModel copies the row's fields onto the shared M_Dictionary. The
                // lookup then finds any active entry of the same type that already uses the same
                // name, and that result drives both the insert and the update rules below.
                case "SaveDictionary":
                    //修改保存字典库
                    AppGlobal.FillModel(Row, M_Dictionary);
                    Table = B_Dictionary.GetList("Name='" + M_Dictionary.Name + "' and DType='" + M_Dictionary.DType + "' AND ISNULL(IsDelete,0)=0 ").Tables[0];
                    // An insert is refused when another active entry of the same type has this
                    // name. Otherwise the entry gets a fresh GUID Id, and success returns "".
                    if (Row["OpType"].ToString() == "insert")
                    {
                        if (Table.Rows.Count > 0)
                        {
                            strRev = "同类型的字典名称不能重复！";
                        }
                        else
                        {
                            M_Dictionary.Id = Guid.NewGuid().ToString();
                            B_Dictionary.Add(M_Dictionary);
                        }
                    }
                    else
                    {
                        // An edit succeeds when no entry holds the name, or when the only match is
                        // this same Id. Renaming entry X to a name already held by entry Y finds
                        // only Y, Select("Id='X'") is empty, and the duplicate message is
                        // returned.
                        if (Table.Rows.Count > 0)
                        {
                            if (Table.Select("Id='" + M_Dictionary.Id + "'").Length > 0)
                            {
                                B_Dictionary.Update(M_Dictionary);
                            }
                            else
                                strRev = "同类型的字典名称不能重复！";
                        }
                        else
                        {
                            B_Dictionary.Update(M_Dictionary);
                        }
                    }
                    break;
                // Returns the entry with the given Id as JSON. The table is empty when the Id does
                // not exist.
                case "SelDictionary":
                    //选择字典库
                    Table = B_Dictionary.GetList("Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                #endregion
                #endregion

                #region 人员组成基础信息
                //角色相关
                case "GetRoleSetEasyUiTree":
                    // Returns the role tree JSON with no filtering from the request row.
                    strRev = GetRoleSetEasyUiTree();
                    break;
                #region 人员等级EASYUI
                case "SelectPersonLevel":
                    // Active person levels ordered numerically by Sort, using the same INT cast
                    // rule as the dictionary list.
                    Table = B_PersonLevel.GetList("  ISNULL(IsDelete,0)=0 ORDER BY convert(int, Sort) ASC").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "DelPersonLevel":
                    // This is a plain delete of the level and always reports "true".
                    B_PersonLevel.Delete(Row["Id"].ToString());
                    strRev = "true";
                    break;
                case "GetPersonLevelList":
                    strRev = GetPersonLevelList(Row);
                    break;
                case "GetPersonLevelListByRole":
                    strRev = GetPersonLevelListByRole(Row);
                    break;
                case "SavePersonLevel":
                    // FillModel copies the row into the shared M_PersonLevel. An "insert" gets a
                    // new GUID Id, and anything else updates the existing row keyed by the Id in
                    // the request. Success returns "".
                    AppGlobal.FillModel(Row, M_PersonLevel);
                    if (Row["OpType"].ToString() == "insert")
                    {
                        M_PersonLevel.Id = Guid.NewGuid().ToString();
                        B_PersonLevel.Add(M_PersonLevel);
                    }
                    else
                    {
                        B_PersonLevel.Update(M_PersonLevel);
                    }
                    break;
                case "SelPersonLevel":
                    // This case and the EditSalaryItem, EditSalaryTemplate and
                    // EditPersonLevelSalaryItem cases use one single-record lookup pattern: filter
                    // by Id, then serialise the whole result table.
                    Table = B_PersonLevel.GetList("Id='" + Row["Id"].ToString() + "'").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "SelectPersonLevelSalaryItem":
                    strRev = GetPersonLevelSalaryTemplateItemList(Row);
                    break;
                case "SelectPersonLevelSalaryItemData":
                    strRev = GetPersonLevelSalaryTemplateItemListData(Row);
                    break;
                case "SelectPersonLevelCode":
                    strRev = SelectPersonLevelCode(Row);
                    break;
                #endregion

                #region 工资组成基础信息
                case "SavePersonLevelSalaryItem":
                    // BaseModel<T>.ToModel builds a fresh model from the row instead of filling an
                    // existing member. Only the Id assignment and the insert or update choice
                    // follow.
                    M_PersonLevelSalaryItem = BaseModel<Tb_Pm_PersonLevelSalaryItem>.ToModel(Row);
                    if (Row["OpType"].ToString() == "insert")
                    {
                        M_PersonLevelSalaryItem.Id = Guid.NewGuid().ToString();
                        B_PersonLevelSalaryItem.Add(M_PersonLevelSalaryItem);
                    }
                    else
                    {
                        B_PersonLevelSalaryItem.Update(M_PersonLevelSalaryItem);
                    }
                    break;
                case "EditPersonLevelSalaryItem":
                    Table = B_PersonLevelSalaryItem.GetList("Id='" + Row["Id"].ToString() + "'").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "DelPersonLevelSalaryItem":
                    B_PersonLevelSalaryItem.Delete(Row["Id"].ToString());
                    strRev = "true";
                    break;
                #region 工资项目EASYUI
                case "SelectSalaryItem":
                    strRev = GetSalaryItemList(Row);
                    break;
                case "SelectSalaryFixItem":
                    strRev = GetSalaryFixItemList(Row);
                    break;
                case "SaveSalaryItem":
                    // The name is trimmed before saving, so " Base " is stored as "Base". Later
                    // cases such as SaveUsualMoneyMore and SaveUpdateSalary find salary items by
                    // exact Name text.
                    M_SalaryItem = BaseModel<Tb_Pm_SalaryItem>.ToModel(Row);
                    if (!string.IsNullOrEmpty(M_SalaryItem.Name))
                    {
                        M_SalaryItem.Name = M_SalaryItem.Name.Trim();
                    }
                    if (Row["OpType"].ToString() == "insert")
                    {
                        M_SalaryItem.Id = Guid.NewGuid().ToString();
                        B_SalaryItem.Add(M_SalaryItem);
                    }
                    else
                    {
                        B_SalaryItem.Update(M_SalaryItem);
                    }
                    break;
                case "EditSalaryItem":
                    Table = B_SalaryItem.GetList("Id='" + Row["Id"].ToString() + "'").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "DelSalaryItem":
                    // Deletes by Id and returns "".
                    B_SalaryItem.Delete(Row["Id"].ToString());
                    break;
                case "PrintSalaryItem":
                    //打印项目
                    strRev = GetPrintSalaryItemList(Row);
                    break;
                #endregion
                #region 工资模版EASYUI
                case "SaveSalaryTemplate":
                    M_SalaryTemplate = BaseModel<Tb_Pm_SalaryTemplate>.ToModel(Row);
                    if (Row["OpType"].ToString() == "insert")
                    {
                        M_SalaryTemplate.Id = Guid.NewGuid().ToString();
                        B_SalaryTemplate.Add(M_SalaryTemplate);
                    }
                    else
                    {
                        B_SalaryTemplate.Update(M_SalaryTemplate);
                    }
                    break;
                case "SelectSalaryTemplate":
                    // Active templates ordered by Sort as stored, without the INT cast used for
                    // dictionaries.
                    Table = B_SalaryTemplate.GetList("ISNULL(IsDelete,0)=0 ORDER BY Sort ASC").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "EditSalaryTemplate":
                    Table = B_SalaryTemplate.GetList("Id='" + Row["Id"].ToString() + "'").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "DelSalaryTemplate":
                    // After the delete it returns the remaining active templates without the Sort
                    // order, so the client can rebind its list in one round trip.
                    B_SalaryTemplate.Delete(Row["Id"].ToString());
                    Table = B_SalaryTemplate.GetList("ISNULL(IsDelete,0)=0").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;

                //做保存工资模版项目里面的公式判断
                case "SaveSalaryTemplateItem":
                    // strRev is preset to "true" so that a non-formula item skips the check below
                    // and still reports success if nothing else changes it.
                    strRev = "true";
                    M_SalaryTemplateItem = BaseModel<Tb_Pm_SalaryTemplateItem>.ToModel(Row);
                    // Only items whose rule is '公式计算' (formula calculation) are validated.
                    // SalaryRuleCheck runs with the template Pid and the formula text, and its
                    // result must be a number.
                    if (Row["CalRule"].ToString() == "公式计算")
                    {
                        //判断颢字符串中的基本符合算符是不否有错 
                        strRev = SalaryRuleCheck(Row["Pid"].ToString(), Row["Formula"].ToString());
                        try
                        {
                            // Any result that Convert.ToDecimal cannot parse, such as error text,
                            // throws. The catch returns that exception message at once, so nothing
                            // is saved. A numeric result such as "0" is replaced with "true" and
                            // saving continues.
                            Convert.ToDecimal(strRev);
                            strRev = "true";
                        }
                        catch (Exception ex)
                        {
                            return ex.Message.ToString();
                        }
                    }


                    if (Row["OpType"].ToString() == "insert")
                    {
                        //判断是否已有该工资类型的工资项目
                        List<Tb_Pm_SalaryTemplateItem> lstCount = B_SalaryTemplateItem.GetModelList(" ItemCode='" + M_SalaryTemplateItem.ItemCode + "' AND Pid='" + M_SalaryTemplateItem.Pid + "'  AND ISNULL(IsDelete,0) = 0");
                        if (lstCount != null && lstCount.Count > 0)
                        {
                            return "已设置该工资项目不能重复设置！";
                        }
                        M_SalaryTemplateItem.Id = Guid.NewGuid().ToString();
                        B_SalaryTemplateItem.Add(M_SalaryTemplateItem);
                    }
                    else
                    {
                        //判断是否已有该工资类型的工资项目
                        List<Tb_Pm_SalaryTemplateItem> lstCount = B_SalaryTemplateItem.GetModelList(" ItemCode='" + M_SalaryTemplateItem.ItemCode + "' AND id='" + M_SalaryTemplateItem.Id + "' AND Pid='" + M_SalaryTemplateItem.Pid + "'");
                        if (lstCount == null || lstCount.Count <= 0)
                        {
                            return "已设置该工资项目不能重复设置！";
                        }
                        M_SalaryTemplateItem.Formula = Row["Formula"].ToString();
                        B_SalaryTemplateItem.Update(M_SalaryTemplateItem);
                    }
                    break;
                case "SelectSalaryTemplateItem":
                    strRev = GetSalaryTemplateItemList(Row);
                    break;
                case "SelectSalaryTemplateItemWhereCalRule":
                    // If the person's template has a '绩效考评' (performance evaluation) item, the
                    // case returns the active salary item definition whose ID equals the first
                    // such ItemCode.
                    DataTable SelectSalaryTemplateItemWhereCalRuleTable= B_PersonSalaryTemplateItem.GetList("  CalRule='绩效考评' and PersonId='" + Row["Pid"].ToString() + "' ").Tables[0];
                    if(SelectSalaryTemplateItemWhereCalRuleTable.Rows.Count>0)
                    {
                        SelectSalaryTemplateItemWhereCalRuleTable = B_SalaryItem.GetList(" ISNULL(IsDelete,0)=0 and ID='" + SelectSalaryTemplateItemWhereCalRuleTable.Rows[0]["ItemCode"]?.ToString() + "'").Tables[0];
                    }else
                    {
                        // With no performance item, all active salary items are returned only when
                        // pageCofig is "1" and the first config row has SetAccount "-1". In every
                        // other case the empty person-item table is serialised.
                        if (Data.Columns.Contains("pageCofig")&&Row["pageCofig"].ToString()== "1")
                        {
                            DataTable config = new Bll_Tb_Pm_Config().GetList("").Tables[0];
                            if(config.Rows.Count>0)
                            {
                                if (config.Columns.Contains("SetAccount") && config.Rows[0]["SetAccount"].ToString() == "-1")
                                {
                                    SelectSalaryTemplateItemWhereCalRuleTable = B_SalaryItem.GetList(" ISNULL(IsDelete,0)=0 ").Tables[0];

                                }
                            }
                        }
                    }
                    strRev = JSONHelper.DataTableToEasyUiJson(SelectSalaryTemplateItemWhereCalRuleTable);
                    break;
                case "EditSalaryTemplateItem":
                    // Returns the template item with this Id as JSON.
                    Table = B_SalaryTemplateItem.GetList("Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "DelSalaryTemplateItem":
                    // Deletes by Id and returns "".
                    B_SalaryTemplateItem.Delete(Row["Id"].ToString());
                    break;
                #endregion


                #endregion
                #endregion


                #region 部门级别管理设置EASYUI
                //$部门级别管理$2013
                case "SelPersonRole":
                    // Active role records under one SortCode. The SortCode is spliced into the
                    // filter text as it arrives.
                    Table = B_PersonRole.GetList("   SortCode='" + Row["SortCode"].ToString() + "' and ISNULL(IsDelete,0)=0 ").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "SavePersonRole":
                    // Overwrites the shared M_PersonRole fields from the row and then updates it.
                    // If an IsRoot column exists, whatever its value, SortCode is replaced by the
                    // code from GetPersonRoleCode() instead of the posted one.
                    M_PersonRole.Code = Row["Code"].ToString();
                    M_PersonRole.SortCode = Row["SortCode"].ToString();
                    if (Data.Columns.Contains("IsRoot"))
                    {
                        M_PersonRole.SortCode = GetPersonRoleCode();
                    }
                    M_PersonRole.TypeName = Row["TypeName"].ToString();
                    M_PersonRole.Memo = Row["Memo"].ToString();
                    M_PersonRole.Sort = AppGlobal.StrToInt(Row["Sort"].ToString());
                    M_PersonRole.TypeCode = Row["TypeCode"].ToString();
                    M_PersonRole.Qualifications = Row["Qualifications"].ToString();
                    M_PersonRole.Duty = Row["Duty"].ToString();
                    B_PersonRole.Update(M_PersonRole);
                    // Both save and add reply with the freshly rebuilt role tree, so the client
                    // can redraw without a second request.
                    strRev = GetEasyUiTree().ToString();
                    break;
                case "AddPersonRole":
                    // A new role always gets a GUID Code. Its SortCode comes from
                    // GetPersonRoleCode() for a root, or from GetPersonRoleCode(parent SortCode)
                    // for a child, so the position in the tree is derived server-side.
                    M_PersonRole.Code = Guid.NewGuid().ToString();
                    if (Data.Columns.Contains("IsRoot"))
                    {
                        M_PersonRole.SortCode = GetPersonRoleCode();
                    }
                    else
                    {
                        M_PersonRole.SortCode = GetPersonRoleCode(Row["SortCode"].ToString());
                    }
                    M_PersonRole.TypeName = Row["TypeName"].ToString();
                    M_PersonRole.TypeCode = Row["TypeCode"].ToString();
                    M_PersonRole.Memo = Row["Memo"].ToString();
                    M_PersonRole.Qualifications = Row["Qualifications"].ToString();
                    M_PersonRole.Duty = Row["Duty"].ToString();
                    M_PersonRole.Sort = AppGlobal.StrToInt(Row["Sort"].ToString());
                    B_PersonRole.Add(M_PersonRole);
                    strRev = GetEasyUiTree().ToString();
                    break;
                case "DelPersonRole":
                    // DelPersonRoleCode removes by SortCode, and the case always returns "true".
                    DelPersonRoleCode(Row["SortCode"].ToString());
                    strRev = "true";
                    break;
                case "GetEasyUiTree":
                    // A non-blank DepCode selects the GetEasyUiTree overload that takes that code.
                    // Otherwise the unfiltered tree is returned.
                    if (Data.Columns.Contains("DepCode") && Data.Rows[0]["DepCode"].ToString().Trim() != "")
                    {
                        strRev = GetEasyUiTree(Row["DepCode"].ToString()).ToString();
                    }
                    else
                        strRev = GetEasyUiTree().ToString();
                    break;
                case "GetPersonRoleMsg":
                    strRev = "false";
                    // Counts people whose RoleCode joins to a role with this SortCode. The client
                    // gets "true" when at least one person still uses the role and "false"
                    // otherwise.
                    string checksql = "SELECT count(*) FROM Tb_Pm_PersonList inner join Tb_Pm_PersonRole on Tb_Pm_PersonList.RoleCode = Tb_Pm_PersonRole.Code where Tb_Pm_PersonRole.SortCode=@SortCode";
                    DataTable checkDs = QueryWithParameters(PubConstant.PrivateConnectionString, checksql, new { SortCode = Row["SortCode"].ToString() }).Tables[0];
                    if (checkDs.Rows.Count > 0 && Convert.ToInt32(checkDs.Rows[0][0]) > 0)
                    {
                        strRev = "true";
                    }
                    // This is one of the few cases that returns directly instead of breaking to
                    // the common return. The result is the same.
                    return strRev;
                #endregion

                #region 岗位字典基础信息
                //$岗位管理$2013-12-3
                case "DelAllocation":
                    //删除
                    B_Allocation.Delete(Row["Id"].ToString());
                    strRev = "true";
                    break;
                case "GetAllocationList":
                    strRev = GetAllocationList(Row);
                    break;
                case "SaveAllocation":
                    // On insert, the row's DepCode holds a SortDepCode. It is translated to the
                    // real DepCode through the department table, and a SortDepCode with no
                    // department row makes Rows[0] throw. On update, DepCode is stored as posted.
                    M_Allocation = BaseModel<Tb_Pm_Allocation>.ToModel(Row);

                    if (Row["OpType"].ToString() == "insert")
                    {
                        DataTable tableDep = B_Department.GetList("SortDepCode = '" + Row["DepCode"] + "'").Tables[0];
                        M_Allocation.DepCode = tableDep.Rows[0]["DepCode"].ToString();
                    }
                    else
                        M_Allocation.DepCode = Row["DepCode"].ToString();

                    // The role code is resolved from SelSortCode through the active role table.
                    // The request must name an existing active role, or Rows[0] throws and nothing
                    // is saved.
                    Table = B_PersonRole.GetList("ISNULL(IsDelete,0)=0 AND SortCode='" + Row["SelSortCode"].ToString() + "'").Tables[0];
                    M_Allocation.RoleCode = Table.Rows[0]["Code"].ToString();


                    // The insert or update choice is checked a second time here, after both
                    // lookups have filled DepCode and RoleCode, so either write gets the resolved
                    // values.
                    if (Row["OpType"].ToString() == "insert")
                    {
                        M_Allocation.Id = Guid.NewGuid().ToString();
                        B_Allocation.Add(M_Allocation);
                    }
                    else
                    {
                        B_Allocation.Update(M_Allocation);
                    }
                    break;
                case "EditAllocation":
                    // Returns the active post with this Id.
                    Table = B_Allocation.GetList(" ISNULL(IsDelete,0)=0 and Id='" + Row["Id"].ToString() + "'").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;

                case "QueryAllocation":
                    // DepCode may arrive as a SortDepCode. When an active department with that
                    // sortdepcode exists, its DepCode is used; otherwise the posted value is used
                    // as-is.
                    string depCode = Row["DepCode"].ToString();
                    DataTable tableDepTable = B_Department.GetList(" sortdepcode='" + depCode + "' and isnull(isdelete,0)=0 ").Tables[0];
                    if (tableDepTable.Rows.Count > 0)
                    {
                        depCode = tableDepTable.Rows[0]["DepCode"].ToString();
                    }
                    

                    // Checks for an existing active post with the same role and department, and
                    // returns "true" when one exists. When the OpType column is missing or its
                    // value is "edit", no check runs and "" is returned.
                    if (Row.Table.Columns.Contains("OpType") && Row["OpType"].ToString().Trim() != "edit")//修改岗位不验证重复
                    {
                        Table = B_Allocation.GetList(" ISNULL(IsDelete,0)=0 and RoleCode='" + Row["RoleCode"].ToString() + "' and DepCode='" + depCode + "'").Tables[0];
                        if (Table.Rows.Count > 0)
                        {
                            strRev = "true";
                        }
                        else
                        {
                            strRev = "false";
                        }
                    }
                    break;
                #endregion

                #region 人员管理及培训计划
                case "SelectPersonList":  //人员基础资料
                    strRev = GetPersonList(Row);
                    break;
                 case "SelectDispatchPersonList":  //派遣职工基础资料
                    strRev = SelectDispatchPersonList(Row);
                    break;
                case "SelectQuitPersonList":  //解除人员台账资料
                    strRev = SelectQuitPersonList(Row);
                    break;
                case "SelectBlacklistPersonList":  //黑名单资料
                    strRev = SelectBlacklistPersonList(Row);
                    break;
                case "SelectPersonPaperCode":  //验证身份证号码是否重复
                    strRev = PersonPaperCodeCheck(Row);
                    break;
                case "SelectQuitBlacklist":  //验证离职员工是否是黑名单人员
                    // pageCount and rowCount only satisfy the out parameters. The lookup asks for
                    // page 1 of 10 rows ordered by id, filtered to '已离职' (departed) people with
                    // this PaperCode.
                    int pageCount = 1;
                    int rowCount = 10;
                    Table = GetEditPersonList(out pageCount, out rowCount, " and PaperCode='" + AppGlobal.ChkStr(Row["PaperCode"].ToString()) + "' and PersonState='已离职'",1, 10, "id", 1).Tables[0];
                    // When a departed person is found, the first match gets extension fields
                    // appended as new columns. The client then receives person and extension data
                    // as one JSON object.
                    if (Table.Rows.Count > 0)
                    {
                        DataTable HrTable = B_PersonListExtend.GetList(" PId = '" + Table.Rows[0]["Id"]?.ToString() + "'").Tables[0];
                        if (HrTable.Rows.Count > 0 && HrTable != null)
                        {
                            M_PersonListExtend.BlackAddBecouse = HrTable.Rows[0]["BlackAddBecouse"].ToString();
                            M_PersonListExtend.PId = HrTable.Rows[0]["PId"].ToString();
                            M_PersonListExtend.PpId = HrTable.Rows[0]["PpId"].ToString();
                            M_PersonListExtend.ContractSigningUnit = HrTable.Rows[0]["ContractSigningUnit"].ToString();
                            M_PersonListExtend.SocialSecurityUnit = HrTable.Rows[0]["SocialSecurityUnit"].ToString();
                            M_PersonListExtend.SocialSecurityAccount = HrTable.Rows[0]["SocialSecurityAccount"].ToString();
                            M_PersonListExtend.ProvidentFundAccount = HrTable.Rows[0]["ProvidentFundAccount"].ToString();
                            M_PersonListExtend.DepositBase = HrTable.Rows[0]["DepositBase"].ToString();
                            M_PersonListExtend.Medicaid = HrTable.Rows[0]["Medicaid"].ToString();
                            M_PersonListExtend.MaternityInsurance = HrTable.Rows[0]["MaternityInsurance"].ToString();
                            M_PersonListExtend.InjuryInsurance = HrTable.Rows[0]["InjuryInsurance"].ToString();
                            M_PersonListExtend.UnemploymentInsurance = HrTable.Rows[0]["UnemploymentInsurance"].ToString();
                            M_PersonListExtend.SocialMedicalInsurance = HrTable.Rows[0]["SocialMedicalInsurance"].ToString();
                            M_PersonListExtend.gsbxCompany = HrTable.Rows[0]["gsbxCompany"].ToString();
                            M_PersonListExtend.zdjbbzCompany = HrTable.Rows[0]["zdjbbzCompany"].ToString();
                            M_PersonListExtend.sybxCompany = HrTable.Rows[0]["sybxCompany"].ToString();
                            M_PersonListExtend.gjjjs = HrTable.Rows[0]["gjjjs"].ToString();
                            M_PersonListExtend.SocialSecurityBuyPlace = HrTable.Rows[0]["SocialSecurityBuyPlace"].ToString();
                            M_PersonListExtend.AccumulationFundBuyPlace = HrTable.Rows[0]["AccumulationFundBuyPlace"].ToString();
                            M_PersonListExtend.BlacklistPerson = HrTable.Rows[0]["BlacklistPerson"].ToString();
                            M_PersonListExtend.UnitSocialSecurityNumber = HrTable.Rows[0]["UnitSocialSecurityNumber"].ToString();
                            M_PersonListExtend.UnitRegistrationNumber = HrTable.Rows[0]["UnitRegistrationNumber"].ToString();
                        }
                        // Columns are added after the query, so only row 0 gets values. If more
                        // than one departed record shares the PaperCode, the other rows carry
                        // DBNull in these columns.
                        Table.Columns.Add("PId", typeof(string));
                        Table.Columns.Add("PpId", typeof(string));
                        Table.Columns.Add("ContractSigningUnit", typeof(string));
                        Table.Columns.Add("SocialSecurityUnit", typeof(string));
                        Table.Columns.Add("SocialSecurityAccount", typeof(string));
                        Table.Columns.Add("ProvidentFundAccount", typeof(string));
                        Table.Columns.Add("DepositBase", typeof(string));
                        Table.Columns.Add("Medicaid", typeof(string));
                        Table.Columns.Add("MaternityInsurance", typeof(string));
                        Table.Columns.Add("InjuryInsurance", typeof(string));
                        Table.Columns.Add("UnemploymentInsurance", typeof(string));
                        Table.Columns.Add("SocialMedicalInsurance", typeof(string));
                        Table.Columns.Add("gsbxCompany", typeof(string));
                        Table.Columns.Add("zdjbbzCompany", typeof(string));
                        Table.Columns.Add("sybxCompany", typeof(string));
                        Table.Columns.Add("gjjjs", typeof(string));
                        Table.Columns.Add("SocialSecurityBuyPlace", typeof(string));
                        Table.Columns.Add("AccumulationFundBuyPlace", typeof(string));
                        Table.Columns.Add("BlacklistPerson", typeof(string));
                        Table.Columns.Add("UnitSocialSecurityNumber", typeof(string));
                        Table.Columns.Add("UnitRegistrationNumber", typeof(string));
                        Table.Columns.Add("BlackAddBecouse", typeof(string));
                        Table.Rows[0]["BlackAddBecouse"] = M_PersonListExtend.BlackAddBecouse;
                        Table.Rows[0]["PId"] = M_PersonListExtend.PId;
                        Table.Rows[0]["PpId"] = M_PersonListExtend.PpId;
                        Table.Rows[0]["ContractSigningUnit"] = M_PersonListExtend.ContractSigningUnit;
                        Table.Rows[0]["SocialSecurityUnit"] = M_PersonListExtend.SocialSecurityUnit;
                        Table.Rows[0]["SocialSecurityAccount"] =  M_PersonListExtend.SocialSecurityAccount;
                        Table.Rows[0]["ProvidentFundAccount"] = M_PersonListExtend.ProvidentFundAccount;
                        Table.Rows[0]["DepositBase"] = M_PersonListExtend.DepositBase;
                        Table.Rows[0]["Medicaid"] = M_PersonListExtend.Medicaid;
                        Table.Rows[0]["MaternityInsurance"] = M_PersonListExtend.MaternityInsurance;
                        Table.Rows[0]["InjuryInsurance"] = M_PersonListExtend.InjuryInsurance;
                        Table.Rows[0]["UnemploymentInsurance"] = M_PersonListExtend.UnemploymentInsurance;
                        Table.Rows[0]["SocialMedicalInsurance"] = M_PersonListExtend.SocialMedicalInsurance;
                        Table.Rows[0]["gsbxCompany"] = M_PersonListExtend.gsbxCompany;
                        Table.Rows[0]["zdjbbzCompany"] = M_PersonListExtend.zdjbbzCompany;
                        Table.Rows[0]["sybxCompany"] = M_PersonListExtend.sybxCompany;
                        Table.Rows[0]["gjjjs"] = M_PersonListExtend.gjjjs;
                        Table.Rows[0]["SocialSecurityBuyPlace"] = M_PersonListExtend.SocialSecurityBuyPlace;
                        Table.Rows[0]["AccumulationFundBuyPlace"] = M_PersonListExtend.AccumulationFundBuyPlace;
                        Table.Rows[0]["BlacklistPerson"] = M_PersonListExtend.BlacklistPerson;
                        Table.Rows[0]["UnitSocialSecurityNumber"] = M_PersonListExtend.UnitSocialSecurityNumber;
                        Table.Rows[0]["UnitRegistrationNumber"] = M_PersonListExtend.UnitRegistrationNumber;
                    }
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "SelectPersonWorkSign":  //验证工号是否重复
                    strRev = SelectPersonWorkSign(Row);
                    break;
                case "SelectPersonList1":  //人员基础资料（员工关怀部分调取）
                    strRev = GetPersonList(Row);
                    break;
                case "SavePersonList":  //保存人员基础资料
                    // The stored record is loaded first. A person marked '已锁定' (locked) returns
                    // "false" before the permission check and before any write.
                    M_PersonList = B_PersonList.GetModel(Row["Id"].ToString());
                    if (M_PersonList != null && M_PersonList.IsLock.ToString() == LockState.已锁定.ToString())
                    {
                        strRev = "false";
                        return strRev;
                    }
                    try
                    {
                        if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1001") == "true")
                        {
                            // Both models are built from the same trimmed row. The person and
                            // extension tables share field names through the form, and PId is
                            // linked to the person Id further down.
                            M_PersonList = BaseModel<Tb_Pm_PersonList>.ToModelTrim(Row);
                            M_PersonListExtend = BaseModel<Tb_Pm_PersonListExtend>.ToModelTrim(Row);
                            if (Row["OpType"].ToString() == "insert")
                            {
                                // One specific corp id inserts through Add_1824 with its own model
                                // type. Everyone else gets IsLock set to unlocked and PersonState
                                // set to '已建档' (filed) before Add.
                                if (Bp.LoginCorpID == "1824")
                                {
                                    B_PersonList.Add_1824(BaseModel<Tb_Pm_PersonList_1824>.ToModelTrim(Row));
                                }
                                else
                                {
                                    M_PersonList.IsLock = LockState.未锁定.ToString();
                                    M_PersonList.PersonState = "已建档";
                                    B_PersonList.Add(M_PersonList);
                                }

                                // Every new person gets a new extension row: PpId is a fresh GUID
                                // and PId links it to the person Id taken from the posted row.
                                M_PersonListExtend.PpId = Guid.NewGuid().ToString();
                                M_PersonListExtend.PId = M_PersonList.Id;
                                // Flagging '是' (yes) on BlacklistPerson stamps the extension with
                                // the time and the user code. It also writes a separate blacklist
                                // record with IsRemove = 1, the cause text and the user name.
                                if (M_PersonListExtend.BlacklistPerson == "是")
                                {
                                    M_PersonListExtend.BlackAddTime = DateTime.Now;
                                    M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                                    M_Blacklist = new Tb_Pm_Blacklist();
                                    M_Blacklist.BlacklistId = Guid.NewGuid().ToString();
                                    M_Blacklist.BlacklistTime = DateTime.Now;
                                    M_Blacklist.Cause = M_PersonListExtend.BlackAddBecouse;
                                    M_Blacklist.IsRemove = 1;
                                    M_Blacklist.AddName = Bp.LoginUserName;
                                    M_Blacklist.PersonId = M_PersonList.Id;
                                    B_Blacklist.Add(M_Blacklist);
                                }
                                B_PersonListExtend.Add(M_PersonListExtend);
                            }
                            else
                            {
                                // Updates follow the same corp split as inserts: Update_1824 with
                                // its own model, or the normal Update.
                                if (Bp.LoginCorpID == "1824")
                                    B_PersonList.Update_1824(BaseModel<Tb_Pm_PersonList_1824>.ToModelTrim(Row));
                                else
                                {
                                    B_PersonList.Update(M_PersonList);
                                }
                                DataSet Ds = B_PersonListExtend.GetList(" PId = '" + M_PersonList.Id + "'");
                                // If the person has no extension row yet, one is created now, with
                                // the same blacklist handling as on insert.
                                if (Ds.Tables[0] == null || !(Ds.Tables[0].Rows.Count > 0))
                                {
                                    if (M_PersonListExtend.BlacklistPerson == "是")
                                    {
                                        M_PersonListExtend.BlackAddTime = DateTime.Now;
                                        M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                                        M_Blacklist = new Tb_Pm_Blacklist();
                                        M_Blacklist.BlacklistId = Guid.NewGuid().ToString();
                                        M_Blacklist.BlacklistTime = DateTime.Now;
                                        M_Blacklist.Cause = M_PersonListExtend.BlackAddBecouse;
                                        M_Blacklist.IsRemove = 1;
                                        M_Blacklist.AddName = Bp.LoginUserName;
                                        M_Blacklist.PersonId = M_PersonList.Id;
                                        B_Blacklist.Add(M_Blacklist);
                                    }
                                    M_PersonListExtend.PId = M_PersonList.Id;
                                    M_PersonListExtend.PpId = Guid.NewGuid().ToString();
                                    B_PersonListExtend.Add(M_PersonListExtend);
                                }
                                else
                                {
                                    // For an existing extension, a blacklist record is added only
                                    // when the stored flag is not '是' and the posted flag is.
                                    // Saving an already-blacklisted person again therefore adds no
                                    // second record.
                                    if(Ds.Tables[0].Rows[0]["BlacklistPerson"].ToString().Trim()!= "是")
                                    if (M_PersonListExtend.BlacklistPerson == "是")
                                    {
                                        M_PersonListExtend.BlackAddTime = DateTime.Now;
                                        M_PersonListExtend.BlackAddUser = Bp.LoginUserCode;
                                        M_Blacklist = new Tb_Pm_Blacklist();
                                        M_Blacklist.BlacklistId = Guid.NewGuid().ToString();
                                        M_Blacklist.BlacklistTime = DateTime.Now;
                                        M_Blacklist.Cause = M_PersonListExtend.BlackAddBecouse;
                                        M_Blacklist.IsRemove = 1;
                                        M_Blacklist.AddName = Bp.LoginUserName;
                                        M_Blacklist.PersonId = M_PersonList.Id;
                                        B_Blacklist.Add(M_Blacklist);
                                    }
                                    B_PersonListExtend.Update(M_PersonListExtend);
                                }
                            }

                            // After an insert for that one corp id, the person is reloaded by the
                            // posted Id, and the DepCode is mapped to the sync table's department
                            // number. ERPPerson_SynctoZKEco is then called with the empty-string
                            // and zero arguments shown.
                            if (Bp.LoginCorpID == "1824" && Row["OpType"].ToString() == "insert")
                            {
                                try
                                {
                                    Tb_Pm_PersonList persontemp = new Tb_Pm_PersonList();
                                    persontemp = B_PersonList.GetModel(Row["Id"].ToString());
                                    string _zkedepno = string.Empty;
                                    if (!string.IsNullOrEmpty(persontemp.DepCode))
                                    {
                                      string sqldep= @"SELECT * FROM Tb_Sys_Department_ZKEDepartSync
                                                                     where ERPDepCode = @DepCode ";
                                        // No mapping row leaves _zkedepno as an empty string, and
                                        // the sync call still runs with that value.
                                        DataTable depdtALL = QueryWithParameters(PubConstant.PrivateConnectionString, sqldep, new { DepCode = persontemp.DepCode }).Tables[0];
                                        if (depdtALL != null && depdtALL.Rows.Count > 0)
                                        {
                                            _zkedepno = depdtALL.Rows[0]["ZKEDeptnumbe"].ToString();                                        
                                        }
                                    }
                                    ERPPerson_SynctoZKEco(persontemp.WorkSign, persontemp.Name, persontemp.Sex, persontemp.MobilePhone, "", _zkedepno, "0", 0, persontemp.Id, Bp.LoginUserCode);
                                }
                                catch (Exception ex)
                                {
                                    ErrorRecord("CSPersom_基础信息_SavePersonList_ERPPerson_SynctoZKEco", "", ex);
                                }

                            }

                            // "true" means the permission check passed and every write completed.
                            // "false" means function 1001 is denied.
                            strRev = "true";
                        }
                        else
                        {
                            strRev = "false";
                        }
                    }
                    catch (Exception ex)
                    {
                        strRev = ex.Message;
                    }
                    break;
                case "SelectPersonTrain":  //人员培训台账
                    strRev = GetPersonTrain(Row);
                    break;
                case "SelectPersonIdTrain":  //根据人员ID查询培训
                    strRev = SelectPersonIdTrain(Row);
                    break;
                case "SelectPersonDetail":  //人员培训台账明细
                    strRev = GetTrainPersonDetail(Row);
                    break;
                case "SelectPersonDetailAdd":  //培训对象添加  
                    // PersonListID is a comma list of person ids to add to a training plan. Split
                    // always returns at least one element, so exactly one of the two branches
                    // below runs.
                    string[] PersonListIDArray = Row["PersonListID"].ToString().Split(',');
                    if (PersonListIDArray.Length > 1)
                    {
                        // Each id gets a new subtable row with a fresh GUID on the shared
                        // M_TrainManageSubtabulation. The plan is then reloaded and updated, so
                        // its PersonListID and TrainObject lists grow with every iteration. For
                        // example, ids "p1,p2" turn PersonListID "x" into "x,p1,p2".
                        for (int i = 0; i < PersonListIDArray.Length; i++)
                        {
                            M_TrainManageSubtabulation.Id = Guid.NewGuid().ToString();
                            M_TrainManageSubtabulation.TrainID = Row["TrainID"].ToString();
                            M_TrainManageSubtabulation.PId = PersonListIDArray[i].ToString();
                            B_TrainManageSubtabulation.Add(M_TrainManageSubtabulation);
                            M_PersonTrainManage = B_PersonTrainManage.GetModel(Row["TrainID"].ToString());
                            M_PersonTrainManage.PersonListID = M_PersonTrainManage.PersonListID + "," + PersonListIDArray[i].ToString();
                            M_PersonList = B_PersonList.GetModel(PersonListIDArray[i].ToString());
                            // The person's Name is looked up by id. An id with no person record
                            // makes M_PersonList null, and reading Name throws.
                            M_PersonTrainManage.TrainObject = M_PersonTrainManage.TrainObject + "," + M_PersonList.Name;
                            B_PersonTrainManage.Update(M_PersonTrainManage);
                        }
                    }
                    if (PersonListIDArray.Length == 1)
                    {
                        M_TrainManageSubtabulation.Id = Guid.NewGuid().ToString();
                        M_TrainManageSubtabulation.TrainID = Row["TrainID"].ToString();
                        M_TrainManageSubtabulation.PId = PersonListIDArray[0];
                        B_TrainManageSubtabulation.Add(M_TrainManageSubtabulation);
                        M_PersonTrainManage = B_PersonTrainManage.GetModel(Row["TrainID"].ToString());
                        M_PersonTrainManage.PersonListID = M_PersonTrainManage.PersonListID + "," + PersonListIDArray[0].ToString();
                        M_PersonList = B_PersonList.GetModel(PersonListIDArray[0].ToString());
                        M_PersonTrainManage.TrainObject = M_PersonTrainManage.TrainObject + "," + M_PersonList.Name;
                        B_PersonTrainManage.Update(M_PersonTrainManage);
                    }
                    strRev = "true";
                    break;
                case "SelectPersonDetailDel":  //培训对象删除
                    // Removing a trainee is a soft delete that sets IsDelete to 1. The case
                    // reports "true" even when the Id matches nothing.
                    M_TrainManageSubtabulation = B_TrainManageSubtabulation.GetModel(Row["Id"].ToString());
                    if (M_TrainManageSubtabulation != null)
                    {
                        M_TrainManageSubtabulation.IsDelete = 1;
                        B_TrainManageSubtabulation.Update(M_TrainManageSubtabulation);
                    }
                    strRev = "true";
                    break;
                case "SelectPersonDetailSave":  //培训对象保存
                    if (Row["strParam"] != null)
                    {
                        // strParam holds '|'-separated records, and each record is '~'-separated
                        // into at least eight fields. In order: subtable Id, class hours, free
                        // period, cost, achievement, lecturer performance, remarks, and a
                        // qualified flag.
                        string[] strParamArray = Row["strParam"].ToString().Split('|');
                        for (int i = 0; i < strParamArray.Length; i++)
                        {
                            // For example "id1~4~0~100~A~Good~note~1" sets 4 hours, cost 100 and
                            // IsQualified 1. A record with fewer than eight parts throws
                            // IndexOutOfRangeException.
                            string[] myDatas = strParamArray[i].Split('~');
                            M_TrainManageSubtabulation = B_TrainManageSubtabulation.GetModel(myDatas[0].ToString());
                            M_TrainManageSubtabulation.TrainClassHours = myDatas[1].ToString().Trim();
                            M_TrainManageSubtabulation.FreePeriod = myDatas[2].ToString().Trim();
                            M_TrainManageSubtabulation.Cost = myDatas[3].ToString().Trim();
                            M_TrainManageSubtabulation.Achievenment = myDatas[4].ToString().Trim();
                            M_TrainManageSubtabulation.LecturerPerformance = myDatas[5].ToString().Trim();
                            M_TrainManageSubtabulation.Remarks = Convert.ToString(myDatas[6]);
                            // A non-empty eighth field must be an integer for Convert.ToInt32. An
                            // empty eighth field stores 1.
                            if (myDatas[7].ToString() != "")
                                M_TrainManageSubtabulation.IsQualified = Convert.ToInt32(myDatas[7]);
                            else
                                M_TrainManageSubtabulation.IsQualified = (myDatas[7] == "") ? 1 : 0;
                            B_TrainManageSubtabulation.Update(M_TrainManageSubtabulation);
                        }
                    }
                    strRev = "true";
                    break;
                case "SelectPersonTrainStatistics":  //人员培训统计
                    strRev = GetPersonTrainStatistics(Row);
                    break;
                case "SelectCoursewareType"://人员培训计划课件类型绑定
                    // Lists every '课件类型' (courseware type) dictionary entry, with no IsDelete
                    // filter and no ordering.
                    DataTable CoursewareType = B_Dictionary.GetList("DType='课件类型'").Tables[0];
                    strRev = JSONHelper.FromDataTable(CoursewareType);
                    break;
                case "SelectPersonTrainDetailed"://根据ID查询培训费用信息
                    strRev = SelectPersonTrainDetailed(Row);
                    break;
                case "SelectPersonTrainObjectList"://培训人员列表绑定
                    strRev = GetPersonListdialog(Row);
                    break;
                case "SelectPersonTrainObjectListDlg"://培训人员列表绑定
                    strRev = GetPersonListdialogDlg(Row);
                    break;
                case "SelectPersonTrainObjectList1"://培训人员列表绑定（读取离职、黑名单人员）
                    strRev = GetPersonList1(Row);
                    break;
                case "SelectTrainObjectWhere"://培训人员信息
                    // Builds an EasyUI grid response by hand, one serialised person object per id.
                    // For example, ids "a,b" produce ",{a},{b}", then Substring(1) drops the
                    // leading comma, giving {"total":2,"rows":[{a},{b}]}.
                    string[] PersonListID = Row["PersonListID"].ToString().Split(',');
                    for (int i = 0; i < PersonListID.Length; i++)
                    {
                        M_PersonList = B_PersonList.GetModel(PersonListID[i]);
                        strRev = strRev + "," + JSONHelper.FromObject(M_PersonList);
                    }
                    strRev = strRev.Substring(1, strRev.Length - 1);
                    strRev = "{\"total\":" + PersonListID.Count() + ",\"rows\":[" + strRev + "]}";
                    break;
                case "SelectTrainList"://教师名单EasyUI绑定
                    where = " and TrainID='" + Row["TrainID"].ToString() + "'";
                    // The page and rows columns are required and must be integers. Results are
                    // ordered by Name ascending within the TrainID filter.
                    DataSetEasyUiJson = GetTrainStaff(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "Name", 0);
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                case "DelTrainObject"://教师删除
                    // Deletes by Id and returns "".
                    B_TrainStaff.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "SaveTrain":  //培训管理_培训计划保存

                    string Rets = "";
                    // Both "insert" and "insertHR" create a plan. TrainID comes from the row when
                    // the client supplies one, otherwise from a new GUID, so the client can
                    // pre-allocate the id.
                    M_PersonTrainManage = BaseModel<Tb_Pm_TrainManage>.ToModel(Row);
                    if (Row["OpType"].ToString() == "insert" || Row["OpType"].ToString() == "insertHR")
                    {
                        if (Row["TrainID"].ToString() == "")
                        {
                            M_PersonTrainManage.TrainID = Guid.NewGuid().ToString();
                        }
                        else
                        {
                            M_PersonTrainManage.TrainID = Row["TrainID"].ToString();
                        }

                        // CoursewareType arrives as a comma list of names. Each name is replaced
                        // by the id of the first dictionary entry whose Name starts with it, and
                        // unmatched names are kept as typed. For example "Video,X", with Video
                        // stored as d1, becomes "d1,X,", always ending in a comma.
                        var kjTypeList = (M_PersonTrainManage.CoursewareType??"").ToString();
                        var kjTypeListArray = kjTypeList.Split(',');
                        var kjTypeListNew = "";
                        if (!string.IsNullOrEmpty(kjTypeList))
                        {
                            foreach (var kjType in kjTypeListArray)
                            {
                                if (!string.IsNullOrEmpty(kjType))
                                {
                                    var tt = B_Dictionary.GetList(" Name like '" + AppGlobal.ChkStr(kjType) + "%'").Tables[0];
                                    if (tt.Rows.Count > 0)
                                    {
                                        kjTypeListNew = kjTypeListNew + tt.Rows[0]["id"] + ",";
                                    }
                                    else
                                    {
                                        kjTypeListNew = kjTypeListNew + kjType + ",";
                                    }
                                }
                            }
                        }
                        M_PersonTrainManage.CoursewareType = kjTypeListNew;//课件类型存入ID

                        // A non-empty TrainIDOld means the plan is a copy of an existing one. The
                        // copy keeps the original's start and end dates whenever the original plan
                        // is found.
                        var oldTrainID = AppGlobal.ChkStr(Row["TrainIDOld"].ToString());//是否是另存的

                        if (!string.IsNullOrEmpty(oldTrainID))//另存时沿用原计划的培训日期
                        {
                            DataTable table = B_PersonTrainManage.GetList(" TrainID='" + oldTrainID + "'").Tables[0];
                            if (table.Rows.Count > 0)
                            {
                                M_PersonTrainManage.TrainStartDate = Convert.ToDateTime(table.Rows[0]["TrainStartDate"]);
                                M_PersonTrainManage.TrainEndDate = Convert.ToDateTime(table.Rows[0]["TrainEndDate"]);
                            }
                        }
                        
                        B_PersonTrainManage.Add(M_PersonTrainManage);
                        // Only creation paths set Rets, and the new TrainID is returned so the
                        // client can attach later records to it.
                        Rets = M_PersonTrainManage.TrainID;
                    }
                    else
                    {
                        // When editing a '计划内' (in-plan) record, a new plan row is first added
                        // under a new TrainID whose TrainPID is that same id. Update then runs on
                        // the same model afterwards.
                        if (Row["TrainBiaoShi"].ToString() == "计划内")
                        {
                            M_PersonTrainManage.TrainID = Guid.NewGuid().ToString();
                            M_PersonTrainManage.TrainPID = M_PersonTrainManage.TrainID;
                            B_PersonTrainManage.Add(M_PersonTrainManage);
                            Rets = M_PersonTrainManage.TrainID;
                        }
                        B_PersonTrainManage.Update(M_PersonTrainManage);
                    }
                    // Every id in PersonListID gets a new subtable row carrying
                    // ActualTrainClassHours as text. PersonListID must not be null.
                    string[] strArray = M_PersonTrainManage.PersonListID.Split(',');
                    if (strArray.Length != 0)
                    {
                        for (int i = 0; i < strArray.Length; i++)
                        {
                            M_TrainManageSubtabulation.Id = Guid.NewGuid().ToString();
                            M_TrainManageSubtabulation.TrainID = M_PersonTrainManage.TrainID;
                            M_TrainManageSubtabulation.PId = strArray[i].ToString();
                            M_TrainManageSubtabulation.TrainClassHours = System.Convert.ToString(M_PersonTrainManage.ActualTrainClassHours);
                            B_TrainManageSubtabulation.Add(M_TrainManageSubtabulation);
                        }
                    }
                    else
                    {
                        M_TrainManageSubtabulation.Id = Guid.NewGuid().ToString();
                        M_TrainManageSubtabulation.TrainID = M_PersonTrainManage.TrainID;
                        M_TrainManageSubtabulation.PId = M_PersonTrainManage.PersonListID;
                        M_TrainManageSubtabulation.TrainClassHours = System.Convert.ToString(M_PersonTrainManage.ActualTrainClassHours);
                        B_TrainManageSubtabulation.Add(M_TrainManageSubtabulation);
                    }
                    // The result is the created TrainID, or "" for an edit that is not in-plan.
                    strRev = Rets;
                    break;
                case "SaveTrainImport":  //培训管理_导入保存
                    strRev = SaveTrainImport(Row);
                    break;
                case "SaveTrainingImport":  //培训管理_导入培训申请
                    strRev = SaveTrainingImport(Row);
                    break;
                case "SaveTrainCost":  //培训管理_培训成本保存
                    M_TrainCost = BaseModel<Tb_Pm_TrainCost>.ToModel(Row);
                    // The cost record gets a new CostId, the current time and the logged-in user's
                    // code and name. The client only supplies the cost fields and TrainID.
                    M_TrainCost.CostId = Guid.NewGuid().ToString();
                    M_TrainCost.CostTime = DateTime.Now;
                    M_TrainCost.TrainID = Row["TrainID"].ToString();
                    M_TrainCost.AddID = Bp.LoginUserCode;
                    M_TrainCost.AddName = Bp.LoginUserName;
                    B_TrainCost.Add(M_TrainCost);
                    break;
                case "SelectTrainCost":  //培训管理_培训成本
                    string TrainCost = "";
                    // A missing or blank TrainID filters on TrainID='' instead of listing every
                    // cost. When no rows match, the case returns "" rather than an empty JSON
                    // array.
                    if (Row.Table.Columns.Contains("TrainID") && !string.IsNullOrEmpty(Row["TrainID"].ToString()))
                    {
                        TrainCost = " TrainID='" + Row["TrainID"].ToString() + "'";
                    }
                    else
                    {
                        TrainCost = "TrainID=''";
                    }
                    Table = B_TrainCost.GetList(TrainCost).Tables[0];
                    if (Table.Rows.Count > 0)
                    {
                        strRev = JSONHelper.FromDataTable(Table);
                    }
                    break;
                case "DelTrainCost":  //删除培训成本
                    B_TrainCost.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "GetPersonTrainFilesList":
                    //培训附件EasyUI绑定
                    string filesSearchWhere = " AND ISNULL(IsDelete,0) = 0";
                    if (Data.Columns.Contains("TrainID") && !string.IsNullOrEmpty(Row["TrainID"].ToString()))
                    {
                        filesSearchWhere += " AND PkId = '" + AppGlobal.StrToStr(Row["TrainID"].ToString().Trim()) + "'";
                    }
                    DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pages, out records, filesSearchWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "AddTime", 0, "Tb_Pm_TrainFiles", "FilesId");
                    strRev = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "GetBlackList":
                    // Returns every blacklist record for the person Pid, including the records
                    // written by SavePersonList.
                    Table = B_Blacklist.GetList("PersonId='" + Row["Pid"]?.ToString() + "'").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "DelPersonTrainFiles":
                    // Deleting an attachment only sets IsDelete to 1, which is the flag the list
                    // above filters on.
                    M_TrainFiles = B_TrainFiles.GetModel(Row["FilesId"].ToString());
                    M_TrainFiles.IsDelete = 1;
                    B_TrainFiles.Update(M_TrainFiles);
                    break;
                case "EditPersonManage":  //修改培训计划
                    // Returns the plan JSON, a '|', and the courseware type names, so the client
                    // must split the result on the first '|'.
                    DataTable dtR = B_PersonTrainManage.GetList("TrainID='" + AppGlobal.ChkStr(Row["TrainID"].ToString()) + "'").Tables[0];
                    string coursewareTypename = "";
                    if (dtR.Rows.Count > 0)
                    {
                        string coursewareType = dtR.Rows[0]["CoursewareType"].ToString();
                        // The stored id list is quoted for an IN clause. "d1,d2," splits into d1,
                        // d2 and an empty item, giving "'d1','d2',''" after the last comma is cut.
                        // The names come back comma-prefixed, such as ",Video,Doc".
                        string[] codeStr = coursewareType.Split(',');

                        string codeInfoStr = "";
                        for (int i = 0; i < codeStr.Length; i++)
                        {
                            codeInfoStr = codeInfoStr + "'" + codeStr[i] + "',";
                        }
                        codeInfoStr = codeInfoStr.Substring(0, codeInfoStr.Length - 1);

                        DataTable wytable = B_Dictionary.GetList(" id in(" + codeInfoStr + ")  AND ISNULL(IsDelete,0)=0  ORDER BY CONVERT(INT,Sort) ").Tables[0];
                        if (wytable.Rows.Count > 0)
                        {
                            for (int i = 0; i < wytable.Rows.Count; i++)
                            {
                                coursewareTypename = coursewareTypename + "," + wytable.Rows[i]["Name"].ToString();
                            }
                        }
                    }
                    string CoursewareTypeAllList = JSONHelper.FromDataTable(dtR) + "|" + coursewareTypename;
                    strRev = CoursewareTypeAllList;
                    break;
                case "EditPersonManagePID":  //修改培训计划
                    // Same as EditPersonManage, but it looks up the plan whose TrainID equals the
                    // posted TrainPID, which is the parent plan.
                    DataTable dtRPID = B_PersonTrainManage.GetList("TrainID='" + AppGlobal.ChkStr(Row["TrainPID"].ToString()) + "'").Tables[0];
                    string coursewareTypenamePID = "";
                    if (dtRPID.Rows.Count > 0)
                    {
                        string coursewareTypePID = dtRPID.Rows[0]["CoursewareType"].ToString();
                        string[] codeStrPID = coursewareTypePID.Split(',');

                        string codeInfoStrPID = "";
                        for (int i = 0; i < codeStrPID.Length; i++)
                        {
                            codeInfoStrPID = codeInfoStrPID + "'" + codeStrPID[i] + "',";
                        }
                        codeInfoStrPID = codeInfoStrPID.Substring(0, codeInfoStrPID.Length - 1);

                        DataTable wytable = B_Dictionary.GetList(" id in(" + codeInfoStrPID + ")  AND ISNULL(IsDelete,0)=0  ORDER BY CONVERT(INT,Sort) ").Tables[0];
                        if (wytable.Rows.Count > 0)
                        {
                            for (int i = 0; i < wytable.Rows.Count; i++)
                            {
                                coursewareTypenamePID = coursewareTypenamePID + "," + wytable.Rows[i]["Name"].ToString();
                            }
                        }
                    }
                    string CoursewareTypeAllListPID = JSONHelper.FromDataTable(dtRPID) + "|" + coursewareTypenamePID;
                    strRev = CoursewareTypeAllListPID;
                    break;
                case "EditPersonList":  //人员修改
                    // These assignments are overwritten by the out parameters. The call asks for
                    // page 1 of 10 rows for this one person Id.
                    pages = 1;
                    records = 10;
                    Table = GetEditPersonList(out pages, out records, " and Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'",1, 10, "id", 1).Tables[0];
                    // The person found in row 0 is required, because an unknown Id makes Rows[0]
                    // throw. The extension row is looked up by that person's Id.
                    DataTable HrTable1 = B_PersonListExtend.GetList(" PId = '" + Table.Rows[0]["Id"]?.ToString() + "'").Tables[0];
                    if (HrTable1.Rows.Count > 0 && HrTable1 != null)
                    {
                        M_PersonListExtend.BlackAddBecouse = HrTable1.Rows[0]["BlackAddBecouse"].ToString();
                        M_PersonListExtend.PId = HrTable1.Rows[0]["PId"].ToString();
                        M_PersonListExtend.PpId = HrTable1.Rows[0]["PpId"].ToString();
                        M_PersonListExtend.ContractSigningUnit = HrTable1.Rows[0]["ContractSigningUnit"].ToString();
                        M_PersonListExtend.SocialSecurityUnit = HrTable1.Rows[0]["SocialSecurityUnit"].ToString();
                        M_PersonListExtend.SocialSecurityAccount = HrTable1.Rows[0]["SocialSecurityAccount"].ToString();
                        M_PersonListExtend.ProvidentFundAccount = HrTable1.Rows[0]["ProvidentFundAccount"].ToString();
                        M_PersonListExtend.DepositBase = HrTable1.Rows[0]["DepositBase"].ToString();
                        M_PersonListExtend.Medicaid = HrTable1.Rows[0]["Medicaid"].ToString();
                        M_PersonListExtend.MaternityInsurance = HrTable1.Rows[0]["MaternityInsurance"].ToString();
                        M_PersonListExtend.InjuryInsurance = HrTable1.Rows[0]["InjuryInsurance"].ToString();
                        M_PersonListExtend.UnemploymentInsurance = HrTable1.Rows[0]["UnemploymentInsurance"].ToString();
                        M_PersonListExtend.SocialMedicalInsurance = HrTable1.Rows[0]["SocialMedicalInsurance"].ToString();
                        M_PersonListExtend.gsbxCompany = HrTable1.Rows[0]["gsbxCompany"].ToString();
                        M_PersonListExtend.zdjbbzCompany = HrTable1.Rows[0]["zdjbbzCompany"].ToString();
                        M_PersonListExtend.sybxCompany = HrTable1.Rows[0]["sybxCompany"].ToString();
                        M_PersonListExtend.gjjjs = HrTable1.Rows[0]["gjjjs"].ToString();
                        M_PersonListExtend.SocialSecurityBuyPlace = HrTable1.Rows[0]["SocialSecurityBuyPlace"].ToString();
                        M_PersonListExtend.AccumulationFundBuyPlace = HrTable1.Rows[0]["AccumulationFundBuyPlace"].ToString();
                        M_PersonListExtend.BlacklistPerson = HrTable1.Rows[0]["BlacklistPerson"].ToString();
                        M_PersonListExtend.UnitSocialSecurityNumber = HrTable1.Rows[0]["UnitSocialSecurityNumber"].ToString();
                        M_PersonListExtend.UnitRegistrationNumber = HrTable1.Rows[0]["UnitRegistrationNumber"].ToString();
                        M_PersonListExtend.ZkEcoSetWorkCardSetting = HrTable1.Rows[0]["ZkEcoSetWorkCardSetting"].ToString();
                        // These two extension columns are optional in the result table. When
                        // absent they become "" instead of throwing, unlike the fields read above
                        // them.
                        M_PersonListExtend.InterestSpecialty = HrTable1.Columns.Contains("InterestSpecialty") ? HrTable1.Rows[0]["InterestSpecialty"].ToString() : ""; //兴趣爱好与专长
                        M_PersonListExtend.CheckResult = HrTable1.Columns.Contains("CheckResult") ? HrTable1.Rows[0]["CheckResult"].ToString() : ""; //体检结果
                    }
                    // The extension fields are appended to the person row so the edit form
                    // receives a single object, the same shape as SelectQuitBlacklist plus three
                    // extra fields.
                    Table.Columns.Add("PId", typeof(string));
                    Table.Columns.Add("PpId", typeof(string));
                    Table.Columns.Add("ContractSigningUnit", typeof(string));
                    Table.Columns.Add("SocialSecurityUnit", typeof(string));
                    Table.Columns.Add("SocialSecurityAccount", typeof(string));
                    Table.Columns.Add("ProvidentFundAccount", typeof(string));
                    Table.Columns.Add("DepositBase", typeof(string));
                    Table.Columns.Add("Medicaid", typeof(string));
                    Table.Columns.Add("MaternityInsurance", typeof(string));
                    Table.Columns.Add("InjuryInsurance", typeof(string));
                    Table.Columns.Add("UnemploymentInsurance", typeof(string));
                    Table.Columns.Add("SocialMedicalInsurance", typeof(string));
                    Table.Columns.Add("gsbxCompany", typeof(string));
                    Table.Columns.Add("zdjbbzCompany", typeof(string));
                    Table.Columns.Add("sybxCompany", typeof(string));
                    Table.Columns.Add("gjjjs", typeof(string));
                    Table.Columns.Add("SocialSecurityBuyPlace", typeof(string));
                    Table.Columns.Add("AccumulationFundBuyPlace", typeof(string));
                    Table.Columns.Add("BlacklistPerson", typeof(string));
                    Table.Columns.Add("UnitSocialSecurityNumber", typeof(string));
                    Table.Columns.Add("UnitRegistrationNumber", typeof(string));
                    Table.Columns.Add("BlackAddBecouse", typeof(string));
                    Table.Columns.Add("ZkEcoSetWorkCardSetting", typeof(string));
                    Table.Columns.Add("InterestSpecialty", typeof(string));
                    Table.Columns.Add("CheckResult", typeof(string));

                    Table.Rows[0]["BlackAddBecouse"] = M_PersonListExtend.BlackAddBecouse;
                    Table.Rows[0]["PId"] = M_PersonListExtend.PId;
                    Table.Rows[0]["PpId"] = M_PersonListExtend.PpId;
                    Table.Rows[0]["ContractSigningUnit"] = M_PersonListExtend.ContractSigningUnit;
                    Table.Rows[0]["SocialSecurityUnit"] = M_PersonListExtend.SocialSecurityUnit;
                    Table.Rows[0]["SocialSecurityAccount"] = M_PersonListExtend.SocialSecurityAccount;
                    Table.Rows[0]["ProvidentFundAccount"] = M_PersonListExtend.ProvidentFundAccount;
                    Table.Rows[0]["DepositBase"] = M_PersonListExtend.DepositBase;
                    Table.Rows[0]["Medicaid"] = M_PersonListExtend.Medicaid;
                    Table.Rows[0]["MaternityInsurance"] = M_PersonListExtend.MaternityInsurance;
                    Table.Rows[0]["InjuryInsurance"] = M_PersonListExtend.InjuryInsurance;
                    Table.Rows[0]["UnemploymentInsurance"] = M_PersonListExtend.UnemploymentInsurance;
                    Table.Rows[0]["SocialMedicalInsurance"] = M_PersonListExtend.SocialMedicalInsurance;
                    Table.Rows[0]["gsbxCompany"] = M_PersonListExtend.gsbxCompany;
                    Table.Rows[0]["zdjbbzCompany"] = M_PersonListExtend.zdjbbzCompany;
                    Table.Rows[0]["sybxCompany"] = M_PersonListExtend.sybxCompany;
                    Table.Rows[0]["gjjjs"] = M_PersonListExtend.gjjjs;
                    Table.Rows[0]["SocialSecurityBuyPlace"] = M_PersonListExtend.SocialSecurityBuyPlace;
                    Table.Rows[0]["AccumulationFundBuyPlace"] = M_PersonListExtend.AccumulationFundBuyPlace;
                    Table.Rows[0]["BlacklistPerson"] = M_PersonListExtend.BlacklistPerson;
                    Table.Rows[0]["UnitSocialSecurityNumber"] = M_PersonListExtend.UnitSocialSecurityNumber;
                    Table.Rows[0]["UnitRegistrationNumber"] = M_PersonListExtend.UnitRegistrationNumber;
                    Table.Rows[0]["ZkEcoSetWorkCardSetting"] = M_PersonListExtend.ZkEcoSetWorkCardSetting;
                    Table.Rows[0]["InterestSpecialty"] = M_PersonListExtend.InterestSpecialty;
                    Table.Rows[0]["CheckResult"] = M_PersonListExtend.CheckResult;
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "DelPersonList":  //删除人员基础资料
                    // Deleting a person is a soft delete that sets IsDelete to 1, behind function
                    // 1001. The case reports "true" even when the Id is unknown.
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1001") == "true")
                    {
                        M_PersonList = B_PersonList.GetModel(Row["Id"].ToString());
                        if (M_PersonList != null)
                        {
                            M_PersonList.IsDelete = 1;
                            B_PersonList.Update(M_PersonList);
                        }
                        strRev = "true";
                    }
                    else
                    {
                        strRev = "false";
                    }
                    break;
                case "DelTrainManage":  //删除培训计划
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1001") == "true")
                    {
                        // The plan itself is soft-deleted. Its subtable rows are then hard-deleted
                        // one by one through B_TrainManageSubtabulation.Delete, matched by the
                        // plan's TrainID.
                        M_PersonTrainManage = B_PersonTrainManage.GetModel(Row["Id"].ToString());
                        if (M_PersonTrainManage != null)
                        {
                            M_PersonTrainManage.IsDelete = 1;
                            B_PersonTrainManage.Update(M_PersonTrainManage);

                            DataTable Data1 = B_TrainManageSubtabulation.GetList(" TrainID = '" + M_PersonTrainManage.TrainID + "'").Tables[0];
                            if (Data1.Rows.Count > 0)
                            {
                                for (int i = 0; i < Data1.Rows.Count; i++)
                                {
                                    B_TrainManageSubtabulation.Delete(Data1.Rows[i]["Id"].ToString());
                                }
                            }
                        }
                        strRev = "true";
                    }
                    else
                    {
                        strRev = "false";
                    }
                    break;
                case "SelectBankAccountIsExist"://判断银行账号是否已存在
                    // Reports "true" when any person already has this bank account and "false"
                    // when none does. A blank account returns "" without querying.
                    string BankAccount = Row["BankAccount"].ToString();
                    if (!string.IsNullOrEmpty(BankAccount))
                    {
                        DataTable AccountIsTable = B_PersonList.GetList(" BankAccount='" + AppGlobal.ChkStr(BankAccount) + "'").Tables[0];
                        if (AccountIsTable.Rows.Count > 0)
                        {
                            strRev = "true";
                        }
                        else
                        {
                            strRev = "false";
                        }
                    }
                    break;
                case "LockPerson":  //人员锁定
                    // Lock toggling needs function 1002. Each call flips '已锁定' (locked) and '未锁定'
                    // (unlocked) and returns the new state text, so the client learns the result
                    // without reloading.
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1002") == "true")
                    {
                        M_PersonList = B_PersonList.GetModel(Row["Id"].ToString());
                        if (M_PersonList.IsLock == LockState.已锁定.ToString())
                        {
                            M_PersonList.IsLock = LockState.未锁定.ToString();
                        }
                        else
                        {
                            M_PersonList.IsLock = LockState.已锁定.ToString();
                        }
                        strRev = M_PersonList.IsLock;
                        B_PersonList.Update(M_PersonList);
                    }
                    else
                    {
                        strRev = "false";
                    }
                    break;


                case "CheckIsCanOperate"://功能操作权限验证
                    // Lets the client ask for any function code and returns BaseFun's answer text
                    // unchanged.
                    strRev = BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(),Row["FunCode"].ToString());

                    break;
                #endregion

                #region 个人工资模板安置管理

                case "DelPersonSalaryTemplate":
                    //清除个人工资模板
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1008") == "true")
                    {
                        // PersonId is a comma list, and every person is re-based on the template
                        // SalaryTemplateId. The template's active items are read once here, before
                        // the loop.
                        string[] strId = Row["PersonId"].ToString().Split(',');
                        string sql03 = " SELECT ItemCode,ItemType,BaseValue,Formula,CalRule,Sort FROM dbo.Tb_Pm_SalaryTemplateItem WHERE Pid = @Pid and ISNULL(isdelete,'0')=0";
                        //根据模板Pid  获取模板项目
                        DataTable dt03 = QueryWithParameters(PubConstant.PrivateConnectionString, sql03, new { Pid = Row["SalaryTemplateId"].ToString() }).Tables[0];
                        // One SqlConnection serves every Dapper call in the loop. Dapper opens a
                        // closed connection for each call and closes it again.
                        SqlConnection conn02 = new SqlConnection(Bp.LoginSQLConnStr);
                        for (int j = 0; j < strId.Length; j++)
                        {
                            string personid = strId[j];
                            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                            SqlParameter[] parameters = { new SqlParameter("@PersonId", SqlDbType.VarChar, 36) };
                            parameters[0].Value = personid;
                            // Proc_Pm_DelPersonSalaryTemplatee runs first for each person, with
                            // the id as VarChar(36). Only then are the new template code and item
                            // rows written.
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_DelPersonSalaryTemplatee", parameters, "RetDataSet");

                            //修改人员 工资模板Pid
                            M_PersonList = conn02.Query<Tb_Pm_PersonList>(" select * from tb_pm_personlist where id=@Id ", new { Id = personid.Trim() }).FirstOrDefault();
                            M_PersonList.SalaryTemplateCode = Row["SalaryTemplateId"].ToString();
                            conn02.Update<Tb_Pm_PersonList>(M_PersonList);
                            // Each template item is copied into a personal item. It keeps
                            // ItemCode, ItemType, BaseValue, Formula, CalRule and Sort, and gets a
                            // new GUID and IsDelete 0.
                            for (int i = 0; i < dt03.Rows.Count; i++)
                            {
                                M_PersonSalaryTemplateItem = BaseModel<Tb_Pm_PersonSalaryTemplateItem>.ToModel(dt03.Rows[i]);
                                M_PersonSalaryTemplateItem.PersonId = personid;
                                M_PersonSalaryTemplateItem.Id = Guid.NewGuid().ToString();
                                M_PersonSalaryTemplateItem.IsDelete = 0;
                                conn02.Insert(M_PersonSalaryTemplateItem);
                            }
                        }
                        strRev = "true";
                    }
                    else
                    {
                        strRev = "false";
                    }

                    break;

                case "SavePersonSalaryTempAll":
                    //将工资模板同步到个人
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1008") == "true")
                    {
                        // Same three steps as DelPersonSalaryTemplate, but through the business
                        // objects. Here the template items are queried again for every person
                        // inside the loop.
                        string[] strId = Row["PersonId"].ToString().Split(',');
                        DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                        for (int i = 0; i < strId.Length; i++)
                        {
                            string personid = strId[i];
                            //清除个人工资模板
                            SqlParameter[] parameters = { new SqlParameter("@PersonId", SqlDbType.VarChar, 36) };
                            parameters[0].Value = personid;
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_DelPersonSalaryTemplatee", parameters, "RetDataSet");

                            //修改人员 工资模板Pid
                            M_PersonList = B_PersonList.GetModel(personid);
                            M_PersonList.SalaryTemplateCode = Row["SalaryTemplateId"].ToString();
                            B_PersonList.Update(M_PersonList);

                            string sql03 = "SELECT ItemCode,ItemType,BaseValue,Formula,CalRule,Sort FROM dbo.Tb_Pm_SalaryTemplateItem WHERE Pid = @Pid";
                            //根据模板Pid  获取模板项目
                            DataTable dt03 = QueryWithParameters(PubConstant.PrivateConnectionString, sql03, new { Pid = Row["SalaryTemplateId"].ToString() }).Tables[0];
                            for (int j = 0; j < dt03.Rows.Count; j++)
                            {
                                M_PersonSalaryTemplateItem = BaseModel<Tb_Pm_PersonSalaryTemplateItem>.ToModel(dt03.Rows[j]);
                                M_PersonSalaryTemplateItem.PersonId = personid;
                                M_PersonSalaryTemplateItem.Id = Guid.NewGuid().ToString();
                                M_PersonSalaryTemplateItem.IsDelete = 0;
                                B_PersonSalaryTemplateItem.Add(M_PersonSalaryTemplateItem);
                            }
                        }
                        strRev = "true";
                    }
                    else
                    {
                        strRev = "false";
                    }

                    break;


                case "setSalaryTemplate":
                    strRev = setSalaryTemplate(Row);
                    break;
                //查询个人工资模板项目工资项目
                case "SelectPersonSalaryTemplateItem":
                    // Reads up to 999 active items of the template, ordered by Sort.
                    Table = B_SalaryTemplateItem.GetList(999, "Pid='" + Row["SalaryTemplateId"].ToString() + "' AND ISNULL(IsDelete,0)=0 ", "Sort").Tables[0]; ;
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                //保存个人工资项目
                case "SavePersonSalaryTemplateItem":
                    // This save repeats the SavePersonSalaryTempAll steps for every id in the
                    // comma list: run the procedure, set the template code, then copy the items.
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1008") == "true")
                    {
                        string[] strId1 = Row["PersonId"].ToString().Split(',');
                        for (int i = 0; i < strId1.Length; i++)
                        {
                            string personid1 = strId1[i];
                            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                            //清除个人工资模板
                            SqlParameter[] parameters = { new SqlParameter("@PersonId", SqlDbType.VarChar, 36) };
                            parameters[0].Value = personid1;
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_DelPersonSalaryTemplatee", parameters, "RetDataSet");

                            //修改人员 工资模板Pid
                            M_PersonList = B_PersonList.GetModel(personid1);
                            M_PersonList.SalaryTemplateCode = Row["SalaryTemplateId"].ToString();
                            B_PersonList.Update(M_PersonList);

                            string sql03 = "SELECT ItemCode,ItemType,BaseValue,Formula,CalRule,Sort FROM dbo.Tb_Pm_SalaryTemplateItem WHERE Pid = @Pid";
                            //根据模板Pid  获取模板项目
                            DataTable dt03 = QueryWithParameters(PubConstant.PrivateConnectionString, sql03, new { Pid = Row["SalaryTemplateId"].ToString() }).Tables[0];
                            for (int j = 0; j < dt03.Rows.Count; j++)
                            {
                                M_PersonSalaryTemplateItem = BaseModel<Tb_Pm_PersonSalaryTemplateItem>.ToModel(dt03.Rows[j]);
                                M_PersonSalaryTemplateItem.PersonId = personid1;
                                M_PersonSalaryTemplateItem.Id = Guid.NewGuid().ToString();
                                M_PersonSalaryTemplateItem.IsDelete = 0;
                                B_PersonSalaryTemplateItem.Add(M_PersonSalaryTemplateItem);
                            }
                        }
                        strRev = "true";
                    }
                    else
                    {
                        strRev = "false";
                    }

                    break;
                case "SavePersonRecordItem":
                    // Keeps one record per logged-in user code. An existing row is updated under
                    // its Id, otherwise a new GUID row is added, so repeated saves never create
                    // duplicates.
                    string PersonRecord = Row["PersonRecord"].ToString();
                    Tb_Pm_PersonRecord ModelRecord = new Tb_Pm_PersonRecord();
                    DataTable dtR1 = bll_PersonRecord.GetList(" PId = '" + Bp.LoginUserCode + "'").Tables[0];
                    ModelRecord.PId = Bp.LoginUserCode;
                    ModelRecord.PersonRecord = PersonRecord;
                    if (dtR1.Rows.Count > 0)
                    {
                        ModelRecord.Id = dtR1.Rows[0]["Id"].ToString();
                        bll_PersonRecord.Update(ModelRecord);
                    }
                    else
                    {
                        ModelRecord.Id = Guid.NewGuid().ToString();
                        bll_PersonRecord.Add(ModelRecord);
                    }
                    strRev = "true";
                    break;

                case "GetPersonRecordItem":
                    strRev = "false";
                    // The "false" preset is always overwritten. An empty table is serialised when
                    // the user has no saved record.
                    DataSet ds111 = bll_PersonRecord.GetList("  Pid='" + Bp.LoginUserCode + "' ");
                    strRev = JSONHelper.FromDataTable(ds111.Tables[0]);
                    break;
                case "SavePersonSalaryoperation":
                    // Same one-row-per-user save as SavePersonRecordItem, stored in the
                    // salary-operation table instead.
                    string PersonRecord1 = Row["PersonRecord"].ToString();
                    Tb_Pm_PersonSalaryoperation ModelRecord1 = new Tb_Pm_PersonSalaryoperation();
                    DataTable dtR2 = bll_PersonSalaryoperation.GetList(" PId = '" + Bp.LoginUserCode + "'").Tables[0];
                    ModelRecord1.PId = Bp.LoginUserCode;
                    ModelRecord1.PersonRecord = PersonRecord1;
                    if (dtR2.Rows.Count > 0)
                    {
                        ModelRecord1.Id = dtR2.Rows[0]["Id"].ToString();
                        bll_PersonSalaryoperation.Update(ModelRecord1);
                    }
                    else
                    {
                        ModelRecord1.Id = Guid.NewGuid().ToString();
                        bll_PersonSalaryoperation.Add(ModelRecord1);
                    }
                    strRev = "true";
                    break;

                case "GetPersonSalaryoperation":
                    strRev = "false";
                    DataSet ds112 = bll_PersonSalaryoperation.GetList("  Pid='" + Bp.LoginUserCode + "' ");
                    strRev = JSONHelper.FromDataTable(ds112.Tables[0]);
                    break;

                //从模板中拷贝个人工资项目
                case "SaveSalaryTemplateItemById":
                    if (Row.Table.Columns.Contains("SalaryTemplateId") && Row.Table.Columns.Contains("IntoSalaryItemId") && !String.IsNullOrEmpty(Row["SalaryTemplateId"].ToString()) && !String.IsNullOrEmpty(Row["IntoSalaryItemId"].ToString()))
                        DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                    // Proc_Pm_SalaryTemplate_Copy receives IntoSalaryItemId as @IntoPid and
                    // SalaryTemplateId as @FromPid. What is copied is decided inside the
                    // procedure, and the case returns "".
                    SqlParameter[] parameterSal = {new SqlParameter("@IntoPid", SqlDbType.VarChar, 36),
                                                  new SqlParameter("@FromPid", SqlDbType.VarChar, 36)
                    };
                    parameterSal[0].Value = Row["IntoSalaryItemId"].ToString();
                    parameterSal[1].Value = Row["SalaryTemplateId"].ToString();
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_SalaryTemplate_Copy", parameterSal);
                    break;

                case "PersonSalaryTemplateItem":
                    //绑定EasyUI结构
                    Table = B_PersonSalaryTemplateItem.GetList(999, "PersonId='" + Row["PersonId"].ToString() + "'", "Sort").Tables[0];
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                //查询到部门级别
                case "SelDepart":
                    // Turns the active departments, ordered by DepCode, into tree JSON. The tree
                    // is linked by ParentDepCode and uses DepCode as id and DepName as text.
                    Table = B_Department.GetList("ISNULL(IsDelete,0)=0  Order by DepCode ASC").Tables[0];
                    strRev = EasyUiTree.GetTreeJsonByTable(Table, "DepCode", "DepName", "ParentDepCode", "", "DepCode");
                    break;


                #endregion

                #region 个人考勤、薪资管理

                case "BuildSalaryData":
                    // Both salary build cases pass the row's text fields straight through. The
                    // single-person version reads its department from DepCode1.
                    strRev = BuildSalaryData(Row["DepCode"].ToString(), Row["RoleCode"].ToString(), Row["TxtYear"].ToString(), Row["TxtMonth"].ToString(), Row["SalaryTemplateId"].ToString());
                    break;

                case "TakeProgress":
                    // TakeProgress and TakeProgressSingle call the same TakeProgress method with
                    // PersonId and return the table it produces.
                    Table = TakeProgress(Row["PersonId"].ToString());
                    strRev = JSONHelper.FromDataTable(Table);
                    break;

                case "BuildSalaryDataSingle":
                    strRev = BuildSalaryDataSingle(Row["DepCode1"].ToString(), Row["TxtYear"].ToString(), Row["TxtMonth"].ToString(), Row["PersonId"].ToString(), Row["SalaryTemplateId"].ToString());
                    break;

                case "TakeProgressSingle":
                    Table = TakeProgress(Row["PersonId"].ToString());
                    strRev = JSONHelper.FromDataTable(Table);
                    break;
                case "GetSalaryDataList":
                    // Each listed column takes part in BaseFun.ConvertSearchSql with the rule
                    // named beside it, so only these four fields of the row become conditions.
                    string[,] strSearchSalaryCol = { { "Name", "string" }, { "SalaryYear", "string" }, { "SalaryMonth", "string" }, { "PersonId", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, strSearchSalaryCol);
                    if (Data.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
                    {
                        where += " AND(";
                        string[] arrayDpCode = Row["DepCode"].ToString().Split(';');
                        for (int i = 0; i < arrayDpCode.Length; i++)
                        {
                            if (i == 0)
                                where = where + "CHARINDEX(DepCode,'" + Row["DepCode"].ToString() + "')>0";
                            else
                                where = where + " OR CHARINDEX(DepCode,'" + Row["DepCode"].ToString() + "')>0";
                        }
                        where = where + ")";
                    }
                    // Results are paged by page and rows and ordered by person, then year, month
                    // and Sort.
                    DataSetEasyUiJson = GetSalaryDataList(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), " PersonId ASC,SalaryYear ASC,SalaryMonth ASC,Sort ", 0);
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);

                    break;
                case "StatDepartSalaryDetail":
                    string[,] SdStrSearchSalaryCol = { { "Name", "string" }, { "SalaryYear", "string" }, { "SalaryMonth", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, SdStrSearchSalaryCol);
                    // The comma appended inside CHARINDEX makes a posted "A01,A02" search
                    // "A01,A02,". DepCode is matched against that list text.
                    if (Row["DepCode"].ToString() != "")
                    {
                        where = where + " And CHARINDEX(DepCode,'" + Row["DepCode"].ToString() + ",')>0";
                    }
                    // PersonId arrives with one leading separator, which Substring(1) drops. For
                    // example ",a,b" becomes "a,b" and then "'a','b'", and those people are
                    // excluded with NOT IN.
                    if (Data.Columns.Contains("PersonId") && !string.IsNullOrEmpty(Row["PersonId"].ToString()))
                    {
                        string personIdjoin = "";
                        foreach (var item in Row["PersonId"].ToString().Substring(1).Split(','))//去除第一个分号
                        {
                            if (!string.IsNullOrEmpty(item)) personIdjoin += ",'" + item + "'";
                        }
                        if (personIdjoin.Length > 0)
                        {
                            personIdjoin = personIdjoin.Substring(1, personIdjoin.Length - 1);//去除第一个逗号
                            where = where + " AND  PersonId Not IN (" + AppGlobal.ChkStr(personIdjoin) + ")";
                        }
                    }
                    // A BId that is not the literal "null" limits rows to people listed in that
                    // department submission's detail table.
                    if (Row.Table.Columns.Contains("BId") && !string.IsNullOrEmpty(Row["BId"].ToString())&& Row["BId"].ToString() != "null")
                    {
                        where = where + "and PersonId in ( SELECT PersonId FROM dbo.Tb_Pm_DepartSalarySubmit_Detail WHERE DepSubmitId = '" + Row["BId"].ToString() + "'  )";
                    }
                    if (Row.Table.Columns.Contains("SalaryTemplateId") && !string.IsNullOrEmpty(Row["SalaryTemplateId"].ToString()) && Row["SalaryTemplateId"].ToString() != "null")
                    {
                        where = where + "and SalaryTemplateCode = '" + Row["SalaryTemplateId"].ToString() + "' ";
                    }

                    DataSetEasyUiJson = GetSalaryDataList_New(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "DepCode ASC,SalaryYear ASC,SalaryMonth  ", 0);
                    DataSet dsDetail = new DataSet();
                    DataTable dtDetail = new DataTable();
                    // The page is copied into a clone whose columns are all strings. That lets a
                    // number cell hold text like "5000/4800" below, since typed decimal columns
                    // would reject it.
                    dtDetail = DataSetEasyUiJson.Tables[0].Clone();

                    foreach (DataColumn c in dtDetail.Columns)    //防止dsnewSalary中有计算的列，列类型为decim 
                    {
                        c.DataType = typeof(string);
                    }


                    for (int i1 = 0; i1 < DataSetEasyUiJson.Tables[0].Rows.Count; i1++)
                    {
                        DataRow dr = dtDetail.NewRow();
                        for (int j = 0; j < DataSetEasyUiJson.Tables[0].Rows[i1].Table.Columns.Count; j++)
                        {
                            dr[j] = DataSetEasyUiJson.Tables[0].Rows[i1][j].ToString();
                        }
                        dtDetail.Rows.Add(dr);
                    }
                    // These two columns are filled per row: IsUpdateSalary becomes '是' when any
                    // cell was replaced, and UpdateSalaryRemark takes the adjustment remark.
                    dtDetail.Columns.Add("IsUpdateSalary");
                    dtDetail.Columns.Add("UpdateSalaryRemark");

                    bool isSalaryUpdated=false;
                    for (int i1 = 0; i1 < dtDetail.Rows.Count; i1++)
                    {
                        isSalaryUpdated = false;
                        DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                        // Columns are compared from index 20 onward. For each one, the person's
                        // active adjustment records for that year and month are read again.
                        for (int i = 20; i < dtDetail.Rows[i1].Table.Columns.Count; i++)
                        {
                            SqlConnection connNew = new SqlConnection(Bp.LoginSQLConnStr);
                            DataTable dt2 =  Dapper.DataConversion.ToDataSet(connNew.ExecuteReader(" select * from  Tb_Pm_SalaryValueUpdate where PId = @PId AND SalaryYear = @SalaryYear AND SalaryMonth = @SalaryMonth AND ISNULL(IsDelete,0)=0 ", new { PId = dtDetail.Rows[i1]["PersonId"]?.ToString(), SalaryYear = dtDetail.Rows[i1]["SalaryYear"]?.ToString(), SalaryMonth = dtDetail.Rows[i1]["SalaryMonth"]?.ToString() }, commandType: CommandType.Text)).Tables[0];
                            for (int j = 0; j < dt2.Rows.Count; j++)
                            {
                                // An adjustment whose SalaryName equals the column name rewrites
                                // the cell as "adjusted/current". For example, adjustment 5000
                                // over a current 4800 shows "5000/4800".
                                if (dt2.Rows[j]["SalaryName"].ToString().Trim() == dtDetail.Rows[i1].Table.Columns[i].ColumnName.ToString().Trim())
                                {
                                    if(dt2.Rows[j]["SalaryName"].ToString().Trim() != dtDetail.Rows[i1][i].ToString().Trim())
                                    {
                                        dtDetail.Rows[i1][i] = dt2.Rows[j]["SalaryValue"].ToString() + "/" + dtDetail.Rows[i1][i].ToString();
                                        dtDetail.Rows[i1]["UpdateSalaryRemark"] = dt2.Rows[j]["Remark"].ToString();
                                        isSalaryUpdated = true;
                                    }
  
                                }
                            }
                        }

                        if (isSalaryUpdated)
                        {
                            dtDetail.Rows[i1]["IsUpdateSalary"] = "是";
                        }
                    }

                    // ToEasyUiGrid reads the total from a second table. This one-cell table holds
                    // dtDetail.Rows.Count, the number of rows on this page.
                    DataTable newTab = new DataTable();
                    DataRow tRow = newTab.NewRow();    //创建一个行对象 用于新表
                    DataColumn dc = new DataColumn("TotalSize", typeof(int));   //创建列对像
                    newTab.Rows.Add(tRow); //添加行
                    newTab.Columns.Add(dc);  //添加列
                    newTab.Rows[0][0] = dtDetail.Rows.Count;  //赋值

                    dsDetail.Tables.Add(dtDetail);
                    dsDetail.Tables.Add(newTab);


                    strRev = JSONHelper.ToEasyUiGrid(dsDetail);
                    break;
                case "SelectDepPersonList":
                    // The department prefix is cut through AppGlobal.CutSqlStr. RoleName and Name
                    // are matched anywhere in the text with LIKE '%…%'.
                    string depPersonWhere = " AND ISNULL(IsDelete,0)=0 AND (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(Row["DepCode"].ToString().Trim()) + "%') ";
                    if (Data.Columns.Contains("RoleName") && Row["RoleName"].ToString() != "")
                    {
                        depPersonWhere += " AND RoleName like '%" + Row["RoleName"].ToString() + "%'";
                    }
                    if (Data.Columns.Contains("Name") && Row["Name"].ToString() != "")
                    {
                        depPersonWhere += " AND Name like '%" + Row["Name"].ToString() + "%'";
                    }
                    // Scope rule used by many listings: a person is shown only if their department
                    // is granted to one of the login roles, or they have none. Their role must
                    // likewise be granted. Bp.LoginRoles is placed inside IN ( ) as raw text, so
                    // it must already be a valid SQL list.
                    depPersonWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
                    depPersonWhere += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";
                    DataSetEasyUiJson = GetList(out pages, out records, depPersonWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "View_Tb_Pm_PersonList_Filter", "convert(int, DepSort) Asc ,WorkSign ", 1);
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                case "GetSalaryDataListSingle":
                    string[,] singleSearchSalaryCol = { { "Name", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, singleSearchSalaryCol);
                    // Year and month here are substring matches (LIKE '%…%'), not equality, so
                    // searching month "1" also matches "10", "11" and "12".
                    if (Row.Table.Columns.Contains("SalaryYear") && Row["SalaryYear"].ToString().Trim() != "")
                    {
                        where += " AND ISNULL(SalaryYear,'') LIKE '%" + AppGlobal.ChkStr(Row["SalaryYear"].ToString()) + "%'";
                    }
                    if (Row.Table.Columns.Contains("SalaryMonth") && Row["SalaryMonth"].ToString().Trim() != "")
                    {
                        where += " AND ISNULL(SalaryMonth,'') LIKE '%" + AppGlobal.ChkStr(Row["SalaryMonth"].ToString()) + "%'";
                    }
                    if (Data.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
                    {
                        // DepCode is a ';'-separated list, and each entry becomes a SortDepCode
                        // prefix joined by OR. For example "01;02" gives AND ((SORTDEPCODE LIKE
                        // '01%') OR (SORTDEPCODE LIKE '02%') ).
                        string[] arrayDpCode = Row["DepCode"].ToString().Split(';');
                        for (int i = 0; i < arrayDpCode.Length; i++)
                        {
                            if (i == 0)
                                where = where + " AND ((SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(arrayDpCode[i].Trim()) + "%') ";
                            else
                                where = where + " OR (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(arrayDpCode[i].Trim()) + "%') ";
                        }
                        where = where + ")";
                    }
                    where += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
                    where += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";
                    DataSetEasyUiJson = GetSalaryDataList_New(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), " SalaryYear asc,SalaryMonth asc,convert(int, DepSort) Asc ,WorkSign ", 1);
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                case "GetSalaryDataList_new_OrgFirst":
                    // Builds the first level of a department salary tree: one summary node per
                    // department, with per-item sums and headcounts for a year and month.
                    DataTable dtOrg = new DataTable();
                    DataTable dtNew = new DataTable();
                    string strDepwhere = "";
                    string strsortdeppagego = "";
                    string SearchSalaryDataListwhere = "";
                    string SearchSalaryDataListName = "";

                    if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                    {
                        SearchSalaryDataListName = Row["Name"].ToString().Trim();
                        // The doubled quotes are needed because this fragment is spliced into a
                        // SQL string literal inside the dynamic statement. The name itself travels
                        // as the @Name parameter of sp_executesql.
                        SearchSalaryDataListwhere = " AND NAME like ''%''+@Name+''%'' ";
                    }

                    if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString().Trim() != "")
                    {
                        strDepwhere = Row["SortDepCode"].ToString();
                        // The first code in the comma list is treated as the root. Only later
                        // codes that start with it but differ from it are kept. For example
                        // "01,0101,0102,02" keeps 0101 and 0102, and drops 01 and 02.
                        string[] strArrySSD = strDepwhere.Split(',');
                        string firstDepCode = "";
                        strDepwhere = "";
                        int ii = strArrySSD.Length;

                        List<string> strList = new List<string>();
                        if (ii > 0)
                        {
                            firstDepCode = strArrySSD[0];
                            for (int i = 0; i < strArrySSD.Length; i++)
                            {
                                if (strArrySSD[i] == firstDepCode || strArrySSD[i].IndexOf(firstDepCode) != 0)
                                {

                                }
                                else
                                {
                                    strList.Add(strArrySSD[i]);
                                }
                            }
                        }
                        // The kept codes are passed two ways: quoted as "'0101','0102'" in
                        // @SortDepCode, and bare as "0101,0102" in @SortDepCode1. @Type "OUT"
                        // selects the procedure's mode.
                        for (int i = 0; i < strList.Count; i++)
                        {
                            strDepwhere += "'" + strList[i] + "',";
                            strsortdeppagego += strList[i] + ",";

                        }
                        if (strDepwhere != "")
                        {
                            strDepwhere = strDepwhere.Substring(0, strDepwhere.Length - 1);
                            strsortdeppagego = strsortdeppagego.Substring(0, strsortdeppagego.Length - 1);
                        }

                        SqlParameter[] parametersWa = { new SqlParameter("@SortDepCode", SqlDbType.VarChar, 4999),
                                            new SqlParameter("@SortDepCode1", SqlDbType.VarChar, 4999),
                                            new SqlParameter("@Type", SqlDbType.VarChar, 4999)
                        };
                        parametersWa[0].Value = strDepwhere;
                        parametersWa[1].Value = strsortdeppagego;
                        parametersWa[2].Value = "OUT";

                        dtNew = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_GetTb_Sys_Department", parametersWa, "RetDataSet").Tables[0];
                    }
                    else
                    {
                        // With no list, the roots are the granted departments whose SortDepCode
                        // has the minimum length among granted departments, which is the top tier
                        // the user may see.
                        string sql0rderOrgCombo = @"SELECT * FROM dbo.Tb_Sys_Department WHERE LEN( SortDepCode)=  (SELECT  MIN(LEN(SortDepCode))   FROM dbo.Tb_Sys_Department where depcode in (SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) ) AND depcode in (SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))";
                        dtNew = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql0rderOrgCombo).Tables[0];
                    }
                    // Concatenates active salary item names in Sort order into one text such as
                    // ",Base,Bonus". That text is appended to the field list for the tree builder,
                    // so each item name becomes a column.
                    string searchSql = @" Declare @str Varchar(8000) SET @str = '' 
                                  SELECT @str = @str+',' + Name from Tb_Pm_SalaryItem where ISNULL(IsDelete, 0) = 0  order by Sort ASC
                                SELECT @str ";
                    DataTable dt22 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(searchSql).Tables[0];
                    if (dtNew.Rows.Count > 0)
                    {
                        int ii = 0;
                        foreach (DataRow dr in dtNew.Rows)
                        {
                            // For each root department, dynamic SQL sums every active salary item,
                            // one aliased column per item name, plus COUNT(PersonId) as '人数'
                            // (headcount). Rows are filtered by year, month and SortDepCode
                            // prefix. All request values travel as sp_executesql parameters.
                            string sql11 = @" Declare @str Varchar(8000)          
                                     Declare @sql Varchar(8000)
                                     Set @str = ''
                                     Select @str = @str + ',SUM(' + cast(Name as Varchar(50)) + ' ) as ''' + cast(Name as Varchar(50)) + ''''
                                     from Tb_Pm_SalaryItem where ISNULL(IsDelete, 0) = 0  order by Sort asc 

                                     set @sql = '  select  salarymonth,COUNT(PersonId) as ''人数'''+@str
                                     set @sql = @sql + ' from View_Pm_SalaryData_Filter_new   where  salaryyear=@SalaryYear  " + SearchSalaryDataListwhere + " and salarymonth=@SalaryMonth and sortdepcode like @SortDepCode+''%'''\r\n                                     set @sql = @sql + ' group by  salarymonth   '\r\n                                     Declare @stmt NVarchar(max) = @sql\r\n                                     EXEC sp_executesql @stmt, N'@SalaryYear nvarchar(4000), @SalaryMonth nvarchar(4000), @SortDepCode nvarchar(4000), @Name nvarchar(4000)', @SalaryYear, @SalaryMonth, @SortDepCode, @Name ";
                            DataTable dt1 = QueryWithParameters(Bp.LoginSQLConnStr, sql11, new { SalaryYear = Row["SalaryYear"].ToString(), SalaryMonth = Row["SalaryMonth"].ToString(), SortDepCode = dr["SortDepCode"].ToString(), Name = SearchSalaryDataListName }).Tables[0];
                            // These columns are added so the summary row has the fields the tree
                            // builder expects, even though the sum query does not produce them.
                            dt1.Columns.Add("id");
                            dt1.Columns.Add("Name");
                            dt1.Columns.Add("ParentSortDepCode");
                            dt1.Columns.Add("SortDepCode");
                            dt1.Columns.Add("DepName");
                            dt1.Columns.Add("RoleName");
                            dt1.Columns.Add("LevelName");
                            // The single summary row is labelled '总计' (total). It takes the
                            // department name and uses its SortDepCode as id, with an empty parent
                            // so the node sits at the top level.
                            if (dt1.Rows.Count > 0)
                            {
                                if (ii == 0)
                                {
                                    ii++;
                                    dt1.Rows[0]["Name"] = "总计";
                                    dt1.Rows[0]["DepName"] = dr["DepName"].ToString();
                                    dt1.Rows[0]["SortDepCode"] = dr["SortDepCode"].ToString();
                                    dt1.Rows[0]["id"] = dr["SortDepCode"].ToString();
                                    dt1.Rows[0]["ParentSortDepCode"] = "";
                                }
                                else
                                {
                                    dt1.Rows[0]["Name"] = "总计";
                                    dt1.Rows[0]["DepName"] = dr["DepName"].ToString();
                                    dt1.Rows[0]["SortDepCode"] = dr["SortDepCode"].ToString();
                                    dt1.Rows[0]["id"] = dr["SortDepCode"].ToString();
                                    dt1.Rows[0]["ParentSortDepCode"] = "";
                                }
                            }
                            // Merge adds each department's columns and rows to dtOrg. A department
                            // with no salary data still contributes its column schema, but no
                            // node.
                            dtOrg.Merge(dt1);
                        }
                    }
                    EasyUiTree easyuitree = new EasyUiTree();
                    // The tree is keyed by SortDepCode and linked by ParentSortDepCode, with every
                    // node closed. TreeGridStrToEasyUiJson then wraps it with the row count as
                    // total.
                    strRev = easyuitree.GetStateTreeJsonByTable(dtOrg, "SortDepCode", "DepName", "ParentSortDepCode", "", "id,Name,DepName,ParentSortDepCode,SortDepCode,RoleName,LevelName,人数" + dt22.Rows[0][0].ToString(), "closed");
                    strRev = JSONHelper.TreeGridStrToEasyUiJson(dtOrg.Rows.Count, strRev);
                    break;

                case "GetSalaryDataList_new_Org_Person":
                    DataTable dtOrgp = new DataTable();
                    // Lists one person's salary rows under a department node. Each row is attached
                    // to the posted SortDepCode as parent.
                    string parantdepcode = Row["SortDepCode"].ToString();

                    if (Row.Table.Columns.Contains("SalaryYear") && Row["SalaryYear"].ToString().Trim() != "")
                    {
                        where = where + " and  SalaryYear = '" + AppGlobal.ChkStr(Row["SalaryYear"].ToString()) + "'";
                    }
                    if (Row.Table.Columns.Contains("SalaryMonth") && Row["SalaryMonth"].ToString().Trim() != "")
                    {
                        where = where + where + " and SalaryMonth= '" + AppGlobal.ChkStr(Row["SalaryMonth"].ToString()) + "'";
                    }

                    where = where + " AND PersonId ='" + Row["PersonId"].ToString() + "'";
                    // Only the first page of up to 500 rows is fetched, newest year and month
                    // first.
                    DataSetEasyUiJson = GetSalaryDataList_New(out pages, out records, where, 1, 500, " SalaryYear desc,SalaryMonth desc,sortdepcode   ",0);
                    SqlConnection connRegister = new SqlConnection(Bp.LoginSQLConnStr);
                    DataSetEasyUiJson.Tables[0].Columns.Add("UpdateSalaryRemark");
                    DataSetEasyUiJson.Tables[0].Columns.Add("id");
                    DataSetEasyUiJson.Tables[0].Columns.Add("ParentSortDepCode");
                    for (int i = 0; i < DataSetEasyUiJson.Tables[0].Rows.Count; i++)
                    {
                        // The first active adjustment with a non-empty remark for that person and
                        // period supplies UpdateSalaryRemark. The id is set to PersonId so the
                        // tree can key nodes by person.
                        DataTable dt2 = Dapper.DataConversion.ToDataSet(connRegister.ExecuteReader(" select * FROM Tb_Pm_SalaryValueUpdate where PId = @PId AND SalaryYear = @SalaryYear AND SalaryMonth = @SalaryMonth AND ISNULL(IsDelete,0)=0  AND ISNULL(Remark,'')<>'' ", new { PId = DataSetEasyUiJson.Tables[0].Rows[i]["PersonId"]?.ToString(), SalaryYear = DataSetEasyUiJson.Tables[0].Rows[i]["SalaryYear"]?.ToString(), SalaryMonth = DataSetEasyUiJson.Tables[0].Rows[i]["SalaryMonth"]?.ToString() }, commandType: CommandType.Text)).Tables[0];
                        if (dt2.Rows.Count > 0)
                            DataSetEasyUiJson.Tables[0].Rows[i]["UpdateSalaryRemark"] = dt2.Rows[0]["Remark"].ToString();
                        DataSetEasyUiJson.Tables[0].Rows[i]["ParentSortDepCode"] = parantdepcode;
                        DataSetEasyUiJson.Tables[0].Rows[i]["id"] = DataSetEasyUiJson.Tables[0].Rows[i]["PersonId"];


                    }
                    dtOrgp.Merge(DataSetEasyUiJson.Tables[0]);
                    string searchSqlStr = @" Declare @str Varchar(8000) SET @str = '' 
                                  SELECT @str = @str+',' + Name from Tb_Pm_SalaryItem where ISNULL(IsDelete, 0) = 0  order by Sort ASC
                                SELECT @str ";
                    DataTable dt23 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(searchSqlStr).Tables[0];
                    EasyUiTree easyuitreep = new EasyUiTree();
                    // The person tree opens by default and is rooted at the posted department
                    // code. The field list also carries PersonId and UpdateSalaryRemark.
                    strRev = easyuitreep.GetStateTreeJsonByTable(dtOrgp, "PersonId", "DepName", "ParentSortDepCode", parantdepcode, "id,Name,DepName,ParentSortDepCode,SortDepCode,RoleName,LevelName,PersonId,UpdateSalaryRemark" + dt23.Rows[0][0].ToString(), "open");
                    break;

                case "GetSalaryDataList_new_Org":
                    // Expands a department node. When the department has sub-departments, each
                    // gets a summary node. Otherwise the people of that department are listed as
                    // leaves.
                    DataTable dtOrgNew = new DataTable();
                    DataTable dtAll = new DataTable();
                    string StrWhere2 = "";
                    string StrWhere2Name = "";
                    string strsortdeppageDen = "";
                    if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                    {
                        StrWhere2Name = Row["Name"].ToString().Trim();
                        StrWhere2 = " AND NAME like ''%''+@Name+''%'' ";
                    }

                    // PageGo names the node being expanded. It becomes the parent of every row
                    // produced here and is passed to the procedure as @SortDepCode1.
                    if (Row.Table.Columns.Contains("PageGo") && Row["PageGo"].ToString().Trim() != "")
                    {
                        strsortdeppageDen = Row["PageGo"].ToString().Trim();
                    }

                    string strDepwhere2 = "";
                    if (Row.Table.Columns.Contains("SortDepCode") && Row["SortDepCode"].ToString().Trim() != "")
                    {
                        strDepwhere2 = Row["SortDepCode"].ToString();
                        string[] strArrySSD = strDepwhere2.Split(',');
                        string firstDepCode = "";
                        strDepwhere2 = "";
                        int ii = strArrySSD.Length;

                        List<string> strList = new List<string>();
                        if (ii > 0)
                        {
                            firstDepCode = strArrySSD[0];
                            for (int i = 0; i < strArrySSD.Length; i++)
                            {
                                // Codes are filtered the same way as in
                                // GetSalaryDataList_new_OrgFirst: only later codes that start with
                                // the first code and differ from it are kept.
                                if (strArrySSD[i] == firstDepCode || strArrySSD[i].IndexOf(firstDepCode) != 0)
                                {

                                }
                                else
                                {
                                    strList.Add(strArrySSD[i]);
                                }
                            }
                        }
                        for (int i = 0; i < strList.Count; i++)
                        {
                            strDepwhere2 += "'" + strList[i] + "',";
                        }
                        if (strDepwhere2 != "")
                        {
                            strDepwhere2 = strDepwhere2.Substring(0, strDepwhere2.Length - 1);
                        }


                        SqlParameter[] parametersWa = { new SqlParameter("@SortDepCode", SqlDbType.VarChar, 4999),
                                            new SqlParameter("@SortDepCode1", SqlDbType.VarChar, 4999),
                                            new SqlParameter("@Type", SqlDbType.VarChar, 4999)
                        };
                        parametersWa[0].Value = strDepwhere2;
                        parametersWa[1].Value = strsortdeppageDen;
                        // @Type "Inner" asks Proc_GetTb_Sys_Department for the child departments
                        // used by this case.
                        parametersWa[2].Value = "Inner";

                        dtAll = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_GetTb_Sys_Department", parametersWa, "RetDataSet").Tables[0];
                    }
                    if (dtAll.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtAll.Rows)
                        {
                            // The same per-department sum query as the first-level case, with the
                            // optional name filter spliced in as a fixed parameterised fragment.
                            string sql13 = @" Declare @str Varchar(8000)          
                                     Declare @sql Varchar(8000)
                                     Set @str = ''
                                     Select @str = @str + ',SUM(' + cast(Name as Varchar(50)) + ' ) as ''' + cast(Name as Varchar(50)) + ''''
                                     from Tb_Pm_SalaryItem where ISNULL(IsDelete, 0) = 0  order by Sort asc 

                                     set @sql = '  select  salarymonth,COUNT(PersonId) as ''人数''' + @str
                                     set @sql = @sql + ' from View_Pm_SalaryData_Filter_new   where salaryyear=@SalaryYear and salarymonth=@SalaryMonth  "+StrWhere2+"  and sortdepcode like @SortDepCode+''%'' '\r\n                                     set @sql = @sql + ' group by  salarymonth   '\r\n                                     Declare @stmt NVarchar(max) = @sql\r\n                                     EXEC sp_executesql @stmt, N'@SalaryYear nvarchar(4000), @SalaryMonth nvarchar(4000), @SortDepCode nvarchar(4000), @Name nvarchar(4000)', @SalaryYear, @SalaryMonth, @SortDepCode, @Name ";
                            DataTable dt1 = QueryWithParameters(Bp.LoginSQLConnStr, sql13, new { SalaryYear = Row["SalaryYear"].ToString(), SalaryMonth = Row["SalaryMonth"].ToString(), SortDepCode = dr["SortDepCode"].ToString(), Name = StrWhere2Name }).Tables[0];
                            dt1.Columns.Add("id");
                            dt1.Columns.Add("Name");
                            dt1.Columns.Add("PersonId");
                            dt1.Columns.Add("PaperCode");
                            dt1.Columns.Add("ParentSortDepCode");
                            dt1.Columns.Add("SortDepCode");
                            dt1.Columns.Add("DepName");
                            dt1.Columns.Add("RoleName");
                            dt1.Columns.Add("LevelName");
                            dt1.Columns.Add("UpdateSalaryRemark");
                            if (dt1.Rows.Count > 0)
                            {
                                dt1.Rows[0]["Name"] = "总计";
                                dt1.Rows[0]["DepName"] = dr["DepName"].ToString();
                                dt1.Rows[0]["SortDepCode"] = dr["SortDepCode"].ToString();
                                dt1.Rows[0]["id"] = dr["SortDepCode"].ToString();
                                dt1.Rows[0]["ParentSortDepCode"] = "";
                                // A non-empty PageGo re-parents each summary row under the
                                // expanded node, so the tree nests the children there.
                                if (!string.IsNullOrEmpty(strsortdeppageDen))
                                {
                                    dt1.Rows[0]["ParentSortDepCode"] = strsortdeppageDen;

                                }


                            }
                            dtOrgNew.Merge(dt1);
                        }

                    }
                    else
                    {
                        if (Row.Table.Columns.Contains("SalaryYear") && Row["SalaryYear"].ToString().Trim() != "")
                        {
                            where = where + " and  SalaryYear = '" + AppGlobal.ChkStr(Row["SalaryYear"].ToString()) + "'";
                        }
                        if (Row.Table.Columns.Contains("SalaryMonth") && Row["SalaryMonth"].ToString().Trim() != "")
                        {
                            where = where + where + " and SalaryMonth= '" + AppGlobal.ChkStr(Row["SalaryMonth"].ToString()) + "'";
                        }
                        if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                        {
                            where = where + " AND NAME like '%" + Row["Name"].ToString().Trim() + "%' ";
                        }
                        where = where + " AND SortDepCode ='" + strsortdeppageDen + "' ";
                        where = where + " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")))";
                        where = where + " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")))";
                        DataSetEasyUiJson = GetSalaryDataList_New(out pages, out records, where, 1, 500, " SalaryYear desc,SalaryMonth desc,sortdepcode   ",0);
                        SqlConnection connNew2 = new SqlConnection(Bp.LoginSQLConnStr);
                        DataSetEasyUiJson.Tables[0].Columns.Add("UpdateSalaryRemark");
                        DataSetEasyUiJson.Tables[0].Columns.Add("id");
                        DataSetEasyUiJson.Tables[0].Columns.Add("ParentSortDepCode");
                        for (int i = 0; i < DataSetEasyUiJson.Tables[0].Rows.Count; i++)
                        {
                            DataTable dt2 = Dapper.DataConversion.ToDataSet(connNew2.ExecuteReader(" select * FROM Tb_Pm_SalaryValueUpdate where PId = @PId AND SalaryYear = @SalaryYear AND SalaryMonth = @SalaryMonth AND ISNULL(IsDelete,0)=0  AND ISNULL(Remark,'')<>'' ", new { PId = DataSetEasyUiJson.Tables[0].Rows[i]["PersonId"]?.ToString(), SalaryYear = DataSetEasyUiJson.Tables[0].Rows[i]["SalaryYear"]?.ToString(), SalaryMonth = DataSetEasyUiJson.Tables[0].Rows[i]["SalaryMonth"]?.ToString() }, commandType: CommandType.Text)).Tables[0];
                            if (dt2.Rows.Count > 0)
                                DataSetEasyUiJson.Tables[0].Rows[i]["UpdateSalaryRemark"] = dt2.Rows[0]["Remark"].ToString();
                            DataSetEasyUiJson.Tables[0].Rows[i]["ParentSortDepCode"] = strsortdeppageDen;
                            DataSetEasyUiJson.Tables[0].Rows[i]["id"] = DataSetEasyUiJson.Tables[0].Rows[i]["PersonId"];
                        }
                        dtOrgNew.Merge(DataSetEasyUiJson.Tables[0]);

                    }
                    string sqlo = @" Declare @str Varchar(8000) SET @str = '' 
                                  SELECT @str = @str+',' + Name from Tb_Pm_SalaryItem where ISNULL(IsDelete, 0) = 0  order by Sort ASC
                                SELECT @str ";
                    DataTable dt21 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlo).Tables[0];
                    EasyUiTree easyuitree1 = new EasyUiTree();
                    // Department rows are keyed by SortDepCode and start closed, so they can be
                    // expanded again. Person rows are keyed by PersonId and start open. '人数' is
                    // added to the field list only when the merged table has that column.
                    if (dtAll.Rows.Count > 0)
                    {
                        if (dtOrgNew.Columns.Contains("人数"))
                            strRev = easyuitree1.GetStateTreeJsonByTable(dtOrgNew, "SortDepCode", "DepName", "ParentSortDepCode", strsortdeppageDen, "id,Name,PaperCode,DepName,ParentSortDepCode,SortDepCode,RoleName,LevelName,PersonId,UpdateSalaryRemark,人数" + dt21.Rows[0][0].ToString(), "closed");
                        else
                            strRev = easyuitree1.GetStateTreeJsonByTable(dtOrgNew, "SortDepCode", "DepName", "ParentSortDepCode", strsortdeppageDen, "id,Name,PaperCode,DepName,ParentSortDepCode,SortDepCode,RoleName,LevelName,PersonId,UpdateSalaryRemark" + dt21.Rows[0][0].ToString(), "closed");
                    }

                    else
                    {
                        if (dtOrgNew.Columns.Contains("人数"))
                            strRev = easyuitree1.GetStateTreeJsonByTable(dtOrgNew, "PersonId", "DepName", "ParentSortDepCode", strsortdeppageDen, "id,Name,PaperCode,DepName,ParentSortDepCode,SortDepCode,RoleName,LevelName,PersonId,UpdateSalaryRemark,人数" + dt21.Rows[0][0].ToString(), "open");
                        else
                            strRev = easyuitree1.GetStateTreeJsonByTable(dtOrgNew, "PersonId", "DepName", "ParentSortDepCode", strsortdeppageDen, "id,Name,PaperCode,DepName,ParentSortDepCode,SortDepCode,RoleName,LevelName,PersonId,UpdateSalaryRemark" + dt21.Rows[0][0].ToString(), "open");
                    }

                    break;

                case "GetSalaryDataList_new":
                    string[,] strSearchSalaryCol1 = { { "PersonId", "string" }, { "RoleName", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, strSearchSalaryCol1);
                    if (Row.Table.Columns.Contains("UserSourceName") && Row["UserSourceName"].ToString().Trim() != "")
                    {
                        //人员来源
                        M_Dictionary = B_Dictionary.GetModel(Row["UserSourceName"].ToString());
                        where = where + " and  UserSourceName = '" + M_Dictionary.Name + "'";
                    }
                    //查询姓名
                    if (Row.Table.Columns.Contains("Name") && Row["Name"].ToString().Trim() != "")
                    {
                        where = where + " and  A.Name = '" + AppGlobal.ChkStr(Row["Name"].ToString()) + "'";
                    }
                    //查询年份
                    if (Row.Table.Columns.Contains("SalaryYear") && Row["SalaryYear"].ToString().Trim() != "")
                    {
                        where = where + " and  SalaryYear = '" + AppGlobal.ChkStr(Row["SalaryYear"].ToString()) + "'";
                    }
                    //查询月份
                    if (Row.Table.Columns.Contains("SalaryMonth") && Row["SalaryMonth"].ToString().Trim() != "")
                    {
                        where = where + " and SalaryMonth= '" + AppGlobal.ChkStr(Row["SalaryMonth"].ToString()) + "'";
                    }
                    if (Row.Table.Columns.Contains("SalaryTemplateId") && Row["SalaryTemplateId"].ToString().Trim() != "")
                    {
                        where = where + " and A.SalaryTemplateCode= '" + AppGlobal.ChkStr(Row["SalaryTemplateId"].ToString()) + "'";
                    }
                    if (Data.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
                    {
                        // DepCode is a comma list of SortDepCode prefixes joined by OR, and the
                        // trailing "OR" is cut with Substring. For example "01,02" gives " AND (
                        // SortDepCode like '01%' OR SortDepCode like '02%' )".
                        string[] arrayDpCode = Row["DepCode"].ToString().Split(',');
                        where += " AND (";
                        for (int i = 0; i < arrayDpCode.Length; i++)
                        {
                            where = where + " SortDepCode like '" + arrayDpCode[i] + "%' OR";
                        }
                        where = where.Substring(0, where.Length - 2);
                        where += ")";
                    }
                    DataSetEasyUiJson = GetSalaryDataList_New(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "PersonId ASC,SalaryYear ASC,SalaryMonth ASC,Sort ",0);
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                case "DelSalaryInputData"://删除社保录入
                    // Deletes one input record by Id and returns "".
                    B_SalaryinputData.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "GetSalaryDataList_InputItem":
                    string searchWhere = "";
                    // The source is the active salary items used by any active template item with
                    // CalRule '社保导入' (social-security import), wrapped as a derived table for the
                    // paging helper.
                    string dataSql = @" (SELECT * FROM Tb_Pm_SalaryItem where ISNULL(IsDelete,0) =0 AND Id IN (SELECT DISTINCT ItemCode FROM dbo.Tb_Pm_SalaryTemplateItem WHERE CalRule ='社保导入' AND ISNULL(IsDelete,0) =0)) AS SalaryItemTemp";
                    DataSetEasyUiJson = BaseGetData.GetList(Bp.LoginSQLConnStr, out pages, out records, searchWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "Sort", 0, dataSql, "Id");
                    // For one specific corp id, each item is emitted twice, with the prefixes '个人'
                    // (personal) and '单位' (company). For example "Pension" yields "个人Pension" and
                    // "单位Pension". The other columns stay empty, and the list is returned unpaged.
                    if(Bp.LoginCorpID=="1753")
                    {
                        DataTable dtclone = DataSetEasyUiJson.Tables[0].Clone();

                        for (int i = 0; i < DataSetEasyUiJson.Tables[0].Rows.Count; i++)
                        {
                            DataRow newrow = dtclone.NewRow();
                            newrow["Name"] = "个人"+ DataSetEasyUiJson.Tables[0].Rows[i]["Name"];
                            dtclone.Rows.Add(newrow);

                            newrow = dtclone.NewRow();
                            newrow["Name"] = "单位" + DataSetEasyUiJson.Tables[0].Rows[i]["Name"];
                            dtclone.Rows.Add(newrow);
                        }
                        strRev = JSONHelper.DataTableToEasyUiJson(dtclone);
                    }
                    else
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                case "GetSalaryDataList_InputDataNew":
                    // Finds the year and month of the most recently built input record among
                    // people in the user's granted departments. That period becomes the default
                    // bound below.
                    string sq = @"select top 1 salaryyear,salarymonth from Tb_Pm_SalaryInputData where 1=1 " + "  AND personid in  (select id from Tb_Pm_PersonList where " + " DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') order by builddate desc ";
                    DataSet dss = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sq);
                    String yearNew = "";
                    String monthNew = "";
                    if (dss.Tables[0].Rows.Count > 0)
                    {
                        yearNew = dss.Tables[0].Rows[0]["SalaryYear"].ToString();
                        monthNew = dss.Tables[0].Rows[0]["SalaryMonth"].ToString();
                    }

                    string[,] SIDstrSearchSalaryCol1 = { { "Name", "string" }, { "PersonId", "string" }, { "SalaryId", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, SIDstrSearchSalaryCol1);

                    // A missing SalaryStart or SalaryEnd falls back to the latest period found
                    // above, so with no dates only that one period is listed. Year and month are
                    // compared as one "year-month" text.
                    if (Row.Table.Columns.Contains("SalaryStart") && Row["SalaryStart"].ToString().Trim() != "")//起始日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth >= '" + AppGlobal.ChkStr(Row["SalaryStart"].ToString()) + "'";
                    }
                    else
                        where += " AND SalaryYear+'-'+SalaryMonth >= '" + yearNew + "-" + monthNew + "'";
                    if (Row.Table.Columns.Contains("SalaryEnd") && Row["SalaryEnd"].ToString().Trim() != "")//结束日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth <= '" + AppGlobal.ChkStr(Row["SalaryEnd"].ToString()) + "'";
                    }
                    else
                        where += " AND SalaryYear+'-'+SalaryMonth <= '" + yearNew + "-" + monthNew + "'";

                    if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))//部门编码
                    {
                        where += " AND (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(Row["DepCode"].ToString().Trim()) + "%') ";
                    }

                    where += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  )";
                    where += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) )";

                    where += " AND ( ISNULL(个人合计,0)+ISNULL(单位合计,0))>0 ";

                    DataSetEasyUiJson = GetList(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "SalaryYear Desc,SalaryMonth Desc,SortDepCode ", 1, "View_Pm_SalaryInputData_Filter_new_temp_YH", " *,dbo.fun_tb_pm_parant_depnameNew(SortDepCode) AS parentDepName ", "Id");
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                case "GetSalaryDataList_InputData":
                    // Same default-period logic as GetSalaryDataList_InputDataNew, but it lists
                    // from the non-_YH view without the positive-total filter.
                    string sqs = @"select top 1 salaryyear,salarymonth from Tb_Pm_SalaryInputData where 1=1 "+ "  AND personid in  (select id from Tb_Pm_PersonList where " +" DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') order by builddate desc ";
                    DataSet ds3 = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqs);
                    String year1 = "";
                    String month1 = "";
                    if (ds3.Tables[0].Rows.Count> 0)
                    {
                        year1 = ds3.Tables[0].Rows[0]["SalaryYear"].ToString();
                        month1 = ds3.Tables[0].Rows[0]["SalaryMonth"].ToString();
                    }


                    string[,] SIDstrSearchSalaryCol111 = { { "Name", "string" }, { "PersonId", "string" }, { "SalaryId", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, SIDstrSearchSalaryCol111);

                    if (Row.Table.Columns.Contains("SalaryStart") && Row["SalaryStart"].ToString().Trim() != "")//起始日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth >= '" + AppGlobal.ChkStr(Row["SalaryStart"].ToString()) + "'";
                    }
                    else
                        where += " AND SalaryYear+'-'+SalaryMonth >= '" + year1 + "-" + month1 + "'";
                    if (Row.Table.Columns.Contains("SalaryEnd") && Row["SalaryEnd"].ToString().Trim() != "")//结束日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth <= '" + AppGlobal.ChkStr(Row["SalaryEnd"].ToString()) + "'";
                    }else
                        where += " AND SalaryYear+'-'+SalaryMonth <= '" + year1 + "-" + month1 + "'";

                    if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))//部门编码
                    {
                        where += " AND (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(Data.Rows[0]["DepCode"].ToString().Trim()) + "%') ";
                    }

                    where += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  )";
                    where += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) )";

                    DataSetEasyUiJson = GetList(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "SalaryYear Desc,SalaryMonth Desc,SortDepCode ", 1, "View_Pm_SalaryInputData_Filter_new_temp", " *,dbo.fun_tb_pm_parant_depnameNew(SortDepCode) AS parentDepName ", "Id");
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;

                case "GetSalaryDataList_InputData_gjj":
                    // Same period defaults, listed through BaseGetData on the private connection
                    // from the VIEW_tb_Pm_SalaryInputData_Filter view.
                    string sqs2 = @"select top 1 salaryyear,salarymonth from Tb_Pm_SalaryInputData where 1=1 " + "  AND personid in  (select id from Tb_Pm_PersonList where " + " DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') order by builddate desc ";
                    DataSet ds5 = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqs2);
                    String yearG = "";
                    String monthG = "";
                    if (ds5.Tables[0].Rows.Count > 0)
                    {
                        yearG = ds5.Tables[0].Rows[0]["SalaryYear"].ToString();
                        monthG = ds5.Tables[0].Rows[0]["SalaryMonth"].ToString();
                    }

                    string[,] SIDstrSearchSalaryCol222 = { { "Name", "string" }, { "PersonId", "string" }, { "SalaryId", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, SIDstrSearchSalaryCol222);

                    if (Row.Table.Columns.Contains("SalaryStart") && Row["SalaryStart"].ToString().Trim() != "")//起始日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth >= '" + AppGlobal.ChkStr(Row["SalaryStart"].ToString()) + "'";
                    }
                    else
                        where += " AND SalaryYear+'-'+SalaryMonth >= '" + yearG + "-" + monthG + "'";
                    if (Row.Table.Columns.Contains("SalaryEnd") && Row["SalaryEnd"].ToString().Trim() != "")//结束日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth <= '" + AppGlobal.ChkStr(Row["SalaryEnd"].ToString()) + "'";
                    }
                    else
                        where += " AND SalaryYear+'-'+SalaryMonth <= '" + yearG + "-" + monthG + "'";

                    if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))//部门编码
                    {
                        where += " AND (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(Data.Rows[0]["DepCode"].ToString().Trim()) + "%') ";
                    }

                    where += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + "))  )";
                    where += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) )";

                    DataSetEasyUiJson = BaseGetData.GetList(ELBELIA.DBUtility.PubConstant.PrivateConnectionString, out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "SalaryYear Desc,SalaryMonth Desc,SortDepCode ", 1, "VIEW_tb_Pm_SalaryInputData_Filter", "Id", " *,dbo.fun_tb_pm_parant_depnameNew(SortDepCode) AS parentDepName ");
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                case "GetSalaryDataList_Statistics":
                    // Builds per-department totals of input data over an optional year-month
                    // range. The filter sits inside the derived table, which is why the paging
                    // helper receives an empty where.
                    string[,] SStrSearchSalaryCol = { { "SalaryId", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, SStrSearchSalaryCol);

                    if (Row.Table.Columns.Contains("SalaryStart") && Row["SalaryStart"].ToString().Trim() != "")//起始日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth >= '" + AppGlobal.ChkStr(Row["SalaryStart"].ToString()) + "'";
                    }
                    if (Row.Table.Columns.Contains("SalaryEnd") && Row["SalaryEnd"].ToString().Trim() != "")//结束日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth <= '" + AppGlobal.ChkStr(Row["SalaryEnd"].ToString()) + "'";
                    }

                    if (Data.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
                    {
                        where += " AND(";
                        string[] arrayDpCode = Row["DepCode"].ToString().Split(';');
                        for (int i = 0; i < arrayDpCode.Length; i++)
                        {
                            if (i == 0)
                                where = where + "(SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(arrayDpCode[i].Trim()) + "%') ";
                            else
                                where = where + " OR (SORTDEPCODE LIKE '" + AppGlobal.CutSqlStr(arrayDpCode[i].Trim()) + "%') ";
                        }
                        where = where + ")";
                    }

                    where += " AND (D.DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(D.DepCode,'')='')";
                    where += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";
                    // The inner query groups by department, item, year, month and record Id, and
                    // the outer query re-sums per department. CountPersonName counts inner groups,
                    // so each input record adds one.
                    string statisticsSql = @" (SELECT DepName, SortDepCode,
                                         SUM(SalaryValue) AS SalaryValue,
                                         SUM(CompanyValue) AS CompanyValue,
                                         (SUM(SalaryValue)+SUM(CompanyValue)) AS SumMoney,
                                         COUNT(CountPersonName) AS CountPersonName
                                         FROM
                                         (
                                             SELECT A.Id,A.SalaryId,A.SalaryYear,A.SalaryMonth,D.DepName,D.SortDepCode,
                                                 SUM(A.SalaryValue) AS SalaryValue,
                                                 SUM(A.CompanyValue) AS CompanyValue,
                                                 (SUM(A.SalaryValue)+SUM(A.CompanyValue)) AS SumMoney,
                                                 COUNT(p.Name) AS CountPersonName
                                             FROM Tb_Pm_SalaryInputData A
                                             LEFT OUTER JOIN dbo.Tb_Pm_PersonList p ON A.PersonId = p.Id
                                             LEFT OUTER JOIN dbo.Tb_Pm_SalaryItem B ON A.SalaryId = b.Id
                                             LEFT OUTER JOIN Tb_Sys_Department D on p.DepCode=D.DepCode WHERE 1=1 " + where + @"GROUP BY D.DepName,D.SortDepCode,A.SalaryId,A.SalaryYear,A.SalaryMonth,A.Id
                                         ) AS TempSalaryInputData
                                         GROUP BY DepName,SortDepCode) AS Temp";
                    DataSetEasyUiJson = BaseGetData.GetList(Bp.LoginSQLConnStr, out pages, out records, "", Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "SortDepCode", 0, statisticsSql, "SortDepCode");
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                #region 考勤
                case "GetSalaryDataList_new_tj":
                    // Both SalaryStart and SalaryEnd are required. If either is missing, the case
                    // returns "" immediately without querying.
                    if (Row.Table.Columns.Contains("SalaryStart") && Row["SalaryStart"].ToString().Trim() != "" && Row.Table.Columns.Contains("SalaryEnd") && Row["SalaryEnd"].ToString().Trim() != "")//起始日期
                    {
                        where += " AND SalaryYear+'-'+SalaryMonth >= '" + AppGlobal.ChkStr(Row["SalaryStart"].ToString()) + "'";
                        where += " AND SalaryYear+'-'+SalaryMonth <= '" + AppGlobal.ChkStr(Row["SalaryEnd"].ToString()) + "'";
                    }
                    else
                        return "";
                    // "stringIn" columns are handed to BaseFun.ConvertSearchSql with that rule
                    // name, unlike the plain "string" columns used elsewhere.
                    string[,] SIDstrSearchSalaryCol1TJ = { { "Name", "string" }, { "PersonTypeName", "stringIn" }, { "UserSourceName", "stringIn" }, { "BankName", "stringIn" } };
                    where += BaseFun.ConvertSearchSql(Row, SIDstrSearchSalaryCol1TJ);

                    if (Data.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
                    {
                        where += " AND(";
                        string[] arrayDpCode = Row["DepCode"].ToString().Split(';');
                        for (int i = 0; i < arrayDpCode.Length; i++)
                        {
                            if (i == 0)
                                where = where + "CHARINDEX(DepCode,'" + Row["DepCode"].ToString() + "')>0";
                            else
                                where = where + " OR CHARINDEX(DepCode,'" + Row["DepCode"].ToString() + "')>0";
                        }
                        where = where + ")";
                    }

                    DataSetEasyUiJson = GetSalaryDataList_New(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), " SalaryYear desc,SalaryMonth desc,sortdepcode desc ",0);
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                #endregion
                //查询个人工资情况   用于考勤
                case "GetPersonSalaryContrast":
                    // Looks up the person's named salary value for the previous month. Month 1
                    // wraps to month 12 of the year before: year Y month 1 becomes Y-1 month 12,
                    // and month 7 becomes month 6 of the same year.
                    int SalaryYearTJ = Convert.ToInt32(Row["SalaryYear"].ToString());
                    int SalaryMonthTJ = Convert.ToInt32(Row["SalaryMonth"].ToString());
                    if (SalaryMonthTJ == 1)
                    {
                        SalaryMonthTJ = 12;
                        SalaryYearTJ = SalaryYearTJ - 1;
                    }
                    else
                    {
                        SalaryMonthTJ = SalaryMonthTJ - 1;
                    }
                    string sqlCT = "select * from view_PersonSalaryContrast where PersonId = @PersonId and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth and Name = @Name";
                    DataSet dsCT = QueryWithParameters(PubConstant.PrivateConnectionString, sqlCT, new { PersonId = Row["PersonId"].ToString(), SalaryYear = SalaryYearTJ.ToString(), SalaryMonth = SalaryMonthTJ.ToString(), Name = Row["SalaryName"].ToString() });
                    strRev = JSONHelper.FromDataSet(dsCT);
                    break;

                case "GetSalaryGrantDataList":
                    // Lists approved rows only (IsCheck '是'), within the user's granted
                    // departments and roles. Name and DepCode are read without a column check, so
                    // the request row must contain both columns, or the indexer throws.
                    string[,] strSearchSalaryColAllow = { { "PersonTypeName", "stringIn" }, { "UserSourceName", "stringIn" }, { "BankName", "stringIn" } };
                    where += BaseFun.ConvertSearchSql(Row, strSearchSalaryColAllow);
                    where = where + " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ";
                    where = where + " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='') ";
                    where += " AND ISNULL(IsCheck,'')='是'";
                    if (Row["Name"].ToString().Trim() != "")
                    {
                        where += " AND ISNULL(Name,'') LIKE '%" + AppGlobal.ChkStr(Row["Name"].ToString()) + "%'";
                    }
                    if (Row["DepCode"].ToString().Trim() != "")
                    {
                        // DepCode is a comma list of SortDepCode prefixes joined by OR, with the
                        // trailing "OR" cut the same way as in GetSalaryDataList_new.
                        string[] strDepCode = Row["DepCode"].ToString().Split(',');
                        where += " AND (";
                        for (int i = 0; i < strDepCode.Length; i++)
                        {
                            where = where + " SortDepCode like '" + strDepCode[i] + "%' OR";
                        }
                        where = where.Substring(0, where.Length - 2);
                        where += ")";
                    }
                    DataSetEasyUiJson = GetSalaryDataList_New(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), " SalaryYear desc,SalaryMonth desc,sortdepcode desc ",0);
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;


                case "GrantSalary":
                    // SelId, SalaryYear, SalaryMonth and IsAllowGrant are parallel comma lists
                    // aligned by position. GrantSalary2 runs only for positions whose flag is '否'
                    // (no). For example SelId "a,b" with flags "否,是" grants only "a".
                    string SelId = Row["SelId"].ToString();
                    if (SelId != "")
                    {
                        string[] arrydsa = SelId.Split(',');
                        string[] arrysy = Row["SalaryYear"].ToString().Split(',');
                        string[] arrysm = Row["SalaryMonth"].ToString().Split(',');
                        string[] arragrant = Row["IsAllowGrant"].ToString().Split(',');
                        for (int i = 0; i < arrydsa.Length; i++)
                        {
                            if (arrydsa.ToString() != "")
                            {
                                if (arragrant[i].Trim() == "否")
                                    GrantSalary2(arrydsa[i], arrysy[i], arrysm[i]);
                            }
                        }
                    }
                    break;

                case "StatDepartSalary":
                    string Roles = Row["Roles"].ToString();
                    // The Roles text and the department, person and submission lists are passed
                    // through unchanged to GetStatDepartSalary.
                    strRev = GetStatDepartSalary(Row["DepCodeList"].ToString(), Row["SalaryYear"].ToString(), Row["SalaryMonth"].ToString(), Row["Pids"].ToString(), Row["Id"].ToString(), Roles, Row["SalaryTemplateId"].ToString());
                    break;
                case "StatDepartSalary_zs":
                    strRev = GetStatDepartSalary_zs(Row["SalaryYear"].ToString(), Row["SalaryMonth"].ToString(), Row["SubmitIds"].ToString(), Row["Id"].ToString(), Row["SalaryTemplateId"].ToString());
                    break;
                case "GetSalaryJZDataList":
                    string[,] SISdtSearchSalaryCol = { { "SalaryYear", "string" }, { "SalaryMonth", "string" } };
                    where = BaseFun.ConvertSearchSql(Row, SISdtSearchSalaryCol);
                    // The trailing comma is appended the same way as in StatDepartSalaryDetail, so
                    // the posted department list is searched as text for DepCode.
                    if (Row["DepCode"].ToString() != "")
                    {
                        where = where + " AND CHARINDEX(DepCode,'" + Row["DepCode"].ToString() + ",')>0";
                    }
                    DataSetEasyUiJson = GetSalaryJZDataList(out pages, out records, where, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "CheckOutDate", 0);
                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);
                    break;
                case "CheckOutSalary":
                    // Each code in the comma list is checked out for the same posted year and
                    // month.
                    string Dp1 = Row["DepCode"].ToString();
                    if (Dp1 != "")
                    {
                        string[] arrydsa = Dp1.Split(',');
                        for (int i = 0; i < arrydsa.Length; i++)
                        {
                            if (arrydsa.ToString() != "")
                            {
                                CheckOutSalary(arrydsa[i], Row["SalaryYear"].ToString(), Row["SalaryMonth"].ToString());
                            }
                        }
                    }
                    break;
                case "CancelSalary":
                    // Cancels the checkout by the record Id.
                    CancelSalary(Row["Id"].ToString());
                    break;
                case "GetGzztList":  //查询下级部门工资列表
                    strRev = GetGzztbdList(Row);

                    break;

                case "SelectPersonListValueList":  //查询 人事管理-》结转工资表视图

                    SqlParameter[] parm1 = { };
                    // Runs the parameterless procedure first, then GetGzztbdJeList builds the
                    // summary from its result.
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_SalaryTemplateItemValue_View_Create", parm1);

                    strRev = GetGzztbdJeList(Row);  //生成汇总表


                    break;

                #endregion

                #region 工资组成
                case "GetPersonCompanySubject"://获取人员公司科目信息
                    // Returns the person's company subject id, its dictionary name and its change
                    // date, aliased as the "Before" fields. When the row has no PId column, "" is
                    // returned.
                    if (Row.Table.Columns.Contains("PId"))
                    {
                        StringBuilder personCompanySubject = new StringBuilder();

                        personCompanySubject.Append(" SELECT b.Name AS CompanySubjectBeforeName,b.Id AS CompanySubjectBefore,a.CompanySubjectChangeDate AS CompanySubjectChangeDateBefore ");
                        personCompanySubject.Append("  FROM dbo.Tb_Pm_PersonList a ");
                        personCompanySubject.Append(" LEFT JOIN dbo.Tb_Pm_Dictionary b ON b.Id = a.CompanySubject  ");
                        personCompanySubject.Append(" WHERE ISNULL(a.IsDelete,0)= 0 ");
                        personCompanySubject.Append(" AND a.id = @PId");

                        DataTable personCompanySubjectDt = QueryWithParameters(ELBELIA.DBUtility.PubConstant.PrivateConnectionString, personCompanySubject.ToString(), new { PId = Row["PId"].ToString() }).Tables[0];

                        strRev = JSONHelper.FromDataTable(personCompanySubjectDt);
                    }
                    break;
                case "GetPersonBeforeChange":
                    // The change record is found through the workflow business row whose id is the
                    // posted Id, limited to ClassName 'PmChange'. The PId column must exist for
                    // the case to run at all.
                    if (Row.Table.Columns.Contains("PId"))
                    {
                        StringBuilder personBefore = new StringBuilder();
                        personBefore.Append(" SELECT   b.*, a.Id FROM View_Tb_Pm_Change_Filter b");
                        personBefore.Append(" LEFT JOIN  dbo.Tb_WorkFlow_BussList  a  ON a.BussId = b.Id");
                        personBefore.Append(" WHERE ClassName = 'PmChange'  ");
                        personBefore.Append(" AND a.id = @Id");
                        DataTable personCompanySubjectDt = QueryWithParameters(ELBELIA.DBUtility.PubConstant.PrivateConnectionString, personBefore.ToString(), new { Id = Row["Id"].ToString() }).Tables[0];
                        // With no workflow change record, the person's own row is returned
                        // instead, and its Name column is renamed PName.
                        if(personCompanySubjectDt.Rows.Count<1)
                        {
                            personCompanySubjectDt = new Bll_Tb_Pm_PersonList().GetList(" Id='" + Row["PId"].ToString() + "'").Tables[0];
                            personCompanySubjectDt.Columns["Name"].ColumnName = "PName";
                        }
                        strRev = JSONHelper.FromDataTable(personCompanySubjectDt);
                    }
                    break;
                case "GetPersonBeforeChangeMemo":
                    if (Row.Table.Columns.Contains("PId"))
                    {
                        StringBuilder personChangeMemo = new StringBuilder();
                        // Returns only the most recent change record of the person, ordered by
                        // ChangeDate descending.
                        personChangeMemo.Append(" SELECT top(1) * FROM View_Tb_Pm_Change_Filter ");
                        personChangeMemo.Append(" WHERE pid = @PId order by ChangeDate desc");
                        DataTable personChangeTable = QueryWithParameters(ELBELIA.DBUtility.PubConstant.PrivateConnectionString, personChangeMemo.ToString(), new { PId = Row["PId"].ToString() }).Tables[0];
                        strRev = JSONHelper.FromDataTable(personChangeTable);
                    }
                    break;
                case "GetPersonParentDepName"://获取人员父级部门
                    if (Row.Table.Columns.Contains("DepCode"))
                    {
                        // Returns the parent department name text for the given DepCode. A code
                        // with no department row returns "".
                        string personParentDepName = "SELECT dbo.fun_tb_pm_parant_depnameNew(SortDepCode) AS PrentDepName FROM dbo.Tb_Sys_Department WHERE DepCode = @DepCode";
                        DataTable personParenDepTable = QueryWithParameters(ELBELIA.DBUtility.PubConstant.PrivateConnectionString, personParentDepName.ToString(), new { DepCode = Row["DepCode"]?.ToString() }).Tables[0];

                        if(personParenDepTable.Rows.Count>0)
                        {
                            strRev = personParenDepTable.Rows[0]["PrentDepName"].ToString();

                        }
                    }
                    break;
                case "GetPersonMessages":
                    if (Row.Table.Columns.Contains("Id"))
                    {
                        // Returns the person record with this Id as JSON, or "" when the row has
                        // no Id column.
                        DataTable Personlist = new Bll_Tb_Pm_PersonList().GetList(" Id='" + Row["Id"].ToString() + "'").Tables[0];
                        strRev = JSONHelper.FromDataTable(Personlist);
                    }
                    break;

                case "GetPersonSalarybindingItem":
                    SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                    // Returns the names of active salary items referenced by any active
                    // person-level salary item, in Sort order. These names become the columns of
                    // the binding list below.
                    string sql1s = @"select Name from Tb_Pm_SalaryItem 
                                       where id in (select distinct salaryid from tb_Pm_PersonLevelSalaryItem 
                                       where isnull(isdelete,0)=0)
                                       and isnull(isdelete,0)=0 ORDER BY Sort";
                    DataTable dtItem = Dapper.DataConversion.ToDataSet(conn.ExecuteReader(sql1s, commandType: CommandType.Text)).Tables[0];
                    conn.Close();
                    strRev = JSONHelper.DataTableToEasyUiJson(dtItem);
                    break;
                case "GetPersonSalarybindingList":

                    SqlConnection conn2 = new SqlConnection(Bp.LoginSQLConnStr);

                    string where1 = "";
                    string bindingPersonName = "";
                    string bindingDepCode = "";

                    if (Row.Table.Columns.Contains("PersonName") && !string.IsNullOrEmpty(Row["PersonName"].ToString()))
                    {
                        bindingPersonName = Row["PersonName"].ToString();
                        // The doubled quotes are needed because the fragment is spliced into the
                        // dynamic SQL string. The actual values travel as the @PersonName and
                        // @DepCode parameters. DepCode matches departments whose SortDepCode
                        // contains it anywhere.
                        where1 = " and Name like''%''+@PersonName+''%''";
                    }
                    if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
                    {
                        bindingDepCode = Row["DepCode"].ToString();
                        where1 += " and DepCode in (select DepCode from dbo.tb_sys_department d where d.SortDepCode like''%''+@DepCode+''%'' ) ";
                    }
                    // Pivots person salary records into one column per item. For item "Base" the
                    // builder emits max(case SalaryName when 'Base' then SalaryValue else 0 end)
                    // Base, and rows are grouped per person and department.
                    string sql211 = @"DECLARE @sql VARCHAR(8000)
                                           SELECT @sql=isnull(@sql+',','')+' max(case SalaryName when '''+Name+''' then SalaryValue else 0 end) '+Name+''
                                           from(select TOP 10000 Name from Tb_Pm_SalaryItem 
                                                                            where id in (select distinct salaryid from tb_Pm_PersonLevelSalaryItem 
                                                                            where isnull(isdelete,0)=0)
                                                                            and isnull(isdelete,0)=0) b
                                           SET @sql='select a.Name as PersonName,PId as PersonId,a.DepCode,a.DepName,a.parantDepName, '+@sql+' from VIEW_Pm_PersonSalaryRecordList a where  1>0 " + where1 + " group by a.DepCode,a.DepName,a.parantDepName,Name,PId' DECLARE @stmt NVARCHAR(MAX) = @sql exec sp_executesql @stmt, N'@PersonName nvarchar(4000), @DepCode nvarchar(4000)', @PersonName, @DepCode";
                               

                    DataTable dt11 = Dapper.DataConversion.ToDataSet(conn2.ExecuteReader(sql211, new { PersonName = bindingPersonName, DepCode = bindingDepCode }, commandType: CommandType.Text)).Tables[0];
                    conn2.Close();
                    strRev = JSONHelper.DataTableToEasyUiJson(dt11);
                    break;
                #endregion

                case "SaveUsualMoneyMore":
                    //批量保存常规项目
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1008") == "true")
                    {
                        DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                        // strParam holds '|'-separated records of the form
                        // "personId,name~value,name~value". For example "p1,Base~3000,Bonus~500"
                        // sets two base values for p1.
                        string[] mudulStrs = Row["strParam"].ToString().Split('|');
                        foreach (string mudulStr in mudulStrs)
                        {
                            string[] mudulvlu = mudulStr.Split(',');
                            for (int ksq = 1; ksq < mudulvlu.Length; ksq++)
                            {
                                // A pair without '~' stops the rest of that person's pairs,
                                // because break leaves the inner loop only. Later records still
                                // run.
                                string[] munu = mudulvlu[ksq].Split('~');
                                if (munu.Length < 2)
                                    break;
                                // Only the personal item whose ItemCode is the active salary item
                                // with that exact Name is updated. A name that matches no active
                                // item updates nothing and raises no error.
                                string sql = " update Tb_Pm_PersonSalaryTemplateItem set BaseValue = @BaseValue where ItemCode=(select id from  Tb_Pm_SalaryItem where Name = @Name  AND ISNULL(IsDelete,0)=0  ) and PersonId =@PersonId";
                                ExecuteWithParameters(PubConstant.PrivateConnectionString, sql, new { BaseValue = munu[1], Name = munu[0], PersonId = mudulvlu[0] });
                            }
                        }

                    }
                    else
                    {
                        strRev = "false";
                    }

                    break;
                case "SaveUsualMoney":
                    //保存常规项目
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1008") == "true")
                    {
                        // Each listed person gets the template code and one new personal item
                        // built from the request row itself, so the row must carry the item
                        // fields. Existing items are not removed first.
                        string[] strId1 = Row["PersonId"].ToString().Split(',');

                        foreach (string personid1 in strId1)
                        {
                            M_PersonList = B_PersonList.GetModel(personid1);
                            M_PersonList.SalaryTemplateCode = Row["SalaryTemplateId"].ToString();
                            B_PersonList.Update(M_PersonList);

                            M_PersonSalaryTemplateItem = BaseModel<Tb_Pm_PersonSalaryTemplateItem>.ToModel(Row);
                            M_PersonSalaryTemplateItem.PersonId = personid1;
                            M_PersonSalaryTemplateItem.Id = Guid.NewGuid().ToString();
                            M_PersonSalaryTemplateItem.IsDelete = 0;
                            B_PersonSalaryTemplateItem.Add(M_PersonSalaryTemplateItem);
                        }

                    }
                    else
                    {
                        strRev = "false";
                    }

                    break;
                #region 个人工资项目处理
                case "DelSalaryData":
                    //删除工资项目
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1008") == "true")
                    {
                        // Only the first salary record matching person, year, month and template
                        // is checked. The later checks overwrite strRev, so a record that is
                        // department-approved, approved and granted reports '已终审' (final
                        // approval).
                        List<Tb_Pm_SalaryData> lstSalaryData = new List<Tb_Pm_SalaryData>();
                        Bll_Tb_Pm_SalaryData bllTm = new Bll_Tb_Pm_SalaryData();
                        lstSalaryData = bllTm.GetModelList(" PersonId ='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "' And SalaryYear='" + AppGlobal.ChkStr(Row["SalaryYear"].ToString()) + "'  And SalaryMonth='" + AppGlobal.ChkStr(Row["SalaryMonth"].ToString()) + "' And SalaryTemplateId='" + AppGlobal.ChkStr(Row["SalaryTemplateCode"].ToString()) + "' ");
                        if (lstSalaryData.Count > 0)
                        {
                            if (lstSalaryData[0].IsDepartCheck == "是")//查询是否部门审核
                            {
                                strRev = "部门已审核";

                            }
                            if (lstSalaryData[0].IsCheck == "是")//查询是否已审核
                            {
                                strRev = "已审核";
                            }
                            if (lstSalaryData[0].IsAllowGrant == "是")//查询是否发放
                            {
                                strRev = "已终审";
                            }

                            // Data is deleted only when none of the three flags is '是'. With no
                            // matching record, or with permission denied, the case returns "" and
                            // deletes nothing.
                            if (strRev == "")
                            {
                                DelSalaryData(Row["Id"].ToString(), Row["SalaryYear"].ToString(), Row["SalaryMonth"].ToString(), Row["SalaryTemplateCode"].ToString());
                                strRev = "true";

                            }
                        }
                    }
                    break;

                case "DelSalaryBatch":
                    //批量删除工资项目
                    if (BaseFun.CheckIsCanOperate(Bp.LoginRoles.ToString(), "1008") == "true")
                    {
                        List<Tb_Pm_SalaryData> lstSalaryData = new List<Tb_Pm_SalaryData>();
                        Bll_Tb_Pm_SalaryData bllTm = new Bll_Tb_Pm_SalaryData();
                        // strObject holds four '~'-separated comma lists, person ids, years,
                        // months and templates, aligned by position. Every position must have a
                        // salary record, or [0] throws.
                        string[] objArray = Row["strObject"].ToString().Split('~');
                        string[] strPid = objArray[0].Split(',');
                        string[] strSy = objArray[1].Split(',');
                        string[] strSm = objArray[2].Split(',');
                        string[] strStc = objArray[3].Split(',');
                        for (int i = 0; i < strPid.Length; i++)
                        {

                            lstSalaryData = bllTm.GetModelList(" PersonId ='" + strPid[i] + "' And SalaryYear='" + strSy[i] + "'  And SalaryMonth='" + strSm[i] + "' AND SalaryTemplateId='" + strStc[i] + "'");
                            // Blocking messages accumulate in strRev, for example "Name已审核". Once
                            // any message exists, no later position is deleted because strRev is
                            // no longer "". The result is "true" only when every position was
                            // deleted.
                            if (lstSalaryData[0].IsDepartCheck == "是")//查询是否部门审核
                            {
                                DataTable dtD = B_Department.GetList(" DepCode = '" + lstSalaryData[0].SalaryDepCode + "'").Tables[0];
                                strRev += dtD.Rows[0]["DepName"]?.ToString() + "部门已审核";

                            }
                            if (lstSalaryData[0].IsCheck == "是")//查询是否已审核
                            {
                                M_PersonList = B_PersonList.GetModel(strPid[i]);
                                strRev += M_PersonList.Name + "已审核";
                            }
                            if (lstSalaryData[0].IsAllowGrant == "是")//查询是否发放
                            {
                                M_PersonList = B_PersonList.GetModel(strPid[i]);
                                strRev +=  M_PersonList.Name + "已终审";

                            }
                            if (strRev == "")
                            {
                                DelSalaryData(strPid[i], strSy[i], strSm[i], strStc[i]);
                            }
                        }
                        if (strRev == "")
                            strRev = "true";
                    }
                    break;


                case "SalaryGetModel":
                    //获取个人工资情况
                    strRev = SalaryGetModel(Row);
                    break;
                case "SalaryGetModelGuDing":
                    //获取个人工资情况(固定列取数据库)
                    strRev = SalaryGetModelGuDing(Row);
                    break;
                case "SalaryGetModelCount":
                    //获取个人工资修改统计
                    strRev = SalaryGetModelCount(Row);
                    break;
                case "SalaryUpdateValue":
                    DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                    // Returns the remark of the first active adjustment for the person and period,
                    // or "" when none exists.
                    DataTable dtSalary = B_SalaryValueUpdate.GetList(" ISNULL(IsDelete,0)=0 AND PId = '" + Row["PersonId"]?.ToString() + "' AND SalaryYear = '" + Row["SalaryYear"]?.ToString() + "' AND SalaryMonth = '" + Row["SalaryMonth"]?.ToString() + "'").Tables[0];
                    if (dtSalary.Rows.Count > 0)
                    {
                        strRev = dtSalary.Rows[0]["Remark"].ToString();
                    }else
                    {
                        strRev = "";
                    }
                    break;
                case "SaveUpdateSalary":
                    //修改工资项目
                    SqlConnection connSalaryUpadte = new SqlConnection(Bp.LoginSQLConnStr);
                    Tb_Pm_SalaryData M_SalaryData = new Tb_Pm_SalaryData();
                    Bll_Tb_Pm_SalaryData bll_Tb_Pm_SalaryData = new Bll_Tb_Pm_SalaryData();
                    // strParam holds '|'-separated entries with at least three '~' parts. Part 1
                    // is written into the salary data row. Part 0 is recorded as the logged
                    // adjusted value. Part 2 is the salary item name.
                    string[] strArray1 = Row["strParam"].ToString().Split('|');
                    string PersonId = Row["PersonId"].ToString();
                    string year = Row["year"].ToString();
                    string month = Row["month"].ToString();
                    string SalaryTemplateCode = Row["SalaryTemplateCode"].ToString();
                    string UpdateSalaryRemark = Row["UpdateSalaryRemark"].ToString();
                    DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;


                    DataTable SalaryItem;
                    SalaryItem = B_SalaryItem.GetList(" ISNULL(IsDelete,0)=0").Tables[0];

                    SqlConnection connSalary = new SqlConnection(Bp.LoginSQLConnStr);

                    // Prior adjustment records for this person, period and template are cleared
                    // first, so the log afterwards holds only this submission.
                    connSalary.Execute(" exec Proc_Tb_Pm_SalaryValueUpdateAll_Delete @PersonId,@Year,@Month,@SalaryTemplateCode", new { PersonId = PersonId, Year = year, Month = month, SalaryTemplateCode = SalaryTemplateCode });


                    SqlConnection connUpdate = new SqlConnection(Bp.LoginSQLConnStr);
                    DataRow[] SIDr = null;

                    DataTable salaryItemDt = null;
                    if (strArray1.Length != 0 && strArray1[0] != "")
                    {
                        for (int i = 0; i < strArray1.Length; i++)
                        {
                            string[] strObject1 = strArray1[i].Split('~');
                            #region 工资组成修改
                            if (strObject1.Length > 2)
                            {

                                // The item is matched by exact Name among active items. An unknown
                                // name skips the entry without logging it, through the continue
                                // below.
                                SIDr = SalaryItem.Select(" Name='" + strObject1[2] + "'");
                                if (SIDr.Length > 0)
                                {


                                    // The first column of the matched item row is the key passed
                                    // to GetModelSalary. A missing salary row leaves the data
                                    // untouched, but the adjustment is still logged.
                                    M_SalaryData = bll_Tb_Pm_SalaryData.GetModelSalary(PersonId, SIDr[0][0].ToString(), year, month, SalaryTemplateCode);
                                    if (M_SalaryData != null)
                                    {
                                        // A non-numeric part makes Convert.ToDecimal throw. The
                                        // exception is not caught here and reaches the caller
                                        // after earlier entries were already written.
                                        M_SalaryData.SalaryValue = Convert.ToDecimal(strObject1[1]);
                                        DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                                        connUpdate.Update(M_SalaryData);
                                    }
                                }
                                else
                                    continue;

                                // The shared M_SalaryValueUpdate is reused for every entry. Each
                                // gets a fresh GUID Id so the inserts do not collide.
                                M_SalaryValueUpdate.Id = Guid.NewGuid().ToString();
                                M_SalaryValueUpdate.PId = PersonId;


                                using (var reader = connSalaryUpadte.ExecuteReader(" select Id,Name,Sort,IsDelete   FROM Tb_Pm_SalaryItem where  Name = @Name", new { Name = strObject1[2] }, commandType: CommandType.Text))
                                {

                                    salaryItemDt = Dapper.DataConversion.ToDataSet(reader).Tables[0];
                                    reader.Close();
                                    reader.Dispose();
                                }

                                if (salaryItemDt.Rows.Count > 0)
                                {
                                    M_SalaryValueUpdate.SalaryId = salaryItemDt.Rows[0]["Id"].ToString();
                                }

                                M_SalaryValueUpdate.SalaryName = strObject1[2];
                                M_SalaryValueUpdate.SalaryYear = year;
                                M_SalaryValueUpdate.SalaryMonth = month;
                                M_SalaryValueUpdate.SalaryTemplateId = SalaryTemplateCode;
                                M_SalaryValueUpdate.SalaryValue = Convert.ToDecimal(strObject1[0]);
                                M_SalaryValueUpdate.UpdateDate = DateTime.Now;
                                M_SalaryValueUpdate.UpdateUserCode = Bp.LoginUserCode;
                                M_SalaryValueUpdate.Remark = UpdateSalaryRemark;
                                connSalaryUpadte.Insert(M_SalaryValueUpdate);
                            }
                            #endregion

                        }
                    }
                    else
                    {
                        // With no item entries, a non-empty remark is still logged as a record
                        // without item fields.
                        if (UpdateSalaryRemark != "")
                        {

                            M_SalaryValueUpdate.Id = Guid.NewGuid().ToString();
                            M_SalaryValueUpdate.PId = PersonId;

                            M_SalaryValueUpdate.SalaryYear = year;
                            M_SalaryValueUpdate.SalaryMonth = month;
                            M_SalaryValueUpdate.SalaryTemplateId = SalaryTemplateCode;
                            M_SalaryValueUpdate.UpdateDate = DateTime.Now;
                            M_SalaryValueUpdate.UpdateUserCode = Bp.LoginUserCode;
                            M_SalaryValueUpdate.Remark = UpdateSalaryRemark;
                            connSalaryUpadte.Insert(M_SalaryValueUpdate);
                        }
                    }
                    #region 重新计算
                    DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                    SqlParameter[] parameters11 = { new SqlParameter("@PersonId", SqlDbType.VarChar, 255),
                                                              new SqlParameter("@Year", SqlDbType.VarChar, 255),
                                                              new SqlParameter("@Month", SqlDbType.VarChar, 255),
                                                              new SqlParameter("@BuildPersonId", SqlDbType.VarChar, 255),
                                                              new SqlParameter("@PersonDepCode", SqlDbType.VarChar, 255),
                                                              new SqlParameter("@SalaryTemplateId", SqlDbType.VarChar, 255),
                                
                                };
                    // Recalculates the person's salary with empty build-person and department
                    // values, then refreshes the stored rows. The old rows for the person, period
                    // and template are deleted from View_Pm_SalaryData_Filter_new and re-inserted
                    // from the _temp view.
                    parameters11[0].Value = PersonId;
                    parameters11[1].Value = year;
                    parameters11[2].Value = month;
                    parameters11[3].Value = "";
                    parameters11[4].Value = "";
                    parameters11[5].Value = SalaryTemplateCode;

                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Pm_BuildSalaryDataFormulaPerson_Input", parameters11, "RetDataSet"); //单个工资计算
                    //先删后加 这样速度快点
                    string sql041 = " delete View_Pm_SalaryData_Filter_new where personid=@PersonId and  SalaryYear=@SalaryYear  and  SalaryMonth=@SalaryMonth and  SalaryTemplateCode=@SalaryTemplateCode";
                    SqlConnection connSalaryUpadte1 = new SqlConnection(Bp.LoginSQLConnStr);
                    connSalaryUpadte1.Execute(sql041, new { PersonId = PersonId, SalaryYear = year, SalaryMonth = month, SalaryTemplateCode = SalaryTemplateCode });
                    string sql051 = @" insert INTO View_Pm_SalaryData_Filter_new 
                                          SELECT * FROM View_Pm_SalaryData_Filter_new_temp
                                        WHERE   personid =@PersonId and  SalaryYear=@SalaryYear  and  SalaryMonth=@SalaryMonth and  SalaryTemplateId=@SalaryTemplateCode";
                    connSalaryUpadte1.Execute(sql051, new { PersonId = PersonId, SalaryYear = year, SalaryMonth = month, SalaryTemplateCode = SalaryTemplateCode });
                    connSalaryUpadte1.Dispose();
                    connSalaryUpadte1.Close();

                    #endregion

                    strRev = "true";

                    break;

                case "SavaPersonSalaryItem":
                    //批量修改个人工资
                    strRev = SavaPersonSalaryItem(Row);
                    break;

                case "BindImportSalaryTemplate":
                    //绑定工资模版EasyUI导入
                    strRev = BindImportSalaryTemplate(Row);
                    break;

                case "StartImportSalaryData":
                    //导入个人工资项目
                    strRev = StartImportSalaryData(Row);
                    break;
                case "StartImportSalaryData1":
                    //导入个人工资项目
                    strRev = StartImportSalaryData1(Row);
                    break;
                case "StartImportSalaryData_baoxian":
                    //导入个人工资项目
                    if(Bp.LoginCorpID=="1753")
                    strRev = StartImportSalaryData_baoxian_1753(Row);
                    else
                        strRev = StartImportSalaryData_baoxian(Row);
                    break;

                case "StartImportSalaryData_gjj":
                    //导入个人工资项目
                    if (Bp.LoginCorpID == "1753")
                        strRev = StartImportSalaryData_gjj_1753(Row);
                    else
                        strRev = StartImportSalaryData_baoxian(Row);
                    break;

                #endregion

                #region  人事管理-----> 个人信息-----》行政表彰
                case "CheckIsCanAddWorkFlow":  //检查是否允许添加工作流
                    // These two checks run for their effect only, and the case leaves strRev as
                    // "".
                    CheckIsCanAddWorkFlow(Row);
                    break;
                case "CheckIsCanDeleteWorkFlow":  //检查是否允许删除工作流
                    CheckIsCanDeleteWorkFlow(Row);
                    break;
                #endregion

                #region 证书管理

                case "GetCertificateList":  //查询证书流
                    strRev = GetCertificateList(Row);

                    break;
                case "GetCertificateTj":  //查询证书统计
                    strRev = GetCertificateTj(Row);

                    break;
                case "GetCertificateTjColumns":  //查询证书统计列字段
                    strRev = GetCertificateTjColumns(Row);

                    break;

                #endregion

                #region 人力资源需求
                case "GetXQList":
                    strRev = GetXQList(Row);

                    break;
                #endregion
                //下级部门查询
                case "SelectDep":
                    DataSet dsDep = null;
                    //查询所有下级
                    if (Row["biaoshi"].ToString() == "1")
                    {
                        dsDep = B_Department.GetList(" DepCode = '" + Row["DepCode"].ToString() + "'");
                    }
                    //查询指定层级
                    if (Row["biaoshi"].ToString() == "2")
                    {
                        dsDep = B_Department.GetList(" ISNULL(IsDelete,0)=0 AND DepCode like '%" + Row["DepCode"].ToString() + "%'");
                    }
                    strRev = JSONHelper.FromDataTable(dsDep.Tables[0]);
                    break;
                case "SelectDepNameRoleName":
                    //查询岗位全称
                    strRev = GetDepNameRoleName(Row);

                    break;

                case "SelectDemandVice":  //需求评审
                    strRev = GetSelectDemandVice(Row);
                    break;
                //查询岗位全称
                case "GetParantDepCode":
                    SqlConnection connMin = new SqlConnection(Bp.LoginSQLConnStr);
                    // fun_tb_pm_parant_depname is called as a scalar through Dapper Query<string>.
                    // The first row's text is returned, or "" when there is none.
                    List<string> lstDepName = connMin.Query<string>("SELECT dbo.fun_tb_pm_parant_depname(@DepCode) AS ParantDepName", new { DepCode = Row["DepCode"]?.ToString() }).ToList();

                    if (lstDepName.Count > 0)
                    {
                        strRev = lstDepName[0];
                    }
                    else
                    {
                        strRev = "";
                    }
                    break;
                case "getConfigBase":
                    // Returns every configuration row as EasyUI JSON, with no filter.
                    DataTable configTable = new Bll_Tb_Pm_Config().GetAllList().Tables[0];
                    strRev = JSONHelper.DataTableToEasyUiJson(configTable);
                    break;
                case "SelDepartSalary":  //查询部门工资
                    // These salary review cases receive the whole Data table rather than its first
                    // row, so they can read several rows.
                    strRev = SelDepartSalary(Data);
                    break;
                case "getGzshPersonList":  //复核引用人员的list
                    strRev = getGzshPersonList(Data);
                    break;
                case "setGzshRepeal":  //复核退回并修改
                    strRev = setGzshRepeal(Data);

                    break;
                case "getGzshList":  //获取审核的list
                    strRev = getGzshList(Data);

                    break;
                //人力统计
                #region 人力统计

                case "GetRylstj":
                    strRev = GetRylstj(Row);
                    break;
                case "GetRylztj":
                    strRev = GetRylztj(Row);
                    break;
                case "GetLeaveOffice_StatisticsRateStart":  //离职率统计（月度统计）
                    strRev = GetLeaveOffice_StatisticsRateStart(Row);
                    break;
                case "GetLeaveOffice_StatisticsProgress":  //离职进程统计
                    strRev = GetLeaveOffice_StatisticsProgress(Row);
                    break;
                case "GetLeaveOffice_StatisticsDate":  //离职时间统计
                    strRev = GetLeaveOffice_StatisticsDate(Row);
                    break;
                case "GetRyzptj":
                    strRev = GetRyzptj(Row);
                    break;
                case "GetRyzptjNew":
                    strRev = GetRyzptjNew(Row);
                    break;
                case "getRyjgtjColoum":
                    // Both structure-statistics cases receive the whole table as well.
                    strRev = getRyjgtjColoum(Data);
                    break;
                case "getRyjgtjList":
                    strRev = getRyjgtjList(Data);
                    break;
                #endregion

                #region 工资合并列选择

                case "SaveSalaryMegerColoums":
                    strRev = SaveSalaryMegerColoums(Row);
                    break;
                #endregion

                #region 奖惩导入
                case "GetJCDRList":  //奖惩_导入时显示列表

                    strRev = GetJCDRList(Row);
                    break;
                case "GetJcDrList":

                    strRev = GetJcDrList(Row);
                    break;
                #endregion

                #region 个人异动录入

                case "GetPersonSalaryRecordList":
                    strRev = GetPersonSalaryRecordList(Row);//个人异动录入
                    break;
                case "SavePersonSalaryRecord":
                    // On insert, the Data column holds a comma list whose first element is
                    // ignored, followed by "itemId|value" entries. For example ",i1|100,i2|50"
                    // adds two records.
                    M_PersonSalaryRecord = BaseModel<Tb_Pm_PersonSalaryRecord>.ToModel(Row);

                    if (Row["OpType"].ToString() == "insert")
                    {
                        if (Row.Table.Columns.Contains("Data") && Row["Data"].ToString().Trim() != "")
                        {
                            string[] mySrtr = Row["Data"].ToString().Trim().Split(',');
                            // The person's existing records are deleted only when at least one
                            // entry follows the ignored first element. An empty list therefore
                            // leaves them in place.
                            if (mySrtr.Length > 1)
                            {
                                //先删除该人员已有的信息
                                ExecuteWithParameters(PubConstant.PrivateConnectionString, "DELETE FROM Tb_Pm_PersonSalaryRecord WHERE PID=@PId ", new { PId = Row["PId"]?.ToString() });//清除项目
                            }
                            for (int i = 1; i < mySrtr.Length; i++)
                            {
                                string[] myDatas = mySrtr[i].Split('|');
                                M_PersonSalaryRecord.SalaryItemId = myDatas[0];
                                M_PersonSalaryRecord.SalaryValue = Convert.ToDecimal(myDatas[1]);
                                M_PersonSalaryRecord.AddPId = Bp.LoginUserCode;
                                // Each entry reuses the shared model with a new PsId, the current
                                // time and Bp.LoginUserCode. A value that is not a decimal throws
                                // and stops the loop.
                                M_PersonSalaryRecord.PsId = Guid.NewGuid().ToString();
                                M_PersonSalaryRecord.AddDate = DateTime.Now;
                                B_PersonSalaryRecord.Add(M_PersonSalaryRecord);

                            }
                        }
                    }
                    else
                    {
                        // On update, AddDate is restored from the hidden AddDateHd field, so
                        // editing keeps the original creation time.
                        M_PersonSalaryRecord.AddDate = Convert.ToDateTime(Row["AddDateHd"].ToString());
                        B_PersonSalaryRecord.Update(M_PersonSalaryRecord);
                    }

                    break;
                case "GetPersonSalaryRecordModel":
                    strRev = GetPersonSalaryRecordModel(Row);
                    break;

                case "DelPersonSalaryRecord":
                    // Deletes by PsId and returns "".
                    B_PersonSalaryRecord.Delete(Row["PsId"].ToString());
                    break;

                //更改个人薪资列
                case "UpdatePersonSalaryTemplate":
                    UpdatePersonSalaryTemplate(Row);
                    break;

                case "SelectPersonSalaryTemplate":
                    strRev = SelectPersonSalaryTemplate(Row);
                    break;
                #endregion

                #region 扎金现金管理
                case "GetZJXJColumns":
                    //ZJXJ表格列
                    strRev = JSONHelper.DataTableToEasyUiJson(GetZJXJColumns(Row).Tables[0]);
                    break;
                case "ZJXJGetTempData":
                    //ZJXJ临时数据
                    strRev = ZJXJGetTempData(Row);
                    break;
                case "ZJXJImportData":
                    //导入ZJXJ数据
                    strRev = ZJXGImportData(Row);
                    break;
                case "ZJXJChangeData":
                    //修改ZJXJ数据
                    strRev = ZJXJChangeData(Row);
                    break;
                #endregion

                #region 考勤明细查询
                case "GetKqmxcxColumns":
                    //获取表格列
                    strRev = JSONHelper.DataTableToEasyUiJson(GetKqmxcxColumns(Row));
                    break;
                case "GetKqmxcxTempData":
                    //临时表数据
                    strRev = GetKqmxcxTempData(Row);
                    break;
                case "GetKqmxcxImportData":
                    //导入数据
                    strRev = GetKqmxcxImportData(Row);
                    break;
                case "GetKqmxcxList":
                    //查询考勤明细
                    strRev = GetKqmxcxList(Row);
                    break;
                case "Delkqmx":
                    //删除考勤明细
                    B_PersonCheckWorkDetailed.Delete(Row["Id"].ToString());
                    break;
                case "GetCkrykq":
                    SqlConnection conn0111 = new SqlConnection(Bp.LoginSQLConnStr);
                    // Returns all check-work detail rows for the HidWorkSign value as JSON.
                    string sql01111 = "select * from View_Pm_PersonCheckWorkDetailed where WorkSign=@WorkSign";
                    DataTable dt01 = Dapper.DataConversion.ToDataSet(conn0111.ExecuteReader(sql01111, new { WorkSign = Row["HidWorkSign"].ToString() })).Tables[0];
                    strRev = JSONHelper.FromDataTable(dt01);
                    break;
                case "GetPersonCheckWorkDetailed":
                    SqlConnection conn011 = new SqlConnection(Bp.LoginSQLConnStr);
                    string sql0111 = "select * from View_Pm_PersonCheckWorkDetailed where WorkSign=@WorkSign";
                    // Reports "true" when the work number has any check-work detail rows and
                    // "false" otherwise.
                    DataTable dt0111 = Dapper.DataConversion.ToDataSet(conn011.ExecuteReader(sql0111, new { WorkSign = Row["WorkSign"].ToString() })).Tables[0];
                    if (dt0111.Rows.Count <= 0)
                    {
                        strRev = "false";
                    }
                    else
                    {
                        strRev = "true";
                    }
                    break;
                #endregion

                #region 考勤月汇总查询
                case "GetKqhzcxColumns":
                    //获取表格列
                    strRev = JSONHelper.DataTableToEasyUiJson(GetKqhzcxColumns(Row));
                    break;
                case "GetKqhzcxTempData":
                    //临时表数据
                    strRev = GetKqhzcxTempData(Row);
                    break;
                case "GetKqhzcxImportData":
                    //导入数据
                    strRev = GetKqhzcxImportData(Row);
                    break;
                case "GetKqhzcxList":
                    //查询考勤月汇总
                    strRev = GetKqhzcxList(Row);
                    break;
                case "Dehzqmx":
                    //删除考勤月汇总
                    B_PersonCheckWorkMonthStatistics.Delete(Row["Id"].ToString());
                    break;
                #endregion
                case "ChangePersonType":
                    //人员转编、外、派遣
                    strRev = ChangePersonType(Row);
                    break;
                case "SelectPm_BlacklistBool":
                    //判断是否黑名单
                    strRev = SelectPm_BlacklistBool(Row);
                    break;
                case "personMsgEduction":  //查询人员教育情况
                    strRev = personMsgEduction(Row);
                    break;
                case "personMsgCZ":  //查询人员出狱情况情况
                    strRev = personMsgCZ(Row);
                    break;
                case "personMsgPX":
                    strRev = personMsgPX(Row);
                    break;
                //两张表连接
                case "TableContainerOAFilter":
                    strRev = TableContainerOAFilter(Row);
                    break;
                //两张表连接
                case "TableContainerSystemFilter":
                    strRev = TableContainerSystemFilter(Row);
                    break;

                #region//调整最低工资设置
                case "SetMinimumWage":
                    SetMinimumWage(Row);
                    break;
                #endregion

                #region//首页统计分析
                case "GetDemissionAnalysisData":
                    // The login roles text is passed to GetDemissionAnalysisData, and the whole
                    // DataSet is serialised.
                    DataSet demissionAnalysisDs = GetDemissionAnalysisData(Bp.LoginRoles);
                    strRev = JSONHelper.FromDataSet(demissionAnalysisDs);
                    break;
                case "GetInServicePersAnalysisData":
                    // EndDate is the string declared in the getRewardPunishmentStatisticsColoum
                    // section, because switch sections share one scope. It is assigned here before
                    // use.
                    DateTime dtEndDate = Convert.ToDateTime(Row["EndDate"].ToString());
                    // One month is added and one day taken off, so the first day of a month
                    // becomes that month's last day. The 1st of March becomes the 31st of March,
                    // while the 15th of March becomes the 14th of April.
                    dtEndDate = dtEndDate.AddMonths(1);
                    dtEndDate = dtEndDate.AddDays(-1);
                    EndDate = dtEndDate.ToString("yyyy-MM-dd");
                    DataSet inServicePersAnalysisDs = GetInServicePersAnalysisData(Bp.LoginRoles, EndDate);
                    strRev = JSONHelper.FromDataSet(inServicePersAnalysisDs);
                    break;
                case "HRTransactionList":
                    //人事事务提醒
                    HRTransactionList(Row);
                    break;
                case "RecruitmentAnalysisList":
                    //招聘分析
                    RecruitmentAnalysisList(Row);
                    break;
                #endregion

                #region 班次管理
                case "ListShiftType":
                    strRev = ListShiftType(Row);
                    break;


                #endregion

                #region 中康
                case "ZKEcoCheckWorkSyncData":
                    strRev = ZKEcoCheckWorkSyncData(Row);
                    break;

                case "ZKEcoCheckWorkSummaryData":
                    strRev = ZKEcoCheckWorkSummaryData(Row);
                    break;

                case "ZKEcoCheckWorkSummaryDetailData":
                    strRev = ZKEcoCheckWorkSummaryDetailData(Row);
                    break;

                case "ZKEcoCheckWorkSummaryDetailDataAdjustment":
                    strRev = ZKEcoCheckWorkSummaryDetailDataAdjustment(Row);
                    break;

                case "ZKEcoCheckWorkSummaryDetailDataAudit":
                    strRev = ZKEcoCheckWorkSummaryDetailDataAudit(Row);
                    break;

                case "StartZKEcoSummaryTask":
                    strRev = StartZKEcoSummaryTask(Row);
                    break;
                case "ZKEcoSummaryTakeProgress":
                    strRev = ZKEcoSummaryTakeProgress(Row);
                    break;

                case "ZKEcoDepartSync":
                    strRev = ZKEcoDepartSync(Row);
                    break;
                case "ZKEcoDepartSyncData":
                    strRev = ZKEcoDepartSyncData(Row);
                    break;
                case "ZKEcoDepartSyncERPUpdate":
                    strRev = ZKEcoDepartSyncERPUpdate(Row);
                    break;
                case "ZKEcoPersonSync":
                    strRev = ZKEcoPersonSync(Row);
                    break;
                case "ZKEcoPersonSyncData":
                    strRev = ZKEcoPersonSyncData(Row);
                    break;
                case "ZKEcoPersonSyncLeftData":
                    strRev = ZKEcoPersonSyncLeftData(Row);
                    break;
                case "ZKEcoPersonERPUpdate":
                    strRev = ZKEcoPersonERPUpdate(Row);
                    break;
                case "ZkEcoSetWorkCardSettingFilter":
                    StringBuilder ZkEcoFilter = new StringBuilder();

                    // Lists active card settings, optionally for one PersonID, paged by page and
                    // rows and ordered by Name.
                    ZkEcoFilter.Append("AND isnull( IsDelete,0)=0");
                    if (Data.Columns.Contains("PersonID") && Row["PersonID"].ToString().Trim() != "")//员工ID
                    {
                        ZkEcoFilter.AppendFormat(" AND PersonID='{0}'", AppGlobal.ChkStr(Row["PersonID"].ToString().Trim()));
                    }

                    DataSetEasyUiJson = BaseGetData.GetList(Bp.LoginSQLConnStr, out pages, out records, ZkEcoFilter.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), " Name", 1, "Tb_Pm_ZkEcoSetWorkCardSetting", "IID");

                    strRev = JSONHelper.ToEasyUiGrid(DataSetEasyUiJson);

                    break;
                case "ZkEcoSetWorkCardSettingSave":
                    // A setting is refused when an active one already exists for the same PersonID
                    // and Name. Otherwise it is inserted with newid(), empty YearStr and MonthStr,
                    // and IsDelete 0.
                    string ZkEcoSetWorkCardSettingSql = "select * from Tb_Pm_ZkEcoSetWorkCardSetting where isnull(IsDelete,0)=0 and PersonID=@PersonID and Name =@Name ";
                    DataTable dtZkEcoSetWorkCardSetting = QueryWithParameters(PubConstant.PrivateConnectionString, ZkEcoSetWorkCardSettingSql, new { PersonID = Row["PersonId"].ToString(), Name = Row["PersonName"].ToString() }).Tables[0];
                    if (dtZkEcoSetWorkCardSetting.Rows.Count > 0)
                    {
                        strRev = "已存在设置，不允许重复设置";
                    }
                    else
                    {
                        StringBuilder sbZKEC = new StringBuilder();
                        sbZKEC.Append("insert into Tb_Pm_ZkEcoSetWorkCardSetting(IID,PersonID,Name,YearStr,MonthStr,IsDelete)");
                        sbZKEC.Append(" values(newid(),@PersonID,@Name,@YearStr,@MonthStr,0)");
                        ExecuteWithParameters(PubConstant.PrivateConnectionString, sbZKEC.ToString(), new { PersonID = Row["PersonId"].ToString(), Name = Row["PersonName"].ToString(), YearStr = "", MonthStr = "" });
                        strRev = "true";
                    }
                    break;
                case "ZkEcoSetWorkCardSettingDel":
                    // Removal only sets IsDelete to 1 for the IID, so the filter above hides the
                    // row.
                    string ZkEcoSetWorkCardSettingDelSql = "update Tb_Pm_ZkEcoSetWorkCardSetting set IsDelete = 1 where IID=@IID ";
                    ExecuteWithParameters(PubConstant.PrivateConnectionString, ZkEcoSetWorkCardSettingDelSql, new { IID = Row["IID"].ToString() });
                    strRev = "true";
                    break;
                #endregion

                #region 员工档期管理

                case "CanUpdate":
                    strRev = CanUpdate(Row);//判断是否是提交状态
                    break;
                case "DelShift":
                    strRev = DelShift(Row);
                    break;
                case "DelShifts":
                    strRev = DelShifts(Row);
                    break;

                case "GetShiftModel":
                    strRev = GetShiftModel(Row);
                    break;
                case "SetShift":
                    strRev = SetShift(Row);
                    break;
                case "SelectShiftTypeList":
                    strRev = SelectList(Data);
                    break;
                case "AddShiftType":
                    strRev = AddShiftType(Row);
                    break;
                case "AddShiftSetting":
                    strRev = AddShiftSetting(Row);
                    break;
                case "GetShiftSettingDetailsList":
                    strRev = GetShiftSettingDetailsList(Row);
                    break;
                case "DeleteShiftType":
                    strRev = DeleteShiftType(Row);
                    break;
                case "UpdateShiftType":
                    strRev = UpdateShiftType(Row);
                    break;
                case "SelectShiftType":
                    strRev = Select(Data);
                    break;

                #endregion

                #region 员工安排管理

                #region 休假管理
                case "SchedulingRestRulesOperationList":
                    strRev = SchedulingRestRulesOperationList(Row);
                    break;
                case "DeleteSchedulingRestRulesOperationList":

                    strRev = DeleteSchedulingRestRulesOperationList(Row);
                    break;
                case "InsertSchedulingRestRulesOperationList":

                    strRev = InsertSchedulingRestRulesOperationList(Row);
                    break;
                case "UpdateSchedulingRestRulesOperationList":

                    strRev = UpdateSchedulingRestRulesOperationList(Row);
                    break;
                #endregion

                //月模板管理
                #region 月模板管理
                case "GetMonthTemplateList":
                    strRev = GetMonthTemplateList(Row);
                    break;
                case "UpdateMonthTemplateInvalid":
                    strRev = UpdateMonthTemplateInvalid(Row);
                    break;
                case "InsertMonthTemplate":
                    strRev = InsertMonthTemplate(Row);
                    break;
                #endregion

                #region 班次安排
                case "GetSchedulingPlanList":
                    strRev = GetSchedulingPlanList(Row);
                    break;
                case "SetSchedulingPlanSingle":
                    strRev = SetSchedulingPlanSingle(Row);
                    break;
                case "SetPlanAdjustmentSingle":
                    strRev = SetPlanAdjustmentSingle(Row);
                    break;
                case "SetSchedulingPlanList":
                    strRev = SetSchedulingPlanList(Row);
                    break;
                case "DeleteSchedulingPlanList":
                    strRev = DeleteSchedulingPlanList(Row);
                    break;
                case "SaveShiftOndutyList":
                    strRev = SaveShiftOndutyList(Row);
                    break;
                case "AddSchedulingPlanList":
                    strRev = AddSchedulingPlanList(Row);
                    break;
                case "DelSchedulingPlan":
                    // Needs function 000122 under Common.Global_Var.LoginRoles. Each plan in the
                    // comma list is marked isAudit '-1' with its own statement instead of being
                    // deleted.
                    if (BaseFun.CheckIsCanOperate(Common.Global_Var.LoginRoles.ToString(), "000122") == "false")
                    {
                        strRev = "false";
                        break;
                    }
                    if (Row.Table.Columns.Contains("ShiftPlanIDList") && Row["ShiftPlanIDList"].ToString() != "")
                    {
                        string[] arryData = Row["ShiftPlanIDList"].ToString().Split(',');
                        for (int i = 0; i < arryData.Length; i++)
                        {
                            string updateSql = "update Tb_Pm_ShiftPlan set isAudit='-1' where IID=@IID ";
                            ExecuteWithParameters(PubConstant.PrivateConnectionString, updateSql, new { IID = arryData[i] });
                        }
                    }
                    strRev = "true";
                    break;
                #endregion

                #region 审核管理
                case "GetSchedulingPlanListAudit":
                    strRev = GetSchedulingPlanListAudit(Row);
                    break;

                case "GetPbjhshList":

                    strRev = GetPbjhshList(Row);
                    break;

                case "DeleteSchedulingPlanAudit":
                    strRev = DeleteSchedulingPlanAudit(Row);
                    break;
                case "AddSchedulingPlanListAudit":

                    strRev = AddSchedulingPlanListAudit(Row);
                    break;

                //未完成的部门
                case "GetSchedulingPlanListSH":
                    strRev = GetSchedulingPlanListSH(Row);
                    break;

                #endregion

                #region 加班、带薪、调休操作
                case "GetWorkOverTimeList":
                    strRev = GetWorkOverTimeList(Row);
                    break;
                case "GetShiftApplicationList":
                    strRev = GetShiftApplicationList(Row);
                    break;
                case "ValidateShiftApplication":
                    strRev = ValidateShiftApplication(Row);
                    break;
                case "GetTravelApplicationList":
                    strRev = GetTravelApplicationList(Row);
                    break;
                case "GetNonCardDescriptionApplicationList":
                    strRev = GetNonCardDescriptionApplicationList(Row);
                    break;
                case "GetNonCardDescriptionApplication":
                    strRev = GetNonCardDescriptionApplication(Row);
                    break;
                case "GetNonCardDescriptionApplicationListOthers":
                    strRev = GetNonCardDescriptionApplicationListOthers(Row);
                    break;

                case "ValidateNonCardCount":
                    strRev = ValidateNonCardCount(Row);
                    break;
                case "GetWorkOverTimeBatchList":
                    strRev = GetWorkOverTimeBatchList(Row);
                    break;
                #endregion
                #region 生成休假明细
                case "LeaveDetailsGetOrAdd":
                    strRev = LeaveDetailsGetOrAdd(Row);
                    break;
                #endregion
                #region
                case "GetTimeOptions":
                    strRev = GetTimeOptions(Row);
                    break;
                #endregion
                case "GetShiftDate":
                    strRev = GetShiftDate(Row);
                    break;
                case "ValidateGZIsAudit":
                    strRev = "true";
                    // Returns "false" when a department submission for the same year, month and
                    // template is '审核中' (under review) or '已审核' (approved). The submission must
                    // also have a DepCodeList containing the DepCode of the department whose
                    // SortDepCode is the posted DepCodeList. Otherwise it returns "true".
                    string callss = @"select * from Tb_Pm_DepartSalarySubmit t where isnull(t.CheckState,'') in ('审核中','已审核') and t.SalaryYear=@SalaryYear 
                                                    and t.SalaryMonth=@SalaryMonth and charindex((select DepCode from dbo.tb_Sys_Department where SortDepCode=@SortDepCode ),DepCodeList)>0 and SalaryTemplateId=@SalaryTemplateId ";
                    DataTable ImportSalaryIsLocktable = QueryWithParameters(PubConstant.PrivateConnectionString, callss, new { SalaryYear = Row["SalaryYear"].ToString(), SalaryMonth = Row["SalaryMonth"].ToString(), SortDepCode = Row["DepCodeList"].ToString(), SalaryTemplateId = Row["SalaryTemplateId"].ToString() }).Tables[0];
                    if (ImportSalaryIsLocktable.Rows.Count > 0)
                    {
                        strRev = "false";
                    }
                    break;
                case "ValidateGZIsAudit_Single":
                    strRev = "true";
                    // Single-person version: it returns "false" when the person appears in the
                    // detail list of such a submission.
                    string callsss = @"select t.* from Tb_Pm_DepartSalarySubmit t inner join dbo.Tb_Pm_DepartSalarySubmit_Detail sd on t.Id=sd.DepSubmitId  where isnull(t.CheckState,'') in ('审核中','已审核') and t.SalaryYear=@SalaryYear 
                                                    and t.SalaryMonth=@SalaryMonth and sd.PersonId=@PersonId and  SalaryTemplateId=@SalaryTemplateId  ";
                    DataTable ImportSalaryIsLocktables = QueryWithParameters(PubConstant.PrivateConnectionString, callsss, new { SalaryYear = Row["SalaryYear"].ToString(), SalaryMonth = Row["SalaryMonth"].ToString(), PersonId = Row["PersonId"].ToString(), SalaryTemplateId = Row["SalaryTemplateId"].ToString() }).Tables[0];
                    if (ImportSalaryIsLocktables.Rows.Count > 0)
                    {
                        strRev = "false";
                    }
                    break;
                default: break;
                    #endregion
            }
            // The common exit. Every case that breaks returns the strRev it set, or "" when it set
            // nothing.
            return strRev;

        }

        /// <summary>
        /// 执行带参数的查询
        /// </summary>
        private static DataSet QueryWithParameters(string connectionString, string sql, object param)
        {
            // Dapper opens the closed connection for ExecuteReader. The reader is turned into a
            // DataSet before the using block disposes the connection, so callers receive data that
            // no longer depends on the connection.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return Dapper.DataConversion.ToDataSet(connection.ExecuteReader(sql, param, commandType: CommandType.Text));
            }
        }

        /// <summary>
        /// 执行带参数的语句
        /// </summary>
        private static int ExecuteWithParameters(string connectionString, string sql, object param)
        {
            // Returns the affected-row count from Dapper Execute. The callers in this switch
            // ignore it.
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return connection.Execute(sql, param);
            }
        }
    }
}
