/*
 * Answers cost-management requests that each arrive as one DataRow of named values, and replies
 * with strings: JSON for EasyUI grids, trees and row lists, or "true"/"false" flags. The workflow
 * part picks rows from Tb_CM_CostWorkFlow by type code, contract type and amount range. For
 * payment workflows GetWorkFlowId first calls CheckContractTypeWorkFlow. The cost-unit methods
 * list and save cost units and their links to projects and departments, and check for duplicates
 * before each insert or update. getCostPower tests the logged-in roles against function
 * permissions. EventReportCallBack sets an event report's audit status as its flow starts, passes,
 * fails or is rejected.
 */
using ELBELIA.Model.Cost;
using ELBELIA.BLL.Cost;
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using ELBELIA.DBUtility;
using System.Web.SessionState;
using Dapper;
using System.Web;
using System.Transactions;
using System.Collections;

namespace Libraries
{
/// <summary>
/// CsCost 的摘要说明
/// </summary>
public partial class CsCost:PubInfo
{
   
    #region 私有变量
    /// <summary>
    /// Page context whose LoginSQLConnStr gives the connection for the paged queries, stored
    /// procedures and raw SQL below.
    /// </summary>
    private BasePage bp = new BasePage();

    /// <summary>
    /// Each table below has a business-layer object (B_) and a model instance (M_), both created
    /// with each CsCost instance and held for its lifetime.
    /// </summary>
    private Bll_Tb_CM_Dictionary B_Dictionary = new Bll_Tb_CM_Dictionary();
    private Tb_CM_Dictionary M_Dictionary = new Tb_CM_Dictionary();

    private Bll_Tb_CM_CostSubject B_CostSubject = new Bll_Tb_CM_CostSubject();
    private Tb_CM_CostSubject M_CostSubject = new Tb_CM_CostSubject();

    private Bll_Tb_CM_ContractType B_ContractType = new Bll_Tb_CM_ContractType();
    private Tb_CM_ContractType M_ContractType = new Tb_CM_ContractType();

    private Bll_Tb_CM_ContractContent B_ContractContent = new Bll_Tb_CM_ContractContent();
    private Tb_CM_ContractContent M_ContractContent = new Tb_CM_ContractContent();

    private Bll_Tb_CM_Contract B_Contract = new Bll_Tb_CM_Contract();
    private Tb_CM_Contract M_Contract = new Tb_CM_Contract();

    private Bll_Tb_CM_ContractTender B_ContractTender = new Bll_Tb_CM_ContractTender();
    private Tb_CM_ContractTender M_ContractTender = new Tb_CM_ContractTender();

    private Bll_Tb_CM_ContractFiles B_ContractFiles = new Bll_Tb_CM_ContractFiles();
    private Tb_CM_ContractFiles M_ContractFiles = new Tb_CM_ContractFiles();

    private Bll_Tb_CM_ContractCharge B_ContractCharge = new Bll_Tb_CM_ContractCharge();
    private Tb_CM_ContractCharge M_ContractCharge = new Tb_CM_ContractCharge();

    private Bll_Tb_CM_ContractEquipment B_ContractEquipment = new Bll_Tb_CM_ContractEquipment();
    private Tb_CM_ContractEquipment M_ContractEquipment = new Tb_CM_ContractEquipment();

    private Bll_Tb_CM_ContractJoinContract B_ContractJoinContract = new Bll_Tb_CM_ContractJoinContract();
    private Tb_CM_ContractJoinContract M_ContractJoinContract = new Tb_CM_ContractJoinContract();

    private Bll_Tb_CM_ContractChange B_ContractChange = new Bll_Tb_CM_ContractChange();
    private Tb_CM_ContractChange M_ContractChange = new Tb_CM_ContractChange();

    private Bll_Tb_CM_ContractStop B_ContractStop = new Bll_Tb_CM_ContractStop();
    private Tb_CM_ContractStop M_ContractStop = new Tb_CM_ContractStop();

    private Bll_Tb_CM_ContractChangeCharge B_ContractChangeCharge = new Bll_Tb_CM_ContractChangeCharge();
    private Tb_CM_ContractChangeCharge M_ContractChangeCharge = new Tb_CM_ContractChangeCharge();

    private Bll_Tb_CM_ContractPerform B_ContractPerform = new Bll_Tb_CM_ContractPerform();
    private Tb_CM_ContractPerform M_ContractPerform = new Tb_CM_ContractPerform();

    private Bll_Tb_CM_ContractExecute B_ContractExecute = new Bll_Tb_CM_ContractExecute();
    private Tb_CM_ContractExecute M_ContractExecute = new Tb_CM_ContractExecute();

    private Tb_CM_CostWorkFlow M_CostWorkFlow = new Tb_CM_CostWorkFlow();
    private Bll_Tb_CM_CostWorkFlow B_CostWorkFlow = new Bll_Tb_CM_CostWorkFlow();

    private Tb_CM_Plan M_Plan = new Tb_CM_Plan();
    private Bll_Tb_CM_Plan B_Plan = new Bll_Tb_CM_Plan();

    private Tb_CM_FundManagement M_FundManagement = new Tb_CM_FundManagement();
    private Bll_Tb_CM_FundManagement B_FundManagement = new Bll_Tb_CM_FundManagement();

    private Tb_CM_FundManagementDetail M_FundManagementDetail = new Tb_CM_FundManagementDetail();
    private Bll_Tb_CM_FundManagementDetail B_FundManagementDetail = new Bll_Tb_CM_FundManagementDetail();

    private  Tb_CM_Handle M_Handle = new Tb_CM_Handle();
    private  Bll_Tb_CM_Handle B_Handle = new Bll_Tb_CM_Handle();
    #endregion
    #region 流程 2016/5/30
    /// <summary>
    /// 获取流程ID 2016/5/30
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetWorkFlowId(DataRow Row)
    {
        // result collects the quoted WorkFlowIds. dt stays an empty table when no branch queries,
        // so the loop at the end then yields "".
        string result = "";
        string Filter = "";
        DataTable dt = new DataTable ();

        if (Row.Table.Columns.Contains("Type") && Row.Table.Columns.Contains("Money") && Row.Table.Columns.Contains("Filter") && !string.IsNullOrEmpty(Row["Filter"].ToString()))
        {
            Filter = Row["Filter"].ToString();
            // An empty Money becomes "0", so the amount-range conditions still have a value.
            // MoneyValue wraps it as a quoted SQL literal with its single quotes doubled.
            string Money = string.IsNullOrEmpty(Row["Money"].ToString()) ? "0" : Row["Money"].ToString();
            string Type = Row["Type"].ToString();
            // HaveChargePlan is read without a column check, so the row must carry it whenever
            // Type, Money and a non-empty Filter are present.
            string HaveChargePlan = Row["HaveChargePlan"].ToString();
            string MoneyValue = "'" + Money.Replace("'", "''") + "'";
            string HaveChargePlanValue = "'" + HaveChargePlan.Replace("'", "''") + "'";
            // The incoming Filter is a type code that picks which columns to match. It is then
            // overwritten with the WHERE text passed to GetList. Unknown codes fall to default and
            // leave dt empty.
            switch (Filter)
            {
                case "0701":
                    // CHARINDEX matches when Type occurs anywhere inside ContractId, so one
                    // workflow row can serve several contract types listed in its ContractId. Code
                    // 0702 instead needs ContractId to equal Type exactly.
                    Filter = "TypeCode='0701' and CHARINDEX('" + Type.Replace("'", "''") + "',ContractId)>0 and ContractMoneyStart<=" + MoneyValue + " and ContractMoneyEnd>=" + MoneyValue + " AND ISNULL(ISDELETE,0)=0";
                    dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                    break;
                case "0702":
                    Filter = "TypeCode='0702' and ContractId='" + Type.Replace("'", "''") + "' and ContractMoneyStart<=" + MoneyValue + " and ContractMoneyEnd>=" + MoneyValue + " AND ISNULL(ISDELETE,0)=0";
                    dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                    break;
                case "0703":
                    Filter = "TypeCode='0703' and CHARINDEX('" + Type.Replace("'", "''") + "',ContractId)>0 and ContractMoneyStart<=" + MoneyValue + " and ContractMoneyEnd>=" + MoneyValue + " AND ISNULL(ISDELETE,0)=0";
                    dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                    break;
                case "0705":
                    // Plan workflows (0705) match on the plan amount range only, with no contract
                    // type condition.
                    Filter = "TypeCode='0705' and PlanMoneyStart<=" + MoneyValue + " and PlanMoneyEnd>=" + MoneyValue + " AND ISNULL(ISDELETE,0)=0";
                    dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                    break;
                case "0706":
                    // Removes repeated entries from the comma-separated Type and keeps first-seen
                    // order, e.g. "A,B,A" becomes "A,B".
                    string[] arr = Type.Split(',');
                    ArrayList ar = new ArrayList();
                    for (int i = 0; i < arr.Length; i++)
                    {
                        bool repeat = true;
                        for (int j = 0; j < ar.Count; j++)
                        {
                            if (ar[j].ToString() == arr[i])
                            {
                                repeat = false;
                                break;
                            }
                        }
                        if (repeat) ar.Add(arr[i]);
                    }
                    Type = "";
                    for (int i = 0; i < ar.Count; i++)
                    {
                        Type += ar[i].ToString() + ",";
                    }
                    // Drops the trailing comma. An empty Type splits to one empty entry, comes
                    // back here as "", and takes the else branch, which matches by amount and
                    // charge plan alone.
                    Type = Type.Substring(0, Type.Length - 1);
                    if (Type.Length > 0)
                    {
                        // The type-based query runs only when CheckContractTypeWorkFlow finds
                        // every selected type in some 0706 workflow; otherwise dt stays empty. The
                        // query then searches ContractId for the whole joined string, so with
                        // "A,B" a row matches only if its ContractId contains the text "A,B".
                        string concatContractType = this.CheckContractTypeWorkFlow(Type, Money, HaveChargePlan);
                        if (concatContractType == "true")
                        {
                            Filter = "TypeCode='0706' and CHARINDEX('" + Type.Replace("'", "''") + "',ContractId)>0 and PaymentMoneyStart<=" + MoneyValue + " and PaymentMoneyEnd>=" + MoneyValue + " and HaveChargePlan=" + HaveChargePlanValue + " AND ISNULL(ISDELETE,0)=0";
                            dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                        }
                    }
                    else
                    {
                        Filter = "TypeCode='0706' and PaymentMoneyStart<=" + MoneyValue + " and PaymentMoneyEnd>=" + MoneyValue + " and HaveChargePlan=" + HaveChargePlanValue + " AND ISNULL(ISDELETE,0)=0";
                        dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                    }
                    break;
                case "0707":
                    // Loan workflows (0707) match on the loan amount range only.
                    Filter = "TypeCode='0707' and LoanMoneyStart<=" + MoneyValue + " and LoanMoneyEnd>=" + MoneyValue + " AND ISNULL(ISDELETE,0)=0";
                    dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                    break;
                case "1001":
                    // Codes 1001 and 1003 match Type inside CostCompany and ignore Money.
                    Filter = "TypeCode='1001' and CHARINDEX('" + Type.Replace("'", "''") + "',CostCompany)>0 AND ISNULL(ISDELETE,0)=0";
                    dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                    break;
                case "1003":
                    Filter = "TypeCode='1003' and CHARINDEX('" + Type.Replace("'", "''") + "',CostCompany)>0 AND ISNULL(ISDELETE,0)=0";
                    dt = B_CostWorkFlow.GetList(Filter).Tables[0];
                    break;
                default:
                    break;
            }
        }
        // Joins the ids as a quoted, comma-separated list, the form an SQL IN list takes. For
        // example, rows W1 and W2 give "'W1','W2'", and no rows give "".
        for (int i = 0; i < dt.Rows.Count; i ++)
        {
            result += "'" + dt.Rows[i]["WorkFlowId"] + "',";
        }
        if (result != "")    //最后一个逗号去掉
        {
            result = result.Substring(0,result.Length - 1);
        }
        return result;
    }

    /// <summary>
    /// 是否包含了该合同和融资租赁合同相应的流程 2016/5/30
    /// </summary>
    /// <param name="Type"></param>
    /// <returns></returns>
    public string CheckContractTypeWorkFlow(string Type, string Money, string HaveChargePlan)
    {
        //验证合同类型是否有流程
        IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
        // Loads the ContractId of each live 0706 workflow whose payment range holds Money and
        // whose HaveChargePlan equals the one given. Both values go in as Dapper parameters rather
        // than spliced text.
        string sqlContractType = @"SELECT ContractId FROM Tb_CM_CostWorkFlow 
                           WHERE TypeCode = '0706'and PaymentMoneyStart<= @Money and PaymentMoneyEnd>= @Money and HaveChargePlan= @HaveChargePlan AND ISNULL(ISDELETE,0)= 0";
        DataTable dtContractType = conn.ExecuteReader(sqlContractType, new { Money = Money, HaveChargePlan = HaveChargePlan }).ToDataSet().Tables[0];
        string datecount = "";
        // Each selected type must occur as a substring of at least one loaded ContractId. The
        // outer loop stops at the first type with no match, and the result is then "false".
        string[] tp = Type.Split(',');//选择的合同类型
        for (int j = 0; j < tp.Length; j++)
        {
            // Reset for each type so that a match for an earlier type does not carry over.
            // Example: types "A,B" with ContractIds "A,C" and "D" give a match for A in the first
            // row, none for B, so the result is "false".
            datecount = "false";
            for (int i = 0; i < dtContractType.Rows.Count; i++)
            {
                if (dtContractType.Rows[i]["ContractId"].ToString().Contains(tp[j]))
                {
                    datecount = "true";
                    break;
                }
                else
                {
                    datecount = "false";
                }
            }
            if (datecount == "false")
            {
                break;
            }
        }
        // Returns the strings "true" or "false", not a bool. With no loaded rows the inner loop
        // never runs and the result is "false". An empty Type splits to "", which every ContractId
        // contains, so the result is "true" whenever any row loads.
        return datecount;    //true：有  false：无
    }
    /// <summary>
    /// 流程 2016/5/30
    /// 流程 2016/5/30
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetCostWorkFlow(DataRow Row)
    {
        int outTotalPage;
        int outTotal;
        // These defaults give page 1 with one row, so a request without page and rows gets only
        // the first record in WorkFlowId order.
        int pageCurrent = 1;
        int pageSize = 1;
        string json = "";
        StringBuilder strWhere = new StringBuilder();
        strWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
        // A non-empty OpType skips every filter and paging value in the else block. That leaves
        // only the delete flag, Id and TypeCode below, and the page stays 1 of size 1.
        if (Row.Table.Columns.Contains("OpType") && !string.IsNullOrEmpty(Row["OpType"].ToString()))
        {
            
        }
        else
        {
            // Start columns filter with >= and end columns with <=, so the result keeps workflows
            // whose range lies inside the given bounds. For example, ContractMoneyStart 1000 and
            // ContractMoneyEnd 5000 keep a 2000–4000 row but drop a 500–4000 row.
            if (Row.Table.Columns.Contains("ContractMoneyStart") && !string.IsNullOrEmpty(Row["ContractMoneyStart"].ToString()))
            {
                strWhere.Append(" AND ContractMoneyStart >='" + Row["ContractMoneyStart"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("ContractMoneyEnd") && !string.IsNullOrEmpty(Row["ContractMoneyEnd"].ToString()))
            {
                strWhere.Append(" AND ContractMoneyEnd <='" + Row["ContractMoneyEnd"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("PlanMoneyStart") && !string.IsNullOrEmpty(Row["PlanMoneyStart"].ToString()))
            {
                strWhere.Append(" AND PlanMoneyStart >='" + Row["PlanMoneyStart"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("PlanMoneyEnd") && !string.IsNullOrEmpty(Row["PlanMoneyEnd"].ToString()))
            {
                strWhere.Append(" AND PlanMoneyEnd <='" + Row["PlanMoneyEnd"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("PaymentMoneyStart") && !string.IsNullOrEmpty(Row["PaymentMoneyStart"].ToString()))
            {
                strWhere.Append(" AND PaymentMoneyStart >='" + Row["PaymentMoneyStart"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("PaymentMoneyEnd") && !string.IsNullOrEmpty(Row["PaymentMoneyEnd"].ToString()))
            {
                strWhere.Append(" AND PaymentMoneyEnd <='" + Row["PaymentMoneyEnd"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("LoanMoneyStart") && !string.IsNullOrEmpty(Row["LoanMoneyStart"].ToString()))
            {
                strWhere.Append(" AND LoanMoneyStart >='" + Row["LoanMoneyStart"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("LoanMoneyEnd") && !string.IsNullOrEmpty(Row["LoanMoneyEnd"].ToString()))
            {
                strWhere.Append(" AND LoanMoneyEnd <='" + Row["LoanMoneyEnd"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("WorkFlowId") && !string.IsNullOrEmpty(Row["WorkFlowId"].ToString()))
            {
                strWhere.Append(" AND WorkFlowId='" + Row["WorkFlowId"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("SupplierType") && !string.IsNullOrEmpty(Row["SupplierType"].ToString()))
            {
                strWhere.Append(" AND SupplierType='" + Row["SupplierType"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("LoanType") && !string.IsNullOrEmpty(Row["LoanType"].ToString()))
            {
                strWhere.Append(" AND LoanType='" + Row["LoanType"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("PaymentType") && !string.IsNullOrEmpty(Row["PaymentType"].ToString()))
            {
                strWhere.Append(" AND PaymentType='" + Row["PaymentType"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("ContractId") && !string.IsNullOrEmpty(Row["ContractId"].ToString()))
            {
                strWhere.Append(" AND ContractId='" + Row["ContractId"].ToString().Replace("'", "''") + "'");
            }
            //分页信息 
            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                // Convert.ToInt32 throws on text that is not an integer, so page and rows must be
                // numeric when given.
                pageCurrent = Convert.ToInt32(Row["page"]);
            }
            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                pageSize = Convert.ToInt32(Row["rows"]);
            }
            //单位
            if (Row.Table.Columns.Contains("CastName6") && !string.IsNullOrEmpty(Row["CastName6"].ToString()))
            {
                strWhere.Append(" AND CostCompanyName like '%" + Row["CastName6"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("CastName7") && !string.IsNullOrEmpty(Row["CastName7"].ToString()))
            {
                strWhere.Append(" AND CostCompanyName like '%" + Row["CastName7"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("CastName8") && !string.IsNullOrEmpty(Row["CastName8"].ToString()))
            {
                strWhere.Append(" AND CostCompanyName like '%" + Row["CastName8"].ToString().Replace("'", "''") + "%'");
            }  
        }
        // Id and TypeCode apply whether or not OpType is set.
        if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
        {
            strWhere.Append(" AND Id='" + Row["Id"].ToString().Replace("'", "''") + "'");
        }
        if (Row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(Row["TypeCode"].ToString()))
        {
            strWhere.Append(" AND TypeCode='" + Row["TypeCode"].ToString().Replace("'", "''") + "'");
        }
        // Pages the View_TB_CM_CostWorkFlow_File view with the built WHERE text, ordered by
        // WorkFlowId and keyed on Id. Each clause starts with AND after the delete-flag test, and
        // the totals come back through the out values.
        DataSet ds = BaseGetData.GetList(
               bp.LoginSQLConnStr,
               out outTotalPage,
               out outTotal,
               strWhere.ToString(),
               pageCurrent,
               pageSize, " WorkFlowId ", 0, "View_TB_CM_CostWorkFlow_File", "Id");
        // With an Id the caller gets a plain JSON array of the rows. Without one, the caller gets
        // the EasyUI grid format built from the whole data set.
        if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
        {
            json = JSONHelper.FromDataTable(ds.Tables[0]);
        }
        else
            json = JSONHelper.ToEasyUiGrid(ds);
        return json;
    }
    #endregion
    #region 单位及部门/2016/5/31
    /// <summary>
    /// 得到成本单位树
    /// </summary>
    /// <returns></returns>
    public string GetCompanyTree()
    {
        Bll_Tb_CM_CostUnit B_CostUnit = new Bll_Tb_CM_CostUnit();
        // The Order by rides inside the filter text, so GetList returns the live cost units sorted
        // by Sort.
        DataTable dt = B_CostUnit.GetList("ISNULL(IsDelete,0)=0 Order by Sort ASC").Tables[0];
        EasyUiTree easyUiTree = new EasyUiTree();
        // Hands the flat rows to EasyUiTree with CostId, CastName and ParentId as its column names
        // and returns the JSON it builds.
        string result = easyUiTree.GetTreeJsonByTable(dt, "CostId", "CastName", "ParentId", "", "CostId");
        return result;
    }
    /// <summary>
    /// 获得成本单位 2016/5/31
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetCompany(DataRow Row)
    {
        int outTotalPage;
        int outTotal;
        string strWhere = " AND ISNULL(IsDelete,0)=0 ";
        // Without a CostId the filter keeps every live cost unit, and only paging limits the rows.
        if (Row.Table.Columns.Contains("CostId") && !string.IsNullOrEmpty(Row["CostId"].ToString()))
        {
            strWhere = strWhere + " And CostId='" + Row["CostId"].ToString().Replace("'", "''") + "'";
        }
        // page and rows are read without a column check, so the row must carry both with integer
        // values. Rows are sorted by Sort on View_Tb_CM_CostUnit_Filter, keyed by CostId.
        DataSet ds = BaseGetData.GetList(
               bp.LoginSQLConnStr,
               out outTotalPage,
               out outTotal,
               strWhere,
               Convert.ToInt32(Row["page"]),
               Convert.ToInt32(Row["rows"].ToString()), "  Sort  ", 0, "View_Tb_CM_CostUnit_Filter", "CostId");
        // Returns a plain JSON array rather than the grid format, even when listing many units.
        string json = JSONHelper.FromDataTable(ds.Tables[0]);
        return json;
    }

    /// <summary>
    /// 成本单位 2016/5/31
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string SaveCompany(DataRow Row)
    {
        Tb_CM_CostUnit model = new Tb_CM_CostUnit();
        Bll_Tb_CM_CostUnit B_CostUnit = new Bll_Tb_CM_CostUnit();
        // Copies the row's values into the model, so CastName and the other fields come from the
        // request.
        AppGlobal.FillModel(Row, model);
        // Any OpType other than "insert" is treated as an update.
        if (Row["OpType"].ToString() == "insert")
        {
            // Proc_CM_GetCostRepeat is asked for cost-company records named CastName. On insert
            // any hit counts as a duplicate, and the method returns "false" before writing.
            SqlParameter[] parameters ={
                                       new SqlParameter("@Type", SqlDbType.VarChar, 36),
                                       new SqlParameter("@Name", SqlDbType.VarChar, 255)};
            parameters[0].Value = "CostCompany";
            parameters[1].Value = model.CastName;
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr)
                 .RunProcedure("Proc_CM_GetCostRepeat", parameters, "RetDataSet")
                 .Tables[0];
            if (dt.Rows.Count > 0)
            {
                return "false";
            }
            // A new GUID becomes the key and replaces any CostId the row carried.
            model.CostId = Guid.NewGuid().ToString();
            B_CostUnit.Add(model);
        }
        else
        {
            SqlParameter[] parameters ={
                                       new SqlParameter("@Type", SqlDbType.VarChar, 36),
                                       new SqlParameter("@Name", SqlDbType.VarChar, 255)};
            parameters[0].Value = "CostCompany";
            parameters[1].Value = model.CastName;
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr)
                 .RunProcedure("Proc_CM_GetCostRepeat", parameters, "RetDataSet")
                 .Tables[0];
            // On update one hit is allowed, since it may be the edited record itself. Two or more
            // hits return "false" and nothing is saved.
            if (dt.Rows.Count > 1)
            {
                return "false";
            }
            B_CostUnit.Update(model);
        }
        // Replies with plain "true"/"false" text rather than JSON.
        return "true";
    }

    /// <summary>
    /// 得到成本单位和项目中心关系表 2016/5/31
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetCompanyToComm(DataRow Row)
    {
        int outTotalPage;
        int outTotal;
        string strWhere = " AND ISNULL(IsDelete,0)=0 ";
        // UcId and CostId narrow the list when given, and both can apply together.
        if (Row.Table.Columns.Contains("UcId") && !string.IsNullOrEmpty(Row["UcId"].ToString()))
        {
            strWhere = strWhere + " And UcId='" + Row["UcId"].ToString().Replace("'", "''") + "'";
        }
        if (Row.Table.Columns.Contains("CostId") && !string.IsNullOrEmpty(Row["CostId"].ToString()))
        {
            strWhere = strWhere + " And CostId='" + Row["CostId"].ToString().Replace("'", "''") + "'";
        }
        DataSet ds = BaseGetData.GetList(
               bp.LoginSQLConnStr,
               out outTotalPage,
               out outTotal,
               strWhere,
               Convert.ToInt32(Row["page"]),
               Convert.ToInt32(Row["rows"].ToString()), "  Sort  ", 0, "View_Tb_CM_CostUnitToComm_Filter", "UcId");
        // Returns the EasyUI grid format, paged by the row's page and rows, which must be present
        // as integers.
        string json = JSONHelper.ToEasyUiGrid(ds);
        return json;
    }

    /// <summary>
    /// 保存成本单位和项目中心关系表 2016/5/31
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string SaveCompanyToComm(DataRow Row)
    {
        Tb_CM_CostUnitToComm model = new Tb_CM_CostUnitToComm();
        Bll_Tb_CM_CostUnitToComm B_CostUnitToComm = new Bll_Tb_CM_CostUnitToComm();
        AppGlobal.FillModel(Row, model);

        // Looks for another live link of the same project (CommId) under a different UcId, so a
        // project may sit under only one cost unit. On update the record's own UcId is excluded. A
        // null id becomes "" through the + "".
        DataTable dt = B_CostUnitToComm.GetList(" CommId ='" + (model.CommId + "").Replace("'", "''") + "' and UcId<>'" + (model.UcId + "").Replace("'", "''") + "' and isnull(isdelete,0)=0 ").Tables[0];
        if (dt != null && dt.Rows.Count > 0)
        {
            // On conflict the reply is a JSON object with result false and a message saying the
            // project is already added to a cost unit. Success returns plain "true".
            return "{\"result\":\"false\",\"remark\":\"该项目已经添加到成本单位不能重复添加！\"}";
        }

        if (Row["OpType"].ToString() == "insert")
        {
            // The duplicate check ran before this key is set, so on insert it excluded whatever
            // UcId the row carried.
            model.UcId = Guid.NewGuid().ToString();
            B_CostUnitToComm.Add(model);
        }
        else
        {
            B_CostUnitToComm.Update(model);
        }
        return "true";
    }
    /// <summary>
    /// 根据部门编码得到成本科目 2016/5/31
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetCostUnitByDepCode(DataRow Row)
    {
        // The WHERE on cd.DepCode keeps only cost units with a link row for that department, so
        // the LEFT JOIN acts as an inner join. DepCode must be a column of the row, and delete
        // flags are not tested.
        string strSql = @"SELECT cu.CostId,cu.CastName FROM Tb_CM_CostUnit cu 
                          LEFT JOIN Tb_CM_CostUnitToDep cd ON cu.CostId = cd.CostId
                          WHERE cd.DepCode = '" + Row["DepCode"].ToString().Replace("'", "''") + "'";
        DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query(strSql).Tables[0];
        // Returns CostId and CastName pairs as a JSON array of rows, with no rows for a code that
        // has no links.
        string json = JSONHelper.FromDataTable(dt);
        return json;
    }
    /// <summary>
    /// 得到成本单位和部门关系表 2016/5/31
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetCompanyToDep(DataRow Row)
    {
        int outTotalPage;
        int outTotal;
        string strWhere = " AND ISNULL(IsDelete,0)=0 ";
        if (Row.Table.Columns.Contains("UdId") && !string.IsNullOrEmpty(Row["UdId"].ToString()))
        {
            strWhere = strWhere + " And UdId='" + Row["UdId"].ToString().Replace("'", "''") + "'";
        }
        if (Row.Table.Columns.Contains("CostId") && !string.IsNullOrEmpty(Row["CostId"].ToString()))
        {
            strWhere = strWhere + " And CostId='" + Row["CostId"].ToString().Replace("'", "''") + "'";
        }
        // Sorts by Sort cast to int, so "10" follows "9" rather than "1". Each Sort value in the
        // view must convert to an integer, or the query fails.
        DataSet ds = BaseGetData.GetList(
               bp.LoginSQLConnStr,
               out outTotalPage,
               out outTotal,
               strWhere,
               Convert.ToInt32(Row["page"]),
               Convert.ToInt32(Row["rows"].ToString()), " convert(int,Sort) ", 0, "View_Tb_CM_CostUnitToDep_Filter", "UdId");
        string json = JSONHelper.ToEasyUiGrid(ds);
        return json;
    }

    /// <summary>
    /// 保存成本单位和部门关系表 2016/5/31
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string SaveCompanyToDep(DataRow Row)
    {
        Tb_CM_CostUnitToDep model = new Tb_CM_CostUnitToDep();
        Bll_Tb_CM_CostUnitToDep B_CostUnitToDep = new Bll_Tb_CM_CostUnitToDep();
        AppGlobal.FillModel(Row, model);
        // Same rule as for projects: a department code may link to only one live cost unit, and on
        // update the record's own UdId is excluded.
        DataTable dt = B_CostUnitToDep.GetList("DepCode='" + (model.DepCode + "").Replace("'", "''") + "' and UdId<>'" + (model.UdId + "").Replace("'", "''") + "'  and isnull(isdelete,0)=0 ").Tables[0];
        if (dt != null && dt.Rows.Count > 0)
        {
            return "{\"result\":\"false\",\"remark\":\"该部门已经添加到成本单位不能重复添加！\"}";
        }
        if (Row["OpType"].ToString() == "insert")
        {
            model.UdId = Guid.NewGuid().ToString();
            B_CostUnitToDep.Add(model);
        }
        else
        {
            B_CostUnitToDep.Update(model);
        }
        // Unlike SaveCompany and SaveCompanyToComm, both outcomes here are JSON objects with a
        // result field.
        return "{\"result\":\"true\"}";
    }
    #endregion
    /// <summary>
    /// 领取/归还/合同关闭/合同执行情况
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string getCostPower(DataRow Row)
    {
        // Returns "1" when a permission is found and "" otherwise, including for a missing, empty
        // or unknown type.
        string result = "";
        if (Row.Table.Columns.Contains("type") && !string.IsNullOrEmpty(Row["type"].ToString()))
        {
            DataTable dt = new DataTable();
            // Each type maps to one function code in Tb_Sys_FunctionPope: pay 1019, borrow 1020,
            // ContractClose 1016, ContractExecution 1017, PerformanceEvaluation 1018. The type is
            // matched case-sensitively after trimming.
            switch(Row["type"].ToString().Trim()){
                case "pay":
                    // Bp.LoginRoles goes straight into the IN list, so it must already be a
                    // comma-separated list of SQL values. These queries use the private connection
                    // string, not the login connection.
                    dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM Tb_Sys_FunctionPope where RoleCode IN (" + Bp.LoginRoles + ") AND FunCode='1019'").Tables[0];
                    if(dt.Rows.Count>0){
                        result = "1";
                    }
                    break;
                case "borrow":
                    dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM Tb_Sys_FunctionPope where RoleCode IN (" + Bp.LoginRoles + ") AND FunCode='1020'").Tables[0];
                    if(dt.Rows.Count>0){
                        result = "1";
                    }
                    break;
                case "ContractClose":
                    dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM Tb_Sys_FunctionPope where RoleCode IN (" + Bp.LoginRoles + ") AND FunCode='1016'").Tables[0];
                    if(dt.Rows.Count>0){
                        result = "1";
                    }
                    break;
                case "ContractExecution":
                    dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM Tb_Sys_FunctionPope where RoleCode IN (" + Bp.LoginRoles + ") AND FunCode='1017'").Tables[0];
                    if(dt.Rows.Count>0){
                        result = "1";
                    }
                    break;
                case "PerformanceEvaluation":
                    dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM Tb_Sys_FunctionPope where RoleCode IN (" + Bp.LoginRoles + ") AND FunCode='1018'").Tables[0];
                    if(dt.Rows.Count > 0){
                        result = "1";
                    }
                    break;
            }
        }
        return result;
    }
}


/// <summary>
/// Workflow callback for emergency event reports. Each override sets AuditStatus on the
/// Tb_Emergency_EventReport row whose ID equals Id, and stamps the login user code and the server
/// time.
/// </summary>
public class EventReportCallBack : OACallBack
{
    /// <summary>
    /// Supplies the login user code and the connection string for the updates.
    /// </summary>
    private BasePage Bp = new BasePage();
    /// <summary>
    /// Sets the status 审核不通过 (failed review). Like the other overrides, it returns "true" whether
    /// or not a row was updated.
    /// </summary>
    public override string CheckNoPass(string Id)
    {
        StringBuilder strSql = new StringBuilder();
        // Id is written as quoted text with its single quotes doubled, and a null Id becomes ""
        // through the + "".
        strSql.AppendFormat(@"UPDATE Tb_Emergency_EventReport set AuditStatus='审核不通过',UpdateUserId='" + Bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + (Id + "").Replace("'", "''") + "'");
        new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql.ToString());
        return "true";
    }

    /// <summary>
    /// Sets the status 已审核 (reviewed).
    /// </summary>
    public override string Complete(string Id)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.AppendFormat(@"UPDATE Tb_Emergency_EventReport set AuditStatus='已审核',UpdateUserId='" + Bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + (Id + "").Replace("'", "''") + "'");
        new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql.ToString());
        return "true";
    }

    /// <summary>
    /// Sets the status 已驳回 (rejected).
    /// </summary>
    public override string Reject(string Id)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.AppendFormat(@"UPDATE Tb_Emergency_EventReport set AuditStatus='已驳回',UpdateUserId='" + Bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + (Id + "").Replace("'", "''") + "'");
        new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql.ToString());
        return "true";
    }

    /// <summary>
    /// Sets the status 审核中 (under review).
    /// </summary>
    public override string Start(string Id)
    {
        StringBuilder strSql = new StringBuilder();
        strSql.AppendFormat(@"UPDATE Tb_Emergency_EventReport set AuditStatus='审核中',UpdateUserId='" + Bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + (Id + "").Replace("'", "''") + "'");
        new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql.ToString());
        return "true";
    }
}
}
