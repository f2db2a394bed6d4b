/*
 * Handles one page's back-end requests for registration records, their departments, question
 * lists, file attachments, a page password and a QR code that points to an exported spreadsheet.
 * Operate takes an operation name and a DataTable, reads the first row and passes the request to a
 * private handler that returns a string: EasyUI grid JSON for listings, "true"/"false" or
 * "true|message"/"false|message" for writes, and a relative path or URL for the QR image and the
 * export. Listings build a WHERE fragment from escaped text and pass it to BaseGetData.GetList.
 * Writes use Dapper with parameters, and each method opens its own SqlConnection with the
 * connection string from Bp. Main records and departments are removed by setting IsDelete=1, while
 * question, attachment and password rows are deleted outright before their replacements are
 * inserted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using ELBELIA;
using System.Web.Script.Serialization;
using System.Data.OleDb;
using ELBELIA.DBUtility;
using System.Drawing;
using System.IO;
using System.DirectoryServices;
using System.Data.SqlTypes;
using System.Web.UI;
using System.Web;
using Model;
using Dapper;
using Microsoft.SqlServer.Server;
using System.Security.Cryptography;
using DapperExtensions;
using System.Transactions;
using System.Data.Common;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;
using ThoughtWorks.QRCode.Codec;
using System.Configuration;
namespace Libraries
{
    /// <summary>
    /// Inherits from PubInfo and overrides Operate, which is the only public entry point besides
    /// the static MD5Encrypt32 and the export helpers. Session-dependent values such as the
    /// connection string, user name, user code and saved export filter are read through Bp.
    /// </summary>
    public class Configuratio : PubInfo
    {
        /// <summary>
        /// Reads Data.Rows[0] before the switch, so a table with no rows throws
        /// IndexOutOfRangeException even for operations that ignore the row. OpType matching is
        /// case-sensitive: "search" is handled but "Search" is not. An unmatched name falls through
        /// and returns string.Empty. Some handlers receive the whole table and others only the row,
        /// but every shown handler reads just the first row.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strReturn = string.Empty;
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                case "GetList":
                    strReturn = GetList(Row);
                    break;
                case "GetFileList":
                    strReturn = GetFileList(Row);
                    break;
                case "SaveInfo":
                    strReturn = SaveInfo(Row);
                    break;
                case "Delete":
                    strReturn = Delete(Row);
                    break;
                case "search":
                    strReturn = Search(Data);
                    break;
                case "postsearch":
                    strReturn = PostSearch(Data);
                    break;
                case "QuestionSearch"://问题搜索
                    strReturn = QuestionSearch(Data);
                    break;
                case "LoadDataGridColumns":
                    strReturn = LoadDataGridColumns(Data);
                    break;
                case "ConfiguratioList":
                    strReturn = ConfiguratioList(Data);
                    break;
                case "add":
                    strReturn = Add(Row);
                    break;
                case "update":
                    strReturn = Update(Row);
                    break;
                case "QuestionDetailSearch":
                    strReturn = QuestionDetailSearch(Data);
                    break;
                case "QRCode":
                    strReturn = QRCode(Data);
                    break;
                case "GetQuestionList":
                    strReturn = GetQuestionList(Data);
                    break;
                case "Del":
                    strReturn = Del(Row);
                    break;
                case "SavePassWord":
                    strReturn = SavePassWord(Row);
                    break;
                case "ExistPassWord":
                    strReturn = ExistPassWord(Data);
                    break;
            }
            return strReturn;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so that a value such as O'Neil becomes O''Neil and stays
            // inside the quoted literal it is placed in. A null input is returned unchanged, and
            // concatenating null into a string yields empty text. It only handles quotes and does
            // not handle LIKE wildcards, so a search value containing % or _ still acts as a
            // pattern.
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// 判断身份证已经存在
        /// </summary>
        /// <param name="IdentificationNumber"></param>
        /// <returns></returns>
        private bool ExistIdentificationNumber(string IdentificationNumber)
        {
            // Counts only rows whose IsDelete is 0 or NULL. A number on a soft-deleted record
            // therefore does not block a new record. In the shown code, only Add runs this check
            // before inserting.
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                int hasRecord = conn.ExecuteScalar<int>("SELECT COUNT(1) FROM  Tb_Configuratio_Info WHERE IdentificationNumber=@IdentificationNumber AND ISNULL(IsDelete,0)=0", new { IdentificationNumber = IdentificationNumber });
                if (hasRecord > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 密码是否正确
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ExistPassWord(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // Hashes the submitted PassWord with MD5Encrypt32 and counts stored rows with the
                // same hash, so the comparison works only because SavePassWord stores its hash
                // with the same method. Returns the text "true" or "false", not a bool, for the
                // page to read.
                int hasRecord = conn.ExecuteScalar<int>("SELECT COUNT(1) FROM Tb_Configuratio_PassWord where PassWord=@PassWord ", new { PassWord = MD5Encrypt32(Row["PassWord"].ToString()) });
                if (hasRecord > 0)
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
        }
        /// <summary>
        /// 问题集合
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetQuestionList(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow Row = Data.Rows[0];
            // Limits the grid to undeleted Type=3 rows that belong to the logged-in user's code.
            // Every other listing in this class passes 1 in the argument after "AddTime", but this
            // one passes 0.
            string strSql = " And ISNULL(IsDelete,0)=0 AND Type=3 AND UserCode='" + SqlEscape(Bp.LoginUserCode) + "'";
            //问题名称
            if (Data.Columns.Contains("QuestionName") && !string.IsNullOrEmpty(Row["QuestionName"].ToString()))
            {
                strSql = strSql + " And Name like '%" + SqlEscape(Row["QuestionName"].ToString().Trim()) + "%'";
            }
            // page and rows must be present and numeric, or Convert.ToInt32 throws. For example,
            // page=2 and rows=20 requests the second block of twenty rows from
            // View_Configuratio_Department_Filter, keyed by IID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 0, "View_Configuratio_Department_Filter", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 拼凑查询条件
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string GetSql(DataTable data)
        {
            DataRow Row = data.Rows[0];
            string strSql = string.Empty;
            // Despite its name, strDelete is the whole fragment being built and returned. It
            // starts with the soft-delete filter, and every later condition is appended with a
            // leading AND. The fragment therefore fits only after an existing condition, as
            // CreateExcel places it after "where 1>0".
            string strDelete = " AND ISNULL(IsDelete,0)=0 ";
            string OrganCode = string.Empty;       //行政编码
            string CommID = string.Empty;          //小区编码
            string EntryName = string.Empty;          //项目名称
            string CustomerName = string.Empty;          //客户姓名
            string CompanyName = string.Empty;          //公司名称
            string DepartmentName = string.Empty;          //部门名称
            string Title = string.Empty;          //职务名称
            string RegistrationTimeBegin = string.Empty;          //登记时间开始时间
            string RegistrationTimeEnd = string.Empty;          //登记时间结束时间
            string OnlineState = string.Empty;          //在职状态
            // Each filter is read only when its column exists and its text is non-empty. A missing
            // column and a blank value both leave the variable empty, and that filter is then
            // skipped below.
            if (data.Columns.Contains("OrganCode") && !string.IsNullOrEmpty(Row["OrganCode"].ToString()))
            {
                OrganCode = Row["OrganCode"].ToString();
            }
            if (data.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString();
            }

            //项目名称
            if (data.Columns.Contains("EntryName") && !string.IsNullOrEmpty(Row["EntryName"].ToString()))
            {
                EntryName = Row["EntryName"].ToString();
            }
            //客户姓名
            if (data.Columns.Contains("CustomerName") && !string.IsNullOrEmpty(Row["CustomerName"].ToString()))
            {
                CustomerName = Row["CustomerName"].ToString();
            }
            //公司名称
            if (data.Columns.Contains("CompanyName") && !string.IsNullOrEmpty(Row["CompanyName"].ToString()))
            {
                CompanyName = Row["CompanyName"].ToString();
            }
            //部门名称
            if (data.Columns.Contains("DepartmentName") && !string.IsNullOrEmpty(Row["DepartmentName"].ToString()))
            {
                DepartmentName = Row["DepartmentName"].ToString();
            }
            //职务
            if (data.Columns.Contains("Title") && !string.IsNullOrEmpty(Row["Title"].ToString()))
            {
                Title = Row["Title"].ToString();
            }
            //登记时间开始时间
            if (data.Columns.Contains("RegistrationTimeBegin") && !string.IsNullOrEmpty(Row["RegistrationTimeBegin"].ToString()))
            {
                RegistrationTimeBegin = Row["RegistrationTimeBegin"].ToString();
            }
            //登记时间结束时间
            if (data.Columns.Contains("RegistrationTimeEnd") && !string.IsNullOrEmpty(Row["RegistrationTimeEnd"].ToString()))
            {
                RegistrationTimeEnd = Row["RegistrationTimeEnd"].ToString();
            }
            //在职状态
            if (data.Columns.Contains("OnlineState") && !string.IsNullOrEmpty(Row["OnlineState"].ToString()))
            {
                OnlineState = Row["OnlineState"].ToString();
            }
            //公司名称
            if (!string.IsNullOrEmpty(CompanyName))
            {
                // Company, project and customer names use a contains-style LIKE. Department,
                // title, status and organ code must match exactly.
                strDelete = strDelete + " AND CompanyName like '%" + SqlEscape(CompanyName) + "%' ";
            }
            //部门名称
            if (!string.IsNullOrEmpty(DepartmentName))
            {
                strDelete = strDelete + " AND DepartmentName='" + SqlEscape(DepartmentName) + "' ";
            }
            //职务
            if (!string.IsNullOrEmpty(Title))
            {
                strDelete = strDelete + " AND Title='" + SqlEscape(Title) + "' ";
            }
            //登记时间开始时间
            if (!string.IsNullOrEmpty(RegistrationTimeBegin))
            {
                // The begin and end times are compared as quoted text, so SQL Server converts them
                // against RegistrationTime. A value it cannot convert makes the query fail at run
                // time.
                strDelete = strDelete + " AND RegistrationTime>='" + SqlEscape(RegistrationTimeBegin) + "' ";
            }
            //登记时间结束时间
            if (!string.IsNullOrEmpty(RegistrationTimeEnd))
            {
                strDelete = strDelete + " AND RegistrationTime<='" + SqlEscape(RegistrationTimeEnd) + "' ";
            }
            //在职状态
            if (!string.IsNullOrEmpty(OnlineState))
            {
                strDelete = strDelete + " AND OnlineState='" + SqlEscape(OnlineState) + "' ";
            }
            //行政编码
            if (!string.IsNullOrEmpty(OrganCode))
            {
                // This condition is added before the CommID block, and that block reads OrganCode
                // again when it expands a CommID of "0".
                strDelete = strDelete + " AND OrganCode='" + SqlEscape(OrganCode) + "' ";
            }
            //小区编码
            if (!string.IsNullOrEmpty(CommID))
            {
                // A CommID of "0" stands for every community under the chosen OrganCode and is
                // replaced by GetCommID's comma list. If OrganCode is empty, the lookup uses LIKE
                // '%' and returns every undeleted community.
                if (CommID == "0")
                {
                    CommID = GetCommID(OrganCode);
                }
                // Both sides are wrapped in commas so only whole IDs match. Community 12 is found
                // in ",3,12,45," because ",12," occurs in it, but it is not found in ",112,". If
                // GetCommID returns an empty string, the list becomes ",," and no row matches.
                strDelete = strDelete + " AND  CHARINDEX(','+CAST(CommID AS VARCHAR(255))+',','," + SqlEscape(CommID) + ",')>0 ";
            }
            //项目名称
            if (!string.IsNullOrEmpty(EntryName))
            {
                strDelete = strDelete + " AND EntryName like '%" + SqlEscape(EntryName) + "%' ";
            }
            //客户姓名
            if (!string.IsNullOrEmpty(CustomerName))
            {
                strDelete = strDelete + " AND CustomerName like '%" + SqlEscape(CustomerName) + "%' ";
            }
            return strDelete;
        }
        /// <summary>
        /// The filter is stored in Bp.LoginExcelSQL before the query runs, so the stored value
        /// reflects the latest search even if the listing call fails. The data is then paged from
        /// Tb_Configuratio_Info by AddTime.
        /// </summary>
        private string ConfiguratioList(DataTable data)
        {
            int pageCount;
            int recordCount;
            DataRow Row = data.Rows[0];
            string strSql = GetSql(data);
            Bp.LoginExcelSQL = strSql.ToString();//记住查询条件，导出表格时调用
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "Tb_Configuratio_Info", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        private string LoadDataGridColumns(DataTable Data)
        {
            DataRow Row = Data.Rows[0];

            // Returns every row of the column-definition table without a filter or paging. The
            // request row is read but no field from it is used.
            string strSql = "SELECT * FROM Tb_Configuratio_Column";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }
        /// <summary>
        /// 获取所有小区编码
        /// </summary>
        /// <param name="OrganCode"></param>
        private string GetCommID(string OrganCode)
        {
            string strReturn = string.Empty;
            // OrganCode is used as a prefix, so "01" also matches "0101" and "0102". This returns
            // communities at that level and below it.
            string strSql = "SELECT CommID FROM Tb_HSPR_Community where OrganCode like '" + SqlEscape(OrganCode) + "%'and ISNULL(IsDelete,0)=0";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            // Joins the IDs with a trailing comma and then cuts the last character. For example,
            // rows 3, 12 and 45 give "3,12,45,", which becomes "3,12,45". With no rows, the length
            // check skips the cut and the result is an empty string.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strReturn = strReturn + dt.Rows[i]["CommID"].ToString() + ",";
            }
            if (strReturn.Length > 0)
            {
                strReturn = strReturn.Substring(0, strReturn.Length - 1);
            }
            return strReturn;
        }
        /// <summary>
        /// If the IID column is missing or blank, no ConfiguratioInfoIID condition is added. The
        /// result then pages through all question rows of all records, and no IsDelete filter
        /// applies here.
        /// </summary>
        private string QuestionDetailSearch(DataTable data)
        {
            int pageCount;
            int recordCount;
            DataRow Row = data.Rows[0];
            string IID = string.Empty;
            if (data.Columns.Contains("IID"))
            {
                IID = Row["IID"].ToString();
            }
            string strSql = string.Empty;
            if (!string.IsNullOrEmpty(IID))
            {
                strSql = strSql + " AND ConfiguratioInfoIID='" + SqlEscape(IID) + "'";
            }
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "Tb_Configuratio_Question", "IID").Tables[0];
            string result = JSONHelper.DataTableToEasyUiJson(dt);
            return result;
        }
        /// <summary>
        /// QuestionSearch, PostSearch and Search share the same code and differ only in the Type
        /// value: 3, 2 and 1 respectively. When RegisterSetIID is blank, each one returns every
        /// undeleted row of its type.
        /// </summary>
        private string QuestionSearch(DataTable data)
        {
            int pageCount;
            int recordCount;
            DataRow Row = data.Rows[0];
            string RegisterSetIID = string.Empty;
            if (data.Columns.Contains("RegisterSetIID"))
            {
                RegisterSetIID = Row["RegisterSetIID"].ToString();
            }
            string strSql = string.Empty;
            if (!string.IsNullOrEmpty(RegisterSetIID))
            {
                strSql = strSql + " AND RegisterSetIID='" + SqlEscape(RegisterSetIID) + "'";
            }

            // The Type and delete filters are appended after the optional RegisterSetIID
            // condition. Because every piece starts with AND, the order does not change the
            // result.
            strSql = strSql + " AND Type=3 AND ISNULL(IsDelete,0)=0";
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "View_Configuratio_Department_Filter", "IID").Tables[0];
            string result = JSONHelper.DataTableToEasyUiJson(dt);
            return result;
        }
        /// <summary>
        /// 三级岗位的搜索
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string PostSearch(DataTable data)
        {
            int pageCount;
            int recordCount;
            DataRow Row = data.Rows[0];
            string RegisterSetIID = string.Empty;
            if (data.Columns.Contains("RegisterSetIID"))
            {
                RegisterSetIID = Row["RegisterSetIID"].ToString();
            }
            string strSql = string.Empty;
            if (!string.IsNullOrEmpty(RegisterSetIID))
            {
                strSql = strSql + " AND RegisterSetIID='" + SqlEscape(RegisterSetIID) + "'";
            }
            // Type=2 selects the rows this grid shows. The same view also holds the Type=1 and
            // Type=3 rows used by Search and QuestionSearch.
            strSql = strSql + " AND Type=2 AND ISNULL(IsDelete,0)=0";
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "View_Configuratio_Department_Filter", "IID").Tables[0];
            string result = JSONHelper.DataTableToEasyUiJson(dt);
            return result;
        }
        /// <summary>
        /// 二级岗位的搜索
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string Search(DataTable data)
        {
            int pageCount;
            int recordCount;
            DataRow Row = data.Rows[0];
            string RegisterSetIID = string.Empty;
            if (data.Columns.Contains("RegisterSetIID"))
            {
                RegisterSetIID = Row["RegisterSetIID"].ToString();
            }
            string strSql = string.Empty;
            if (!string.IsNullOrEmpty(RegisterSetIID))
            {
                strSql = strSql + " AND RegisterSetIID='" + SqlEscape(RegisterSetIID) + "'";
            }
            // Type=1 selects the rows this grid shows. It reads from the same view as PostSearch
            // and QuestionSearch, which use other Type values.
            strSql = strSql + " AND Type=1 AND ISNULL(IsDelete,0)=0";

            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "View_Configuratio_Department_Filter", "IID").Tables[0];
            string result = JSONHelper.DataTableToEasyUiJson(dt);
            return result;
        }
        private string GetList(DataRow Row)
        {
            int pageCount;
            int recordCount;
            // The only condition is the soft-delete filter, so every undeleted register-set row is
            // paged. The request row supplies only page and rows.
            string strSql = " and ISNULL(IsDelete,0)=0";
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "View_Configuratio_RegisterSet_Filter", "IID").Tables[0];
            string result = JSONHelper.DataTableToEasyUiJson(dt);
            return result;
        }
        private string GetFileList(DataRow Row)
        {
            int pageCount;
            int recordCount;
            string strSql = string.Empty;
            // Reads the ConfiguratioInfoIID column directly, so the column must exist or DataRow
            // throws. A blank value lists files for all records. This table is paged by "Id"
            // instead of "IID".
            if (!string.IsNullOrEmpty(Row["ConfiguratioInfoIID"].ToString()))
            {
                strSql = strSql + " AND ConfiguratioInfoIID='" + SqlEscape(Row["ConfiguratioInfoIID"].ToString()) + "'";
            }
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "Tb_Configuratio_FileList", "Id").Tables[0];
            string result = JSONHelper.DataTableToEasyUiJson(dt);
            return result;
        }
        /// <summary>
        /// 保存配置项
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SaveInfo(DataRow Row)
        {
            //连接数据库
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                int AffectRow;
                // An empty IID means a new department row, and any other value updates the row
                // with that IID.
                if (string.IsNullOrEmpty(Row["IID"].ToString()))//新增
                {
                    string Name = Row["Name"].ToString();
                    // The name check is scoped to the current user's name and does not filter on
                    // IsDelete. A name that the same user soft-deleted therefore still blocks a
                    // new row with that name. The update branch does not run this check.
                    int hasRecord = conn.ExecuteScalar<int>("SELECT COUNT(1) FROM Tb_Configuratio_Department WHERE  Name=@Name AND AddPeople=@AddPeople ", new { Name = Name, AddPeople = Bp.LoginUserName });
                    if (hasRecord > 0)
                    {
                        return "false|该角色名称已经存在";
                    }
                    string sql = "INSERT INTO [dbo].[Tb_Configuratio_Department]" +
                    "(" +
                    "    [IID],[RegisterSetIID],[Name],[AddPeople],[AddTime],[Type],[IsDelete],[Describe],[UserCode]" +
                    ")" +
                    "VALUES" +
                    "(" +
                    "    NEWID(),@RegisterSetIID,@Name,@AddPeople,@AddTime,@Type,@IsDelete,@Describe,@UserCode" +
                    ")";
                    // IID comes from NEWID() on the server, so the new key is not returned to the
                    // caller. IsDelete starts at 0, and Type is passed as text for SQL Server to
                    // convert.
                    AffectRow = conn.Execute(sql, new
                    {
                        RegisterSetIID = Row["RegisterSetIID"].ToString(),
                        Name = Row["Name"].ToString(),
                        AddPeople = Bp.LoginUserName,
                        AddTime = DateTime.Now,
                        Type = Row["Type"].ToString(),
                        IsDelete = 0,
                        Describe = Row["Describe"].ToString(),
                        UserCode = Bp.LoginUserCode
                    });
                }
                else//修改
                {
                    //修改Tb_Configuratio_Department表
                    string updatesql = "UPDATE [dbo].[Tb_Configuratio_Department]" +
                        "SET Name = @Name," +
                        "    RegisterSetIID=@RegisterSetIID," +
                        "    AddPeople = @AddPeople," +
                        "    Describe = @Describe," +
                        "    AddTime = @AddTime," +
                        "    UserCode=@UserCode," +
                        "    Type=@Type" +
                        "   " +
                        "WHERE IID = @IID";
                    // Besides the edited fields, the update resets AddPeople, AddTime and UserCode
                    // to the current user and time.
                    AffectRow = conn.Execute(updatesql, new
                    {
                        Name = Row["Name"].ToString(),
                        RegisterSetIID = Row["RegisterSetIID"].ToString(),
                        AddPeople = Bp.LoginUserName,
                        Describe = Row["Describe"].ToString(),
                        AddTime = DateTime.Now,
                        UserCode = Bp.LoginUserCode,
                        Type = Row["Type"].ToString(),
                        IID = Row["IID"].ToString()
                    });

                    //修改Tb_Configuratio_RegisterSet表
                    string updatesql1 = "UPDATE [dbo].[Tb_Configuratio_RegisterSet]" +
                        "SET LastUpdateTime = @LastUpdateTime" +
                        "   " +
                        "WHERE IID = @IID";
                    // AffectRow is overwritten here, so on edit the result depends on this
                    // register-set update. If the department update succeeds but no register set
                    // has that RegisterSetIID, the method still returns "false|保存失败".
                    AffectRow = conn.Execute(updatesql1, new
                    {
                        LastUpdateTime = DateTime.Now,//最后时间
                        IID = Row["RegisterSetIID"].ToString()
                    });
                }
                if (AffectRow > 0)
                {
                    return "true|保存成功";
                }
                else
                {
                    return "false|保存失败";
                }
            }
        }

        /// <summary>
        /// 保存密码
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SavePassWord(DataRow Row)
        {
            // Removes every stored password row before inserting the new hash. The two statements
            // are not wrapped in a transaction, so if the insert throws, the table stays empty and
            // ExistPassWord returns "false" for any input until the next successful save.
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                //删除原密码
                conn.Execute("DELETE FROM Tb_Configuratio_PassWord ");
                int AffectRow;
                string updatesql = "INSERT INTO [dbo].[Tb_Configuratio_PassWord]" +
                    "(" +
                    "    [IID],[PassWord],[AddTime]" +
                    ")" +
                    "VALUES" +
                    "(" +
                    "    NEWID(),@PassWord,@AddTime" +
                    ")";
                // The input is read from InputPassword, while ExistPassWord reads PassWord. Both
                // pass through MD5Encrypt32, so identical text produces the same stored and
                // compared value.
                AffectRow = conn.Execute(updatesql, new
                {
                    PassWord = MD5Encrypt32(Row["InputPassword"].ToString()), //密码
                    AddTime = DateTime.Now,//最后时间
                });
                if (AffectRow > 0)
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
        }


        /// <summary>
        /// 32位MD5加密
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string MD5Encrypt32(string password)
        {
            string cl = password;
            string pwd = "";
            // The string is encoded as UTF-8 before hashing, so stored hashes match only input
            // hashed with the same encoding.
            MD5 md5 = MD5.Create();//实例化一个md5对像
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));
            // Each byte is written in uppercase hex without zero padding. For example, 0x0A
            // becomes "A" and 0xFF becomes "FF", so the result can be shorter than 32 characters.
            // Stored password rows use this exact format, and any change to it would stop existing
            // hashes from matching.
            for (int i = 0; i < s.Length; i++)
            {
                // 将得到的字节使用十六进制格式，格式后的字符是大写字符
                pwd = pwd + s[i].ToString("X");
            }
            return pwd;
        }


        /// <summary>
        /// Adds a new record, then replaces its question rows and attachment rows. Each step opens
        /// its own connection and no transaction covers them.
        /// </summary>
        private string Add(DataRow Row)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {

                int AffectRow;
                // The key is generated in code rather than with NEWID() because the same value
                // must also be written as ConfiguratioInfoIID on the question and attachment rows
                // inserted after the record.
                string key = Guid.NewGuid().ToString();

                //保存之前需要先判断是否存在该人的身份证
                bool hasRecord = ExistIdentificationNumber(Row["IdentificationNumber"].ToString());
                // Returns before anything is written when an undeleted record already has this
                // identification number.
                if (hasRecord)
                {
                    return "false|身份证号已经存在";

                }


                string insertSql = "INSERT INTO [dbo].[Tb_Configuratio_Info]" +
                    "(" +
                    "    [IID]" +
                    "   ,[AreaName]" +
                    "   ,[EntryName]" +
                    "   ,[DepartmentName]" +
                    "   ,[Title]" +
                    "   ,[CustomerName]" +
                    "   ,[IdentificationNumber]" +
                    "   ,[Sex]" +
                    "   ,[Age]" +
                    "   ,[ContactNumber]" +
                    "   ,[CurrentAddress]" +
                    "   ,[OnlineState]" +
                    "   ,[RegistrationTime]" +
                    "   ,[Remarks]" +
                    "   ,[Details]" +
                    "   ,[OrganCode]" +
                    "   ,[CommID]" +
                    "   ,[IsDelete]" +
                    "   ,[AddTime]" +
                    "    ,[HouseAddress]" +
                    "    ,[PresentAddress]" +
                    "    ,[CompanyName]" +
                    ")" +
                    "VALUES" +
                    "(" +
                    "    @IID,@AreaName,@EntryName,@DepartmentName,@Title,@CustomerName,@IdentificationNumber,@Sex,@Age,@ContactNumber," +
                    "    @CurrentAddress,@OnlineState,@RegistrationTime,@Remarks,@Details,@OrganCode,@CommID,@IsDelete,@AddTime,@HouseAddress,@PresentAddress,@CompanyName" +
                    ")";
                // Every listed column must exist in the row, or DataRow throws before the insert.
                // Age and RegistrationTime are passed as text, so SQL Server converts them.
                // Details is always written as empty.
                AffectRow = conn.Execute(insertSql, new
                {
                    IID = key,
                    AreaName = Row["AreaName"].ToString(),
                    EntryName = Row["EntryName"].ToString(),
                    DepartmentName = Row["DepartmentName"].ToString(),
                    Title = Row["Title"].ToString(),
                    CustomerName = Row["CustomerName"].ToString(),
                    IdentificationNumber = Row["IdentificationNumber"].ToString(),
                    Sex = Row["Sex"].ToString(),
                    Age = Row["Age"].ToString(),
                    ContactNumber = Row["ContactNumber"].ToString(),
                    CurrentAddress = Row["CurrentAddress"].ToString(),
                    OnlineState = Row["OnlineState"].ToString(),
                    RegistrationTime = Row["RegistrationTime"].ToString(),
                    Remarks = Row["Remarks"].ToString(),
                    Details = string.Empty,
                    OrganCode = Row["OrganCode"].ToString(),
                    CommID = Row["CommID"].ToString(),
                    IsDelete = 0,
                    AddTime = DateTime.Now,
                    HouseAddress = Row["HouseAddress"].ToString(),
                    PresentAddress = Row["PresentAddress"].ToString(),
                    CompanyName = Row["CompanyName"].ToString(),
                });
                //插入问题
                InsertQuestion(key, Row["GridData"].ToString());
                //保存附件
                SaveAdjunct(key, Row["FileListInfoAll"].ToString());
                // Questions and attachments are already saved before this check. Their results are
                // not inspected, so the message reflects only the main insert.
                if (AffectRow > 0)
                {
                    return "true|保存成功";
                }
                else
                {
                    return "false|保存失败";
                }
            }
        }
        /// <summary>
        /// Overwrites the record with the given IID and then replaces its questions and
        /// attachments. Unlike Add, it does not check the identification number for duplicates.
        /// </summary>
        private string Update(DataRow Row)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                int AffectRow;
                // Sets IsDelete to 0 and AddTime to now, so saving a soft-deleted IID makes it
                // visible in listings again, with its add time reset.
                string updateSql = "UPDATE [dbo].[Tb_Configuratio_Info]" +
                   "SET" +
                    "     [AreaName]=@AreaName" +
                   "   ,[EntryName]=@EntryName" +
                   "   ,[DepartmentName]=@DepartmentName" +
                   "   ,[Title]=@Title" +
                   "   ,[CustomerName]=@CustomerName" +
                   "   ,[IdentificationNumber]=@IdentificationNumber" +
                   "   ,[Sex]=@Sex" +
                   "   ,[Age]=@Age" +
                   "   ,[ContactNumber]=@ContactNumber" +
                   "   ,[CurrentAddress]=@CurrentAddress" +
                   "   ,[OnlineState]=@OnlineState" +
                   "   ,[RegistrationTime]=@RegistrationTime" +
                   "   ,[Remarks]=@Remarks" +
                   "   ,[Details]=@Details" +
                   "   ,[OrganCode]=@OrganCode" +
                   "   ,[CommID]=@CommID" +
                   "   ,[IsDelete]=@IsDelete" +
                   "   ,[AddTime]=@AddTime" +
                   "   ,[HouseAddress]=@HouseAddress" +
                   "   ,[PresentAddress]=@PresentAddress" +
                   "   ,[CompanyName]=@CompanyName" +
                   "  WHERE IID=@IID" +
                   "";
                // If no row has this IID, AffectRow is 0, but InsertQuestion and SaveAdjunct still
                // run for that IID below.
                AffectRow = conn.Execute(updateSql, new
                {
                    AreaName = Row["AreaName"].ToString(),
                    EntryName = Row["EntryName"].ToString(),
                    DepartmentName = Row["DepartmentName"].ToString(),
                    Title = Row["Title"].ToString(),
                    CustomerName = Row["CustomerName"].ToString(),
                    IdentificationNumber = Row["IdentificationNumber"].ToString(),
                    Sex = Row["Sex"].ToString(),
                    Age = Row["Age"].ToString(),
                    ContactNumber = Row["ContactNumber"].ToString(),
                    CurrentAddress = Row["CurrentAddress"].ToString(),
                    OnlineState = Row["OnlineState"].ToString(),
                    RegistrationTime = Row["RegistrationTime"].ToString(),
                    Remarks = Row["Remarks"].ToString(),
                    Details = string.Empty,
                    OrganCode = Row["OrganCode"].ToString(),
                    CommID = Row["CommID"].ToString(),
                    IsDelete = 0,
                    AddTime = DateTime.Now,
                    HouseAddress = Row["HouseAddress"].ToString(),
                    PresentAddress = Row["PresentAddress"].ToString(),
                    CompanyName = Row["CompanyName"].ToString(),
                    IID = Row["IID"].ToString(),
                });
                //删除之前插入的问题再插入
                InsertQuestion(Row["IID"].ToString(), Row["GridData"].ToString());
                //保存附件
                SaveAdjunct(Row["IID"].ToString(), Row["FileListInfoAll"].ToString());
                // As in Add, the result reports only the main update and not the question or
                // attachment writes.
                if (AffectRow > 0)
                {
                    return "true|保存成功";
                }
                else
                {
                    return "false|保存失败";
                }
            }
        }
        /// <summary>
        /// 问题集合
        /// </summary>
        /// <param name="strguid"></param>
        /// <param name="strGridData"></param>
        private void InsertQuestion(string strguid, string strGridData)
        {
            //先删除
            DeleteQuestion(strguid);
            // The delete above runs before this check, so a GridData of exactly "[]" clears all
            // questions for the record. Only that exact text skips parsing, and any other value is
            // handed to JsonToDataTable.
            if (strGridData != "[]")
            {
                // Each parsed row must have QuestionName and OptionContent columns, since both are
                // read by name for every insert.
                DataTable dtGridData = JSONHelper.JsonToDataTable(strGridData);
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    // One INSERT per grid row on the same connection. If an insert fails partway,
                    // the earlier rows remain and the old ones are already deleted.
                    foreach (DataRow newrow in dtGridData.Rows)
                    {
                        string updateSql = "INSERT INTO [dbo].[Tb_Configuratio_Question]" +
                        "(   [IID]" +
                        "   ,[ConfiguratioInfoIID]" +
                        "   ,[QuestionName]" +
                        "   ,[OptionContent]" +
                        "   ,[IsDelete]" +
                        "   ,[AddTime]" +
                    "    )VALUES" +
                   "    (" +
                   "        NEWID(),@ConfiguratioInfoIID,@QuestionName,@OptionContent,@IsDelete,@AddTime" +
                   "    )";
                        int count = conn.Execute(updateSql, new
                        {
                            ConfiguratioInfoIID = strguid,
                            QuestionName = newrow["QuestionName"].ToString(),
                            OptionContent = newrow["OptionContent"].ToString(),
                            IsDelete = 0,
                            AddTime = DateTime.Now
                        });
                    }
                }
            }

        }
        /// <summary>
        /// 保存附件
        /// </summary>
        /// <param name="ConfiguratioInfoIID"></param>
        /// <param name="FileListInfoAll"></param>
        private void SaveAdjunct(string ConfiguratioInfoIID, string FileListInfoAll)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // Unlike InsertQuestion, the delete happens only inside this check. A
                // FileListInfoAll of "[]" therefore leaves the existing attachment rows unchanged
                // instead of clearing them.
                if (FileListInfoAll != "[]")
                {
                    //先删除原有的记录
                    conn.Execute("DELETE FROM Tb_Configuratio_FileList WHERE ConfiguratioInfoIID=@ConfiguratioInfoIID", new
                    {
                        ConfiguratioInfoIID = ConfiguratioInfoIID
                    });

                    // Each row must provide FileName, FilePath, FileType and FileSize. FileSize is
                    // passed as text, and no key column is supplied, so the table's "Id" is set by
                    // the database.
                    DataTable dtGridData = JSONHelper.JsonToDataTable(FileListInfoAll);
                    foreach (DataRow newrow in dtGridData.Rows)
                    {
                        string updateSql = "INSERT INTO [dbo].[Tb_Configuratio_FileList]" +
                    "(   [FileName]" +
                    "   ,[FilePath]" +
                    "   ,[FileType]" +
                    "   ,[FileSize]" +
                    "   ,[ConfiguratioInfoIID]" +
                    "   ,[AddTime]" +
                   " )VALUES" +
                  "  (" +
                  "      @FileName,@FilePath,@FileType,@FileSize,@ConfiguratioInfoIID,@AddTime" +
                   "  )";
                        // Inserts run one at a time after the delete. A failure partway leaves
                        // only the rows inserted so far.
                        int count = conn.Execute(updateSql, new
                        {
                            FileName = newrow["FileName"].ToString(),
                            FilePath = newrow["FilePath"].ToString(),
                            FileType = newrow["FileType"].ToString(),
                            FileSize = newrow["FileSize"].ToString(),
                            ConfiguratioInfoIID = ConfiguratioInfoIID,
                            AddTime = DateTime.Now
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Soft-deletes a record in Tb_Configuratio_Info. Its question and attachment rows are left
        /// in place. Returns "false" when no row has the IID.
        /// </summary>
        private string Del(DataRow Row)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                int AffectRow = conn.Execute("UPDATE Tb_Configuratio_Info SET IsDelete=1 where IID=@IID", new
                {
                    IID = Row["IID"].ToString()
                });
                if (AffectRow > 0)
                {
                    return "true";
                }
                return "false";
            }
        }
        /// <summary>
        /// Soft-deletes a department row. This is the counterpart of Del, which targets records
        /// instead, and it returns "true" or "false" depending on whether a row matched.
        /// </summary>
        private string Delete(DataRow Row)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                int AffectRow = conn.Execute("UPDATE Tb_Configuratio_Department SET IsDelete=1 where IID=@IID", new
                {
                    IID = Row["IID"].ToString()
                });
                if (AffectRow > 0)
                {
                    return "true";
                }
                return "false";
            }
        }
        /// <summary>
        /// Deletes question rows outright. It returns "false" when there were none to delete, and
        /// InsertQuestion ignores that result.
        /// </summary>
        private string DeleteQuestion(string ConfiguratioInfoIID)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                int AffectRow = conn.Execute("DELETE FROM Tb_Configuratio_Question WHERE ConfiguratioInfoIID=@ConfiguratioInfoIID", new
                {
                    ConfiguratioInfoIID = ConfiguratioInfoIID
                });
                if (AffectRow > 0)
                {
                    return "true";
                }
                return "false";
            }
        }
        /// <summary>
        /// 生成二维码
        /// </summary>
        private string QRCode(DataTable data)
        {
            string domainPath = System.Configuration.ConfigurationManager.AppSettings["ConfiguratioUrl"];
            string sleepTime = System.Configuration.ConfigurationManager.AppSettings["sleepTime"];
            DataRow Row = data.Rows[0];
            System.Drawing.Bitmap image;
            // The export filter is read from LoginExcelSQL on a new BasePage instance and is
            // applied to the query run by CreateExcel.
            string strSQL = new BasePage().LoginExcelSQL;
            string CommID = Row["CommID"].ToString();
            // Like GetSql, a CommID of "0" is expanded to every community under the row's
            // OrganCode before it goes into the link.
            if (CommID == "0")
            {
                string OrganCode = Row["OrganCode"].ToString();
                CommID = GetCommID(OrganCode);
            }
            // Despite the variable name, the sum is used as seconds. For example, a sleepTime of
            // "60" gives 90, so SN is 90 seconds after now.
            double sleepMinute = Convert.ToDouble(sleepTime) + 30;
            // The spreadsheet is written and its URL obtained before the QR image is built,
            // because that URL is embedded in the link as the path parameter.
            string Excelpath = CreateExcel(CommID, strSQL);
            DateTime SN = DateTime.Now.AddSeconds(sleepMinute);

            // SN is inserted with DateTime's default culture-dependent text. CompanyName is sent
            // empty and IsSM is fixed at 1.
            string code = domainPath + "/ELBELIA/M_Main/FloatingPopulation/AppH5/Register/Index.aspx?UserCode=" + Bp.LoginUserCode + "&CommID=" + CommID + "&CompanyName=&IsSM=1&path=" + Excelpath + "&sltime=" + SN;

            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            // Byte mode with error-correction level M is used, and each module is drawn 4 units
            // wide.
            qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            qrCodeEncoder.QRCodeScale = 4;
            qrCodeEncoder.QRCodeVersion = 0;
            qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
            // The whole link, including its scheme and separators, is URL-encoded. The text stored
            // in the QR image is therefore the encoded form, not the raw link.
            string str = System.Web.HttpUtility.UrlEncode(code);
            image = qrCodeEncoder.Encode(str, System.Text.Encoding.UTF8);
            //保存生成的二维码图片地址
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            //绝对地址，保存到服务器
            string path = System.AppDomain.CurrentDomain.BaseDirectory + "upload\\erweima\\";
            // The file name is the current time down to ten-thousandths of a second, so two images
            // created within the same tick share a name and the later one overwrites the earlier.
            string fileAllPath = path + fileName + ".jpg";
            if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);

            // The directory under the application base is created on first use. The returned value
            // is relative and uses backslashes.
            image.Save(fileAllPath);
            return @"upload\erweima\" + fileName + ".jpg";
        }
        #region 导出Excel

        /// <summary>
        /// 生成Excel
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public string CreateExcel(string CommID, string strSQL)
        {
            // Builds a fixed SELECT whose aliases become the spreadsheet's column headings. The
            // CommID argument does not take part in the query.
            string strReturn = string.Empty;
            StringBuilder strSQl = new StringBuilder();
            strSQl.Append("SELECT ");
            strSQl.Append(" CompanyName as 公司名称,");
            strSQl.Append(" AreaName as 区域名称,");
            strSQl.Append(" EntryName as 项目名称,");
            strSQl.Append(" DepartmentName as 部门名称,");
            strSQl.Append(" Title as 职务名称,");
            strSQl.Append(" CustomerName as 客户姓名,");
            strSQl.Append(" IdentificationNumber as 证件号码,");
            strSQl.Append(" Sex as 性别,");
            strSQl.Append(" Age as 年龄,");
            strSQl.Append(" ContactNumber as 联系电话,");
            strSQl.Append(" CurrentAddress as 所在城市,");
            strSQl.Append(" PresentAddress as 现住地址,");
            strSQl.Append(" HouseAddress as 房屋地址,");
            strSQl.Append(" OnlineState as 在职状态,");
            strSQl.Append(" RegistrationTime as 登记时间,");
            strSQl.Append(" Remarks as 备注");
            // The filter is appended after "where 1>0", which matches GetSql's fragments that
            // begin with AND. If strSQL is empty, every row of Tb_Configuratio_Info is exported,
            // soft-deleted ones included.
            strSQl.Append("  FROM  Tb_Configuratio_Info  where 1>0  ");
            strSQl.Append(strSQL);

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQl.ToString()).Tables[0];
            // The spreadsheet is written under the header text 人口登记明细, and the caller receives the
            // public URL, not a disk path.
            strReturn = NewExportDataGridToCSV(dt, "人口登记明细");
            return strReturn;
        }
        /// <summary>
        /// EasyUI导出EXCEL
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="strHeaderText"></param>
        /// <returns></returns>
        public static string NewExportDataGridToCSV(DataTable dt, string strHeaderText)
        {
            // Despite the name, this writes an .xlsx file rather than CSV. It needs
            // HttpContext.Current and fails with a NullReferenceException when called outside a
            // web request.
            string domainPath = System.Configuration.ConfigurationManager.AppSettings["ConfiguratioUrl"];
            //新的导出方法
            HttpContext curContext = System.Web.HttpContext.Current;
            // Files go to the ConfiguratioTemp folder under the application root. The folder is
            // created if missing, and nothing here removes older files.
            string folderPath = HttpContext.Current.Server.MapPath("~/ConfiguratioTemp");
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            // A GUID in "N" format, which is 32 hex digits without dashes, keeps each export's
            // file name distinct.
            string fileName = Guid.NewGuid().ToString("N") + ".xlsx";
            string fileAllPath = string.Format(@"{0}/" + fileName, folderPath);
            // Passes the table, header text and full disk path to
            // Common.AsposeToExcel.OutFileToDisk, which produces the file.
            Common.AsposeToExcel.OutFileToDisk(dt, strHeaderText, fileAllPath);
            // The returned URL combines the ConfiguratioUrl setting with a fixed
            // /ELBELIA/M_Main/ConfiguratioTemp/ segment and the file name. That segment must point
            // to the same folder that Server.MapPath resolved above.
            string excelPath = domainPath + @"/ELBELIA/M_Main/ConfiguratioTemp/" + fileName;
            return excelPath;
        }
        #endregion
    }
}
