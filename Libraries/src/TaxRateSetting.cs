/*
 * Maintains tax rate settings per community and cost item. It offers paged listing with community,
 * cost and audit filters, saving one setting per matched cost item, soft deletion, single-record
 * and lookup JSON queries, and audit and pre-audit checks backed by stored procedures. Operate
 * dispatches on OpType, and each handler reads the first row of the request table. Add and Delete
 * share the instance fields Model and Bll, so Model carries filled values from one step to the
 * next. Add and CheckSubject read cost items through the community connection from
 * Burst.GetCommBurstConnectonStr, while the listings use Bp.LoginSQLConnStr.
 */
using System;
using System.Data;
using System.Text;
using BusinessRule;
using DBComTables;
using DBComTables.Charges;
using ELBELIA.Model;
using ELBELIA.Model.HSPR;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq.Expressions;
using ELBELIA.BLL.HSPR;
using ELBELIA.DBUtility;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;
using Newtonsoft.Json;
using TWTools;
using Common;
using Dapper;
using DapperExtensions;
using Libraries.核心;
using System.Linq;

namespace Libraries
{
    public class TaxRateSetting : PubInfo
    {
        /// <summary>
        /// An unrecognized OpType returns an empty string, and an empty Data table throws at
        /// Rows[0].
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            BasePage Bp = new BasePage();
            string s = "";
            EasyUiTree EasyUi = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow dr = Data.Rows[0];
            //查询条件StringBuilder
            StringBuilder WhereSql = new StringBuilder();

            switch (OpType)
            {
                case "List":
                    s = List(Data);
                    break;
                case "CostItemList":
                    s = CostItemList(Data);
                    break;
                case "Add":
                    s = Add(Data);
                    break;
                case "BatchAdd":
                    break;
                case "BatchUpdate":
                    break;
                case "Delete":
                    s = Delete(Data);
                    break;
                case "BatchDelete":
                    break;
                case "GetModel":
                    s = GetModel(Data);
                    break;
                case "TaxRateAudit":
                    s = TaxRateAudit(Data);
                    break;
                case "GetBool":
                    s = GetBool(Data);
                    break;
                case "CheckSubject":
                    s = CheckSubject(Data);
                    break;
                case "CheckNoSetTaxCost":
                    s = CheckNoSetTaxCost(Data);
                    break;
            }
            return s;
        }

        private string CostItemList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder whereSql = new StringBuilder();
            whereSql.Append("  and isnull(IsDelete,0) = 0 ");//费项条件

            if (dr.Table.Columns.Contains("CommName"))
            {
                string sql = "";
                int temp = 1;
                if (dr["CommName"].ToString() != "")
                {
                    // Each comma-separated community name becomes a LIKE test on CorpCostComms,
                    // joined with OR and wrapped in parentheses. For "A,B" the clause is AND
                    // (CorpCostComms LIKE '%A%' OR CorpCostComms LIKE '%B%'). An empty CommName
                    // adds no community filter.
                    string[] list = dr["CommName"].ToString().Split(',');
                    foreach (string item in list)
                    {
                        // temp only marks the first item, which gets no leading OR.
                        if (temp == 1)
                        {
                            sql += "CorpCostComms LIKE '%" + item.Replace("'", "''") + "%'";
                        }
                        else
                        {
                            sql += " OR CorpCostComms LIKE '%" + item.Replace("'", "''") + "%'";
                        }
                        temp++;
                    }
                    whereSql.Append(" AND (" + sql + ")");
                }
            }
            // The GROUP BY is appended to the condition text itself, so it must stay the last
            // piece added. It groups the view's rows by CorpCostID, CostCode, CostName and
            // SysCostSign.
            whereSql.Append(" GROUP BY CorpCostID,CostCode,CostName,SysCostSign");
            //数据信息
            int pageCount, recordCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereSql.ToString(), Convert.ToInt32(dr["page"]), int.Parse(dr["rows"].ToString()), "CostCode,CorpStanID", 0, "View_HSPR_TaxRateSetting_CostList", "CorpStanID");
            //输出数据信息 分页 供EasyUi使用
            string s = JSONHelper.ToEasyUiGrid(ds);
            return s;
        }

        //基础增税设置
        private string List(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder whereSql = new StringBuilder();

            // Only rows with IsDelete = 0 are listed. Unlike the other queries here, a NULL
            // IsDelete is not treated as 0.
            whereSql.Append(" and IsDelete = 0");

            string s = "";

            //是否是在项目下
            if (Data.Columns.Contains("InPopedom"))
            {
                // InPopedom holds community IDs. Empty or "0" falls back to the organization
                // filter. A value with a comma after its first character is split by dbo.funSplit
                // into an IN list. Anything else is matched as a single CommID: "12,15" gives an
                // IN list, and "12" gives CommID ='12'.
                if ((dr["InPopedom"].ToString() != "") && (dr["InPopedom"].ToString() != "0"))
                {
                    if (dr["InPopedom"].ToString().IndexOf(',') > 0)
                    {
                        whereSql.Append(" and CommID IN (SELECT [value] FROM dbo.funSplit('" + dr["InPopedom"].ToString().Replace("'", "''") + "',','))");
                    }
                    else
                    {
                        whereSql.Append(" and CommID ='" + dr["InPopedom"].ToString().Replace("'", "''") + "'");
                    }
                }
                else
                {
                    if (Data.Columns.Contains("OrganCode"))
                    {
                        if (dr["OrganCode"].ToString() != "")
                        {
                            whereSql.Append(" and OrganCode ='" + Bp.LoginOrganCode + "'");
                        }
                    }
                }
            }
            if (Data.Columns.Contains("CorpCostID"))
            {
                if (dr["CorpCostID"].ToString() != "")
                {
                    // CorpCostID may be a comma-separated list, and ToIdList rewrites each part as
                    // a number before it enters the IN clause.
                    whereSql.Append(" and CorpCostID in(" + ToIdList(dr["CorpCostID"].ToString()) + ")");
                }
            }
            if (Data.Columns.Contains("AuditStatus"))
            {
                if (dr["AuditStatus"].ToString() != "")
                {
                    whereSql.Append(" and AuditStatus ='" + dr["AuditStatus"].ToString().Replace("'", "''") + "'");
                }
            }

            // The finished condition is also stored in Bp.LoginExcelSQL before the query runs.
            Bp.LoginExcelSQL = whereSql.ToString();
            int pageCount, recordCount;
            string viewName = "View_HSPR_TaxRateSetting_Filter";
            // page and rows go through AppGlobal.StrToInt here, and results are sorted by CommID,
            // then CorpCostID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereSql.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString()), "CommID,CorpCostID", 0, viewName, "TaxRateSettingID");

            //输出数据信息 分页 供EasyUi使用
            s = JSONHelper.ToEasyUiGrid(ds);

            return s;
        }
        //基础增税设置
        private string Add(DataTable Data)
        {
            // Model is filled from the request row in place, so every field the row supplies,
            // including TaxRateSettingID, carries into each save below.
            DataRow dr = Data.Rows[0];
            //填充类信息
            AppGlobal.FillModel(dr, this.Model);


            //税率为隐藏域用于添加的时候
            if (!Data.Columns.Contains("TaxRate") && Data.Columns.Contains("hidTaxRate"))
            {
                // hidTaxRate is used only when no TaxRate column is posted, and Convert.ToDecimal
                // throws if its text is not a number.
                Model.TaxRate = Convert.ToDecimal(dr["hidTaxRate"].ToString());
            }
            // Cost items are read from the connection for this CommID and the login corp. The
            // posted CorpCostID values are matched against CostID, and the CorpCostID of each row
            // found is what gets saved.
            var burstConn = Burst.GetCommBurstConnectonStr(dr["CommID"].ToString(), Bp.LoginCorpID);
            TbHSPRCostItem sw = new TbHSPRCostItem();
            sw.SQLEx = " and CostID in(" + ToIdList(dr["CorpCostID"].ToString()) + ") ";
            DataTable dtCostItem = new VelneRo(burstConn).HSPR_CostItem_Base_Filter(ref sw);

            if (dtCostItem.Rows.Count > 0)
            {
                foreach (DataRow row in dtCostItem.Rows)
                {
                    // Model is reused across the loop, so each pass overwrites CorpCostID and the
                    // stamp fields before writing.
                    Model.CorpCostID = AppGlobal.StrToLong(row["CorpCostID"].ToString());

                    if (dr["OpType"].ToString() == "insert")
                    {
                        // Insert gives every matched cost item its own new GUID, so posting three
                        // cost IDs that all match creates three settings.
                        Model.TaxRateSettingID = Guid.NewGuid().ToString();
                        // Every save sets AuditStatus to 0, which is the status CheckSubject looks
                        // for.
                        Model.AuditStatus = 0;
                        Model.OperationUserCode = Bp.LoginUserCode;
                        Model.OperationDate = DateTime.Now;
                        Model.IsDelete = 0;
                        Bll.Add(Model);
                    }
                    else
                    {
                        // On edit, Bll.Update is called once per matched cost item with the same
                        // Model, which differs only in CorpCostID.
                        Model.AuditStatus = 0;
                        Model.OperationUserCode = Bp.LoginUserCode;
                        Model.OperationDate = DateTime.Now;
                        Model.IsDelete = 0;
                        Bll.Update(Model);
                    }
                }
            }
            else
            {
                // With no matching cost item, the stored record for Model.TaxRateSettingID is
                // fetched and must exist, since its dates are read without a null check. The
                // filled Model is then updated with audit status 0.
                var s = Bll.GetModel(Model.TaxRateSettingID);
                if (s.StartDate == AppGlobal.StrToDate(dr["StartDate"].ToString())
                    && s.EndDate == AppGlobal.StrToDate(dr["EndDate"].ToString()))
                {
                    Model.AuditStatus = 0;
                    Model.OperationUserCode = Bp.LoginUserCode;
                    Model.OperationDate = DateTime.Now;
                    Model.IsDelete = 0;
                    Bll.Update(Model);
                }
                else
                {
                    Model.AuditStatus = 0;
                    Model.OperationUserCode = Bp.LoginUserCode;
                    Model.OperationDate = DateTime.Now;
                    Model.IsDelete = 0;
                    Bll.Update(Model);
                }
            }

            return "true";
        }

        //检查项目是否已经设置了税率
        private string CheckSubject(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            DataTable dt = null;
            // Without a CorpCostID value the check passes with "true". Otherwise it looks, for
            // each posted cost item, for settings in this community with AuditStatus=0.
            if ((dr.Table.Columns.Contains("CorpCostID")) && (dr["CorpCostID"].ToString() != ""))
            {
                string sql = "SELECT * FROM View_HSPR_TaxRateSetting_Filter WHERE ISNULL(ISDELETE,0)=0 AND AuditStatus=0 AND CommID='" + dr["CommID"].ToString().Replace("'", "''") + "'";
                string returnStr = "true";

                TbHSPRCostItem cost = new TbHSPRCostItem();
                cost.SQLEx = " and CostID in(" + ToIdList(dr["CorpCostID"].ToString()) + ") ";
                string connSTR = Burst.GetCommBurstConnectonStr(dr["CommID"].ToString(), Bp.LoginCorpID);
                // Both the cost item lookup and the setting query use the community connection,
                // not Bp.LoginSQLConnStr.
                IDbConnection conn = new SqlConnection(connSTR);
                DataTable dtcost = new VelneRo(connSTR).HSPR_CostItem_Base_Filter(ref cost);

                if (dtcost.Rows.Count > 0)
                {
                    foreach (DataRow row in dtcost.Rows)
                    {
                        // The base query gains one CorpCostID condition per cost item and is
                        // rebuilt after each pass, so conditions never pile up across items.
                        sql += " AND CorpCostID in(" + row["CorpCostID"] + ") ";

                        var re = conn.ExecuteReader(sql);
                        dt = re.ToDataSet().Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            // A cost item with matches replaces returnStr with its own CostName
                            // list, so the result reflects the last cost item that had any.
                            // Substring(1) drops the leading comma, turning ",Water,Power" into
                            // "Water,Power".
                            returnStr = "";
                            for (int t = 0; t < dt.Rows.Count; t++)
                            {
                                if (dt.Rows[t]["CostName"] != null)
                                    returnStr = returnStr + "," + dt.Rows[t]["CostName"];
                            }
                            returnStr = returnStr.Substring(1, returnStr.Length - 1);
                        }
                        sql = "SELECT * FROM View_HSPR_TaxRateSetting_Filter WHERE ISNULL(ISDELETE,0)=0 AND AuditStatus=0 AND CommID='" + dr["CommID"].ToString().Replace("'", "''") + "'";
                        re.Dispose();
                    }
                }
                return returnStr;
            }
            else
            {
                return "true";
            }

        }

        //获取日期是否重叠
        private string GetVerificationDate(long CorpCostID, int CommID, string StartDate, string EndDate, string TaxRateSettingID)
        {
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            string sql = "SELECT * FROM Tb_HSPR_TaxRateSetting WHERE CorpCostID = " + CorpCostID.ToString() + " AND ISNULL(ISDelete,0)=0 AND  " +
                " CommID = " + CommID.ToString() + " AND ((StartDate <= @StartDate AND EndDate >= @StartDate) " +
                " OR (EndDate >= @EndDate AND StartDate <= @EndDate)) AND TaxRateSettingID <> @TaxRateSettingID";
            List<Tb_HSPR_TaxRateSetting> obj = conn.Query<Tb_HSPR_TaxRateSetting>(sql, new { StartDate = StartDate, EndDate = EndDate, TaxRateSettingID = TaxRateSettingID }).ToList();
            if (obj.Count > 0)
            {
                return "true";
            }

            return "false";
        }

        private string GetBool(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;

            StringBuilder whereSql = new StringBuilder();
            whereSql.Append(" AND ISNULL(IsDelete,0)=0 ");
            string json = "";
            string viewName = "View_HSPR_TaxRateSetting_NEW_Filter";
            // Without a Type value the answer is "false"; with one, the rows found are returned as
            // JSON from FromDataTable.
            if (dr.Table.Columns.Contains("Type") && (string.IsNullOrEmpty(dr["Type"].ToString()) == false))
            {
                if (dr.Table.Columns.Contains("CommID") && (string.IsNullOrEmpty(dr["CommID"].ToString()) == false))
                {
                    whereSql.Append(" AND CommID = '" + AppGlobal.StrToStr(dr["CommID"].ToString().Trim()) + "'");
                }
                if (dr.Table.Columns.Contains("CorpCostID") && (string.IsNullOrEmpty(dr["CorpCostID"].ToString()) == false))
                {
                    // Type decides how CorpCostID is read. GetEdit treats it as CorpCostIDs, and
                    // GetAdd treats it as TaxRateSettingIDs queried in
                    // View_HSPR_CorpCostItem_NEW_Filter. Any other Type treats it as CostIDs
                    // mapped to CorpCostIDs through TB_HSPR_CostItem.
                    if (dr["Type"].ToString().Trim() == "GetEdit")
                        whereSql.Append(" AND CorpCostID in(" + ToIdList(dr["CorpCostID"].ToString().Trim()) + ")");
                    else if (dr["Type"].ToString().Trim() == "GetAdd")
                    {
                        // ToQuotedList quotes each ID, since TaxRateSettingID is text, such as the
                        // GUIDs that Add creates.
                        whereSql.Append(" AND TaxRateSettingID in (" + ToQuotedList(AppGlobal.StrToStr(dr["CorpCostID"].ToString().Trim())) + ") ");
                        viewName = "View_HSPR_CorpCostItem_NEW_Filter";
                    }
                    else
                    {
                        whereSql.Append(" AND CorpCostID in( SELECT CorpCostID FROM TB_HSPR_CostItem WHERE  CostID IN ( " + ToIdList(dr["CorpCostID"].ToString().Trim()) + "))");
                    }
                }
                // Asks for page 1 with a page size of 10000, sorted by TaxRateSettingID. The
                // CommID filter is optional.
                DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereSql.ToString(), 1, 10000, "TaxRateSettingID", 0, viewName, "TaxRateSettingID").Tables[0];
                json = JSONHelper.FromDataTable(dt);
            }
            else
            {
                json = "false";
            }
            return json;
        }

        private string GetModel(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            int pageCount, recordCount;

            StringBuilder whereSql = new StringBuilder();
            // Without a TaxRateSettingID no condition is added, so the query covers the whole view
            // within the 10000-row page.
            if (dr.Table.Columns.Contains("TaxRateSettingID") && (string.IsNullOrEmpty(dr["TaxRateSettingID"].ToString()) == false))
            {
                whereSql.Append(" AND TaxRateSettingID = '" + AppGlobal.StrToStr(dr["TaxRateSettingID"].ToString().Trim()) + "'");
            }
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereSql.ToString(), 1, 10000, "TaxRateSettingID", 0, "View_HSPR_TaxRateSetting_Filter", "TaxRateSettingID").Tables[0];

            //输出数据信息 分页 供EasyUi使用
            string json = JSONHelper.FromDataTable(dt);
            return json;
        }
        private string Delete(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            // TaxRateSettingID may list several IDs separated by commas. Each one is marked
            // IsDelete = 1 and stamped with the user and time through Bll.Update, rather than
            // removed by a delete call.
            string[] temp = dr["TaxRateSettingID"].ToString().Split(',');
            for (int i = 0; i < temp.Length; i++)
            {
                // Bll.GetModel must return a record for every ID, since its result is used without
                // a null check.
                Model = Bll.GetModel(temp[i]);
                Model.OperationUserCode = Bp.LoginUserCode;
                Model.OperationDate = DateTime.Now;
                Model.IsDelete = 1;
                Bll.Update(Model);
            }

            return "true";
        }
        //增税设置审核
        private string TaxRateAudit(DataTable Data)
        {
            // Any exception in the block turns into "false", so callers see only success or
            // failure.
            try
            {
                DataRow row = Data.Rows[0];
                string idlist = "";
                string flag = "0";
                // IdList defaults to an empty string and Flag to "0" when their columns are
                // absent.
                if (Data.Columns.Contains("IdList"))
                {
                    idlist = row["IdList"].ToString();
                }
                if (Data.Columns.Contains("Flag"))
                {
                    flag = row["Flag"].ToString();
                }
                //审核使用临时链接，数据订正审核使用公司链接
                DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                SqlParameter[] parameters ={
                                              new SqlParameter("@Flag",SqlDbType.VarChar,50),
                                              new SqlParameter("@IdList",SqlDbType.VarChar,3999),
                                              new SqlParameter("@OperationUserCode",SqlDbType.VarChar,100),
                                          };
                parameters[0].Value = flag;
                parameters[1].Value = idlist;
                parameters[2].Value = Bp.LoginUserCode;

                // The procedure runs on PubConstant.PrivateConnectionString with Flag, IdList and
                // the login user code. Its result set is not read, so "true" only means no
                // exception was thrown.
                DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                helper.RunProcedure("Proc_Hspr_TaxRateAudit", parameters, "RetDataSet");
                return "true";
            }
            catch
            {
                return "false";
            }
        }

        //审核时，判断该项目是否已经设置收入提成，如果未设置，不可更改
        private string CheckNoSetTaxCost(DataTable Data)
        {
            string CostIDs = Data.Rows[0]["CostIDs"].ToString();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // The commission check runs first and returns as soon as it finds missing names,
                // so the tax rate check runs only when it passes. Both procedures receive
                // Bp.LoginCommID and the raw CostIDs text.
                List<string> CostNames = conn.Query<string>("Proc_CheckCommissionCosts", new { CommID = Bp.LoginCommID, CostIDs = CostIDs }, commandType: CommandType.StoredProcedure).ToList();
                if (CostNames.Count > 0)
                {
                    // The returned cost names are joined with "、" in front of the message, so
                    // names A and B give "A、B" followed by the text.
                    return string.Join("、", CostNames) + ",未设置收入提取，请联系区域财务";
                }
                //为检查增税税率是否已经设置
                List<string> NotSetVolumeTaxCostNames = conn.Query<string>("Proc_CheckNoSetTaxCost", new { CommID = Bp.LoginCommID, CostIDs = CostIDs }, commandType: CommandType.StoredProcedure).ToList();
                if (NotSetVolumeTaxCostNames.Count > 0)
                {
                    return string.Join("、", NotSetVolumeTaxCostNames) + ",未设置增值税税率设置或者未审核，请联系区域财务";
                }
                // "true" means neither procedure returned any names.
                return "true";
            }

        }

        /// <summary>
        /// Splits on commas, trims each part, passes it through AppGlobal.StrToLong and rejoins the
        /// converted values, so " 5, 7" becomes "5,7".
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", ids.Split(',').Select(id => AppGlobal.StrToLong(id.Trim()).ToString()));
        }

        /// <summary>
        /// Trims spaces and surrounding single quotes from each part, doubles any inner quote and
        /// wraps the part in quotes. "a, 'b'" becomes "'a','b'", and "o'k" becomes "'o''k'".
        /// </summary>
        private static string ToQuotedList(string ids)
        {
            return string.Join(",", ids.Split(',').Select(id => "'" + id.Trim().Trim('\'').Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Shared by Add and Delete: Add fills it in place and Delete replaces it with each loaded
        /// record, so its contents persist between calls on the same instance.
        /// </summary>
        private Tb_HSPR_TaxRateSetting Model = new Tb_HSPR_TaxRateSetting();
        /// <summary>
        /// Handles every setting read and write in Add and Delete.
        /// </summary>
        private Bll_Tb_HSPR_TaxRateSetting Bll = new Bll_Tb_HSPR_TaxRateSetting();
    }
}
