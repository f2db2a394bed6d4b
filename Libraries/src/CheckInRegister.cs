/*
 * Routes check-in registration requests to handlers by operation name, reading arguments from the
 * first row of the incoming table. The handlers list, fetch, edit, audit, reject and delete
 * registration records, their enclosure files, and the agreement templates stored in
 * Tb_Template_Collection_Agreement. A handler does one of three things: runs SQL text it builds,
 * with values quoted through SqlEscape; runs a stored procedure; or passes a filter fragment to
 * BaseGetData.GetList for paging. All of them use the login connection string from Bp and answer
 * through _resultMsgTemplate or a JSON helper. GetAgreement fills a template's placeholders from a
 * view row and the room's key records. SetState also copies the registration's CollectFloorDate
 * onto its room.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Aliyun.OpenServices.OpenStorageService;
using ELBELIA.Model;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// 收楼登记
    /// </summary>
    public class CheckInRegister : PubInfo
    {
        object thisLock = new object();


        /// <summary>
        /// 业务处理入口
        /// </summary>
        public override string Operate(string opType, DataTable data)
        {
            string ret = "";
            // Only the first row is read, so an empty table throws IndexOutOfRangeException here.
            // An opType with no matching case leaves ret as "" and touches no data.
            DataRow dr = data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            switch (opType)
            {
                case "GetListTemplate":
                    ret = GetListTemplate(dr);
                    break;
                case "GetListTemplateWhere":
                    ret = GetListTemplateWhere(dr);
                    break;
                case "EditTemplate":
                    ret = EditTemplate(dr);
                    break;
                case "GetModelByIDTemplate":
                    ret = GetModelByIDTemplate(dr);
                    break;
                case "DelTemplate":
                    ret = DelTemplate(dr);
                    break;


                case "GetListCheckInRegister":
                    ret = GetListCheckInRegister(dr);
                    break;
                case "EditCheckInRegister":
                    ret = EditCheckInRegister(dr);
                    break;
                case "AuditingCheckInRegister":
                    ret = AuditingCheckInRegister(dr);
                    break;
                case "EditCheckInRegisterEnclosure":
                    ret = EditCheckInRegisterEnclosure(dr);
                    break;
                case "DelCheckInRegisterEnclosure":
                    ret = DelCheckInRegisterEnclosure(dr);
                    break;

                case "GetModelByIDCheckInRegister":
                    ret = GetModelByIDCheckInRegister(dr);
                    break;

                case "GetModelByIDCheckInRegisterAgreement":
                    ret = GetModelByIDCheckInRegisterAgreement(dr);
                    break;
                case "DelCheckInRegister":
                    ret = DelCheckInRegister(dr);
                    break;

                case "SetState":
                    ret = SetState(dr);
                    break;


                case "EditCheckInRegisterReject":
                    ret = EditCheckInRegisterReject(dr);
                    break;
                case "GetListCheckInRegisterEnclosure":
                    ret = GetListCheckInRegisterEnclosure(dr);
                    break;
            }
            return ret;
        }


        #region 收楼协议模板

        /// <summary>
        /// 获取列表--列表查询
        /// </summary>
        private string GetListTemplate(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            // The Type and TemplateName columns of the request row become the WHERE fragment for
            // the grid, each with the match kind given beside it.
            string strWhere = BaseFun.ConvertSearchSql(row, new string[,] { { "Type", "string" },{"TemplateName","stringNotNull" }});
            strSql.Append(strWhere);
            // The same filter fragment is stored in Bp.LoginExcelSQL as well as used for paging.
            Bp.LoginExcelSQL = strSql.ToString();
            int totalPages = 0;
            int totalRecords = 0;

            // The page and rows columns must hold integers, or Convert throws before any query
            // runs. Results are sorted on type. The out totals are not read here; the grid JSON is
            // built from ds alone.
            DataSet ds = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out totalPages, out totalRecords, strSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "type", 1, "Tb_Template_Collection_Agreement", "ID", "*");

            return JSONHelper.ToEasyUiGrid(ds);
        }


        private string GetListTemplateWhere(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns every template of the requested Type as a JSON array. SqlEscape doubles
            // single quotes, so a value like a'b is sent as 'a''b' and stays inside the string
            // literal.
            strSql.Append($"select * from Tb_Template_Collection_Agreement where Type='{SqlEscape(row["Type"])}'");
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString());
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        #endregion

        private string EditTemplate(DataRow row)
        {
            Tb_Template_Collection_Agreement model = new Tb_Template_Collection_Agreement();
            // The model is filled from the request row's columns. CreateDate and Operator are then
            // overwritten with the current time and the login user, on update as well as on
            // insert.
            AppGlobal.FillModel(row, model);

            model.CreateDate = DateTime.Now;
            model.Operator = Bp.LoginUserName;
            int ret = 0;
            string proc = "Proc_Tb_Template_Collection_Agreement_Insert";
            // An empty ID selects the insert procedure and gets a fresh Guid. Any other ID selects
            // the update procedure for that record.
            if (string.IsNullOrEmpty(model.ID))
            {
                model.ID = Guid.NewGuid().ToString();
            }
            else
            {
                proc = "Proc_Tb_Template_Collection_Agreement_Update";
            }


            // Procedure parameters are built from the whole model. Success is judged only by the
            // procedure's out value being greater than zero.
            new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure(proc,
                Help.GetParameter(model),
                out ret);

            // Replies with the success flag, an empty message and empty data.
            return string.Format(_resultMsgTemplate, ret > 0 ? "true" : "false", "", "");
        }


        #region 获取模型

        private string GetModelByIDTemplate(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            // Only the first match is taken. If no template has this ID, Rows[0] on the next lines
            // throws instead of returning an empty object.
            strSql.Append($"select top 1 * from Tb_Template_Collection_Agreement where id='{SqlEscape(row["ID"])}'");
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString());
            return JSONHelper.ToJsonRow(ds.Tables[0].Rows[0]);
        }

        #endregion

        private string DelTemplate(DataRow row)
        {
            // The ID is bound as a VarChar(36) parameter rather than written into the SQL. That
            // size fits the 36-character strings that Guid.ToString() produces for the IDs this
            // class creates.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.VarChar,36),
                    };

            parameters[0].Value = row["ID"].ToString();


            int result = 0;
            new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure("Proc_Tb_Template_Collection_Agreement_Delete",
                parameters,
                out result);

            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
        }


        private string GetListCheckInRegisterEnclosure(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            // The request's ID is the registration ID. Enclosure rows are matched on their
            // TransferID column and passed as an AND clause to the paging helper, sorted by Name.
            var strWhere = $" and TransferID='{SqlEscape(row["ID"])}'";
            strSql.Append(strWhere);

            Bp.LoginExcelSQL = strSql.ToString();
            int totalPages = 0;
            int totalRecords = 0;

            DataSet ds = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out totalPages, out totalRecords, strSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Name", 1, "Tb_CheckIn_Register_Enclosure", "ID", "*");

            return JSONHelper.ToEasyUiGrid(ds);
        }


        /// <summary>
        /// 获取列表--列表查询
        /// </summary>
        private string GetListCheckInRegister(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            string strWhere = BaseFun.ConvertSearchSql(row, new string[,] { { "HouseName", "string" }, { "OwnerName", "string" } });
            strSql.Append(strWhere);
            // The community filter is added only when the login community ID converts to a
            // non-zero integer. For example, 1024 appends " AND CommID=1024", while 0 lists
            // registrations from every community.
            if (AppGlobal.StrToInt(Bp.LoginCommID.ToString()) != 0)
            {
                strSql.Append(" AND CommID=" + Bp.LoginCommID.ToString());
            }
            Bp.LoginExcelSQL = strSql.ToString();
            int totalPages = 0;
            int totalRecords = 0;

            // Reads from the filter view rather than the base table, sorted on State, with the
            // same page and rows requirements as the template grid.
            DataSet ds = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out totalPages, out totalRecords, strSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "State", 0, "View_Tb_CheckIn_Register_Filter", "ID", "*");

            return JSONHelper.ToEasyUiGrid(ds);
        }


        private string EditCheckInRegister(DataRow row)
        {
            int result = 0;
            try
            {
                Tb_CheckIn_Register model = new Tb_CheckIn_Register();
                AppGlobal.FillModel(row, model);
                string strSql = "";

                // New records get a creation time, a fresh Guid and State 0 before the INSERT is
                // built. Existing records are updated by ID with the values filled from the row.
                if (string.IsNullOrEmpty(model.ID))
                {
                    model.CreateDate = DateTime.Now;
                    model.ID = Guid.NewGuid().ToString();
                    model.State = 0;
                    strSql = SqlBuilderHelper.GetInsertSql<Tb_CheckIn_Register>(model, "Tb_CheckIn_Register");
                }
                else
                {
                    strSql = SqlBuilderHelper.GetUpdateSql<Tb_CheckIn_Register>(model, "Tb_CheckIn_Register", "ID", "", "");
                }

                result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strSql);

                // The record's ID is returned in the data slot: the new Guid on insert, the given
                // ID on update. Enclosure rows reference a registration by this ID.
                return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", model.ID);
            }
            catch (Exception ex)
            {
                // Any failure, including one raised by the SQL, is caught and reported as false,
                // with the full exception text as the message.
                return string.Format(_resultMsgTemplate, "false", ex.ToString(), "");
            }
        }



        #region 编辑收楼资料文件

        /// <summary>
        /// 编辑收楼资料文件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string EditCheckInRegisterEnclosure(DataRow dr)
        {
            int result = 0;
            // The INSERT has no column list, so the value order must match the table's columns:
            // newid(), the registration ID, a display name from GetTypeImgName, the file URL, an
            // empty string, the raw type code and the server time. For example, FileType "22"
            // stores the name "监护证明".
            var strSql = $" INSERT INTO Tb_CheckIn_Register_Enclosure VALUES(newid(),'{SqlEscape(dr["ID"])}','{GetTypeImgName(dr["FileType"].ToString())}','{SqlEscape(dr["FileUrl"])}','','{SqlEscape(dr["FileType"])}',GetDate()) ";
            result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strSql);

            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
        }
        #endregion

        #region 审核收楼登记
        /// <summary>
        /// /审核收楼登记
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string AuditingCheckInRegister(DataRow dr)
        {
            int result = 0;
            // State, Reason and ReasonType are written exactly as sent, each as a quoted string.
            // The reply is true only when ExecuteSql reports more than zero for the given ID.
            var strSql = $" UPDATE Tb_CheckIn_Register SET State='{SqlEscape(dr["State"])}',Reason='{SqlEscape(dr["Reason"])}',ReasonType='{SqlEscape(dr["ReasonType"])}' WHERE ID='{SqlEscape(dr["ID"])}' ";
            result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strSql);
            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
        }
        #endregion

        #region 删除收楼资料文件

        /// <summary>
        /// 删除收楼资料文件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelCheckInRegisterEnclosure(DataRow dr)
        {
            int result = 0;
            // Removes a single enclosure row by its own ID, not by the registration it belongs to.
            var strSql = $" DELETE Tb_CheckIn_Register_Enclosure  WHERE ID='{SqlEscape(dr["ID"])}'";
            result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strSql);

            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
        }

        #endregion


        //根据类型编码获取文件名
        string GetTypeImgName(string type)
        {
            // Blank, whitespace or unlisted codes keep the default name "未命名". Codes 12, 24 and 34
            // all map to the same notice title.
            string fileName = "未命名";
            if (!string.IsNullOrWhiteSpace(type))
            {
                switch (type)
                {
                    //业主身份证=11，收楼通知书=12，
                    //监护人身份证原件=21，监护证明=22，业主户口本(或身份证)=23，收楼通知书=24，
                    //法人代表身份证原件=31，营业执照=32，法人代表证明书=33，收楼通知书=34
                    case "11":
                        fileName = "业主身份证";
                        break;
                    case "12":
                        fileName = "《收楼通知书》";
                        break;
                    case "21":
                        fileName = "监护人身份证原件";
                        break;
                    case "22":
                        fileName = "监护证明";
                        break;
                    case "23":
                        fileName = "业主户口本(或身份证)";
                        break;
                    case "24":
                        fileName = "《收楼通知书》";
                        break;
                    case "31":
                        fileName = "法人代表身份证原件";
                        break;
                    case "32":
                        fileName = "《营业执照》";
                        break;
                    case "33":
                        fileName = "《法人代表证明书》";
                        break;
                    case "34":
                        fileName = "《收楼通知书》";
                        break;
                    default:
                        break;
                }
            }
            return fileName;
        }
        #region 收楼登记
        /// <summary>
        /// 驳回收楼登记
        /// </summary>
        private string EditCheckInRegisterReject(DataRow row)
        {
            Tb_CheckIn_Register model = new Tb_CheckIn_Register();
            // The model is filled from the row only to read its ID and Reason. State is forced to
            // 3 whatever the request says.
            AppGlobal.FillModel(row, model);
            string strSql = $"UPDATE Tb_CheckIn_Register SET State=3,Reason='{SqlEscape(model.Reason)}' WHERE id ='{SqlEscape(model.ID)}'";
            int result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strSql);
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query($"SELECT * FROM View_Tb_CheckIn_Register_Filter WHERE Id='{SqlEscape(row["ID"])}'").Tables[0];
            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
        }
        #endregion

        #region 获取模型

        private string GetModelByIDCheckInRegister(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns the first matching view row as JSON. When nothing matches, Rows[0] throws.
            strSql.Append($"select * from View_Tb_CheckIn_Register_Filter where id='{SqlEscape(row["ID"])}'");
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString());
            return JSONHelper.ToJsonRow(ds.Tables[0].Rows[0]);
        }

        #endregion

        private string GetModelByIDCheckInRegisterAgreement(DataRow row)
        {
            int result = 0;
            StringBuilder strSql = new StringBuilder();
            // Fills the template of type "收楼协议" from the first view row for this ID. result is set
            // to 1 without checks, so the reply is true even when no row or template was found and
            // the data slot is "".
            strSql.Append($"select top 1 * from View_Tb_CheckIn_Register_Filter where id='{SqlEscape(row["ID"])}'");
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString());
            var json = GetAgreement(ds.Tables[0], "收楼协议");
            result = 1;
            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", json);
        }
        private string GetModelByIDRenoKeysAgreement(DataRow row)
        {
            int result = 0;
            StringBuilder strSql = new StringBuilder();
            // Reads the renovation-keys view instead of the registration view, then fills the
            // template with the same "收楼协议" type.
            strSql.Append($"select top 1 * from [View_Tb_HSPR_RenoKeys_Filter] where id='{SqlEscape(row["ID"])}'");
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString());
            var json = GetAgreement(ds.Tables[0], "收楼协议");
            result = 1;
            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", json);
        }

        /// <summary>
        /// 根据类型获取模板内容
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="type">模板类型：收楼协议，托管协议，领回协议，房屋委托协议</param>
        /// <returns></returns>
        public string GetAgreement(DataTable dt, string type)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Clear();
            // With top 1 and no ORDER BY, the database decides which template is used when several
            // share the type. If none exists, the method returns "".
            strSql.Append("select top 1 * from Tb_Template_Collection_Agreement where Type='" + SqlEscape(type) + "'");
            DataTable dtmodelSql = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString()).Tables[0];
            string tepl = "";
            // Substitution happens only when both the data table and the template query return
            // rows. Only the first data row is used.
            if (dt.Rows.Count > 0 && dtmodelSql.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                tepl = dtmodelSql.Rows[0]["Template"].ToString();
                #region 收楼协议模板
                // Each branch reads columns specific to its source. This one needs OwnerName,
                // DevelopmentCompany, MakeDate and the other registration columns; a missing
                // column makes the DataRow indexer throw ArgumentException.
                if (type == "收楼协议")
                {
                    tepl = tepl.Replace("{业主名字}", dr["OwnerName"].ToString());
                    tepl = tepl.Replace("{开发公司名称}", dr["DevelopmentCompany"].ToString());
                    tepl = tepl.Replace("{项目名称}", dr["CommName"].ToString());
                    var MarkDate = dr["MakeDate"].ToString();
                    // A null date column converts to "", which clears the placeholder. Any other
                    // value goes through DateTime.Parse and keeps only year, month and day. A
                    // string that does not parse throws FormatException.
                    tepl = tepl.Replace("{预约时间}", string.IsNullOrEmpty(MarkDate) ? "" : DateTime.Parse(MarkDate).ToString("yyyy-MM-dd"));
                    tepl = tepl.Replace("{钥匙总数}", dr["KeyCount"].ToString());
                    tepl = tepl.Replace("{大门钥匙总数}", dr["GateKey"].ToString());
                    tepl = tepl.Replace("{房门钥匙总数}", dr["DoorKey"].ToString());
                    //其他类型钥匙
                    strSql.Clear();
                    // Loads every key record for the room, so the agreement lists keys beyond the
                    // gate and door counts taken from the row.
                    strSql.Append(string.Format("select * from Tb_HSPR_RenoKeys where RoomID='{0}'", SqlEscape(dr["RoomID"])));
                    DataTable dtkeys = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString()).Tables[0];
                    string keytype = "";
                    for (int i = 0; i < dtkeys.Rows.Count; i++)
                    {
                        // Rows of key types 0001 and 0002 are skipped, because their counts are
                        // already filled from GateKey and DoorKey. Each remaining row appends
                        // "name钥匙count条,".
                        if (dtkeys.Rows[i]["KeyType"].ToString() != "0001" && dtkeys.Rows[i]["KeyType"].ToString() != "0002")
                        {
                            keytype += string.Format("{0}钥匙{1}条,", dtkeys.Rows[i]["KeyTypeName"], dtkeys.Rows[i]["SurplusKeyNum"]);
                        }
                    }
                    // The trailing comma is trimmed and one leading comma is added. For example,
                    // rows named A with 2 keys and B with 1 key give ",A钥匙2条,B钥匙1条". With no such
                    // rows the placeholder is removed entirely.
                    tepl = tepl.Replace("{其他类型钥匙}", string.IsNullOrEmpty(keytype) ? "" : "," + keytype.TrimEnd(','));
                    tepl = tepl.Replace("{房屋质量保证书份数}", dr["HouseQualityNum"].ToString());
                    tepl = tepl.Replace("{房屋使用说明书份数}", dr["HousingUseNum"].ToString());
                    tepl = tepl.Replace("{其它}", dr["OtherTransferInformation"].ToString());
                    tepl = tepl.Replace("{业主签名}", dr["AgreementOwnerAutograph"].ToString());
                    tepl = tepl.Replace("{开发公司盖章}", dr["AgreementAgentAutograph"].ToString());
                    var ownerTime = dr["AgreementOwnerAutographDate"].ToString();
                    tepl = tepl.Replace("{业主签章日期}", string.IsNullOrEmpty(ownerTime) ? "" : DateTime.Parse(ownerTime).ToString("yyyy-MM-dd"));
                    var sectionTime = dr["AgreementAgentAutographDate"].ToString();
                    tepl = tepl.Replace("{开发公司盖章日期}", string.IsNullOrEmpty(sectionTime) ? "" : DateTime.Parse(sectionTime).ToString("yyyy-MM-dd"));
                }
                #endregion
                else
                #region 托管协议
                if (type == "托管协议")
                {
                    // The custody agreement takes customer, room and contact columns from the row
                    // and a reason from Remark. It repeats the same key listing and adds the
                    // custody start and end dates.
                    tepl = tepl.Replace("{项目名称}", dr["CommName"].ToString());
                    tepl = tepl.Replace("{房屋名称}", dr["RoomName"].ToString());
                    tepl = tepl.Replace("{业主名字}", dr["CustName"].ToString());
                    tepl = tepl.Replace("{身份证}", dr["PaperCode"].ToString());
                    tepl = tepl.Replace("{联系电话}", dr["MobilePhone"].ToString());
                    tepl = tepl.Replace("{委托原因}", dr["Remark"].ToString());
                    tepl = tepl.Replace("{钥匙总数}", dr["KeyCount"].ToString());
                    tepl = tepl.Replace("{大门钥匙总数}", dr["GateKey"].ToString());
                    tepl = tepl.Replace("{房门钥匙总数}", dr["DoorKey"].ToString());
                    //其他类型钥匙
                    strSql.Clear();
                    strSql.Append(string.Format("select * from Tb_HSPR_RenoKeys where RoomID='{0}'", SqlEscape(dr["RoomID"])));
                    DataTable dtkeys = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString()).Tables[0];
                    string keytype = "";
                    for (int i = 0; i < dtkeys.Rows.Count; i++)
                    {
                        if (dtkeys.Rows[i]["KeyType"].ToString() != "0001" && dtkeys.Rows[i]["KeyType"].ToString() != "0002")
                        {
                            keytype += string.Format("{0}钥匙{1}条,", dtkeys.Rows[i]["KeyTypeName"], dtkeys.Rows[i]["SurplusKeyNum"]);
                        }
                    }
                    tepl = tepl.Replace("{其他类型钥匙}", string.IsNullOrEmpty(keytype) ? "" : "," + keytype.TrimEnd(','));
                    var startDate = dr["StartDateTime"].ToString();
                    tepl = tepl.Replace("{托管期限开始时间}", string.IsNullOrEmpty(startDate) ? "" : DateTime.Parse(startDate).ToString("yyyy-MM-dd"));
                    var endDate = dr["EndDateTime"].ToString();
                    tepl = tepl.Replace("{托管期限结束时间}", string.IsNullOrEmpty(endDate) ? "" : DateTime.Parse(endDate).ToString("yyyy-MM-dd"));
                    tepl = tepl.Replace("{业主签名}", dr["AgreementOwnerAutograph"].ToString());
                    tepl = tepl.Replace("{经办人签名}", dr["AgreementAgentAutograph"].ToString());
                    var ownerDate = dr["AgreementOwnerAutographDate"].ToString();
                    tepl = tepl.Replace("{业主签名日期}", string.IsNullOrEmpty(ownerDate) ? "" : DateTime.Parse(ownerDate).ToString("yyyy-MM-dd"));
                    var agentDate = dr["AgreementAgentAutographDate"].ToString();
                    tepl = tepl.Replace("{经办人签名日期}", string.IsNullOrEmpty(agentDate) ? "" : DateTime.Parse(agentDate).ToString("yyyy-MM-dd"));
                }
                #endregion
                else
                #region 领回协议
                if (type == "领回协议")
                {

                    // The reclaim agreement uses the same customer and key fields as the custody
                    // branch, with no reason and no period.
                    tepl = tepl.Replace("{项目名称}", dr["CommName"].ToString());
                    tepl = tepl.Replace("{房屋名称}", dr["RoomName"].ToString());
                    tepl = tepl.Replace("{业主名字}", dr["CustName"].ToString());
                    tepl = tepl.Replace("{身份证}", dr["PaperCode"].ToString());
                    tepl = tepl.Replace("{联系电话}", dr["MobilePhone"].ToString());
                    tepl = tepl.Replace("{钥匙总数}", dr["KeyCount"].ToString());
                    tepl = tepl.Replace("{大门钥匙总数}", dr["GateKey"].ToString());
                    tepl = tepl.Replace("{房门钥匙总数}", dr["DoorKey"].ToString());
                    //其他类型钥匙
                    strSql.Clear();
                    strSql.Append(string.Format("select * from Tb_HSPR_RenoKeys where RoomID='{0}'", SqlEscape(dr["RoomID"])));
                    DataTable dtkeys = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(strSql.ToString()).Tables[0];
                    string keytype = "";
                    for (int i = 0; i < dtkeys.Rows.Count; i++)
                    {
                        if (dtkeys.Rows[i]["KeyType"].ToString() != "0001" && dtkeys.Rows[i]["KeyType"].ToString() != "0002")
                        {
                            keytype += string.Format("{0}钥匙{1}条,", dtkeys.Rows[i]["KeyTypeName"], dtkeys.Rows[i]["SurplusKeyNum"]);
                        }
                    }
                    tepl = tepl.Replace("{其他类型钥匙}", string.IsNullOrEmpty(keytype) ? "" : "," + keytype.TrimEnd(','));
                    tepl = tepl.Replace("{业主签名}", dr["AgreementOwnerAutograph"].ToString());
                    tepl = tepl.Replace("{经办人签名}", dr["AgreementAgentAutograph"].ToString());
                    var ownerDate = dr["AgreementOwnerAutographDate"].ToString();
                    tepl = tepl.Replace("{业主签名日期}", string.IsNullOrEmpty(ownerDate) ? "" : DateTime.Parse(ownerDate).ToString("yyyy-MM-dd"));
                    var agentDate = dr["AgreementAgentAutographDate"].ToString();
                    tepl = tepl.Replace("{经办人签名日期}", string.IsNullOrEmpty(agentDate) ? "" : DateTime.Parse(agentDate).ToString("yyyy-MM-dd"));
                }
                #endregion
                else
                if (type == "房屋委托协议")
                {

                }

                // After all replacements, each double quote in the text becomes a backslash
                // followed by a quote. Other characters, such as backslashes or newlines, are left
                // as they are.
                tepl = tepl.Replace("\"", "\\\"");
            }
            return tepl;
        }


        private string SetState(DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();
            int result = 0;
            // State goes through StrToInt and is written as a bare number. The ID stays a quoted
            // string.
            sbSql.Append($" UPDATE Tb_CheckIn_Register SET [State]={AppGlobal.StrToInt(row["State"].ToString())} where ID='{SqlEscape(row["ID"])}'");
            result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(sbSql.ToString());
            // The room is updated only when the state update changed at least one row.
            if (result > 0)
            {
                sbSql.Clear();
                // Both subqueries look up the same registration ID. Each must return at most one
                // row, or SQL Server raises an error for a subquery used as a value.
                sbSql.Append($" UPDATE Tb_HSPR_Room SET [TakeOverDate]=(SELECT CollectFloorDate FROM  Tb_CheckIn_Register WHERE  ID='{SqlEscape(row["ID"])}') where RoomID=(SELECT RoomID FROM  Tb_CheckIn_Register WHERE  ID='{SqlEscape(row["ID"])}')");
                new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(sbSql.ToString());
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query($"SELECT * FROM View_Tb_CheckIn_Register_Filter WHERE Id='{SqlEscape(row["ID"])}'").Tables[0];
            }
            // The result of the room update is not checked. The reply reflects only the state
            // update.
            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
        }


        private string DelCheckInRegister(DataRow row)
        {
            // Deletion goes through a stored procedure, with the ID bound as a VarChar(36)
            // parameter like in DelTemplate.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.VarChar,36),
                    };

            parameters[0].Value = row["ID"].ToString();


            int result = 0;
            new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure("Proc_Tb_CheckIn_Register_Delete",
                parameters,
                out result);

            return string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
        }

        // 转义SQL字符串中的单引号
        private static string SqlEscape(object value)
        {
            // A null value gives "". DBNull also ends up as "" because its ToString is empty.
            // Everything else is converted to text with each single quote doubled, so a'b becomes
            // a''b.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
