/*
 * Handles requests for the cost accounting module: Operate takes an operation name and a DataTable
 * whose first row carries the parameters, runs the matching handler method or a short inline save
 * or delete, and returns a string. That string is usually JSON for queries, a flag such as "true",
 * "false" or "null" for checks, or empty when nothing is returned. The model and business objects
 * named M_* and B_* are class members, so inline branches fill and reuse the same instances across
 * cases. Contract saving also rebuilds the contract's plan links in Tb_Plan_Relation, and the
 * contract list query pages a view into EasyUI grid JSON.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using ELBELIA.BLL.Cost;
using ELBELIA.Model.Cost;
using ELBELIA.BLL.Pm;
using ELBELIA.DBUtility;
using ELBELIA.Model.Pm;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// 成本核算子程序库。
    /// </summary>
    public partial class CsCost : PubInfo
    {
        /// <summary>
        /// The switch covers most operation names, and the chain of if statements after it covers
        /// contract change, stop, perform, execution and statistics names it does not list. The
        /// switch has no default, so a name it lacks leaves RetStr empty and moves on to that
        /// chain. An operation matched nowhere returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string RetStr = string.Empty;
            DataSet ds = new DataSet();
            // Only the first row is read as the parameter set, so an empty table throws here
            // before any dispatch. SelSupplier and SelDepartmentSingle_Cost are the only cases
            // handed the whole table instead of this row.
            DataRow Row = Data.Rows[0];

            switch (OpType)
            {
                #region 字典显示
                case "GetDictionaryList"://显示
                    RetStr = GetDictionaryList(Row);
                    break;
                case "DelDictionary"://删除
                    // Dictionary entries are removed with a hard Delete, whereas the contract
                    // records further down are only flagged IsDelete = 1. RetStr stays empty.
                    B_Dictionary.Delete(AppGlobal.ChkStr(Row["Id"].ToString()));
                    break;
                case "SelDictionary"://查询
                    // Looks the entry up by Id and returns the matching rows as JSON through
                    // JSONHelper.
                    DataTable dtCom = B_Dictionary.GetList("Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'").Tables[0];
                    RetStr = JSONHelper.FromDataTable(dtCom);
                    break;
                case "SaveDictionary"://保存
                    RetStr = SaveDictionary(Row);
                    break;
                #endregion

                #region 成本领域维护
                case "BindDictionary":
                    // Lists entries that are not deleted and belong to the type named in
                    // DcTypeName. Sort is converted to INT so the order is numeric (2 before 10)
                    // rather than text order. A non-numeric Sort value makes SQL Server fail the
                    // conversion.
                    DataTable dt = B_Dictionary.GetList(" ISNULL(IsDelete,0)=0 and DType='" + AppGlobal.ChkStr(Row["DcTypeName"].ToString()) + "'  ORDER BY CONVERT(INT,Sort) ").Tables[0];
                    RetStr = JSONHelper.FromDataTable(dt);
                    break;
                case "GetSubjectEasyUiTree":
                    RetStr = GetSubjectEasyUiTree(Row); break;
                case "GetCostSubjectId":
                    RetStr = GetCostSubjectId(Row);
                    break;
                case "JudgeRepetition":
                    RetStr = JudgeRepetition(Row);
                    break;
                case "SaveCostSubject":
                    RetStr = SaveCostSubject(Row);
                    break;
                case "DelCostSubject":
                    // M_CostSubject is filled from the row before CostSubjectOperation is called
                    // with "Delete". A non-empty string from it is returned as-is and
                    // DelCostSubject is skipped; an empty one lets the delete go ahead.
                    AppGlobal.FillModel(Row, M_CostSubject);
                    string ret = CostSubjectOperation(M_CostSubject, "Delete");
                    if (!string.IsNullOrEmpty(ret))
                        RetStr = ret;
                    else
                        RetStr = DelCostSubject(Row);
                    break;
                #endregion

                #region 合同内容科目
                //查询树形显示
                case "GetContractTypeEasyUiTree":
                    RetStr = GetContractTypeEasyUiTree();
                    break;
                case "GetCostContractTypeId":
                    RetStr = GetCostContractTypeId(Row);
                    break;
                //保存合同内容科目
                case "SaveCostContractType":
                    RetStr = SaveCostContractType(Row);
                    break;
                case "DelCostContractType":
                    RetStr = DelCostContractType(Row);
                    break;
                #endregion
                #region 合同内容
                case "GetContractContentList":
                    RetStr = GetContractContentList(Row); break;
                case "GetContractContent":
                    DataTable dantenContent = B_ContractContent.GetList("CcId='" + AppGlobal.ChkStr(Row["CcId"].ToString()) + "'").Tables[0];
                    RetStr = JSONHelper.FromDataTable(dantenContent);
                    break;
                case "SaveContractContent":
                    RetStr = SaveContractContent(Row);
                    break;
                case "DelContractContent":
                    // Soft delete: the content is loaded by CcId, flagged IsDelete = 1 and written
                    // back, so the row stays in the table.
                    M_ContractContent = B_ContractContent.GetModel(Row["CcId"].ToString());
                    M_ContractContent.IsDelete = 1;
                    B_ContractContent.Update(M_ContractContent);
                    break;
                #endregion

                #region 成本控制设置
                case "SaveCostControlSettings":
                    RetStr = SaveCostControlSettings(Row);
                    break;
                case "GetCostControlSettings":
                    RetStr = GetCostControlSettings(Row);
                    break;
                #endregion
                #region 成本流程设置
                //保存流程设置
                case "SaveCostWorkFlow":
                    RetStr = SaveCostWorkFlow(Row);
                    break;
                //修改初始化流程设置
                case "SelCostWorkFlow":
                    // SelCostWorkFlow and GetCostWorkFlow share one handler, so both names return
                    // the same result for the same row.
                    RetStr = GetCostWorkFlow(Row);
                    break;
                //查询成本流程
                case "GetCostWorkFlow":
                    RetStr = GetCostWorkFlow(Row);
                    break;
                case "DelCostWorkFlow":
                    // A comma-separated Ids value takes precedence and deletes each listed flow;
                    // for Ids "a,b" both a and b are deleted and Id is ignored. Id is used only
                    // when Ids is absent or empty. With neither column filled, nothing is deleted.
                    if (Row.Table.Columns.Contains("Ids") && !string.IsNullOrEmpty(Row["Ids"].ToString()))
                    {
                        string[] IdList = Row["Ids"].ToString().Split(',');
                        for (int i = 0; i < IdList.Length; i++)
                        {
                            B_CostWorkFlow.Delete(IdList[i]);
                        }
                    }
                    else if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
                    {
                        B_CostWorkFlow.Delete(Row["Id"].ToString());
                    }
                    break;
                //获取成本流程Id
                case "GetWorkFlowId":
                    RetStr = GetWorkFlowId(Row);
                    break;
                #endregion

                #region 成本控制单位
                //成本控制单位树形
                case "GetCompanyTree":
                    RetStr = GetCompanyTree();
                    break;
                //查询单个单位
                case "GetCompany":
                    RetStr = GetCompany(Row);
                    break;
                //保存成本控制单位
                case "SaveCompany":
                    RetStr = SaveCompany(Row);
                    break;
                //删除成本控制单位
                case "DelCompany":
                    // Before deleting, the stored procedure Proc_CM_GetCostRepeat is run with
                    // @Type "DelCompany" and the CostId as @Name. Any first cell other than "0"
                    // returns "false" and keeps the unit.
                    SqlParameter[] paras = new SqlParameter[2];
                    paras[0] = new SqlParameter("@Type", SqlDbType.VarChar, 36);
                    paras[0].Value = "DelCompany";
                    paras[1] = new SqlParameter("@Name", SqlDbType.VarChar, 255);
                    paras[1].Value = Row["CostId"].ToString();
                    DataTable DtRepet = new DbHelperSQLP(bp.LoginSQLConnStr).RunProcedure("Proc_CM_GetCostRepeat", paras, "RetDataSet").Tables[0];
                    if (DtRepet.Rows.Count > 0 && DtRepet.Rows[0][0].ToString() != "0")
                    {
                        RetStr = "false";
                    }
                    else
                    {
                        // Reached when the procedure returns no rows or a first cell of "0"; the
                        // unit is then removed outright by CostId.
                        new ELBELIA.BLL.Cost.Bll_Tb_CM_CostUnit().Delete(AppGlobal.ChkStr(Row["CostId"].ToString()));
                    }
                    break;
                //查询责任部门
                case "GetCompanyToDep":
                    RetStr = GetCompanyToDep(Row);
                    break;
                //保存责任部门
                case "SaveCompanyToDep":
                    RetStr = SaveCompanyToDep(Row);
                    break;
                //删除责任部门
                case "DelCompanyToDep":
                    // Unlike the other soft deletes, the model is built fresh with only UdId and
                    // IsDelete set rather than loaded with GetModel. What Update writes for the
                    // remaining fields is left to Bll_Tb_CM_CostUnitToDep.
                    ELBELIA.Model.Cost.Tb_CM_CostUnitToDep M_Tb_CM_CostUnitToDep = new Tb_CM_CostUnitToDep();
                    M_Tb_CM_CostUnitToDep.IsDelete = 1;
                    M_Tb_CM_CostUnitToDep.UdId = Row["UdId"].ToString();
                    new ELBELIA.BLL.Cost.Bll_Tb_CM_CostUnitToDep().Update(M_Tb_CM_CostUnitToDep);
                    break;
                //查询责任人
                case "GetCompanyToComm":
                    RetStr = GetCompanyToComm(Row);
                    break;
                //保存责任人
                case "SaveCompanyToComm":
                    RetStr = SaveCompanyToComm(Row);
                    break;
                //删除责任人
                case "DelCompanyToComm":
                    // Same pattern as DelCompanyToDep, keyed by UcId instead of UdId.
                    ELBELIA.Model.Cost.Tb_CM_CostUnitToComm m_Tb_CM_CostUnitToComm = new Tb_CM_CostUnitToComm();
                    m_Tb_CM_CostUnitToComm.IsDelete = 1;
                    m_Tb_CM_CostUnitToComm.UcId = Row["UcId"].ToString();
                    new ELBELIA.BLL.Cost.Bll_Tb_CM_CostUnitToComm().Update(m_Tb_CM_CostUnitToComm);
                    break;
                //根据部门编码查询成本控制单位
                case "GetCostUnitByDepCode":
                    RetStr = GetCostUnitByDepCode(Row);
                    break;
                #endregion

                #region 合同台账
                //合同台账查询
                case "GetContractList":
                    RetStr = GetContractList(Row);
                    break;
                case "SelContractInformation"://选值合同查询
                    RetStr = SelContractInformation(Row); break;
                case "SelContractInformation1"://查看合同查询
                    RetStr = SelContractInformation1(Row); break;
                case "GetContractModel":
                    // Returns "null" when the contract has any stop record that is not deleted,
                    // and "true" when it has none. CId is escaped by doubling single quotes before
                    // it goes into the filter.
                    DataTable DtStop = B_ContractStop.GetList(" isnull(isdelete,0)=0 and CId = '" + Row["CId"].ToString().Replace("'", "''") + "'").Tables[0];
                    if (DtStop.Rows.Count > 0)
                        RetStr = "null";
                    else
                        RetStr = "true";
                    break;
                case "GetContractChangeModel":
                    // Returns "null" while the contract has any undeleted change whose Statue
                    // differs from 已审核. Returns "true" when every change has that status or there
                    // are none.
                    DataTable DtChange = B_ContractChange.GetList(" isnull(isdelete,0)=0 and Statue<>'已审核' and CId = '" + Row["CId"].ToString().Replace("'", "''") + "'").Tables[0];
                    if (DtChange.Rows.Count > 0)
                        RetStr = "null";
                    else
                        RetStr = "true";
                    break;
                case "GetContractReviewModel":
                    // Reads the contract key from Id, not CId as in the two cases above. Returns
                    // "true" if the contract's Statue is 审核中 or 已审核, otherwise "false", including
                    // when no contract matches.
                    DataTable DtReview = B_Contract.GetList(" CId = '" + Row["Id"].ToString().Replace("'", "''") + "'  AND (Statue = '审核中' OR Statue = '已审核')").Tables[0];
                    if (DtReview.Rows.Count > 0)
                        RetStr = "true";
                    else
                        RetStr = "false";
                    break;
                case "SelContractInformationReview":
                    string SqlWhere = "";
                    DataTable dpg = SelContractInformation(SqlWhere);
                    break;
                //合同台账中【删除】
                case "DelContract":
                    // Soft delete of the contract by CId; RetStr stays empty.
                    M_Contract = B_Contract.GetModel(Row["CId"].ToString());
                    M_Contract.IsDelete = 1;
                    B_Contract.Update(M_Contract);
                    break;
                #endregion

                #region 成本合同信息
                case "SaveContractInformation":
                    RetStr = SaveContractInformation(Row); break;
                case "ContractMoneyEqualCharge":
                    RetStr = ContractMoneyEqualCharge(Row); break;
                //查询供应商
                case "SelSupplier":
                    RetStr = SelSupplier(Data);
                    break;
                case "getSupplierPriorPeriodMoney"://截止以前期间付款
                    RetStr = getSupplierPriorPeriodMoney(Row);
                    break;

                //已执行完毕
                case "CloseContract":
                    RetStr = CloseContract(Row);
                    break;

                case "SelDepartmentSingle_Cost":      //查询部门
                    RetStr = SelDepartmentSingle_Cost(Data);
                    break;

                #endregion

                #region 合同招标管理
                //列表查询
                case "GetContractTenderList":
                    RetStr = GetContractTenderList(Row);
                    break;
                //保存
                case "SaveContractTenderInformation":
                    RetStr = SaveContractTenderInformation(Row);
                    break;
                //查询一条
                case "GetContractTenderDetail":
                    RetStr = GetContractTenderDetail(Row);
                    break;
                //删除
                case "DelContractTender":
                    M_ContractTender = B_ContractTender.GetModel(Row["CtId"].ToString());
                    M_ContractTender.IsDelete = 1;
                    B_ContractTender.Update(M_ContractTender);
                    break;
                #endregion

                #region 成本支出管理
                //查询支出
                case "GetContractChargeList":
                    RetStr = GetContractChargeList(Row);
                    break;
                //保存
                case "SaveContractChargeDetail":
                    RetStr = SaveContractChargeDetail(Row);
                    break;
                //批量办理
                case "SaveContractChargeDetail_Batch":
                    RetStr = SaveContractChargeDetail_Batch(Row);
                    break;

                //单个查询
                case "GetContractChargeDetail":
                    RetStr = GetContractChargeDetail(Row);
                    break;
                //删除
                case "DelContractCharge":
                    M_ContractCharge = B_ContractCharge.GetModel(Row["ChId"].ToString());
                    M_ContractCharge.IsDelete = 1;
                    B_ContractCharge.Update(M_ContractCharge);
                    break;
                //预算查验
                case "CheckBudgetSubjectMoney":
                    // The budget check runs only when VerificationCostBudgetIsTesting returns
                    // true. Otherwise RetStr stays empty and the caller gets an empty string
                    // rather than a verdict.
                    bool IsTest = VerificationCostBudgetIsTesting();
                    if (IsTest == true)
                    {
                        RetStr = CheckBudgetSubjectMoney(Row);
                    }
                    break;
                //加载累计付款金额
                case "LoadBudgetPayMoney":
                    RetStr = LoadBudgetPayMoney(Row);
                    break;
                //批量办理-预算查验
                case "CheckBudgetSubjectMoneyBatch":
                    // The batch budget check is gated the same way.
                    bool IsTest1 = VerificationCostBudgetIsTesting();
                    if (IsTest1 == true)
                    {
                        RetStr = CheckBudgetSubjectMoneyBatch(Row);
                    }
                    break;
                //实际付款校验
                case "CheckActualPayment":
                    RetStr = CheckActualPayment(Row);
                    break;
                #endregion

                #region 成本资源配置
                //列表
                case "GetContractEquipmentList":
                    RetStr = GetContractEquipmentList(Row);
                    break;
                //保存
                case "SaveContractEquipmentDetail":
                    RetStr = SaveContractEquipmentDetail(Row);
                    break;
                //单个查询
                case "GetContractEquipmentDetail":
                    RetStr = GetContractEquipmentDetail(Row);
                    break;
                //删除
                case "DelContractEquipment":
                    M_ContractEquipment = B_ContractEquipment.GetModel(Row["CeId"].ToString());
                    M_ContractEquipment.IsDelete = 1;
                    B_ContractEquipment.Update(M_ContractEquipment);
                    break;
                #endregion

                #region 成本配套协作
                //查询成本配套协作
                case "GetContractJoinContractList":
                    RetStr = GetContractJoinContractList(Row);
                    break;
                //保存
                case "SaveContractJoinContractDetail":
                    RetStr = SaveContractJoinContractDetail(Row);
                    break;
                //查询一条
                case "GetContractJoinContractDetail":
                    RetStr = GetContractJoinContractDetail(Row);
                    break;
                //删除
                case "DelContractJoinContract":
                    M_ContractJoinContract = B_ContractJoinContract.GetModel(Row["JcId"].ToString());
                    M_ContractJoinContract.IsDelete = 1;
                    B_ContractJoinContract.Update(M_ContractJoinContract);
                    break;
                #endregion

                #region 公共
                case "CmycurD":    //代码转换人民币大写
                    // Conversion happens only when a non-empty num column is present; a missing or
                    // empty num returns an empty string. Convert.ToDecimal throws on text that is
                    // not a number.
                    if (Row.Table.Columns.Contains("num") && Row["num"].ToString() != "")
                    {
                        decimal amount = Convert.ToDecimal(Row["num"]);
                        RetStr = CmycurD(amount);
                    }
                    break;
                #endregion

                #region 成本填报计划
                case "GetPlanList":  //查询
                    RetStr = GetPlanList(Row);
                    break;
                case "GetPayPlanList":  //查询-付款计划专用
                    RetStr = GetPayPlanList(Row);
                    break;
                case "GetPlanList_Contract":  //查询-立项合同专用
                    RetStr = GetPlanList_Contract(Row);
                    break;
                case "GetPlanChargeList":   //查询支出清单-维护反选
                    RetStr = GetPlanChargeList(Row);
                    break;
                case "GetPlanChargeApproveList":   //查询支出清单-支出审批列表
                    RetStr = GetPlanChargeApproveList(Row);
                    break;
                case "DelApproveData":   //删除 成本付款计划-将审批年/月/金额清空
                    // Hard delete of the approval row keyed by PcId. "true" is returned once
                    // Delete returns.
                    Bll_Tb_CM_PlanCharge_Approve Bll_Pca = new Bll_Tb_CM_PlanCharge_Approve();
                    Bll_Pca.Delete(Row["PcId"].ToString());
                    RetStr = "true";
                    break;
                case "DelPlanList":   // 删除
                    // Soft delete of the plan by Id. Unlike most delete branches here, it returns
                    // "true".
                    M_Plan = B_Plan.GetModel(Row["Id"].ToString());
                    M_Plan.IsDelete = 1;
                    B_Plan.Update(M_Plan);
                    RetStr = "true";
                    break;
                case "CheckIsApprove":   //判定是否在审批期间（在支出审批编辑界面，是否显示“选择计划”按钮专用）
                    RetStr = CheckIsApprove(Row["PcId"].ToString());
                    break;
                #endregion

                #region 统计表--成本申报计划汇总表/执行院领导部门汇总表/支出审核细账明细表/支出审核细账明细表
                case "InspectDeclareMoney"://选择year-mouth，确认计划金额是否设置
                    RetStr = InspectDeclareMoney(Row); break;
                case "SelDepartmentSingle":    //查询部门
                    RetStr = SelDepartmentSingle(Row); break;

                case "GetDeclareDepartmentSummary"://申报部门汇总表--单部门
                    RetStr = GetDeclareDepartmentSummary(Row); break;
                case "GetDeclareDepartmentDetailed"://申报部门汇总表--单部门
                    RetStr = GetDeclareDepartmentDetailed(Row); break;

                case "GetExecutiveDirectorDepartmentSummaryTable"://执行院领导部门汇总表
                    RetStr = GetExecutiveDirectorDepartmentSummaryTable(Row); break;
                case "GetExecutiveDirectorDepartmentDetailedTable"://执行院领导部门汇总表
                    RetStr = GetExecutiveDirectorDepartmentDetailedTable(Row); break;
                case "GetCostUnitSummaryTable":
                    RetStr = GetCostUnitSummaryTable(Row); break;//成本控制单位汇总表
                case "GetCostUnitDetailedTable":
                    RetStr = GetCostUnitDetailedTable(Row); break;//成本控制单位明细表
                case "GetCostSubjectSummaryTable":
                    RetStr = GetCostSubjectSummaryTable(Row); break;//费用科目汇总表
                #endregion

                #region 支出审批表
                case "GetPayList":
                    RetStr = GetPayList(Row); break;
                case "GetPayChargeList":
                    RetStr = GetPayChargeList(Row); break;
                case "DelPaymenApproval":
                    RetStr = DelPaymenApproval(Row); break;
                case "SavePaymentApprovalHandle":
                    RetStr = SavePaymentApprovalHandle(Row); break;
                #endregion
                #region 支出成本办理统计表
                case "PaymenApprovalStatistics":
                    RetStr = PaymenApprovalStatistics(Row); break;
                #endregion

                // 【立项合同】校验极限值
                case "ValidatePayDepartmentIsContractFees":
                    RetStr = ValidatePayDepartmentIsContractFees(Row);
                    break;

                case "ValidateVoucherCode":
                    RetStr = ValidateVoucherCode(Row);
                    break;
                case "getCostPower":
                    RetStr = getCostPower(Row);//取得项目模块操作权限
                    break;

                #region 合同附件
                //查询合同附件
                case "GetContractFilesList":
                    RetStr = GetContractFilesList(Row);
                    break;
                //保存
                case "SaveContractFilesDetail":
                    RetStr = SaveContractFilesDetail(Row);
                    break;
                //查询一条
                case "GetContractFilesDetail":
                    RetStr = GetContractFilesDetail(Row);
                    break;
                //删除
                case "DelContractFiles":
                    M_ContractFiles = B_ContractFiles.GetModel(Row["CFilesId"].ToString());
                    M_ContractFiles.IsDelete = 1;
                    B_ContractFiles.Update(M_ContractFiles);
                    break;
                #endregion

                #region 成本资金管理
                case "GetFundManagement":
                    RetStr = GetFundManagement(Row); break;//成本资金用款查询
                case "SaveFundManagement":
                    // Id holds a comma-separated list, and each item becomes its own handling
                    // record sharing the same voucher, bank, account and amount values. For Id
                    // "x,y", two records are added with HandleBusinessId x and y.
                    string[] Ids = Row["Id"].ToString().Split(',');
                    for (int i = 0; i < Ids.Length; i++) {
                        // The shared M_Handle model is reused on every pass, so a fresh HandleId
                        // is generated per item to keep the added records distinct.
                        M_Handle.HandleId = Guid.NewGuid().ToString();
                        M_Handle.HandleBusinessId = Ids[i];
                        M_Handle.VoucherNo = Row["VoucherNo"].ToString();
                        M_Handle.ReceivablesType = Row["ReceivablesType"].ToString();
                        M_Handle.OpeningBank = Row["OpeningBank"].ToString();
                        M_Handle.AccountNumber = Row["AccountNumber"].ToString();
                        M_Handle.Mode = Row["Mode"].ToString();
                        M_Handle.SinglePerson = Row["SinglePerson"].ToString();
                        M_Handle.Cashier = Row["Cashier"].ToString();
                        // HandlingTime and PayMoney are parsed inside the loop. A value that
                        // cannot be converted throws after the records for earlier items have
                        // already been passed to Add.
                        M_Handle.HandlingTime =Convert.ToDateTime(Row["HandlingTime"].ToString());
                        M_Handle.PayMoney = Convert.ToDecimal(Row["PayMoney"].ToString());
                        M_Handle.PayDetailId = Row["PayDetailId"].ToString();
                        // Statue 3 is the value this branch writes. The loan branch below writes 1
                        // and the repayment branch writes 2.
                        M_Handle.Statue = 3;
                        B_Handle.Add(M_Handle);
                    }
                    RetStr = "true";
                    break;
                #endregion

                #region 成本资金还款
                case "GetPaymentDetails":
                    RetStr = GetPaymentDetails(Row); break;//成本资金用款查询
                case "GetPaymentDetailsID":
                    RetStr = GetPaymentDetailsID(Row); break;//成本资金用款查询
                #endregion

                #region 成本借出办理
                case "GetCostLoanBacklog":
                    RetStr = GetCostLoanBacklog(Row); break;//查询
                case "SaveCostLoanBacklog":
                    // Loan handling adds one record with Statue 1. Fields not assigned here, such
                    // as ReceivablesType and PayMoney, keep whatever M_Handle already holds.
                    M_Handle.HandleId = Guid.NewGuid().ToString();
                    M_Handle.HandleBusinessId = Row["Id"].ToString();
                    M_Handle.VoucherNo = Row["VoucherNo"].ToString();
                    M_Handle.OpeningBank = Row["OpeningBank"].ToString();
                    M_Handle.AccountNumber = Row["AccountNumber"].ToString();
                    M_Handle.Mode = Row["Mode"].ToString();
                    M_Handle.SinglePerson = Row["SinglePerson"].ToString();
                    M_Handle.Cashier = Row["Cashier"].ToString();
                    M_Handle.Payee = Row["Payee"].ToString();
                    M_Handle.HandlingTime = Convert.ToDateTime(Row["HandlingTime"].ToString());
                    M_Handle.Statue = 1;
                    B_Handle.Add(M_Handle);
                    RetStr = "true";
                    break;
                case "CostLoanBacklogID":
                    RetStr = CostLoanBacklogID(Row);//查询ID
                    break;
                #endregion
                #region 成本借款还款
                case "GetCostRepaymentBacklog":
                    RetStr = GetCostRepaymentBacklog(Row); break;//查询
                case "SaveCostRepaymentBacklog"://保存
                    // Repayment adds a Statue 2 record for the same business Id. Fields it does
                    // not set, such as OpeningBank and Payee, keep their current values in
                    // M_Handle.
                    M_Handle.HandleId = Guid.NewGuid().ToString();
                    M_Handle.HandleBusinessId = Row["Id"].ToString();
                    M_Handle.VoucherNo = Row["VoucherNo"].ToString();
                    M_Handle.ReceivablesType = Row["ReceivablesType"].ToString();
                    M_Handle.SinglePerson = Row["SinglePerson"].ToString();
                    M_Handle.Cashier = Row["Cashier"].ToString();
                    M_Handle.HandlingTime = Convert.ToDateTime(Row["HandlingTime"].ToString());
                    M_Handle.Statue = 2;
                    B_Handle.Add(M_Handle);
                    // After the repayment is added, the Statue 1 loan record for the same business
                    // Id is looked up on PubConstant.PrivateConnectionString, not the login
                    // connection used by most other queries here. Only the first match gets
                    // RepaymentState set to 还款已办理; with no match, nothing is updated.
                    string strSql = "select * from Tb_CM_Handle where HandleBusinessId='" + Row["Id"].ToString().Replace("'", "''") + "' and Statue=1";
                    DataTable dts = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
                    if (dts.Rows.Count > 0)
                    {
                        string strFalseWage = "update Tb_CM_Handle set RepaymentState='还款已办理' where HandleId='" + dts.Rows[0]["HandleId"] + "'";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strFalseWage);
                    }
                    RetStr = "true";
                    break;
                #endregion
                #region 成本待摊办理
                case "GetAmortizationList":
                    RetStr = GetAmortizationList(Row); break;//查询
                case "GetPrepaidList":
                    RetStr = GetPrepaidList(Row); break;//查询
                case "GetAmortizationAuditList":
                    RetStr = GetAmortizationAuditList(Row); break;//查询
                case "DelAmortizationAudit":
                    RetStr = DelAmortizationAudit(Row); break;//删除
                case "GetAmortizationPaymentApprovalList":
                    RetStr = GetAmortizationPaymentApprovalList(Row); break;//查询
                case "GetAmortizationSelectAllocation":
                    RetStr = GetAmortizationSelectAllocation(Row); break;//查询
                #endregion


                #region 成本付款计划统计
                case "PaymentPlanStatistics":
                    RetStr = PaymentPlanStatistics(Row); break;
                #endregion
            }
            #region 合同管理统计
            //合同管理统计表查询
            if (OpType == "GetContractManageStatistics")
            {
                RetStr = GetContractManageStatistics(Row);
            }
            #endregion

            #region 合同支出统计
            //合同支出统计表查询
            if (OpType == "GetContractChargeStatistics")
            {
                RetStr = GetContractChargeStatistics(Row);
            }
            #endregion

            #region 合同变更
            //查询合同变更
            if (OpType == "GetContractChangeList")
            {
                RetStr = GetContractChangeList(Row);
            }

            if (OpType == "GetContractChangeList1")
            {
                RetStr = GetContractChangeList1(Row);
            }
            //保存合同变更
            if (OpType == "SaveContractChangeDetail")
            {
                RetStr = SaveContractChangeDetail(Row);
            }
            //查询合同变更一条
            if (OpType == "GetContractChangeDetail")
            {
                RetStr = GetContractChangeDetail(Row);
            }
            //删除成合同变更
            if (OpType == "DelContractChange")
            {
                // Soft delete of the change by ChangeId; RetStr stays empty.
                M_ContractChange = B_ContractChange.GetModel(Row["ChangeId"].ToString());
                M_ContractChange.IsDelete = 1;
                B_ContractChange.Update(M_ContractChange);
            }
            #endregion

            #region 合同终止
            //查询合同终止
            if (OpType == "GetContractStopList")
            {
                RetStr = GetContractStopList(Row);
            }

            if (OpType == "GetContractStopList1")
            {
                RetStr = GetContractStopList1(Row);
            }

            //删除成合同终止
            if (OpType == "DelContractStop")
            {
                // Soft delete of the stop record by CStopId.
                M_ContractStop = B_ContractStop.GetModel(Row["CStopId"].ToString());
                M_ContractStop.IsDelete = 1;
                B_ContractStop.Update(M_ContractStop);
            }
            #endregion

            #region 合同履约记录
            //查询合同履约记录
            if (OpType == "GetContractPerformList")
            {
                RetStr = GetContractPerformList(Row);
            }

            if (OpType == "GetContractPerformList1")
            {
                RetStr = GetContractPerformList1(Row);
            }

            //查询合同履约记录单条
            if (OpType == "GetContractPerformDetail")
            {
                RetStr = GetContractPerformDetail(Row);
            }

            //删除合同履约记录
            if (OpType == "DelContractPerform")
            {
                // Perform and execution records are removed with a hard Delete, unlike change and
                // stop records, which are only flagged IsDelete.
                B_ContractPerform.Delete(AppGlobal.ChkStr(Row["CpId"].ToString()));
            }

            //保存合同履约记录
            if (OpType == "SaveContractPerform")
            {
                RetStr = SaveContractPerform(Row);
            }

            if (OpType == "GetContractPerformDetailModel")
            {
                // Returns "null" if the contract already has any undeleted perform record,
                // otherwise "true".
                DataTable DtPerform = B_ContractPerform.GetList(" CId = '" + Row["CId"].ToString().Replace("'", "''") + "' AND ISNULL(IsDelete,0) = 0").Tables[0];
                if (DtPerform.Rows.Count > 0)
                    RetStr = "null";
                else
                    RetStr = "true";
            }
            #endregion

            #region 合同执行记录
            //查询合同执行记录
            if (OpType == "GetContractExecutionList")
            {
                RetStr = GetContractExecutionList(Row);
            }

            if (OpType == "GetContractExecutionList1")
            {
                RetStr = GetContractExecutionList1(Row);
            }

            //查询合同执行记录单条
            if (OpType == "GetContractExecutionDetail")
            {
                RetStr = GetContractExecutionDetail(Row);
            }

            //删除合同执行记录
            if (OpType == "DelContractExecution")
            {
                B_ContractExecute.Delete(AppGlobal.ChkStr(Row["CeId"].ToString()));
            }

            //保存合同执行记录
            if (OpType == "SaveContractExecution")
            {
                RetStr = SaveContractExecution(Row);
            }
            #endregion

            // Empty for most delete branches, for unmatched names and for gated checks that did
            // not run. Otherwise this is whatever the matched handler or inline check set.
            return RetStr;
        }

        #region 合同台账
        //保存成本合同信息
        public string SaveContractInformation(DataRow Row)
        {
            // FillModel copies the row into the shared M_Contract first. The assignments after it
            // therefore override anything the row supplied for CId, StartPerson, StartTime and
            // Statue.
            AppGlobal.FillModel(Row, M_Contract);
            // The OpType column inside the row, not the Operate argument, chooses between insert
            // and update.
            if (Row["OpType"].ToString() == "insert")
            {
                // When IsContractNo is "1", a contract number is generated through ReceiptSign.
                // Otherwise ContractNo keeps whatever FillModel copied.
                if (Row["IsContractNo"].ToString().Equals("1"))
                {
                    M_Contract.ContractNo = ReceiptSign.GetReceiptCMSign(Bp.LoginSQLConnStr, "JFWY");
                }
                
                // Insert gets a new GUID key, while update takes the key from Id. Both paths stamp
                // the current user and time and set Statue to 未审核, so saving an existing contract
                // puts it back to that status.
                M_Contract.CId = System.Guid.NewGuid().ToString();
                M_Contract.StartPerson = bp.LoginUserCode;
                M_Contract.StartTime = System.DateTime.Now;
                M_Contract.Statue = "未审核";
                B_Contract.Add(M_Contract);
            }
            else
            {
                M_Contract.CId = Row["Id"].ToString();
                M_Contract.StartPerson = bp.LoginUserCode;
                M_Contract.StartTime = System.DateTime.Now;
                M_Contract.Statue = "未审核";
                B_Contract.Update(M_Contract);
            }
            // Plan links are rebuilt in full: every Tb_Plan_Relation row for the contract is
            // deleted, then one row is inserted per comma-separated WorkPlanId item. For
            // WorkPlanId "p1,p2", two rows are written. An empty WorkPlanId splits into one empty
            // item, so one row with an empty PlanId is still inserted.
            new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql("DELETE FROM Tb_Plan_Relation WHERE RelationId='" + M_Contract.CId.Replace("'", "''") + "'");
            string[] WorkPlanIdArr = Row["WorkPlanId"].ToString().Split(',');
            foreach (var item in WorkPlanIdArr)
            {
                new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql("INSERT INTO Tb_Plan_Relation (RelationId,PlanId) VALUES ('" + M_Contract.CId.Replace("'", "''") + "','" + item.Replace("'", "''") + "')");
            }
            // The key is returned so the caller learns the id of a newly inserted contract as well
            // as an updated one.
            return M_Contract.CId;
        }
        //判断指出总额和合同金额是否相符
        public string ContractMoneyEqualCharge(System.Data.DataRow Row)
        {
            // The query stacks up to three one-column rows with UNION ALL. They are the contract's
            // ContractMoney (null counted as 0), the sum of PayMoney over its undeleted charges
            // when any exist, and a constant 0. Rows 0 and 1 are compared as doubles. Trace:
            // ContractMoney 5000 with charges of 3000 and 2000 gives 5000, 5000, 0 and returns
            // "true". With no charges the rows are 5000, 0, and it returns "false".
            string SqlStr = "SELECT ISNULL(ContractMoney,0) ContractMoney FROM dbo.Tb_CM_Contract WHERE 1=1 AND ISNULL(IsDelete,0)=0 AND  CId='" + Row["Id"].ToString().Replace("'", "''") + "' UNION ALL SELECT SUM(PayMoney) ContractMoney FROM dbo.Tb_CM_ContractCharge WHERE 1=1 AND ISNULL(IsDelete,0)=0 AND CId='" + Row["Id"].ToString().Replace("'", "''") + "' GROUP BY CId UNION ALL SELECT 0 ContractMoney";
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query(SqlStr).Tables[0];
            string ReturnStr = "false";
            if (double.Parse(dt.Rows[0][0].ToString()) == double.Parse(dt.Rows[1][0].ToString()))
            {
                ReturnStr = "true";
            }
            return ReturnStr;
        }
        //查询合同台账
        public string GetContractList(System.Data.DataRow Row)
        {
            int pageCount;
            int recordCount;
            Model.SystemBase.ExportModel ZhiFei = GetContractWhere(Row);
            // GetContractWhere builds the filter, and BaseGetData.GetList returns one page of
            // VIEW_CM_ContractList keyed by CId and sorted on ContractNo. The page and rows values
            // are converted to integers and throw if not numeric. pageCount and recordCount are
            // filled, but only the page data is turned into EasyUI grid JSON.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out recordCount, ZhiFei.SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ContractNo", 0, "VIEW_CM_ContractList", "CId");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        #endregion
    }
}
