/*
 * Routes audit-screen requests, named by an operation string, to private handlers that read or
 * update property-management records through SQL text. Read handlers either page a view or table
 * through BaseGetData.GetList and return an EasyUI grid, or fetch one row by ID and return it as a
 * JSON object. Edit handlers join several statements into one batch run by a single ExecuteSql
 * call. Most of them update the shared Tb_Comprehensive_Auditing row together with the business
 * record, and they reply through the inherited result template. Most text values placed in SQL
 * pass through SqlSafe first.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// Overrides Operate from PubInfo. The handlers read login details and the connection string
    /// from the inherited Bp member and format replies with the inherited _resultMsgTemplate,
    /// filling in a flag string, a message and a payload.
    /// </summary>
    public class ComprehensiveAuditing : PubInfo
    {
        object thisLock = new object();
        /// <summary>
        /// Only the first row of data reaches a handler, so an empty table throws before dispatch.
        /// An unrecognised opType falls to the default branch and returns an empty string rather
        /// than a failure reply.
        /// </summary>
        public override string Operate(string opType, DataTable data)
        {
            string strResult = "";
            DataRow dr = data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            switch (opType)
            {
                case "GetList":
                    strResult = GetList(dr);
                    break;
                case "EditHouseTransferEnclosure":
                    strResult = EditHouseTransferEnclosure(dr);
                    break;
                case "EditHouseTransfer":
                    strResult = EditHouseTransfer(dr);
                    break;
                case "GetHouseTransferEnclosure":
                    strResult = GetHouseTransferEnclosure(dr);
                    break;
                case "GetModelHouseTransferEnclosure":
                    strResult = GetModelHouseTransferEnclosure(dr);
                    break;
                case "GetModelSingleDecoration":
                    strResult = GetModelSingleDecoration(dr);
                    break;
                case "EditSingleDecoration":
                    strResult = EditSingleDecoration(dr);
                    break;
                case "GetModelParkingManage":
                    strResult = GetModelParkingManage(dr);
                    break;
                case "EditParkingManage":
                    strResult = EditParkingManage(dr);
                    break;
                case "DownAgreement":
                    strResult = DownAgreement(dr);
                    break;
                case "SealAgreement":
                    strResult = SealAgreement(dr);
                    break;
                case "GetModelRenoCust":
                    strResult = GetModelRenoCust(dr);
                    break;
                case "EditRenoCust":
                    strResult = EditRenoCust(dr);
                    break;
                case "EditRenoCustDelay":
                    strResult = EditRenoCustDelay(dr);
                    break;
                case "EditRenoCustMaterial":
                    strResult = EditRenoCustMaterial(dr);
                    break;
                default:
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example, O'Neil becomes O''Neil. A null value becomes an empty string, and
            // DBNull.Value also gives an empty string through its ToString.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 下载附件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DownAgreement(DataRow dr)
        {
            try
            {
                // Only the file-name part of Url is passed to OssGetUrl, so a value such as
                // docs/keys/x.pdf is looked up as x.pdf. The resulting link is returned in the
                // payload slot, and any exception text goes into the message slot.
                return string.Format(_resultMsgTemplate, "true", "", CommonHelp.OssGetUrl(Path.GetFileName(dr["Url"].ToString())));
            }
            catch (Exception err)
            {

                return string.Format(_resultMsgTemplate, "false", err.ToString(), "");
            }
        }
        /// <summary>
        /// 批量盖章
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SealAgreement(DataRow dr)
        {
            // result stays 0 unless the final UPDATE changes rows. Every early exit therefore
            // reports false, with whatever resultMsg holds at that point, defaulting to the
            // seal-failed text.
            string strResult;
            string resultMsg = "盖章失败";
            int result = 0;
            try
            {
                string templateName = dr["TemplateName"].ToString();
                string strSql = "";
                // Finds the seal code bound to the login community for the template with this
                // name. The inner TOP 1 has no ORDER BY, so if several templates share the name,
                // the one used is whichever row the server returns first.
                strSql = "SELECT SignatureCode FROM Tb_SealRegistration_Signature WHERE CommID='" + SqlSafe(Bp.LoginCommID) + "' AND TID=(SELECT TOP 1 ID FROM dbo.Tb_Template_Collection_Agreement WHERE TemplateName='" + SqlSafe(templateName) + "')";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
                // Without a bound seal code, nothing is downloaded and the reply names the missing
                // template.
                if (dt.Rows.Count > 0)
                {
                    byte[] bt = new byte[0];
                    // The agreement is first fetched to a local file. If DownLoad returns an empty
                    // path, the method skips the seal call and keeps the default failure message.
                    string filePath = CommonHelp.DownLoad(dr["Url"].ToString());
                    if (!String.IsNullOrEmpty(filePath))
                    {
                        bt = System.IO.File.ReadAllBytes(filePath);
                        String base64String = Convert.ToBase64String(bt);
                        System.Collections.Specialized.NameValueCollection paraList = new System.Collections.Specialized.NameValueCollection();
                        paraList.Add("esealId", dt.Rows[0]["SignatureCode"].ToString());

                        paraList.Add("pdfBase64", base64String);
                        paraList.Add("xIncrement", System.Configuration.ConfigurationManager.AppSettings["BRATARENSealxIncrement"]);
                        paraList.Add("yIncrement", System.Configuration.ConfigurationManager.AppSettings["BRATARENSealyIncrement"]);
                        paraList.Add("text", System.Configuration.ConfigurationManager.AppSettings["BRATARENSealText"]);
                        // The PDF is sent as base64 form fields, together with the seal code and
                        // the offset and text settings read from appSettings. The response body is
                        // decoded as UTF-8 JSON into ResultMsg.
                        ResultMsg result1 = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultMsg>(Encoding.UTF8.GetString(CommonHelp.SendUploadValues(System.Configuration.ConfigurationManager.AppSettings["BRATARENSealHttp"], paraList)));
                        // On code 200, msg carries the sealed PDF as base64 and is uploaded as a
                        // new file. On any other code, msg is passed back to the caller as the
                        // failure reason.
                        if (result1.code == 200)
                        {
                            //将合成后的PDF文件上传
                            String url = CommonHelp.OssFileUpload(Convert.FromBase64String(result1.msg), "");
                            strSql = "UPDATE Tb_HSPR_RenoKeys SET ";
                            // The key-custody letter template stores its sealed copy in
                            // EntrustAgreement. Any other template name writes to ReturnAgreement
                            // on the same Tb_HSPR_RenoKeys row, matched by KeyId.
                            if (templateName == "钥匙托管承诺书")
                            {
                                strSql += " EntrustAgreement='" + SqlSafe(url) + "' ";
                            }
                            else
                            {
                                strSql += " ReturnAgreement='" + SqlSafe(url) + "' ";
                            }
                            strSql += " WHERE KeyId='" + SqlSafe(dr["ID"]) + "'";
                            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
                        }
                        else
                        {
                            resultMsg = result1.msg;
                        }
                    }
                }
                else
                {
                    resultMsg = "当前项目未绑定" + dr["TemplateName"].ToString() + "模版的印章编码,!";
                }
                strResult = string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", result > 0 ? "盖章成功" : resultMsg, "");

            }
            catch
            {
                // The caught exception is dropped, so the caller sees only the generic
                // service-error text.
                strResult = string.Format(_resultMsgTemplate, "false", "盖章失败,服务产生错误!", "");
            }
            return strResult;
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        private string GetList(DataRow row)
        {
            StringBuilder StrSql = new StringBuilder();
            string strOldFilter = Help.QuerySplitSql(row,
               new[,]
                    {
                            {"CommName", "like"},
                            {"CustName", "like"},
                            {"OwnerNameNew", "like"},
                            {"DateType", "="},
                            {"RoomName", "like"},
                            {"UserName", "like"},
                            {"State", "="},
                            {"AddDateStart", "date>="},
                            {"AddDateEnd", "date<="},
                    }
           );
            // Records are limited to the login community only when its ID converts to a non-zero
            // integer. For an ID of 0, rows from every community are listed. This ID is appended
            // without SqlSafe.
            if (AppGlobal.StrToInt(Bp.LoginCommID.ToString()) != 0)
            {
                StrSql.Append(" AND CommID=" + Bp.LoginCommID.ToString() + "");
            }


            StrSql.Append(strOldFilter);
            // The same WHERE fragment used for paging is saved to LoginExcelSQL, presumably for a
            // later export, so it must stay identical to the one passed to GetList.
            Bp.LoginExcelSQL = StrSql.ToString();
            int pageCount = 0;
            int recordCount = 0;


            // page and rows come from the request row, and Convert.ToInt32 throws if either is
            // missing or not numeric. Results are sorted on AddDate from
            // View_Tb_Comprehensive_Auditing_Filter, keyed by ID.
            DataSet ds = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out pageCount, out recordCount, StrSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "AddDate", 1, "View_Tb_Comprehensive_Auditing_Filter", "ID", "*");


            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 获取换房详细图片
        /// </summary>
        private string GetModelHouseTransferEnclosure(DataRow row)
        {
            StringBuilder str = new StringBuilder();
            str.Append(string.Format("select top 1 * from View_Tb_House_Transfer_Filter where id='{0}'", SqlSafe(row["ID"])));
            // Rows[0] throws when no row matches the ID. No try block surrounds this, so the
            // exception leaves Operate. The same holds for the other GetModel handlers.
            return JSONHelper.ToJsonRow(new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(str.ToString()).Tables[0].Rows[0]);
        }
        /// <summary>
        /// 编辑换房申请
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string EditHouseTransfer(DataRow row)
        {
            string strResult = "";
            int result = 0;
            try
            {

                // Two UPDATEs run as one batch. The auditing row is matched by AuditingID and the
                // transfer row by ID, so the request row must carry both keys. The transfer row
                // stores ReasonName from the request, while the auditing row stores the login user
                // name.
                string strwhere = string.Format(" UPDATE Tb_Comprehensive_Auditing SET [State] ='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE(),AuditingUserName='{3}' WHERE ID='{4}'", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(Bp.LoginUserName), SqlSafe(row["AuditingID"]));
                strwhere += string.Format(" UPDATE Tb_House_Transfer SET [state]='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE(),ReasonName='{3}' WHERE ID='{4}' ", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(row["ReasonName"]), SqlSafe(row["ID"]));

                // Success is judged only by ExecuteSql returning a positive count for the whole
                // batch.
                result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strwhere);
                strResult = string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
            }
            catch (Exception err)
            {
                strResult = string.Format(_resultMsgTemplate, "false", err.ToString(), "");
            }
            return strResult;
        }
        /// <summary>
        /// 获取换房详情缩略图
        /// </summary>
        private string GetHouseTransferEnclosure(DataRow row)
        {

            StringBuilder StrSql = new StringBuilder();
            // The only filter is an equality on TransferID. No community condition is added,
            // unlike GetList.
            string strOldFilter = Help.QuerySplitSql(row,
               new[,]
                    {
                            {"TransferID", "="}
                    }
           );
            StrSql.Append(strOldFilter);
            // This overwrites LoginExcelSQL with the attachment filter, replacing any value that
            // GetList stored earlier.
            Bp.LoginExcelSQL = StrSql.ToString();
            int pageCount = 0;
            int recordCount = 0;

            // Attachments are paged from Tb_House_Transfer_Enclosure and sorted by Name.
            DataSet ds = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out pageCount, out recordCount, StrSql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Name", 1, "Tb_House_Transfer_Enclosure", "ID", "*");
            return JSONHelper.ToEasyUiGrid(ds);
        }



        /// <summary>
        /// 编辑换房申请附件
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string EditHouseTransferEnclosure(DataRow row)
        {
            string strResult = "";
            int result = 0;
            try
            {

                // Changes only the state of one attachment row. The auditing record is not
                // touched.
                string strwhere = string.Format("UPDATE Tb_House_Transfer_Enclosure SET [state]='{0}' WHERE id='{1}'", SqlSafe(row["State"]), SqlSafe(row["ID"]));
                result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strwhere);
                strResult = string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
            }
            catch (Exception err)
            {
                strResult = string.Format(_resultMsgTemplate, "false", err.ToString(), "");
            }
            return strResult;
        }

        /// <summary>
        /// 获取停车收据明细
        /// </summary>
        private string GetModelParkingManage(DataRow row)
        {
            StringBuilder str = new StringBuilder();
            str.Append(string.Format("select top 1 * from View_Tb_Parking_Manage_Filter where id='{0}'", SqlSafe(row["ID"])));
            return JSONHelper.ToJsonRow(new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(str.ToString()).Tables[0].Rows[0]);
        }
        /// <summary>
        /// 编辑审核停车管理
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string EditParkingManage(DataRow row)
        {
            bool result = false;
            string strResult = "审核失败!";
            try
            {
                string sqlwhere = "";
                string strwhere = "";
                string ID = row["ID"].ToString();
                // The stored parking request supplies the community, new customer name, ID card
                // number, phone and car details. Only State, Reason, ERPParkingCode and
                // AuthorityPeople are taken from the incoming row.
                sqlwhere = "SELECT TOP 1 * FROM Tb_Parking_Manage WHERE ID='" + SqlSafe(ID) + "'";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(sqlwhere).Tables[0];
                // If no request matches the ID, no SQL runs and the reply keeps the default
                // audit-failed text.
                if (dt.Rows.Count > 0)
                {
                    string state = row["State"].ToString();
                    string custid = "";
                    string commid = (dt.Rows[0]["CommID"].ToString());
                    string CustName = (dt.Rows[0]["CustNameNew"].ToString());
                    string cardid = (dt.Rows[0]["CardID"].ToString());
                    // Only the approved state links the applicant into the customer, car and
                    // parking tables. Any other state skips straight to the two status updates.
                    if (state == "审核通过")
                    {
                        // An existing customer is reused when the name and the certificate number
                        // both match a non-deleted record.
                        sqlwhere = "SELECT TOP 1 CustID FROM  Tb_HSPR_Customer  WHERE CustName='" + SqlSafe(CustName) + "' AND PaperCode='" + SqlSafe(cardid) + "' AND IsDelete=0";
                        DataTable dtCustid = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(sqlwhere).Tables[0];
                        if (dtCustid.Rows.Count > 0)
                        {
                            custid = dtCustid.Rows[0]["CustID"].ToString();
                        }
                        else//该客户中不存在新增客户信息
                        {
                            // A new CustID is the highest CustID in the community plus one. If the
                            // community has none, it is commid × 100000000 + 1; for example,
                            // community 12 starts at 1200000001. This value is read now, while the
                            // INSERT runs later in the batch.
                            sqlwhere = @" SELECT isnull(max(CustID)+1,('" + SqlSafe(commid) + "'* CAST(100000000 AS bigint) +1)) as CustID  FROM Tb_HSPR_Customer with(nolock) where CommID = '" + SqlSafe(commid) + "'";
                            custid = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).GetSingle(sqlwhere).ToString();
                            string liveid = new BusinessRule.VelneRo().BulidAutoDateCode(4);
                            strwhere += string.Format(@" INSERT INTO Tb_HSPR_Customer (CustID,CommID,CustName,PaperName,PaperCode,MobilePhone,IsDelete) VALUES('{0}','{1}','{2}','0001','{3}','{4}',0) ", SqlSafe(custid), SqlSafe(commid), SqlSafe(CustName), SqlSafe(cardid), SqlSafe(dt.Rows[0]["Telephone"]));
                            // The new customer gets a live record with RoomID 0 and LiveType 3.
                            // Proc_HSPR_Customer_UpdateLive then runs for that customer after both
                            // inserts in the same batch.
                            strwhere += @" INSERT INTO Tb_HSPR_CustomerLive (LiveID,RoomID,CustID,LiveType,IsActive,IsDelLive,IsDebts,IsSale,ChargeTime,SynchFlag) VALUES ('" + SqlSafe(liveid) + "',0,'" + SqlSafe(custid) + "',3,1,0,0,0,getdate(),0) ";
                            strwhere += @" EXEC Proc_HSPR_Customer_UpdateLive '" + SqlSafe(commid) + "','" + SqlSafe(custid) + "'";
                        }
                        // The household and telephone procedures run for both reused and newly
                        // created customers.
                        strwhere = strwhere + @" EXEC Proc_HSPR_Household_CustInsAuto '" + SqlSafe(commid) + "','" + SqlSafe(custid) + "'";//添加房屋联系人
                        strwhere = strwhere + @" EXEC Proc_HSPR_Telephone_InsUpate '" + SqlSafe(commid) + "','" + SqlSafe(custid) + "',0,0 ";
                        //添加车辆信息
                        sqlwhere = string.Format(@"SELECT COUNT(CarID) FROM Tb_HSPR_Car WHERE CarNum = '{0}'", SqlSafe(dt.Rows[0]["CarNumber"]));
                        if (new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).GetSingle(sqlwhere).ToString() == "0")
                        {
                            strwhere += string.Format(@" INSERT INTO[Tb_HSPR_Car]([CarID],[CommID],[CarNum],[Brand],[Owner],[CustID],[RoomID],[InsertUserID],[InsertDateTime],[IsDelete],AddCompany)VALUES(NEWID(), '{0}', '{1}', '{2}', '{3}','{4}','0',0, GetDate(),0,'示例平台' )", SqlSafe(commid), SqlSafe(dt.Rows[0]["CarNumber"]), SqlSafe(dt.Rows[0]["CarBrand"]), SqlSafe(CustName), SqlSafe(custid));
                        }
                        // The parking space is matched by the ERPParkingCode sent in the request,
                        // not by the value stored on the parking request.
                        strwhere += string.Format(@" UPDATE Tb_HSPR_Parking SET CustID='{0}' WHERE ParkID='{1}' ", SqlSafe(custid), SqlSafe(row["ERPParkingCode"]));
                        strwhere = strwhere + @" UPDATE Tb_HSPR_Customer SET MobilePhone='" + SqlSafe(dt.Rows[0]["Telephone"]) + "' WHERE CustID='" + SqlSafe(custid) + "' ";
                    }
                    // For every state, the auditing row and the parking request are updated last.
                    // The parking request also records the ERP code and AuthorityPeople from the
                    // incoming row.
                    strwhere += string.Format(@" UPDATE Tb_Comprehensive_Auditing SET [State] ='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE(),AuditingUserName='{3}' WHERE ID='{4}'", SqlSafe(state), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(Bp.LoginUserName), SqlSafe(row["AuditingID"]));
                    strwhere += string.Format(@" UPDATE Tb_Parking_Manage SET [state]='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE(),ERPParkingCode='{3}',AuthorityPeople='{4}'   WHERE ID='{5}' ", SqlSafe(state), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(row["ERPParkingCode"]), SqlSafe(row["AuthorityPeople"]), SqlSafe(ID));

                    // Customer, car, parking and status statements all go to the database in this
                    // single ExecuteSql call. The lookups above, however, were separate earlier
                    // queries.
                    result = (new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strwhere) > 0 ? true : false);

                }
                // A false result keeps the audit-failed message. An exception instead returns its
                // full text.
                strResult = string.Format(_resultMsgTemplate, result ? "true" : "false", result ? "审核成功!" : strResult, "");

            }
            catch (Exception err)
            {
                strResult = string.Format(_resultMsgTemplate, "false", err.ToString(), "");
            }
            return strResult;
        }

        /// <summary>
        /// 获取小额装潢信息
        /// </summary>
        private string GetModelSingleDecoration(DataRow row)
        {
            StringBuilder str = new StringBuilder();
            str.Append(string.Format("select top 1 * from View_Tb_Single_Decoration_Filter where id='{0}'", SqlSafe(row["ID"])));
            return JSONHelper.ToJsonRow(new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(str.ToString()).Tables[0].Rows[0]);
        }
        /// <summary>
        /// 小额装潢审核
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string EditSingleDecoration(DataRow row)
        {
            string strResult = "";
            int result = 0;
            try
            {
                // This statement is used only for the update branch. The else branch replaces it
                // entirely.
                string strwhere = string.Format(" UPDATE Tb_Single_Decoration  SET EndDate='{0}' WHERE ID='{1}' ", SqlSafe(row["EndDate"]), SqlSafe(row["ID"]));
                // The update state (更新) changes EndDate alone and leaves the auditing row and the
                // decoration state untouched. Every other state updates both status records and
                // leaves EndDate unchanged.
                if (row["State"].ToString() == "更新")
                {
                    result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strwhere);
                }
                else
                {
                    strwhere = string.Format(" UPDATE Tb_Comprehensive_Auditing SET [State] ='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE(),AuditingUserName='{3}' WHERE ID='{4}'", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(Bp.LoginUserName), SqlSafe(row["AuditingID"]));
                    strwhere += string.Format(" UPDATE Tb_Single_Decoration SET [state]='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE() WHERE ID='{3}' ", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(row["ID"]));
                    result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strwhere);
                }
                // The message slot carries the same fixed save-failed text for both outcomes, so
                // callers must read the flag to tell success from failure.
                strResult = string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "保存失败!", "");
            }
            catch (Exception err)
            {
                strResult = string.Format(_resultMsgTemplate, "false", err.ToString(), "");
            }
            return strResult;
        }

        /// <summary>
        /// 获取装修登记信息
        /// </summary>
        private string GetModelRenoCust(DataRow row)
        {
            StringBuilder str = new StringBuilder();
            str.Append(string.Format("select top 1 * from VIEW_TB_HSPR_RenoCust_Filter where RenoID='{0}'", SqlSafe(row["ID"])));
            // The view is matched on RenoID using the request's ID field.
            return JSONHelper.ToJsonRow(new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(str.ToString()).Tables[0].Rows[0]);
        }

        /// <summary>
        /// 装修审核
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string EditRenoCust(DataRow row)
        {
            string strResult = "";
            int result = 0;
            try
            {
                string strwhere = string.Format(" UPDATE Tb_Comprehensive_Auditing SET [State] ='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE(),AuditingUserName='{3}' WHERE ID='{4}'", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(Bp.LoginUserName), SqlSafe(row["AuditingID"]));
                // Removing the previous audit row for this RenoID before inserting keeps at most
                // one audit row per renovation through this path.
                strwhere += string.Format(" DELETE Tb_HSPR_RenoCustAudit WHERE RenoID='{0}' ", SqlSafe(row["ID"]));
                // The new IID is the highest IID in the login community plus one. If there are
                // none, it is commID × 100000000 + 1. The audit result stored is the State text
                // itself.
                strwhere += string.Format(" INSERT Tb_HSPR_RenoCustAudit (IID,AuditDate,CommID,RenoID,AuditorUser,AuditorResult,RejectReason) VALUES ((SELECT ISNULL(MAX(IID) + 1, ('{0}' * CAST(100000000 AS bigint) + 1)) as ID FROM Tb_HSPR_RenoCustAudit where CommID = '{1}'),GETDATE(),'{2}','{3}','{4}','{5}','{6}')", SqlSafe(Bp.LoginCommID), SqlSafe(Bp.LoginCommID), SqlSafe(Bp.LoginCommID), SqlSafe(row["ID"]), SqlSafe(Bp.LoginUserCode), SqlSafe(row["State"]), SqlSafe(row["Reason"]));

                result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strwhere);
                strResult = string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
            }
            catch (Exception err)
            {
                strResult = string.Format(_resultMsgTemplate, "false", err.ToString(), "");
            }
            return strResult;
        }
        /// <summary>
        /// 装修延期审核
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string EditRenoCustDelay(DataRow row)
        {
            string strResult = "";
            int result = 0;
            try
            {
                string strwhere = string.Format(" UPDATE Tb_Comprehensive_Auditing SET [State] ='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE(),AuditingUserName='{3}' WHERE ID='{4}'", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(Bp.LoginUserName), SqlSafe(row["AuditingID"]));
                strwhere += " UPDATE Tb_HSPR_RenoCust SET ";
                // Only on approval are the requested delay date and day count copied from the
                // SYLABEX columns into the expected end date, extension date and day count.
                if (row["State"].ToString() == "审核通过")
                {
                    // The trailing comma joins this clause to the SYLABEXDelayState assignment
                    // that always follows, so the SET list is valid with or without it.
                    strwhere += " ExpRenoEndDate=SYLABEXDelayDate,ExtensionDate=SYLABEXDelayDate,ExpRenoDays=SYLABEXDelayDay,";
                }
                // The delay state and reason are written on every call, matched by RenoID from the
                // request's ID field.
                strwhere += string.Format(" SYLABEXDelayState='{0}',SYLABEXDelayReason='{1}' WHERE RenoID='{2}'", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(row["ID"]));
                result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strwhere);
                strResult = string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
            }
            catch (Exception err)
            {
                strResult = string.Format(_resultMsgTemplate, "false", err.ToString(), "");
            }
            return strResult;
        }
        /// <summary>
        /// 装修放行审核 
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string EditRenoCustMaterial(DataRow row)
        {
            string strResult = "";
            int result = 0;
            try
            {
                string strwhere = string.Format(" UPDATE Tb_Comprehensive_Auditing SET [State] ='{0}',Reason='{1}',AuditingUser='{2}',AuditingDate=GETDATE(),AuditingUserName='{3}' WHERE ID='{4}'", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(Bp.LoginUserCode), SqlSafe(Bp.LoginUserName), SqlSafe(row["AuditingID"]));
                // The release-goods record is matched on ReleaseGoodsID using the request's ID
                // field, and it stores the State text as its audit result.
                strwhere += string.Format(" UPDATE Tb_HSPR_RenoCustReleaseGoods SET AuditorResult='{0}',RejectReason='{1}' WHERE ReleaseGoodsID='{2}'", SqlSafe(row["State"]), SqlSafe(row["Reason"]), SqlSafe(row["ID"]));
                result = new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(strwhere);
                strResult = string.Format(_resultMsgTemplate, result > 0 ? "true" : "false", "", "");
            }
            catch (Exception err)
            {
                strResult = string.Format(_resultMsgTemplate, "false", err.ToString(), "");
            }
            return strResult;
        }
    }
}
