/*
 * Connects local repair incidents to an external maintenance service: incidents are stored by a
 * stored procedure, pushed to the service's send path with credentials from web settings, and
 * updated with the order ID and number the service returns. A visit result is posted to the
 * service and then recorded locally by OrderID, while closing an incident is purely local. Operate
 * dispatches on the operation name over the first posted row; handlers answer JSON with result and
 * content, where 0 marks success, 1 a rejected request or a failed update, and -1 an exception or
 * failed send. The type and list queries return grid JSON instead.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 三方维修对接
    /// </summary>
    public class NewIncidentManage : PubInfo
    {
        /// <summary>
        /// The service base URL and credentials are read from web settings when the object is
        /// built; every outbound call prefixes InterfaceURL and carries userName and userPass.
        /// </summary>
        private string InterfaceURL = KernelDev.AppKDev.AppWebSettings("YBURL").ToString();
        /// <summary>
        /// Sent to the service as revokeUrl with every order push.
        /// </summary>
        private string erpRevokeUrl = KernelDev.AppKDev.AppWebSettings("YBRevokeUrl").ToString();
        private string userName = KernelDev.AppKDev.AppWebSettings("YBUserName").ToString();
        private string userPass = KernelDev.AppKDev.AppWebSettings("YBPassword").ToString();
        /// <summary>
        /// 操作入口
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string rtn = "";

            DataRow row = Data.Rows[0];

            // No try here: exceptions from the type and list queries, or from reading row columns
            // before a handler's own try, leave Operate; an unknown name returns the empty string.
            switch (OpType)
            {
                //获取报修类型
                case "getNewIncidentType": rtn = GetNewIncidentType(); break;
                case "saveIncident": rtn = SaveIncident(row); break;
                case "getNewIncidentList": rtn = GetNewIncidentList(row); break;
                case "sendIncident": rtn = SendIncident(row); break;
                case "closeIncident": rtn = CloseIncident(row); break;
                case "replyIncident": rtn = ReplyIncident(row); break;//添加回访
                case "queryIncidentYB": rtn = QueryIncidentYB(row); break;//搜索三方

            }

            return rtn;
        }


        /// <summary>
        /// 获取报修类型数据
        /// </summary>
        /// <returns></returns>
        private string GetNewIncidentType()
        {
            string rtn = "";
            ELBELIA.DBUtility.DbHelperSQLP Dbp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);
            // Reads every row and column of the type table, unfiltered and unpaged.
            DataSet ds = Dbp.Query("select*from tb_hspr_newincidentType");
            rtn = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            return rtn;
        }

        private string SaveIncident(DataRow row)
        {
            string seg = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            ELBELIA.DBUtility.DbHelperSQLP Dbp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);
            SqlParameter[] paras = new SqlParameter[]
                {
                    new SqlParameter("@IncidentNum",SqlDbType.NVarChar),
                    new SqlParameter("@CommID",SqlDbType.Int)  ,
                   new SqlParameter("@CustID",SqlDbType.BigInt)  ,
                   new SqlParameter("@RoomID",SqlDbType.BigInt)  ,
                    new SqlParameter("@IncidentTypeID",SqlDbType.Int)      ,
                   new SqlParameter("@MaintainType",SqlDbType.SmallInt)  ,
                   new SqlParameter("@CustName",SqlDbType.NVarChar)  ,
                    new SqlParameter("@IncidentTel",SqlDbType.NVarChar)  ,
                   new SqlParameter("@MaintainDetail",SqlDbType.NVarChar)  ,
                    new SqlParameter("@CreUser",SqlDbType.NVarChar)  ,
                   new SqlParameter("@IncidentFrom",SqlDbType.SmallInt)  ,
                   new SqlParameter("@IsPay",SqlDbType.SmallInt)  ,
                   new SqlParameter("@ReserveDate",SqlDbType.DateTime)  ,
                    new SqlParameter("@IncidentAddress",SqlDbType.NVarChar)  ,
                    new SqlParameter("@OrderState",SqlDbType.NVarChar)  ,
                   new SqlParameter("@IsERP",SqlDbType.SmallInt)  ,
                      new SqlParameter("@OrderID",SqlDbType.NVarChar)  


                };
            // The incident number is the current time to the millisecond, a 17-digit string in
            // yyyyMMddHHmmssfff form.
            paras[0].Value = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            paras[1].Value = row["CommID"];
            // Blank customer or room IDs are stored as 0 instead of the empty string, which a
            // BigInt parameter cannot convert.
            paras[2].Value = row["CustID"].ToString() == "" ? 0 : row["CustID"];
            paras[3].Value = row["RoomID"].ToString() == "" ? 0 : row["RoomID"];
            paras[4].Value = row["IncidentType"];
            paras[5].Value = row["maintainType"];
            paras[6].Value = row["CustName"];
            paras[7].Value = row["Phone"];
            paras[8].Value = row["Content"];
            paras[9].Value = Bp.LoginUserCode;
            paras[10].Value = row["IncFrom"];
            paras[11].Value = row["IsPay"];
            // An empty reservation date becomes null instead of the empty string, which a DateTime
            // parameter cannot convert.
            if (row["ReserveDate"].ToString() == "")
            {
                paras[12].Value = null;
            }
            else
            {
                paras[12].Value = row["ReserveDate"];
            }
            paras[13].Value = row["RoomName"];
            // Every new incident starts in the not-yet-sent state with IsERP 1 and no OrderID;
            // QuerySend fills OrderID and the state once the service accepts the order.
            paras[14].Value = "未发送";//状态
            paras[15].Value = 1;
            paras[16].Value = null;



            try
            {
                // The procedure must return the new IncidentID in the first cell of its first
                // table; that ID is sent to the service straight away.
                DataSet ds = Dbp.RunProcedure("Proc_HSPR_NewIncident_Insert", paras, "DataSet");
                string id = ds.Tables[0].Rows[0][0].ToString();
                string strRes = QuerySend(id);
                // The local insert has already happened here, so result -1 still says the incident
                // was added, followed by the send failure text; the record stays unsent and can be
                // pushed later through sendIncident.
                if (strRes == "发送成功")
                {
                    var res = new { result = 0, content = "添加成功，" + strRes };
                    return JsonConvert.SerializeObject(res);
                }
                else
                {
                    var res = new { result = -1, content = "添加成功，" + strRes };
                    return JsonConvert.SerializeObject(res);
                }

            }
            catch (Exception ex)
            {
                // Catches insert failures and anything that escapes QuerySend, such as no view row
                // for the new ID.
                var res = new { result = -1, content = ex.Message };
                return JsonConvert.SerializeObject(res);
            }
        }
        /// <summary>
        /// 发送工单
        /// </summary>
        private string QuerySend(string incidentId)
        {
            ELBELIA.DBUtility.DbHelperSQLP Dbp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);
            //获取数据
            DataSet ds = Dbp.Query("select *from view_HSPR_NewIncident_Filter where IncidentID='" + incidentId.Replace("'", "''") + "'");
            // This lookup sits outside the try below: if the view has no row for the ID, the
            // exception reaches the caller, which SaveIncident catches and SendIncident does not.
            DataRow row = ds.Tables[0].Rows[0];
            //构造post请求
            var requestModel = new
            {
                userName = userName,//用户名
                userPass = userPass,//密码
                maintainCate = row["IncidentTypeID"].ToString(),//维修类型编号
                maintainProject = row["CommID"].ToString(),//维修编号 =项目ID
                maintainType = row["MaintainType"].ToString(),//设施类型
                addDetail = row["IncidentAddress"].ToString(),//项目地址
                clientName = row["IncidentName"].ToString(),//业主姓名
                clientTel = row["IncidentTel"].ToString(),//业主电话 
                maintainDetail = row["MaintainDetail"].ToString(),//维修内容
                scheduledTime = row["ReserveDate"].ToString() == "" ? "" : Convert.ToDateTime(row["ReserveDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"),//预约时间
                fromType = "3",//来源方式 1:电话报修 3:网站报修 4:APP报修
                ifPad = row["IsPay"].ToString() == "0" ? "2" : "1",//工单上门方式 1:上门维修 2:外部维修
                maintainSource = row["IncidentFrom"].ToString(),//工单来源方式 erp来源
                isThird = "1",//是否三方对接 1:是 0：否
                thirdPartyType = "ERP",//三方类型
                thirdPartyHouseId = row["RoomID"].ToString(),//三方房屋编号
                thirdPartyOwnerId = row["CustID"].ToString(),//三方业主ID
                thirdPartyTaskId = row["IncidentID"].ToString(),//三方工单编号
                revokeUrl = erpRevokeUrl,//回调地址
            };
            // Each key mirrors a field of requestModel, since the HTTP helper takes name/value
            // pairs; a field added to the anonymous object is sent only if a matching Add is added
            // here too.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("userName", requestModel.userName);
            dict.Add("userPass", requestModel.userPass);
            dict.Add("maintainCate", requestModel.maintainCate);
            dict.Add("maintainProject", requestModel.maintainProject);
            dict.Add("maintainType", requestModel.maintainType);
            dict.Add("addDetail", requestModel.addDetail);
            dict.Add("clientName", requestModel.clientName);
            dict.Add("clientTel", requestModel.clientTel);
            dict.Add("maintainDetail", requestModel.maintainDetail);
            dict.Add("scheduledTime", requestModel.scheduledTime);
            dict.Add("fromType", requestModel.fromType);
            dict.Add("ifPad", requestModel.ifPad);
            dict.Add("maintainSource", requestModel.maintainSource);
            dict.Add("isThird", requestModel.isThird);
            dict.Add("thirdPartyType", requestModel.thirdPartyType);
            dict.Add("thirdPartyHouseId", requestModel.thirdPartyHouseId);
            dict.Add("thirdPartyOwnerId", requestModel.thirdPartyOwnerId);
            dict.Add("thirdPartyTaskId", requestModel.thirdPartyTaskId);
            dict.Add("revokeUrl", requestModel.revokeUrl);

            try
            {
                // Posts the form, UTF-8 encoded, to the order-send path under InterfaceURL.
                string strPost = Common.HttpUtil.CreatePostHttpResponse(InterfaceURL + "api/appWorkingOrder/send", dict, Encoding.UTF8);

                var strObj = JsonConvert.DeserializeObject(strPost);
                // The cast expects the reply to be a JSON object; an array or invalid JSON throws,
                // and the catch returns the exception message.
                var listResult = (Newtonsoft.Json.Linq.JObject)strObj;

                // result "0" means accepted: recordId is stored as OrderID and oddNum as OrderNum,
                // and the visit handler later finds the record by that OrderID.
                if (listResult["result"].ToString() == "0")
                {
                    //修改数据
                    int i = Dbp.ExecuteSql("update Tb_HSPR_NewIncidentInfo set SendTime=GETDATE(),OrderState='已发送',OrderID='" + listResult["recordId"].ToString().Replace("'", "''") + "',OrderNum='" + listResult["oddNum"].ToString().Replace("'", "''") + "',SendUser='" + Bp.LoginUserCode + "' where  IncidentID='" + row["IncidentID"].ToString().Replace("'", "''") + "'");
                    // Callers compare against this exact text to decide success, so changing it
                    // here must be matched in SaveIncident and SendIncident.
                    return "发送成功";
                }
                else
                {
                    // On rejection the service's content text is returned as is; any text other
                    // than the success string counts as failure for callers.
                    return listResult["content"].ToString();
                }

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// 发送工单
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string SendIncident(DataRow row)
        {
            // The IncidentID column must exist and be non-empty; otherwise result 1 is returned
            // without contacting the service.
            if (row.Table.Columns.Contains("IncidentID") && row["IncidentID"].ToString() != "")
            {
                string strRes = QuerySend(row["IncidentID"].ToString());
                if (strRes == "发送成功")
                {
                    var res = new { result = 0, content = strRes };
                    return JsonConvert.SerializeObject(res);
                }
                else
                {
                    var res = new { result = -1, content = strRes };
                    return JsonConvert.SerializeObject(res);
                }
            }
            else
            {
                var res = new { result = 1, content = "参数异常" };
                return JsonConvert.SerializeObject(res);
            }
        }

        private string GetNewIncidentList(DataRow row)
        {
            string strWhere = "";
            int pageCount, recordCount;
            //项目限制
            strWhere += " and CommID=" + Bp.LoginCommID;
            if (row.Table.Columns.Contains("IncidentNum") && row["IncidentNum"].ToString() != "")
            {
                strWhere += " and IncidentNum like '%" + row["IncidentNum"].ToString().Replace("'", "''") + "%'";
            }
            if (row.Table.Columns.Contains("OrderNum") && row["OrderNum"].ToString() != "")
            {
                strWhere += " and OrderNum like '%" + row["OrderNum"].ToString().Replace("'", "''") + "%'";
            }
            if (row.Table.Columns.Contains("OrderState") && row["OrderState"].ToString() != "")
            {
                strWhere += " and OrderState='" + row["OrderState"].ToString().Replace("'", "''") + "'";
            }
            if (row.Table.Columns.Contains("RoomSign") && row["RoomSign"].ToString() != "")
            {
                strWhere += " and RoomSign like '%" + row["RoomSign"].ToString().Replace("'", "''") + "%'";
            }
            if (row.Table.Columns.Contains("RoomName") && row["RoomName"].ToString() != "")
            {
                strWhere += " and RoomName like '%" + row["RoomName"].ToString().Replace("'", "''") + "%'";
            }
            if (row.Table.Columns.Contains("CustName") && row["CustName"].ToString() != "")
            {
                // The CustName input filters on the view's IncidentName column.
                strWhere += " and IncidentName like '%" + row["CustName"].ToString().Replace("'", "''") + "%'";
            }


            // Sorted on IncidentID with flag 1, where the configuration lists pass 0, and keyed on
            // IncidentID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount
                , strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString())
                , "IncidentID", 1, "view_HSPR_NewIncident_Filter", "IncidentID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 查询三方的工单状态
        /// </summary>
        /// <returns></returns>
        private string QueryIncidentYB(DataRow row)
        {

            // Builds a GET query with the credentials and up to two optional filters; RoomID and
            // CustID go out as thirdPartyHouseId and thirdPartyOwnerId, the same names used when
            // the order was pushed.
            string InterfaceUrl = InterfaceURL + "getMaintainInfo?userName=" + userName + "&userPass=" + userPass;

            if (row.Table.Columns.Contains("RoomID") && row["RoomID"].ToString() != "")
            {
                InterfaceUrl += "&thirdPartyHouseId=" + row["RoomID"].ToString();
            }
            if (row.Table.Columns.Contains("CustID") && row["CustID"].ToString() != "")
            {
                InterfaceUrl += "&thirdPartyOwnerId=" + row["CustID"].ToString();
            }

            try
            {
                string strRes = Common.HttpUtil.CreateGetHttpResponse(InterfaceUrl);

                var strObj = JsonConvert.DeserializeObject(strRes);
                var listResult = (Newtonsoft.Json.Linq.JObject)strObj;

                if (listResult["result"].ToString() == "0")
                {
                    // On success the service's content is placed as a string inside data, so the
                    // caller gets JSON text nested in the outer JSON and must parse it a second
                    // time.
                    var res = new { result = 0, data = listResult["content"].ToString() };
                    return JsonConvert.SerializeObject(res);
                }
                else
                {
                    // Errors here are read from errorMsg, while the send and visit calls read
                    // content.
                    var res = new { result = 1, content = listResult["errorMsg"].ToString() };
                    return JsonConvert.SerializeObject(res);
                }

            }
            catch (Exception ex)
            {
                var res = new { result = -1, content = ex.Message };
                return JsonConvert.SerializeObject(res);
            }
        }
        /// <summary>
        /// 回访
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string ReplyIncident(DataRow row)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("userName", userName);
            dict.Add("userPass", userPass);
            // receiptId is the OrderID the service returned when the order was sent, and the visit
            // result comes from the column spelled Reasult.
            dict.Add("receiptId", row["OrderID"].ToString());
            dict.Add("result", row["Reasult"].ToString());

            try
            {
                string strPost = Common.HttpUtil.CreatePostHttpResponse(InterfaceURL + "visitResult", dict, Encoding.UTF8);

                var strObj = JsonConvert.DeserializeObject(strPost);
                var listResult = (Newtonsoft.Json.Linq.JObject)strObj;

                if (listResult["result"].ToString() == "0")
                {
                    //修改数据
                    ELBELIA.DBUtility.DbHelperSQLP Dbp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);
                    // The local record is found by OrderID, not IncidentID; if no row matches, the
                    // answer is result 1 even though the service has already accepted the visit.
                    int i = Dbp.ExecuteSql("update Tb_HSPR_NewIncidentInfo set VisitResultTime=GETDATE(),VisitResult='" + row["Reasult"].ToString().Replace("'", "''") + "',VisitResultUser='" + Bp.LoginUserCode + "' where  OrderID='" + row["OrderID"].ToString().Replace("'", "''") + "'");
                    if (i > 0)
                    {
                        var res = new { result = 0, content = "回访成功" };
                        return JsonConvert.SerializeObject(res);
                    }
                    else
                    {
                        var res = new { result = 1, content = "回访失败" };
                        return JsonConvert.SerializeObject(res);
                    }
                }
                else
                {
                    var res = new { result = 1, content = listResult["content"].ToString() };
                    return JsonConvert.SerializeObject(res);
                }

            }
            catch (Exception ex)
            {
                var res = new { result = -1, content = ex.Message };
                return JsonConvert.SerializeObject(res);
            }
        }
        private string CloseIncident(DataRow row)
        {
            // Both Reason and IncidentID are read outside any try, so both columns must exist; if
            // either is empty, result 1 is returned and nothing is updated.
            if (row["Reason"].ToString() != "" && row["IncidentID"].ToString() != "")
            {
                ELBELIA.DBUtility.DbHelperSQLP Dbp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);

                try
                {
                    // Closing stays local: no request goes to the service, and the record is
                    // marked closed with the time, user and reason.
                    int i = Dbp.ExecuteSql("update Tb_HSPR_NewIncidentInfo set CloseTime=GETDATE(),OrderState='已关闭',CloseUser='" + Bp.LoginUserCode + "',CloseReason='" + row["Reason"].ToString().Replace("'", "''") + "' where  IncidentID='" + row["IncidentID"].ToString().Replace("'", "''") + "'");
                    if (i > 0)
                    {
                        var res = new { result = 0, content = "关闭成功" };
                        return JsonConvert.SerializeObject(res);
                    }
                    else
                    {
                        var res = new { result = 1, content = "关闭失败" };
                        return JsonConvert.SerializeObject(res);
                    }

                }
                catch (Exception ex)
                {
                    var res = new { result = -1, content = ex.Message };
                    return JsonConvert.SerializeObject(res);
                }

            }
            else
            {
                var res = new { result = 1, content = "传递参数不完整" };
                return JsonConvert.SerializeObject(res);
            }
        }
    }
}
