/*
 * Handles the customer identity audit screens: Operate picks one of three operations by name, and
 * each reads its inputs from the first row of the supplied table, where a missing column leaves
 * the value as an empty string. Listing builds a SQL filter from the login's community or
 * organisation scope plus optional search fields, then returns one page as grid JSON. Approval may
 * run a pre-check procedure first, then resolves the customer id and posts the record as JSON to a
 * configured endpoint. It records the audit through a stored procedure only when the response's
 * exceptionCode is "0". Rejection records the audit directly, and both report failure as text
 * beginning with "false|".
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility; 
using System.Data.SqlClient;
using System.Configuration;
using Common;
using Dapper;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Libraries
{
    public class Authentication : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            EasyUiTree tree = new EasyUiTree();

            DataSet ds = new DataSet();
            // Reading the first row up front means an empty table throws here, before any
            // operation runs, so callers must send at least one row.
            DataRow row = Data.Rows[0];

            StringBuilder tempSqlWhere = new StringBuilder();
            // An OpType that matches no case falls through, and the method returns the empty
            // result string.
            switch (OpType)
            {

                case "AuthenticationList":
                    result = AuthenticationList(Data);
                    break;
                case "AuthenticationYes":
                    result = AuthenticationYes(Data);
                    break;
                case "AuthenticationNO":
                    result = AuthenticationNO(Data);
                    break;



            }
            return result;
        }

        /// <summary>
        ///接口校验
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Check(DataTable Data)
        {
            // Runs the check procedure with five fields from the row and returns the ErrorMessage
            // column of its first result row. AuthenticationYes treats an empty message as a pass
            // and any other text as the reason to refuse approval.
            string strMsg = "";


            DataRow row = Data.Rows[0];

            string custName = "";
            if (Data.Columns.Contains("custName"))
            {
                custName = row["custName"].ToString();
            }

           

            string custMobile = "";
            if (Data.Columns.Contains("custMobile"))
            {
                custMobile = row["custMobile"].ToString();
            }

            string custIdCard = "";
            if (Data.Columns.Contains("custIdCard"))
            {
                custIdCard = row["custIdCard"].ToString();
            }

            string CoreCode = "";
            if (Data.Columns.Contains("CoreCode"))
            {
                CoreCode = row["CoreCode"].ToString();
            }
            string CommName = "";
            if (Data.Columns.Contains("CommName"))
            {
                CommName = row["CommName"].ToString();
            }

            // The connection is handed to the using block below, which disposes it once the
            // procedure's result has been read into a DataSet.
            IDbConnection conntion = new SqlConnection(Bp.LoginSQLConnStr);

            DynamicParameters dynParm = new DynamicParameters();
            dynParm.Add("@custName", custName);
            dynParm.Add("@custMobile", custMobile);
            dynParm.Add("@custIdCard", custIdCard);
            dynParm.Add("@CoreCode", CoreCode);
            dynParm.Add("@CommName", CommName);

            DataTable rTable = new DataTable();
            using (IDbConnection cnn = conntion) //链接数据库
            {
                DataSet dataSet = cnn.ExecuteReader("Proc_ELTETEC_AuthenticationCheck", dynParm, null, null, CommandType.StoredProcedure).ToDataSet(); //存储过程名称，参数，超时时间，操作类型
                rTable = dataSet.Tables[0];
                // If the procedure returns no rows, Rows[0] throws; AuthenticationYes calls this
                // check before its try block, so that exception leaves the method uncaught.
                strMsg = rTable.Rows[0]["ErrorMessage"].ToString();
            }

            return strMsg;
        }

        /// <summary>
        ///审批不通过
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AuthenticationNO(DataTable Data)
        {
            // Records a rejected audit. It returns an empty string when the stored procedure
            // completes, and "false|网络错误" when building the parameters or running the procedure
            // throws.
            string strResult = "";
            DataRow row = Data.Rows[0];
            string applyTime = "";
            if (Data.Columns.Contains("applyTime"))
            {
                applyTime = row["applyTime"].ToString();
            }
            string createTime = "";
            if (Data.Columns.Contains("createTime"))
            {
                createTime = row["createTime"].ToString();
            }
            string custCredentialType = "";
            if (Data.Columns.Contains("custCredentialType"))
            {
                custCredentialType = row["custCredentialType"].ToString();
            }
            string custIdCard = "";
            if (Data.Columns.Contains("custIdCard"))
            {
                custIdCard = row["custIdCard"].ToString();
            }
            string custMobile = "";
            if (Data.Columns.Contains("custMobile"))
            {
                custMobile = row["custMobile"].ToString();
            }
            string custName = "";
            if (Data.Columns.Contains("custName"))
            {
                custName = row["custName"].ToString();
            }
            string custType = "";
            if (Data.Columns.Contains("custType"))
            {
                custType = row["custType"].ToString();
            }
            string id = "";
            if (Data.Columns.Contains("id"))
            {
                id = row["id"].ToString();
            }
            string isDel = "";
            if (Data.Columns.Contains("isDel"))
            {
                isDel = row["isDel"].ToString();
            }
            string propertyId = "";
            if (Data.Columns.Contains("propertyId"))
            {
                propertyId = row["propertyId"].ToString();
            }
            string source = "";
            if (Data.Columns.Contains("source"))
            {
                source = row["source"].ToString();
            }

            string sourceId = "";
            if (Data.Columns.Contains("sourceId"))
            {
                sourceId = row["sourceId"].ToString();
            }
            string custId = "";
            if (Data.Columns.Contains("custId"))
            {
                custId = row["custId"].ToString();
            }
            string auditOpinion = "";
            // The rejection reason is read from the no_pass_reason column; when that column is
            // absent the procedure receives an empty string.
            if (Data.Columns.Contains("no_pass_reason"))
            {
                auditOpinion = row["no_pass_reason"].ToString();
            }

            try
            {
                // Of the values read above, only the id, the rejection text and the login user
                // name reach the procedure; the text goes into @auditStatus, the parameter the
                // approval path fills with "2".
                SqlParameter[] parms = new SqlParameter[]{
new SqlParameter("@Id", SqlDbType.VarChar, 36),
new SqlParameter("@auditStatus", SqlDbType.VarChar, 1000),
new SqlParameter("@auditName", SqlDbType.VarChar, 1000)};

                // Indexing row["id"] directly, instead of using the guarded id variable, throws
                // when the column is missing, and the catch turns that into the network-error
                // result.
                parms[0].Value = row["id"].ToString();
                parms[1].Value = auditOpinion;
                parms[2].Value = Bp.LoginUserName;

                ELBELIA.DBUtility.DbHelperSQLP dbHelper = new ELBELIA.DBUtility.DbHelperSQLP(GetWebSettings("SQLContionString_ELTETEC"));
                dbHelper.RunProcedure("Proc_Cust_Authenticationing", parms);

            }
            catch (Exception ex)
            {
                strResult = "false|网络错误";
            }
            return strResult;
        }

        /// <summary>
        /// 审批
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AuthenticationYes(DataTable Data)
        {
            // Approves an audit record and returns an empty string on success. A non-empty
            // CommName runs the pre-check first, and any message it gives comes back as "false|"
            // plus that message. The other failures are "false|数据尚未同步,审核失败!" when no customer id
            // can be found, "false|审核失败" when the remote exceptionCode is not "0", and
            // "false|网络错误" when anything inside the try block throws.
            string strResult = "";
            DataRow row = Data.Rows[0];
            string CommName = "";
            if (Data.Columns.Contains("CommName"))
            {
                CommName = row["CommName"].ToString();
            }
            if (CommName != "")
            {
                string str = Check(Data);
                if (str != "")
                {
                    return "false|" + str;
                }
            }
            string applyTime = "";
            if (Data.Columns.Contains("applyTime"))
            {
                applyTime = row["applyTime"].ToString();
            }
            string createTime = "";
            if (Data.Columns.Contains("createTime"))
            {
                createTime = row["createTime"].ToString();
            }
            string custCredentialType = "";
            if (Data.Columns.Contains("custCredentialType"))
            {
                custCredentialType = row["custCredentialType"].ToString();
            }
            string custIdCard = "";
            if (Data.Columns.Contains("custIdCard"))
            {
                custIdCard = row["custIdCard"].ToString();
            }
            string custMobile = "";
            if (Data.Columns.Contains("custMobile"))
            {
                custMobile = row["custMobile"].ToString();
            }
            string custName = "";
            if (Data.Columns.Contains("custName"))
            {
                custName = row["custName"].ToString();
            }
            string custType = "";
            if (Data.Columns.Contains("custType"))
            {
                custType = row["custType"].ToString();
            }
            string id = "";
            if (Data.Columns.Contains("id"))
            {
                id = row["id"].ToString();
            }
            string isDel = "";
            if (Data.Columns.Contains("isDel"))
            {
                isDel = row["isDel"].ToString();
            }
            string propertyId = "";
            if (Data.Columns.Contains("propertyId"))
            {
                propertyId = row["propertyId"].ToString();
            }
            string source = "";
            if (Data.Columns.Contains("source"))
            {
                source = row["source"].ToString();
            }

            string sourceId = "";
            if (Data.Columns.Contains("sourceId"))
            {
                sourceId = row["sourceId"].ToString();
            }
            string custId = "";
            if (Data.Columns.Contains("custId"))
            {
                custId = row["custId"].ToString();
            }

            try
            {
                // When the row carries no custId, it is looked up by ID card and audit id through
                // a procedure. Only the first returned row is used, and an empty result leaves
                // custId empty.
                if (custId == "")
                {
                    SqlParameter[] parms1 = new SqlParameter[]{
                new SqlParameter("@IdCard", SqlDbType.VarChar, 50),
                new SqlParameter("@auditId", SqlDbType.BigInt, 36)};
                    parms1[0].Value = custIdCard;
                    parms1[1].Value = id;
                    ELBELIA.DBUtility.DbHelperSQLP dbHelper1 = new ELBELIA.DBUtility.DbHelperSQLP(GetWebSettings("SQLContionString_ELTETEC"));
                    DataTable table = dbHelper1.RunProcedure("Proc_Get_Cust_ID_To_IDCrad", parms1, "RetDataSet").Tables[0];
                    if (table != null && table.Rows.Count > 0)
                    {
                        DataRow row1 = table.Rows[0];
                        custId = row1["custId"].ToString();
                    }
                }
                // Approval stops here, without calling the endpoint, unless a custId came from the
                // row or from the lookup.
                if (custId == "")
                {
                    return "false|数据尚未同步,审核失败!";
                }
                // Only custIdCard, custMobile, custName and isDel are quoted and escaped by
                // JsonConvert.ToString; the other values are pasted in as raw text, so they must
                // already be JSON number literals. For example, applyTime 123 and id 15 yield
                // {"applyTime":123,"auditStatus":2,...,"id":15,...}, with auditStatus always fixed
                // at 2.
                string requestPar = @"{""applyTime"":" + applyTime + @",""auditStatus"":2,""createTime"":" + createTime + @",""custCredentialType"":" + custCredentialType + @",""custIdCard"":" + JsonConvert.ToString(custIdCard) + @",""custMobile"":" + JsonConvert.ToString(custMobile) + @",""custName"":" + JsonConvert.ToString(custName) + @",""custType"":" + custType + @",""id"":" + id + @",""isDel"":" + JsonConvert.ToString(isDel) + @",""propertyId"":" + propertyId + @",""source"":" + source + @",""sourceId"":" + sourceId + @",""custId"":" + custId + @"}";


                // The endpoint address comes from the identityAudited app setting. Request and raw
                // response are logged before parsing, so the log keeps them even when parsing then
                // fails.
                string response = HttpHelper.Post(GetWebSettings("identityAudited"), requestPar);
                new Logger().WriteLog("示例平台审核接口调用", "参数:" + requestPar + "---返回结果:" + response);
                JObject jo1 = JsonConvert.DeserializeObject<JObject>(response);
                // A response without an exceptionCode property gives an empty msg and counts as a
                // failure. A response that is not JSON makes the deserialization throw, which ends
                // in the network-error result.
                string msg = jo1.Property("exceptionCode") != null ? jo1["exceptionCode"].ToString() : "";

                // The local audit record is written only after the remote side accepts, with
                // auditStatus "2" and the login user name.
                if (msg == "0")
                {
                    SqlParameter[] parms = new SqlParameter[]{
                  new SqlParameter("@Id", SqlDbType.VarChar, 36),
                  new SqlParameter("@auditStatus", SqlDbType.VarChar, 1000),
                  new SqlParameter("@auditName", SqlDbType.VarChar, 1000)};

                    parms[0].Value = row["id"].ToString();
                    parms[1].Value = "2";
                    parms[2].Value = Bp.LoginUserName;

                    ELBELIA.DBUtility.DbHelperSQLP dbHelper = new ELBELIA.DBUtility.DbHelperSQLP(GetWebSettings("SQLContionString_ELTETEC"));
                    dbHelper.RunProcedure("Proc_Cust_Authenticationing", parms);
                }
                else
                {
                    strResult = "false|审核失败";

                }
              





            }
            catch (Exception ex)
            {
                strResult = "false|网络错误";
            }
            return strResult;
        }

        /// <summary>
        /// 读取配置项
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        private string GetWebSettings(string Key)
        {

            // AppSettingsReader.GetValue throws InvalidOperationException when the key is absent
            // from appSettings, so each key passed here must be configured; the value comes back
            // as a string.
            AppSettingsReader asr = new AppSettingsReader();
            string defalutValue = "";
            return Convert.ToString(asr.GetValue(Key, defalutValue.GetType()));

        }


        /// <summary>
        /// 获取 审核列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AuthenticationList(DataTable Data)
        {


            // Builds a WHERE fragment made of " and ..." clauses, which BaseGetData.GetList
            // applies to View_cust_authentication_Filter, then serialises the requested page as
            // EasyUI grid JSON. The page and rows columns are required; every search column is
            // optional.
            DataRow row = Data.Rows[0];
            string tempSqlWhere = "";
            // A positive login community id limits the list to that community's name. Otherwise,
            // an organisation code other than "01" or empty limits it to communities whose
            // OrganCode starts with that code, and "01" or empty adds no scope clause.
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                tempSqlWhere += " and CorePorjName in (select CommName From Erp_Wygl_6008..Tb_HSPR_Community where CommID ='" + Bp.LoginCommID.Replace("'", "''") + "' and IsDelete = 0 )";
            }
            else
            {
                if (Bp.LoginOrganCode != "01" && Bp.LoginOrganCode != "")
                {
                    tempSqlWhere += " and CorePorjName in (select CommName From Erp_Wygl_6008..Tb_HSPR_Community where OrganCode like '" + Bp.LoginOrganCode.Replace("'", "''") + "%' and IsDelete = 0 )";
                }
            }
            if (Data.Columns.Contains("CustName"))
            {
                // Search values are trimmed and have their single quotes doubled before being
                // wrapped in a LIKE pattern. For example, a CustName of " ab'c " becomes " And
                // custName like '%ab''c%'".
                tempSqlWhere += " And custName like '%" + SqlLiteralText(row["CustName"].ToString().Trim()) + "%'";
            }
            if (Data.Columns.Contains("TellPhone"))
            {
                tempSqlWhere += " And custMobile like '%" + SqlLiteralText(row["TellPhone"].ToString().Trim()) + "%'";
            }
            if (Data.Columns.Contains("IDCard"))
            {
                tempSqlWhere += " And custIdCard like '%" + SqlLiteralText(row["IDCard"].ToString().Trim()) + "%'";
            }
            if (Data.Columns.Contains("PMSCommName"))
            {
                tempSqlWhere += " And CorePorjName like '%" + SqlLiteralText(row["PMSCommName"].ToString().Trim()) + "%'";
            }
            if (Data.Columns.Contains("TWCommName"))
            {
                tempSqlWhere += " And CommName like '%" + SqlLiteralText(row["TWCommName"].ToString().Trim()) + "%'";
            }
            if (Data.Columns.Contains("auditStatus"))
            {
                // An auditStatus that converts to 0 adds no status filter, so every status is
                // listed; any other integer is appended unquoted as an equality test.
                int audit = AppGlobal.StrToInt(row["auditStatus"].ToString().Trim());
                if (audit != 0)
                {
                    tempSqlWhere += " And auditStatus=" + audit.ToString();
                }
            }

            int pageCount = 0; int recordCount = 0;
            // Rows are sorted by applyTimeNew and keyed by id; the page count and record count
            // outputs are not used further here.
            DataSet ds = BaseGetData.GetList(GetWebSettings("SQLContionString_ELTETEC"), out pageCount, out recordCount, tempSqlWhere.ToString(), System.Convert.ToInt32(row["page"]), System.Convert.ToInt32(row["rows"].ToString()), "applyTimeNew", 1, "View_cust_authentication_Filter", "id");

            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;

        }

        /// <summary>
        /// Turns null into an empty string and doubles single quotes, so the value stays inside a
        /// SQL string literal.
        /// </summary>
        private static string SqlLiteralText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
