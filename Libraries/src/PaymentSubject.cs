/*
 * Serves one request per call: Operate takes the first row of the incoming DataTable and,
 * according to OpType, hands it to a handler for charge subjects, charge-subject bindings, payment
 * discounts or discount rules. List handlers build an AND-chained filter from the login and the
 * row's fields. They page a view through BaseGetData.GetList or Proc_System_TurnPage. Add, update
 * and delete handlers either fill SqlParameter arrays for stored procedures or run literal SQL
 * assembled with SqlEscape and SqlNumberList. Direct queries and procedures run through
 * DbHelperSQLP on PubConstant.PrivateConnectionString, and
 * BusinessRule.DbHelperSQL.ConnectionString is set from the login connection string before each
 * procedure call. Results go back as EasyUI grid JSON, a count, or a short status code such as
 * "1".
 */
using ELBELIA.DBUtility;
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
namespace Libraries
{
    /// <summary>
    /// Request handler derived from PubInfo; all work enters through the overridden Operate, and
    /// every other member works on a single DataRow.
    /// </summary>
    public class PaymentSubject : PubInfo
    {
        #region 对所接收的数据进行解析数据库操作
        /// <summary>
        /// 对所接收的数据进行解析数据库操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">接收到的数据</param>
        /// <returns>返回客户端输出内容</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Instruction = string.Empty;
            // Only the first row of Data is read, so extra rows are ignored, and an empty table
            // throws here before any dispatch happens.
            DataRow dr = Data.Rows[0];
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // Five OpType values are routed, and "Del" goes to PaymentDel. Any other OpType
            // matches no case, so Instruction stays empty and the caller receives an empty string.
            switch (OpType)
            {
                case "SelItem":
                    {
                        Instruction = SelItem(dr);
                        break;
                    }
                case "Del":
                    {
                        Instruction = PaymentDel(dr);
                        break;
                    }
                case "PaymentBindGetList":
                    {
                        Instruction = PaymentBindGetList(dr);
                        break;
                    }
                case "PaymentBindDel":
                    {
                        Instruction = PaymentBindDel(dr);
                        break;
                    }
                case "PaymentBindAdd":
                    {
                        Instruction = PaymentBindAdd(dr);
                        break;
                    }
                
            }
            return Instruction;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null is returned unchanged, and the callers' string concatenation
            // then puts nothing between the quotes.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 仅保留数字列表中允许的字符
        /// </summary>
        private static string SqlNumberList(string value)
        {
            // Null or empty input is returned as it came, without building anything.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder sb = new StringBuilder();
            // Keeps digits, commas, minus signs and dots in their original order and drops
            // everything else. For example, "12, 3a4" becomes "12,34" and "7;8" becomes "78".
            // Callers insert the result into the SQL without quotes.
            foreach (char ch in value)
            {
                if ((ch >= '0' && ch <= '9') || ch == ',' || ch == '-' || ch == '.')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        #region:  收费科目设置
        /// <summary>
        /// 收费科目设置页面加载
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetList(DataRow Row)
        {
            // Lists charge subjects from View_PaymentSubjectList. It builds a filter from the
            // login organ and the row, pages it through BaseGetData.GetList, and converts the page
            // to EasyUI grid JSON. PageCount and Counts are filled by that call but are not part
            // of the returned text.
            string retValue = string.Empty;
            int Counts = 0;
            int PageCount = 0;

            System.Text.StringBuilder StrCondition = new System.Text.StringBuilder();
            // Soft-deleted rows are always excluded, and a null IsDelete counts as 0, so such rows
            // still appear.
            StrCondition.Append(" and ISNULL(IsDelete,0)=0 ");
            // Organ code "01" sees every organ. Any other login is limited to its own OrganCode,
            // compared unquoted after being stripped to number-list characters.
            if (Bp.LoginOrganCode == "01")
            {
                //登陆为管理员 不需要添加租户ID
            }
            else
            {
                //登陆为普通用户 有获取到租户编码
                StrCondition.Append(string.Format(" and OrganCode = {0} ", SqlNumberList(Bp.LoginOrganCode)));
            }
            // CommID is indexed here before any Contains check, so the row must carry that column.
            // "0" means all parks, and the inner test adds the filter only for a non-empty value
            // other than "0".
            if (Row["CommID"].ToString() == "0")
            {
                //不通过园区来查询
            }
            else
            {
                //当前传入了园区id  用于生成对应园区的收费科目
                if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()) && Row["CommID"].ToString() != "0")
                {
                    StrCondition.Append(string.Format(" and CommID = {0} ", SqlNumberList(Row["CommID"].ToString())));
                }
            }
            // CostID may be a comma list: "3,5" yields " and CostID in (3,5) ". A missing column,
            // an empty value or "0" adds no CostID filter.
            if (Row.Table.Columns.Contains("CostID") && !string.IsNullOrEmpty(Row["CostID"].ToString()) && Row["CostID"].ToString() != "0")
            {
                //收费科目ID
                StrCondition.Append(string.Format(" and CostID in ({0}) ", SqlNumberList(Row["CostID"].ToString())));
            }
            string ViewName = "View_PaymentSubjectList";
            // page and rows go through Convert.ToInt32, so non-numeric text or DBNull throws
            // before the query runs. "IID" is passed twice, along with the sort flag 1 and the
            // view name.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(),
              Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
             "IID", 1, ViewName, "IID");


            retValue = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return retValue;
        }

        /// <summary>
        /// 新增以及编辑收费科目
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PaymentAdd(DataRow Row)
        {
            // A fresh BasePage supplies the login connection string here, whereas GetList and the
            // binding handlers read it from Bp.
            BasePage bp = new BasePage();
            DataSet ds = null;
            string reslut = "";
            // HidType "add" inserts. Any other value, including an empty one, takes the update
            // branch for the row named by IID.
            if (Row["HidType"].ToString() == "add")
            {
                //新增
                if (!string.IsNullOrEmpty(Row["CostID"].ToString()) && !string.IsNullOrEmpty(Row["CommID"].ToString()))
                {
                    // The two comma lists are crossed. CommID "1,2" with CostID "7,8" visits the
                    // pairs (1,7), (1,8), (2,7) and (2,8), each with its own existence check and
                    // insert.
                    string[] Commids = Row["CommID"].ToString().Split(',');
                    string[] CostIDs = Row["CostID"].ToString().Split(',');
                    foreach (string item in Commids)
                    {
                        foreach (string id in CostIDs)
                        {
                            
                            // Each pair is looked up in TB_HSPR_PaymentSubject with both values
                            // quoted and escaped. This lookup does not filter on IsDelete, so any
                            // existing row for the pair counts.
                            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from TB_HSPR_PaymentSubject where CommID='" + SqlEscape(item) + "'" + "and costid='" + SqlEscape(id) + "'").Tables[0];
                            if (dt.Rows.Count > 0)
                            {

                                // reslut is overwritten on every pass, so only the last pair
                                // decides the return value: "1" if that pair already existed,
                                // otherwise the grid JSON from its insert procedure.
                                reslut = "1";//收费科目已存在 不能在新增
                            }
                            else
                            {

                                BusinessRule.DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();

                                SqlParameter[] parameter = {
                                           new SqlParameter("@CommID",SqlDbType.Int),
                                           new SqlParameter("@CostID",SqlDbType.BigInt),
                                           new SqlParameter("@IsDisplay",SqlDbType.Int),
                                           new SqlParameter("@IsPreStorage",SqlDbType.Int)
                                      };
                                // The values are strings. ADO.NET converts them to the declared
                                // Int and BigInt types when the procedure executes, so text that
                                // is not numeric fails at that point rather than here.
                                parameter[0].Value = item;
                                parameter[1].Value =id;
                                parameter[2].Value = Row["IsDisplay"].ToString();
                                parameter[3].Value = Row["IsPreStorage"].ToString();
                                ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_HSPR_PaymentSubjectAdd", parameter, "RetDataSet");

                                reslut = Libraries.JSONHelper.ToEasyUiGrid(ds);
                            }
                            
                            }
                    }
                }
                
            }
            else

            {
                BusinessRule.DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();


                SqlParameter[] parameter1 = {
                                           new SqlParameter("@CommID",SqlDbType.Int),
                                           new SqlParameter("@CostID",SqlDbType.BigInt),
                                           new SqlParameter("@IsDisplay",SqlDbType.Int),
                                           new SqlParameter("@IsPreStorage",SqlDbType.Int),
                                           new SqlParameter("@IID",SqlDbType.NVarChar,200),
                                      };


                // The update sends CommID and CostID exactly as received, together with IID and
                // the two flags, and runs no duplicate check first.
                parameter1[0].Value = Row["CommID"].ToString();
                parameter1[1].Value = Row["CostID"].ToString();
                parameter1[2].Value = Row["IsDisplay"].ToString();
                parameter1[3].Value = Row["IsPreStorage"].ToString();
                parameter1[4].Value = Row["IID"].ToString();
                ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_HSPR_PaymentSubjectUpdate", parameter1, "RetDataSet");

                reslut = Libraries.JSONHelper.ToEasyUiGrid(ds);

            }
            return reslut;
        }

        /// <summary>
        /// 删除收费科目
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PaymentDel(DataRow Row)
        {
            // Removes a charge-subject row outright instead of setting IsDelete. A missing, empty
            // or "0" IID leaves ZuID empty, and the DELETE then targets IID = ''.
            string ZuID="";
            if (Row.Table.Columns.Contains("IID") && !string.IsNullOrEmpty(Row["IID"].ToString()) && Row["IID"].ToString() != "0")
            {
                ZuID = Row["IID"].ToString();
            }
            // The integer returned by ExecuteSql is passed back to the caller as text.
            string rowsAffected= new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql("Delete from Tb_HSPR_PaymentSubject where IID='"+ SqlEscape(ZuID)+"'").ToString();


            return rowsAffected;
        }


        #endregion





        /// <summary>
        /// 添加收费科目
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SelItem(DataRow Row)
        {
            // Pages cost items from View_CostItemList for selection. When a non-empty CommID is
            // given, it is added as a quoted, escaped equality filter; otherwise every cost item
            // is listed.
            string StrCondition = "";
            string CommID = "";
            if ((Row.Table.Columns.Contains("CommID")) && (!string.IsNullOrEmpty(Row["CommID"].ToString())))
            {
                //租户ID
                CommID = Row["CommID"].ToString();
                StrCondition += " and CommID = '" + SqlEscape(CommID) + "' ";
            }
            int Counts, PageCount;
            // This calls the public GetList overload, not the DataRow one. CostID serves as both
            // sort field and key, with sort flag 0, and the page totals written to the out
            // variables are dropped.
            DataSet ds = GetList(out PageCount, out Counts, StrCondition,
                   Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]),
                   "View_CostItemList", "CostID", "CostID", 0);


            string retValue = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return retValue;
        }


        /// <summary>
        /// 列表分页数据
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="StrCondition">where条件</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="PageSize">页数</param>
        /// <param name="ViewName">视图名称</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="KeyId">主键ID</param>
        /// <param name="Sort">排序</param>
        /// <returns>返回查询结果</returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string ViewName, string SortField, string KeyId, int Sort)
        {

            // Pages any view through Proc_System_TurnPage and reports the page count and the
            // record total through two output parameters.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            // @StrCondition carries a complete SELECT rather than a bare condition, so
            // StrCondition must begin with " and ..." to follow WHERE 1=1. For example, view
            // View_CostItemList with " and CommID = '5' " becomes SELECT top 200000 * FROM
            // View_CostItemList WHERE 1=1  and CommID = '5' , which means at most 200000 rows are
            // paged.
            SqlParameter[] parameter = {
                                                      new SqlParameter("@FldName",SqlDbType.VarChar,255),
                                                      new SqlParameter("@PageSize",SqlDbType.Int),
                                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                                      new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                                                      new SqlParameter("@Sort",SqlDbType.Int ),
                                                      new SqlParameter("@StrCondition",
                                                       "SELECT top 200000 * FROM " + ViewName + " WHERE 1=1 " + StrCondition),
                                                      new SqlParameter("@Id",SqlDbType.VarChar,50),
                                                      new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                                      new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
                                                  };
            parameter[0].Value = "*";
            parameter[1].Value = PageSize;
            parameter[2].Value = PageIndex;
            parameter[3].Value = SortField;
            parameter[4].Value = Sort;
            // Index 5 is skipped because @StrCondition received its value in its constructor. That
            // constructor also leaves its SqlDbType to be inferred from the string.
            parameter[6].Value = KeyId;
            DataSet data = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameter, "RetDataSet");

            // Indexes 7 and 8 are the output parameters. They only hold values after RunProcedure
            // returns, so these reads must stay after the call and the array order must not
            // change.
            PageCount = Convert.ToInt32(parameter[7].Value);
            Counts = Convert.ToInt32(parameter[8].Value);
            return data;
        }



        #region :  收费科目绑定
        /// <summary>
        /// 收费科目绑定列表加载
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PaymentBindGetList(DataRow Row)
        {
            // Uses the same organ, CommID and soft-delete filtering and the same paging as the
            // charge-subject list, but reads View_Tb_HSPR_PaymentBindList and filters on
            // CorpCostID instead of CostID.
            string retValue = string.Empty;
            int Counts = 0;
            int PageCount = 0;

            System.Text.StringBuilder StrCondition = new System.Text.StringBuilder();
            StrCondition.Append(" and ISNULL(IsDelete,0)=0 ");
            if (Bp.LoginOrganCode == "01")
            {
                //登陆为管理员 不需要添加租户ID
            }
            else
            {
                //登陆为普通用户 有获取到租户编码
                StrCondition.Append(string.Format(" and OrganCode = {0} ", SqlNumberList(Bp.LoginOrganCode)));
            }
            // As in the subject list, CommID is indexed before the Contains check, so the row must
            // contain that column.
            if (Row["CommID"].ToString() == "0")
            {
                //不通过园区来查询
            }
            else
            {
                //当前传入了园区id  用于生成对应园区的收费科目
                if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()) && Row["CommID"].ToString() != "0")
                {
                    StrCondition.Append(string.Format(" and CommID = {0} ", SqlNumberList(Row["CommID"].ToString())));
                }
            }
            // CorpCostID "4,9" becomes " and CorpCostID in (4,9) ". A missing column, an empty
            // value or "0" lists bindings for every subject.
            if (Row.Table.Columns.Contains("CorpCostID") && !string.IsNullOrEmpty(Row["CorpCostID"].ToString()) && Row["CorpCostID"].ToString() != "0")
            {
                //收费科目ID
                StrCondition.Append(string.Format(" and CorpCostID in ({0}) ", SqlNumberList(Row["CorpCostID"].ToString())));
            }
            string ViewName = "View_Tb_HSPR_PaymentBindList";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(),
              Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
             "IID", 1, ViewName, "IID");


            retValue = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return retValue;
        }

        /// <summary>
        /// 新增以及编辑收费科目绑定
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PaymentBindAdd(DataRow Row)
        {

            // Adds or updates charge-subject bindings. It uses the same add/update split and
            // CommID × CostID crossing as PaymentAdd, but calls the binding procedures and sends
            // IsPrec instead of the display and pre-storage flags.
            DataSet ds = null;
            string reslut = "";
            if (Row["HidType"].ToString() == "add")
            {
                //新增
                if (!string.IsNullOrEmpty(Row["CostID"].ToString()) && !string.IsNullOrEmpty(Row["CommID"].ToString()))
                {
                    string[] Commids = Row["CommID"].ToString().Split(',');
                    string[] CostIDs = Row["CostID"].ToString().Split(',');

                    foreach (string item in Commids)
                    {
                        foreach (string id in CostIDs)
                        {

                            //查询收费科目绑定
                            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from Tb_HSPR_PaymentBind where CommID='" + SqlEscape(item) + "'" + "and CostID ='" + SqlEscape(id) + "'" + "and isnull(isdelete,0)=0 ").Tables[0];
                            if (dt.Rows.Count > 0)
                            {

                                // As in PaymentAdd, reslut is replaced on each pass, so only the
                                // last pair's outcome is returned.
                                reslut = "1";//收费科目已存在 不能在新增
                            }

                            else
                            {

                                // Here the login connection string comes from Bp, not from a new
                                // BasePage.
                                BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

                                SqlParameter[] parameter = {
                                          new SqlParameter("@CommID",SqlDbType.Int),
                                          new SqlParameter("@IsPrec",SqlDbType.NVarChar,10),
                                          new SqlParameter("@CostID ",SqlDbType.BigInt)
                                      };

                                parameter[0].Value = item;
                                parameter[1].Value = Row["IsPrec"].ToString();
                                parameter[2].Value = id;
                                ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("PRoc_Tb_HSPR_PaymentBindAdd", parameter, "RetDataSet");
                                reslut = Libraries.JSONHelper.ToEasyUiGrid(ds);

                            }



                            }

                    }
                }
                
            }
            else

            {
                BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();


                // Update path: the single CommID, IsPrec, CostID and IID are sent to the update
                // procedure without any duplicate check.
                SqlParameter[] parameter1 = {
                                           new SqlParameter("@CommID",SqlDbType.Int),
                                           new SqlParameter("@IsPrec",SqlDbType.NVarChar,200),
                                           new SqlParameter("@CostID",SqlDbType.BigInt),
                                           new SqlParameter("@IID",SqlDbType.NVarChar,200),
                                      };


                parameter1[0].Value = Row["CommID"].ToString();
                parameter1[1].Value = Row["IsPrec"].ToString();
                parameter1[2].Value = Row["CostID"].ToString();
                parameter1[3].Value = Row["IID"].ToString();
                ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("PRoc_Tb_HSPR_PaymentBindUpdate", parameter1, "RetDataSet");

                reslut = Libraries.JSONHelper.ToEasyUiGrid(ds);




            }
            return reslut;
        }

        /// <summary>
        /// 删除收费科目绑定
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PaymentBindDel(DataRow Row)
        {
            // Removes bindings through the delete procedure, making one call per entry in a comma
            // list of IIDs such as "11,12".
            BasePage bp = new BasePage();
            DataSet ds = null;
            string reslut = "";
            try
            {
              
                if (Row["IID"].ToString() != "" && !string.IsNullOrEmpty(Row["IID"].ToString()))
                {
                    // Split keeps whatever surrounds each comma, so "11, 12" sends " 12" with its
                    // leading space as the second IID.
                    string[] IIDS = Row["IID"].ToString().Split(',');

                    foreach (string item in IIDS)
                    {

                        BusinessRule.DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();

                   


                        SqlParameter[] parameter1 = {
                                                                new SqlParameter("@IID",SqlDbType.NVarChar,100)
                                                                                                                                             };
                        parameter1[0].Value = item.ToString();

                        ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("PRoc_Tb_HSPR_PaymentBinddel", parameter1, "RetDataSet");
                        // Each call replaces reslut, so the JSON returned belongs to the last IID.
                        // An empty IID skips the loop and returns an empty string.
                        reslut = Libraries.JSONHelper.ToEasyUiGrid(ds);




                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return reslut;
        }


    #endregion

        #region : 支付减免

        /// <summary>
        /// 支付减免列表加载
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PaymentDiscountList(DataRow Row)
        {
            // Pages View_HSPR_PaymentDiscountList using the binding list's organ, CommID and
            // CorpCostID filters, plus optional filters on name, dates and calculation method. For
            // each optional field, a missing column, empty text or the value "0" means that filter
            // is not applied.
            string retValue = string.Empty;
            int Counts = 0;
            int PageCount = 0;

            System.Text.StringBuilder StrCondition = new System.Text.StringBuilder();
            StrCondition.Append(" and ISNULL(IsDelete,0)=0 ");
            if (Bp.LoginOrganCode == "01")
            {
                //登陆为管理员 不需要添加租户ID
            }
            else
            {
                //登陆为普通用户 有获取到租户编码
                StrCondition.Append(string.Format(" and OrganCode = {0} ", SqlNumberList(Bp.LoginOrganCode)));
            }
            if (Row["CommID"].ToString() == "0")
            {
                //不通过园区来查询
            }
            else
            {
                //当前传入了园区id  用于生成对应园区的收费科目
                if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()) && Row["CommID"].ToString() != "0")
                {
                    StrCondition.Append(string.Format(" and CommID = {0} ", SqlNumberList(Row["CommID"].ToString())));
                }
            }
            if (Row.Table.Columns.Contains("CorpCostID") && !string.IsNullOrEmpty(Row["CorpCostID"].ToString()) && Row["CorpCostID"].ToString() != "0")
            {
                //收费科目ID
                StrCondition.Append(string.Format(" and CorpCostID in ({0}) ", SqlNumberList(Row["CorpCostID"].ToString())));
            }
            if (Row.Table.Columns.Contains("DiscountName") && !string.IsNullOrEmpty(Row["DiscountName"].ToString()) && Row["DiscountName"].ToString() != "0")
            {
                //减免名称
                StrCondition.Append("and DiscountName like '%" + SqlEscape(Row["DiscountName"].ToString()) +"%'");
            }
            if (Row.Table.Columns.Contains("BeginDate") && !string.IsNullOrEmpty(Row["BeginDate"].ToString()) && Row["BeginDate"].ToString() != "0")
            {
                // Dates are compared as the quoted text sent by the client. BeginDate keeps
                // records starting on or after it, and EndDate keeps records ending on or before
                // it.
                StrCondition.Append(" and BeginDate >= '"+ SqlEscape(Row["BeginDate"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("EndDate") && !string.IsNullOrEmpty(Row["EndDate"].ToString()) && Row["EndDate"].ToString() != "0")
            {
                StrCondition.Append(" and EndDate <= '" + SqlEscape(Row["EndDate"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("DiscountBeginDate") && !string.IsNullOrEmpty(Row["DiscountBeginDate"].ToString()) && Row["DiscountBeginDate"].ToString() != "0")
            {
                // DiscountBeginDate and DiscountEndDate both keep rows whose value is on or after
                // the given date.
                StrCondition.Append(" and DiscountBeginDate >='"+ SqlEscape(Row["DiscountBeginDate"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("DiscountEndDate") && !string.IsNullOrEmpty(Row["DiscountEndDate"].ToString()) && Row["DiscountEndDate"].ToString() != "0")
            {
                StrCondition.Append(" and DiscountEndDate >='" + SqlEscape(Row["DiscountEndDate"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("DiscountCalculationMethod") && !string.IsNullOrEmpty(Row["DiscountCalculationMethod"].ToString()) && Row["DiscountCalculationMethod"].ToString() != "0")
            {
                StrCondition.Append(" and DiscountCalculationMethod='" + SqlEscape(Row["DiscountCalculationMethod"].ToString()) + "'");
            }
            string ViewName = "View_HSPR_PaymentDiscountList";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(),
              Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
             "IID", 1, ViewName, "IID");


            retValue = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return retValue;
        }

        /// <summary>
        /// 新增以及编辑支付减免
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PaymentDiscountAdd(DataRow Row)
        {
            // Creates or updates a payment discount. On add it answers duplicates with a status
            // code; otherwise it inserts the discount and then attaches any waiting discount rules
            // to the new record.
            BasePage bp = new BasePage();
            DataSet ds = null;
            DataTable dts = new DataTable();
            string reslut = "";
            if (Row["HidType"].ToString() == "add")
            {
                //查询服务支付减免
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from TB_HSPR_PaymentDiscount where CommID='" + SqlEscape(Row["CommID"].ToString()) + "' and BeginDate='" + SqlEscape(Row["BeginDate"].ToString()) + "'"+ "and EndDate='" + SqlEscape(Row["EndDate"].ToString()) + "' and CorpCostID='"+SqlEscape(Row["CorpCostID"].ToString())+"' and DiscountCalculationMethod='"+SqlEscape(Row["DiscountCalculationMethod"].ToString())+"'").Tables[0];
                //查询优惠券支付减免
                DataTable DataTable_Discount = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from TB_HSPR_PaymentDiscount where CommID='" + SqlEscape(Row["CommID"].ToString()) + "' and IID='" + SqlEscape(Row["IID"].ToString()) + "' and IsIntegralExchange='"+ SqlEscape(Row["IsIntegralExchange"].ToString()) + "'").Tables[0];
                // Both duplicate tests run before any insert. The result is "1" when a discount
                // with the same CommID, BeginDate, EndDate, CorpCostID and calculation method
                // exists, and "2" when the given IID already exists for that CommID with the same
                // IsIntegralExchange. "1" takes precedence, and neither test skips soft-deleted
                // rows. The row must therefore carry IID even when adding.
                if (dt.Rows.Count > 0)
                {
                    //时间区间相同
                    reslut = "1";
                }
                else if (DataTable_Discount.Rows.Count > 0)
                { 
                    reslut = "2";
                }
                else
                {
                    BusinessRule.DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();
                    SqlParameter[] parameter = {
                                           new SqlParameter("@CommID",SqlDbType.Int),
                                           new SqlParameter("@CorpCostID",SqlDbType.BigInt),
                                           new SqlParameter("@CostID",SqlDbType.BigInt),
                                           new SqlParameter("@DiscountName",SqlDbType.NVarChar,200),
                                           new SqlParameter("@ApplicationObject",SqlDbType.NVarChar,200),
                                           new SqlParameter("@BeginDate",SqlDbType.DateTime),
                                           new SqlParameter("@EndDate",SqlDbType.DateTime),
                                           new SqlParameter("@DiscountBeginDate",SqlDbType.DateTime),
                                           new SqlParameter("@DiscountEndDate",SqlDbType.DateTime),
                                           new SqlParameter("@IsHistoricalArrears",SqlDbType.Int),
                                           new SqlParameter("@IsStatus",SqlDbType.Int),
                                           new SqlParameter("@IsIntegralExchange",SqlDbType.Int),
                                           new SqlParameter("@DiscountCalculationMethod",SqlDbType.NVarChar,200),
                                           new SqlParameter("@Remark",SqlDbType.NVarChar,400),
                                      };
                    // Dates, flags and IDs travel as strings and are converted to DateTime, Int
                    // and BigInt when the procedure executes, so malformed text makes the insert
                    // fail there.
                    parameter[0].Value = Row["CommID"].ToString();
                    parameter[1].Value = Row["CorpCostID"].ToString();
                    parameter[2].Value = Row["CostID"].ToString();
                    parameter[3].Value = Row["DiscountName"].ToString();
                    parameter[4].Value = Row["ApplicationObject"].ToString();
                    parameter[5].Value = Row["BeginDate"].ToString();
                    parameter[6].Value = Row["EndDate"].ToString();
                    parameter[7].Value = Row["DiscountBeginDate"].ToString();
                    parameter[8].Value = Row["DiscountEndDate"].ToString();
                    parameter[9].Value = Row["IsHistoricalArrears"].ToString();
                    parameter[10].Value = Row["IsStatus"].ToString();
                    parameter[11].Value = Row["IsIntegralExchange"].ToString();
                    parameter[12].Value = Row["DiscountCalculationMethod"].ToString();
                    parameter[13].Value = Row["Remark"].ToString();
                    ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_TB_HSPR_PaymentDiscountAdd", parameter, "RetDataSet");


                    // The new discount's IID is recovered by repeating the five-field duplicate
                    // query. Rows[0] assumes that query now finds the inserted row and throws if
                    // it finds none.
                    DataTable dts1= new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from TB_HSPR_PaymentDiscount where CommID='" + SqlEscape(Row["CommID"].ToString()) + "' and BeginDate='" + SqlEscape(Row["BeginDate"].ToString()) + "'" + "and EndDate='" + SqlEscape(Row["EndDate"].ToString()) + "' and CorpCostID='" + SqlEscape(Row["CorpCostID"].ToString()) + "' and DiscountCalculationMethod='" + SqlEscape(Row["DiscountCalculationMethod"].ToString()) + "'").Tables[0];

                    // Rules for the same CorpCostID, CommID and method that are not deleted and
                    // still have a null PaymentDiscountID now receive this IID. DiscountTermsAdd
                    // saves rules without PaymentDiscountID, so this step is what attaches them.
                    // Rules already linked to another discount are left as they are.
                    int rowsAffected=new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql("Update Tb_HSPR_DiscountTerms set PaymentDiscountID='" + SqlEscape(dts1.Rows[0]["IID"].ToString()) + "' where  CorpCostID='"+ SqlEscape(Row["CorpCostID"].ToString()) + "' and CommID='" + SqlEscape(Row["CommID"].ToString()) +"'" + "   and DiscountCalculationMethod='" + SqlEscape(Row["DiscountCalculationMethod"].ToString()) + "' and PaymentDiscountID is null and isnull(IsDelete,0)=0");

                    // The returned JSON comes from the insert procedure; the number of rules
                    // linked by the update above is not reported.
                    reslut= Libraries.JSONHelper.ToEasyUiGrid(ds);
                }
            }
            else

            {
                // Edit path: no duplicate test runs. This array puts @IID at index 12, ahead of
                // the method and remark, so its indexes do not line up with the add array's.
                BusinessRule.DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();
                SqlParameter[] parameter = {
                                           new SqlParameter("@CommID",SqlDbType.Int),
                                           new SqlParameter("@CorpCostID",SqlDbType.BigInt),
                                           new SqlParameter("@CostID",SqlDbType.BigInt),
                                           new SqlParameter("@DiscountName",SqlDbType.NVarChar,200),
                                           new SqlParameter("@ApplicationObject",SqlDbType.NVarChar,200),
                                           new SqlParameter("@BeginDate",SqlDbType.DateTime),
                                           new SqlParameter("@EndDate",SqlDbType.DateTime),
                                           new SqlParameter("@DiscountBeginDate",SqlDbType.DateTime),
                                           new SqlParameter("@DiscountEndDate",SqlDbType.DateTime),
                                           new SqlParameter("@IsHistoricalArrears",SqlDbType.Int),
                                           new SqlParameter("@IsStatus",SqlDbType.Int),
                                           new SqlParameter("@IsIntegralExchange",SqlDbType.Int),
                                           new SqlParameter("@IID",SqlDbType.NVarChar,200),
                                           new SqlParameter("@DiscountCalculationMethod",SqlDbType.NVarChar,200),
                                           new SqlParameter("@Remark",SqlDbType.NVarChar,400),
                                      };
                parameter[0].Value = Row["CommID"].ToString();
                parameter[1].Value = Row["CorpCostID"].ToString();
                parameter[2].Value = Row["CostID"].ToString();
                parameter[3].Value = Row["DiscountName"].ToString();
                parameter[4].Value = Row["ApplicationObject"].ToString();
                parameter[5].Value = Row["BeginDate"].ToString();
                parameter[6].Value = Row["EndDate"].ToString();
                parameter[7].Value = Row["DiscountBeginDate"].ToString();
                parameter[8].Value = Row["DiscountEndDate"].ToString();
                parameter[9].Value = Row["IsHistoricalArrears"].ToString();
                parameter[10].Value = Row["IsStatus"].ToString();
                parameter[11].Value = Row["IsIntegralExchange"].ToString();
                parameter[12].Value = Row["IID"].ToString();
                parameter[13].Value = Row["DiscountCalculationMethod"].ToString();
                parameter[14].Value = Row["Remark"].ToString();
                ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_TB_HSPR_PaymentDiscountUpdate", parameter, "RetDataSet");
                reslut = Libraries.JSONHelper.ToEasyUiGrid(ds);
            }

            return reslut;
        }

        /// <summary>
        /// 删除支付减免
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PaymentDiscountDel(DataRow Row)
        {
            // Soft-deletes a discount first and then the rules attached to it. A missing, empty or
            // "0" IID leaves ZuID empty, so the updates target ''.
            string ZuID = "";
            int termRowsAffected = 0;
            if (Row.Table.Columns.Contains("IID") && !string.IsNullOrEmpty(Row["IID"].ToString()) && Row["IID"].ToString() != "0")
            {
                ZuID = Row["IID"].ToString();
            }
            // Sets isdelete=1 and overwrites createDate with the server's current time, rather
            // than removing the row.
            int discountRowsAffected = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(" update  TB_HSPR_PaymentDiscount set isdelete=1,createDate=getDate() where IID='" + SqlEscape(ZuID) + "'");
            // Rules are flagged only when the discount update matched at least one row. The
            // returned number counts rules only, so "0" covers both an unknown discount and a
            // discount without rules.
            if (discountRowsAffected > 0)
            {

                 termRowsAffected = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(" update  Tb_HSPR_DiscountTerms set isdelete=1 where PaymentDiscountID = '" + SqlEscape(ZuID) + "'");
            }
            return termRowsAffected.ToString();
        }
        #endregion
        #region : 减免规则

        /// <summary>
        /// 减免规则列表加载
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DiscountTermsList(DataRow Row)
        {
            // Pages the Tb_HSPR_DiscountTerms table itself in place of a view, with no organ
            // filter. Live rules are those whose IsDelete is 0 or null.
            string retValue = string.Empty;
            int Counts = 0;
            int PageCount = 0;

            System.Text.StringBuilder StrCondition = new System.Text.StringBuilder();
            StrCondition.Append(" AND ISNULL(IsDelete,0) = 0");
            // Unlike the other lists, "0" is not treated as absent here, so CommID "0" filters to
            // CommID='0'. All four filters are quoted equality tests, not IN lists.
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                StrCondition.Append(" and CommID='" + SqlEscape(Row["CommID"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CorpCostID") && !string.IsNullOrEmpty(Row["CorpCostID"].ToString()))
            {
                StrCondition.Append(" and CorpCostID='" + SqlEscape(Row["CorpCostID"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("DiscountCalculationMethod") && !string.IsNullOrEmpty(Row["DiscountCalculationMethod"].ToString()))
            {
                StrCondition.Append(" and DiscountCalculationMethod='" + SqlEscape(Row["DiscountCalculationMethod"].ToString()) + "'");
            }
            // PaymentDiscountID narrows the list to the rules attached to one discount.
            if (Row.Table.Columns.Contains("PaymentDiscountID") && !string.IsNullOrEmpty(Row["PaymentDiscountID"].ToString()))
            {
                StrCondition.Append(" and PaymentDiscountID='" + SqlEscape(Row["PaymentDiscountID"].ToString()) + "'");
            }


            string ViewName = "Tb_HSPR_DiscountTerms";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(),
              Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
             "IID", 1, ViewName, "IID");


            retValue = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return retValue;
        }

        /// <summary>
        /// 新增以及编辑减免规则
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DiscountTermsAdd(DataRow Row)
        {

            DataSet ds = null;
            string reslut = "";
            DataSet DS1 = null;
            // HidType is compared case-sensitively: "add" inserts, "Edit" updates, and any other
            // value writes nothing and returns an empty string.
            if (Row["HidType"].ToString() == "add")
            {
                //新增
                BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                // New rules are sent without a PaymentDiscountID; PaymentDiscountAdd attaches them
                // later by matching CorpCostID, CommID and method.
                SqlParameter[] parameter = {
                                           new SqlParameter("@CommID",SqlDbType.NVarChar,200),
                                           new SqlParameter("@BeginMonth",SqlDbType.Decimal,2),
                                           new SqlParameter("@EndMonth",SqlDbType.Decimal,2),
                                           new SqlParameter("@DiscountProportion",SqlDbType.Decimal,2),
                                           new SqlParameter("@DiscountCalculationMethod",SqlDbType.Int),
                                           new SqlParameter("@CorpCostID",SqlDbType.BigInt),
                                           new SqlParameter("@RuleType",SqlDbType.Int),

                                      };

                parameter[0].Value = Row["CommID"].ToString();
                parameter[1].Value = Row["BeginMonth"].ToString();
                parameter[2].Value = Row["EndMonth"].ToString();
                parameter[3].Value = Row["DiscountProportion"].ToString();
                parameter[4].Value = Row["DiscountCalculationMethod"].ToString();
                parameter[5].Value = Row["CorpCostID"].ToString();
                parameter[6].Value = Row["RuleType"].ToString();
               
                ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_HSPR_DiscountTermsAdd", parameter, "RetDataSet");

                reslut = Libraries.JSONHelper.ToEasyUiGrid(ds);



            }
            else if (Row["HidType"].ToString() == "Edit")
            {
                // Edit looks for a live rule of the same discount whose EndMonth is at least the
                // new BeginMonth, taking the one with the highest EndMonth. If such a rule exists,
                // the result is "1" and nothing is written. For example, with a rule ending at
                // month 6, BeginMonth 4 is refused, while BeginMonth 7 finds nothing and lets the
                // update run.
                DS1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(" select top 1 * from   Tb_HSPR_DiscountTerms  where PaymentDiscountID='" + SqlEscape(Row["PaymentDiscountID"].ToString()) + "' and EndMonth >= '" + SqlEscape(Row["BeginMonth"].ToString()) + "' AND ISNULL(IsDelete,0) = 0 order by EndMonth desc ");
                if (DS1.Tables[0].Rows.Count == 0)
                {
                    BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                    SqlParameter[] parameter1 = {
                                           new SqlParameter("@CommID",SqlDbType.NVarChar,200),
                                           new SqlParameter("@BeginMonth",SqlDbType.Decimal,2),
                                           new SqlParameter("@EndMonth",SqlDbType.Decimal,2),
                                           new SqlParameter("@DiscountProportion",SqlDbType.Decimal,2),
                                           new SqlParameter("@DiscountCalculationMethod",SqlDbType.Int),
                                           new SqlParameter("@CorpCostID",SqlDbType.BigInt),
                                           new SqlParameter("@PaymentDiscountID",SqlDbType.NVarChar,200),
                                           new SqlParameter("@RuleType",SqlDbType.Int),

                                      };


                    parameter1[0].Value = Row["CommID"].ToString();
                    parameter1[1].Value = Row["BeginMonth"].ToString();
                    parameter1[2].Value = Row["EndMonth"].ToString();
                    parameter1[3].Value = Row["DiscountProportion"].ToString();
                    parameter1[4].Value = Row["DiscountCalculationMethod"].ToString();
                    parameter1[5].Value = Row["CorpCostID"].ToString();
                    parameter1[6].Value = Row["PaymentDiscountID"].ToString();
                    parameter1[7].Value = Row["RuleType"].ToString();

                    // The update procedure receives PaymentDiscountID and RuleType, but no rule
                    // IID.
                    ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_HSPR_DiscountTermsUpdate", parameter1, "RetDataSet");

                    reslut = Libraries.JSONHelper.ToEasyUiGrid(ds);
                }
                else if (DS1.Tables[0].Rows.Count>0) 
                {
                    reslut = "1";
                }
            }
            return reslut;
        }

        /// <summary>
        /// 删除减免规则
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DiscountTermsDel(DataRow Row)
        {
            // Soft-deletes one rule by IID. A missing, empty or "0" IID leaves ZuID empty, so the
            // UPDATE targets IID = ''. The integer ExecuteSql returns is passed back as text.
            string ZuID = "";
            if (Row.Table.Columns.Contains("IID") && !string.IsNullOrEmpty(Row["IID"].ToString()) && Row["IID"].ToString() != "0")
            {
                ZuID = Row["IID"].ToString();
            }
            string rowsAffected = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(" UPDATE   Tb_HSPR_DiscountTerms SET IsDelete = 1 where IID='" + SqlEscape(ZuID) + "'").ToString();


            return rowsAffected;
        }
        private string DiscountTermsCount(DataRow Row)
        {
            // Counts live rules for one combination of CommID, CorpCostID and method. A missing or
            // empty field, or CommID "0", is matched as an empty string rather than left out of
            // the WHERE clause.
            string CommID = "";
            string CorpCostID = "";
            string DiscountCalculationMethod = "";
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()) && Row["CommID"].ToString() != "0")
            {
                CommID = Row["CommID"].ToString();
            }
            if (Row.Table.Columns.Contains("CorpCostID") && !string.IsNullOrEmpty(Row["CorpCostID"].ToString()))
            {
                CorpCostID = Row["CorpCostID"].ToString();
            }
            if (Row.Table.Columns.Contains("DiscountCalculationMethod") && !string.IsNullOrEmpty(Row["DiscountCalculationMethod"].ToString()) )
            {
                DiscountCalculationMethod = Row["DiscountCalculationMethod"].ToString();
            }

            string sql = "select * from Tb_HSPR_DiscountTerms where CommID='" + SqlEscape(CommID) + "' and CorpCostID='" + SqlEscape(CorpCostID) + "' and DiscountCalculationMethod='" + SqlEscape(DiscountCalculationMethod) + "' AND ISNULL(IsDelete,0) = 0 ";
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql.ToString()).Tables[0];


            // Only the number of fetched rows is used, returned as text such as "3"; the rows
            // themselves are discarded.
            return dt.Rows.Count.ToString();
        }

        /// <summary>
        /// 减免项目状态
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DiscountStatus(DataRow Row)
        {

            // Switches a discount's IsStatus based on the label the client sends. A missing, empty
            // or "0" IID leaves IID empty in the UPDATE.
            string IID = "";
            if (Row.Table.Columns.Contains("IID") && !string.IsNullOrEmpty(Row["IID"].ToString()) && Row["IID"].ToString() != "0")
            {
                IID = Row["IID"].ToString();
            }

            string IsStatus = "";
            if (Row.Table.Columns.Contains("IsStatus") && !string.IsNullOrEmpty(Row["IsStatus"].ToString()) && Row["IsStatus"].ToString() != "0")
            {
                IsStatus = Row["IsStatus"].ToString();
            }




            string sql = "";
            // "是" writes 0 and "否" writes 1, so the stored flag becomes the opposite of the label
            // passed in. Any other IsStatus, including "0", which is discarded above, leaves sql
            // empty when ExecuteSql is called.
            if (IsStatus == "是")
            {
                sql = "UPDATE   TB_HSPR_PaymentDiscount  SET IsStatus = 0 where IID='" + SqlEscape(IID) + "'";
            }
            else if (IsStatus == "否")
            {
                sql = "UPDATE   TB_HSPR_PaymentDiscount  SET IsStatus = 1 where IID='" + SqlEscape(IID) + "'";
            }

            string rowsAffected = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql).ToString();


            return rowsAffected;



        }

        #endregion

    }

}
#endregion
