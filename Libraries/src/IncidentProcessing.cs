/*
 * Turns one row of request parameters into an incident-processing operation and returns its result
 * as a string. Operate first copies every recognised column of the first row into a string local,
 * leaving "" (or "0" for IsSearch) when a column is absent. It then dispatches on OpType. "prec"
 * and "searchPrecost" page through positive-amount cost rows for a customer. "update" and "batch"
 * record incident completion through BusinessRule.VelneRo and report "true" or "false". "search"
 * builds a SQL filter from the non-empty parameters and returns one page of the matching open
 * incidents. An unrecognised OpType returns "".
 */
using System;
using System.Data;
using Common;
using System.Web;
using Newtonsoft.Json;
using System.Transactions;

namespace Libraries
{
    /// <summary>
    /// Overrides Operate from PubInfo, so callers reach this handler through the base type with an
    /// operation name and a parameter table.
    /// </summary>
    class IncidentProcessing : PubInfo
    {
        //处理方法
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays "" unless a case assigns it, so an unknown OpType, or "prec" without a
            // customer, returns an empty string.
            string res="";
            EasyUiTree Tree = new EasyUiTree();

            // Receives the paged result of "search" or "searchPrecost" before it is serialised
            // into grid JSON.
            System.Data.DataSet ds = new System.Data.DataSet();
            // Only the first row is read, so every parameter travels as a column of that row; an
            // empty table throws here before any case runs.
            System.Data.DataRow DrPara = Data.Rows[0];

            // Each local starts as "" and is overwritten only when the matching column exists. The
            // search case treats "" as "no filter", so leaving a column out and sending it empty
            // have the same effect.
            string IncidentNum = "";//编号
            string ClassName = "";
            string SelClass = "";
            string CustName = "";//客户名称
            string RoomSign = "";//房间标志
            string CustID = "";//客户
            string RoomID = "";//房间
            string TypeID = "";//问题分类
            string IncidentBeginDate = "";//事件发生起始日期
            string IncidentEndDate = "";//事件发生终止日期
            string Phone = "";//手机号码
            string InfoID = "";//记录ID
            string InfoContent = "";//导入的信息内容
            string RemindersType = "";//提醒方式
            string Remark = "";//备注
            string IsSendMessage = "";//是否发送短信
            string SendMessage = "";//发送短信内容
            string PhrasesCom = "";//常用语
            string RegionalID = "";//管理处地区
            string RegionalPlace = "";
            string RegionalName = "";//管理处
            string RegionalNum = "";//管理处简称
            string RegionalMemo = "";//管理处备注
            string IncidentPlace = "";//发生地点
            string IncidentMan = "";//发现人
            string IncidentDate = "";//发现日期
            string InfoSource = "";//信息来源
            string DealLimit = "";//处理时限
            string IncidentContent = "";//事件详情
            string ReserveDate = "";//预约日期
            string ReserveLimit = "";//预约时限
            string AdmiMan = "";//登记人
            string DeviceID = "";//设备
            string LocationID = "";//区位
            string imgSpan = "";//图片描述

            string DrDispType = "";//按故障类型派工 故障情况
            string ReserveStartDate = "";//预约开始时间
            string ReserveEndDate = "";//预约结束时间
            string CoordinateNum = "";//楼宇宇文字故障  故障单编号
            string CoordinateNum2 = "";//物业设施物业设施库 故障单编号
            string CoordinateNum3 = "";//其它类别库 故障单编号
            string SelRoomID = "";//故障房间
            string DispType = "";//派工类型
            string DrAchieve = "";//达标情况
            string BuildSNum = "";//楼栋归类
            string DealMan = "";//处理人            
            string IsReceipt = "";//是否需要回访
            string MainEndDate = "";//结束日期

            string DealSituation = "";//处理情况
            string CustComments = "";//客户意见
            string ServiceQuality = "";//服务质量
            string ArticlesFacilities = "";//物品情况
            string rbState1 = "";//故障情况 状态
            string IncidentMemo = "";//备注
            string FinishUser = "";//完成人
            string Signatory = "";//签署人
            string CompSymbol = "";//比较符号
            string ExtensionHours = "";//加时时长
            // Defaults to "0" rather than "", so the incident-date range in "search" is skipped
            // unless the caller sends IsSearch = "1".
            string IsSearch = "0";//是否搜索条件
            string DispMan = "";//派工人
            string TypeCode = "";//问题分类编码与TypeID对应
            // Empty by default, which sends "update" down the standard HSPR_IncidentDeal_Update
            // path rather than the fast-end call.
            string ClassID = string.Empty;//新加类别ID入参
            string IncidentID = "";
            // A DBNull cell converts to "" through ToString, so a null value behaves like a
            // missing column in every check below.
            if(Data.Columns .Contains ("ClassID"))
            {
                ClassID = DrPara["ClassID"].ToString ();//类别
            }
            if (Data.Columns.Contains("IncidentID"))
            {
                IncidentID = DrPara["IncidentID"].ToString();
            }
            if (Data.Columns.Contains ("IncidentNum"))
            {
                IncidentNum = DrPara["IncidentNum"].ToString();//编号
            }
            if (Data.Columns.Contains("ClassName"))
            {
                ClassName = DrPara["ClassName"].ToString();
            }

            if (Data.Columns.Contains("SelClass"))
            {
                SelClass = DrPara["SelClass"].ToString();//类别ID
            }
            if (Data.Columns.Contains("CustName"))
            {
                CustName = DrPara["CustName"].ToString(); //客户名称
            }

            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = DrPara["RoomSign"].ToString();//房间标志
            }
            if (Data.Columns.Contains("CustID"))
            {
                CustID = DrPara["CustID"].ToString();//客户
            }
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = DrPara["RoomID"].ToString();//房间
            }
            if (Data.Columns.Contains("TypeID"))
            {
                TypeID = DrPara["TypeID"].ToString();//问题分类
            }
            if (Data.Columns.Contains("IncidentBeginDate"))
            {
                IncidentBeginDate = DrPara["IncidentBeginDate"].ToString();//事件发生起始日期
            }
            if (Data.Columns.Contains("IncidentEndDate"))
            {
                IncidentEndDate = DrPara["IncidentEndDate"].ToString();//事件发生终止日期
            }
            if (Data.Columns.Contains("Phone"))
            { 
                Phone = DrPara["Phone"].ToString();//手机  
            }
            if (Data.Columns.Contains("InfoID"))
            {
                InfoID = DrPara["InfoID"].ToString();//记录ID
            }
            if (Data.Columns.Contains("InfoContent"))
            {
                InfoContent = DrPara["InfoContent"].ToString();//导入的信息内容
            }
            if (Data.Columns.Contains("RemindersType"))
            {
                RemindersType = DrPara["RemindersType"].ToString();//提醒方式
            }
            if (Data.Columns.Contains("Remark"))
            {
                Remark = DrPara["Remark"].ToString();//备注
            }
            if (Data.Columns.Contains("IsSendMessage"))
            {
                IsSendMessage = DrPara["IsSendMessage"].ToString();//是否发送短信
            }
            if (Data.Columns.Contains("SendMessage"))
            {
                SendMessage = DrPara["SendMessage"].ToString();//发送短信内容
            }
            if (Data.Columns.Contains("PhrasesCom"))
            {
                PhrasesCom = DrPara["PhrasesCom"].ToString();//常用语
            }
            if (Data.Columns.Contains("RegionalID"))
            {
                RegionalID = DrPara["RegionalID"].ToString();//管理处地区
            }
            if (Data.Columns.Contains("RegionalPlace"))
            {
                RegionalPlace = DrPara["RegionalPlace"].ToString();
            }
            if (Data.Columns.Contains("RegionalName"))
            {
                RegionalName = DrPara["RegionalName"].ToString();//管理处
            }
            // The name indexer of DataColumnCollection returns null for an unknown column, so this
            // test has the same effect as the Contains checks around it.
            if (Data.Columns ["RegionalNum"] !=null)
            {
                RegionalNum = DrPara["RegionalNum"].ToString();//管理处简称
            }
            if (Data.Columns.Contains("RegionalMemo"))
            {
                RegionalMemo = DrPara["RegionalMemo"].ToString();//管理处备注
            }
            if (Data.Columns.Contains("IncidentPlace"))
            {
                IncidentPlace = DrPara["IncidentPlace"].ToString();//发生地点
            }
            if (Data.Columns.Contains("IncidentMan"))
            { 
                IncidentMan = DrPara["IncidentMan"].ToString();//发现人
            }
            if (Data.Columns.Contains("IncidentDate"))
            {
                IncidentDate = DrPara["IncidentDate"].ToString();//发现日期
            }
            if (Data.Columns.Contains("InfoSource"))
            {
                InfoSource = DrPara["InfoSource"].ToString();//信息来源
            }
            if (Data.Columns.Contains("DealLimit"))
            {
                DealLimit = DrPara["DealLimit"].ToString();//处理时限
            }
            if (Data.Columns.Contains("IncidentContent"))
            {
                IncidentContent = DrPara["IncidentContent"].ToString();//事件详情
            }
            if (Data.Columns.Contains("ReserveDate"))
            {
                ReserveDate = DrPara["ReserveDate"].ToString();//预约日期
            }
            if (Data.Columns.Contains("ReserveLimit"))
            {
                ReserveLimit = DrPara["ReserveLimit"].ToString();//预约时限
            }
            if (Data.Columns.Contains("AdmiMan"))
            {
                AdmiMan = DrPara["AdmiMan"].ToString();//登记人
            }
            if (Data.Columns.Contains("DeviceID"))
            {
                DeviceID = DrPara["DeviceID"].ToString();//设备
            }
            if (Data.Columns.Contains("LocationID"))
            {
                LocationID = DrPara["LocationID"].ToString();//区位 
            }
            if (Data.Columns.Contains("imgSpan"))
            {
                imgSpan = DrPara["imgSpan"].ToString();//图片描述
            }
            if (Data.Columns.Contains("DrDispType"))
            {
                DrDispType = DrPara["DrDispType"].ToString();//按故障类型派工 故障情况
            }
            if (Data.Columns.Contains("ReserveStartDate"))
            {
                ReserveStartDate = DrPara["ReserveStartDate"].ToString();//预约开始时间
            }
            if (Data.Columns.Contains("ReserveEndDate"))
            {
                ReserveEndDate = DrPara["ReserveEndDate"].ToString();//预约结束时间
            }
            if (Data.Columns.Contains("CoordinateNum"))
            {
                CoordinateNum = DrPara["CoordinateNum"].ToString();//楼宇宇文字故障  故障单编号
            }
            if (Data.Columns.Contains("CoordinateNum2"))
            {
                CoordinateNum2 = DrPara["CoordinateNum2"].ToString();//物业设施库 故障单编号
            }
            if (Data.Columns.Contains("CoordinateNum3"))
            {
                CoordinateNum3 = DrPara["CoordinateNum3"].ToString();//其它类别库 故障单编号
            }
            if (Data.Columns.Contains("SelRoomID"))
            {
                SelRoomID = DrPara["SelRoomID"].ToString();//故障房间
            }
            if (Data.Columns.Contains("DispType"))
            {
                DispType = DrPara["DispType"].ToString();//派工类型
            }
            if (Data.Columns.Contains("DrAchieve"))
            {
                DrAchieve = DrPara["DrAchieve"].ToString(); //达标状态
            }
            if (Data.Columns .Contains ("BuildSNum"))
            {
                BuildSNum = DrPara ["BuildSNum"].ToString ();//楼栋归类
            }
            if (Data.Columns.Contains("DealMan"))
            {
                DealMan = DrPara["DealMan"].ToString();//处理人
            }
            if (Data.Columns.Contains("IsReceipt"))
            {
                IsReceipt = DrPara["IsReceipt"].ToString();//是否需要回访
            }
            if (Data.Columns.Contains("MainEndDate"))
            {
                MainEndDate = DrPara["MainEndDate"].ToString();//结束日期
            }
            if (Data.Columns.Contains("DealSituation"))
            {
                DealSituation = DrPara["DealSituation"].ToString();//处理情况
            }
            if (Data.Columns.Contains("CustComments"))
            {
                CustComments = DrPara["CustComments"].ToString();//客户意见
            }
            if (Data.Columns.Contains("ServiceQuality"))
            {
                ServiceQuality = DrPara["ServiceQuality"].ToString();//服务质量
            }
            if (Data.Columns.Contains("ArticlesFacilities"))
            {
                ArticlesFacilities = DrPara["ArticlesFacilities"].ToString();//物品情况
            }
            if (Data.Columns.Contains("rbState1"))
            {
                rbState1 = DrPara["rbState1"].ToString();//故障情况 状态
            }
            if (Data.Columns.Contains("IncidentMemo"))
            {
                IncidentMemo = DrPara["IncidentMemo"].ToString();//备注
            }
            if (Data.Columns.Contains("FinishUser"))
            {
                FinishUser = DrPara["FinishUser"].ToString();//完成人
            }
            if (Data.Columns.Contains("Signatory"))
            {
                Signatory = DrPara["Signatory"].ToString();//签署人
            }
            if (Data.Columns.Contains("ExtensionHours"))
            {
                ExtensionHours = DrPara["ExtensionHours"].ToString();//加时时长
            }
            if (Data.Columns.Contains("CompSymbol"))
            {
                CompSymbol = DrPara["CompSymbol"].ToString();//比较符号
            }
            if (Data.Columns.Contains("IsSearch"))
            {
                IsSearch = DrPara["IsSearch"].ToString();//是否搜索条件
            }
            if (Data.Columns.Contains("DispMan"))
            {
                DispMan = DrPara["DispMan"].ToString();//派工人
            }
            if (Data.Columns.Contains("TypeCode"))
            {
                TypeCode = DrPara["TypeCode"].ToString();//问题分类编码 
            }
            // Out targets for the paging calls below; each case that pages overwrites them.
            int pageCount = 0;
            int recordCount = 0;
            // OpType is compared case-sensitively, so "Search" matches no case and returns "".
            switch (OpType)
            {
                // Reads CustID straight from the row again rather than the local, so an absent or
                // empty column falls to the else branch and no query runs.
                case "prec"://获取预算单
                    string sqlwhere = string.Empty;
                    if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(DrPara["CustID"].ToString()))
                    {
                        // The customer id passes through StrToInt before it is embedded, so the
                        // filter holds a number rather than raw text, and PrecAmount > 0 keeps
                        // only positive amounts.
                        sqlwhere = string.Format(" and CustID = {0} and PrecAmount >0 ", AppGlobal.StrToInt(DrPara["CustID"].ToString()));
                        // The page and rows columns must be present and numeric here, or
                        // Convert.ToInt32 throws; the using block disposes the table once it has
                        // been serialised.
                        using (System.Data.DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_PreCosts_CutPage(out pageCount, out recordCount, sqlwhere, Convert.ToInt32(DrPara["page"]), Convert.ToInt32(DrPara["rows"].ToString())))
                        {
                            res = JSONHelper.DataTableToEasyUiJson(dt);
                        }
                    }
                    else
                    {

                        res = string.Empty;
                    }
                    break;
                case "update"://事件完成修改
                    // Any exception from the conversions or the business call below is caught and
                    // reported as "false" instead of propagating.
                    try
                    {
                        // Brings TypeID into a comma-delimited form. "12" becomes ",12,". "12,15"
                        // gains only a leading comma and becomes ",12,15". A value that already
                        // starts with a comma, such as ",12,15,", is left unchanged.
                        string strType = TypeID.ToString();
                        if (strType.IndexOf(",") > -1)
                        {
                            if (strType.Substring(0, 1) != ",")
                            {
                                strType = "," + strType;
                            }
                        }
                        else
                        {
                            strType = "," + strType + ",";
                        }
                        DBComTables.TELTEVIA.TbHSPRIncidentAccept model = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();
                        // ToModel fills the model from the whole parameter row first. The
                        // assignments that follow must come after it, because they overwrite the
                        // mapped values with the converted locals.
                        model = BaseModel<DBComTables.TELTEVIA.TbHSPRIncidentAccept>.ToModel(Data.Rows[0]);

                        model.IncidentID = AppGlobal.StrToLong(IncidentID);
                        // CommID comes from Bp.LoginCommID rather than from the request row.
                        model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        model.TypeID = strType;
                        model.IncidentContent = IncidentContent;
                        model.ReserveLimit = AppGlobal.StrToInt(ReserveLimit);
                        model.DealMan = DealMan;
                        model.MainEndDate = MainEndDate;
                        model.DealSituation = DealSituation;
                        model.CustComments = CustComments;
                        model.ServiceQuality = ServiceQuality;
                        model.ArticlesFacilities = ArticlesFacilities;
                        model.Signatory = Signatory;
                        // Both "on" and "rbState1" mark the incident as dealt with (DealState 1);
                        // any other value, including "", gives 0.
                        if (rbState1 == "on" || rbState1 == "rbState1")
                        {
                            model.DealState = 1;
                        }
                        else
                        {
                            model.DealState = 0;
                        }
                        model.IncidentMemo = IncidentMemo;
                        // With no FinishUser supplied, Bp.LoginUserName is recorded as the
                        // finisher.
                        if (FinishUser == "")
                        {
                            model.FinishUser = Bp.LoginUserName;
                        }
                        else
                        {
                            model.FinishUser = FinishUser;
                        }
                        // An empty ClassID or "1" updates the full deal record by ref. Any other
                        // class takes the fast-end call, which receives only the completion fields
                        // and parses MainEndDate with StrToDate.
                        if (ClassID == string.Empty || ClassID == "1")
                        {
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentDeal_Update(ref model);
                        }
                        else //快速完工
                        {
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_Oral_FastEnd(model.IncidentID,
                                                          model.CommID, AppGlobal.StrToDate(model.MainEndDate), model.Signatory,
                                                          model.DealSituation, model.CustComments, model.ServiceQuality,
                                                          model.ArticlesFacilities, model.IncidentMemo, model.FinishUser);
                        }
                        // Reached only when the chosen business call returned without throwing.
                        res = "true";
                    }
                    catch
                    {
                        res = "false";
                    }
                    break;
                case "batch": //批量修改
                    // Ids are separated by "|" and empty pieces are dropped, so "5||7|" yields 5
                    // and 7. This line sits outside the try, so a missing IncidentProcessingIDs
                    // column throws out of Operate instead of returning "false".
                    string[] strIDs = DrPara["IncidentProcessingIDs"].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // Each id gets its own model and its own update call; the first exception
                        // ends the loop and the result becomes "false".
                        foreach (string strIncident in strIDs)
                        {
                            DBComTables.TELTEVIA.TbHSPRIncidentAccept model = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();

                            model.IncidentID = AppGlobal.StrToLong(strIncident);
                            // Every incident in the batch is closed with the current server time,
                            // formatted as "yyyy-MM-dd HH:mm:ss", rather than a date from the
                            // request.
                            model.MainEndDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            // These three columns are read directly from the row, so a missing one
                            // throws inside the try and the batch reports "false".
                            model.DealSituation = DrPara["DealSituation"].ToString();
                            model.CustComments = DrPara["CustComments"].ToString();
                            model.ServiceQuality = DrPara["ServiceQuality"].ToString();

                            // The finisher is Bp.LoginUserName for every id; the batch has no
                            // FinishUser override.
                            model.FinishUser = Bp.LoginUserName;
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentDeal_Update1(ref model);
                        }
                        res = "true";
                    }
                    catch
                    {
                        res = "false";
                    }
                    break;
                case "search":
                    // Base filter: not deleted, not yet dealt with (DealState null or 0) and with
                    // a dispatch type set. Every clause appended below starts with "and", so they
                    // narrow this set.
                    string IncidentProcessingwhere = "  and IsDelete = 0 and (DealState is null or DealState = 0 ) and DispType is not null ";//增加派工类型搜索  

                    //只能看到本管理处的信息
                    int tempCommID = AppGlobal.StrToInt(Bp.LoginCommID);

                    // A CommIDs column replaces the login community filter. Sent empty or as "0",
                    // it leaves the list unrestricted by CommID, because the else branch runs only
                    // when the column is absent.
                    if (Data.Columns.Contains("CommIDs"))
                    {
                        if (!string.IsNullOrEmpty(DrPara["CommIDs"].ToString()) && DrPara["CommIDs"].ToString() != "0")
                        {
                            string[] commids = DrPara["CommIDs"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                            //管理处不为空
                            if (commids.Length > 0)
                            {
                                // The always-false seed "1 <> 1" lets every id be appended with
                                // OR. For CommIDs "3,5" the clause reads " AND (1 <> 1 OR CommID =
                                // 3 OR CommID = 5 ) ".
                                IncidentProcessingwhere += string.Format(" AND (1 <> 1 ", DrPara["CommIDs"].ToString().Trim());
                                foreach (string commid in commids)
                                {
                                    // Each id passes through StrToInt, so non-numeric text does
                                    // not reach the SQL as written.
                                    IncidentProcessingwhere += string.Format(" OR CommID = {0} ", AppGlobal.StrToInt(commid));
                                }
                                IncidentProcessingwhere += " ) ";
                            }
                        }
                    }
                    else
                    {
                        // A login CommID of 0 adds no CommID clause, so every community's
                        // incidents match.
                        if (tempCommID != 0) //非总部查本管理处
                        {
                            IncidentProcessingwhere += " And CommID = " + tempCommID + " ";
                        }

                    }
                    if (IncidentPlace != "")
                    {
                        // Text filters are embedded as SQL string literals with single quotes
                        // doubled, so O'Brien becomes 'O''Brien'.
                        IncidentProcessingwhere += " and IncidentPlace = '" + IncidentPlace.Replace("'", "''") + "' ";
                    }

                    if (DispType != "")
                    {
                        IncidentProcessingwhere += " and DispType = '" + DispType.Replace("'", "''") + "' ";
                    }

                    if (SelClass != string.Empty && SelClass != "0")
                    {
                        // Compares the first character of ClassID with the numeric SelClass, so
                        // SelClass "2" matches any ClassID beginning with 2.
                        IncidentProcessingwhere += " and substring(ClassID,1,1) = " + AppGlobal.StrToInt(SelClass) + " ";
                    }
                    if (TypeID != "")
                    {
                        // Quotes are stripped, the list is split on commas and blank pieces are
                        // skipped. "12,,15" becomes " and ( TypeID like '%12%' OR TypeID like
                        // '%15%')", which matches a stored TypeID containing either code anywhere.
                        string[] strType_Array = TypeID.Replace("'", "").Split(new Char[] { ',' });
                        string strTypename = "";
                        for (int i = 0; i < strType_Array.Length; i++)
                        {
                            if (strType_Array[i].Trim() != "")
                            {
                                if (strTypename == "")
                                {
                                    strTypename = strTypename + " TypeID like '%" + strType_Array[i] + "%'";
                                }
                                else
                                {
                                    strTypename = strTypename + " OR TypeID like '%" + strType_Array[i] + "%'";
                                }
                            }
                        }
                        if (strTypename != "")
                        {
                            IncidentProcessingwhere = IncidentProcessingwhere + " and (" + strTypename + ")";
                        }
                    }
                    if (DrAchieve != "")
                    {
                        IncidentProcessingwhere = IncidentProcessingwhere + " and Achieve  = '" + DrAchieve.Replace("'", "''") + "'";
                    }
                    // BuildSNum is applied as an integer, and a value that converts to 0 adds no
                    // clause.
                    if (AppGlobal.StrToInt(BuildSNum) != 0)
                    {
                        IncidentProcessingwhere = IncidentProcessingwhere + " and BuildSNum = " + AppGlobal.StrToInt(BuildSNum) + " ";
                    }
                    // The incident-date range applies only when IsSearch is "1" and both ends are
                    // given. Each bound is added separately, and only when StrDateToDate returns a
                    // non-empty string.
                    if (IsSearch == "1")
                    {
                        if (IncidentBeginDate != "" && IncidentEndDate != "")
                        {
                            // These clauses begin with "and" without a leading space; the where
                            // text built so far ends in a space, so the SQL stays well formed.
                            string s = AppGlobal.StrDateToDate(IncidentBeginDate.ToString());
                            if (s != "")
                                IncidentProcessingwhere += "and IncidentDate >= '" + s + "' ";
                            string e = AppGlobal.StrDateToDate(IncidentEndDate.ToString());
                            if (e != "")
                                IncidentProcessingwhere += "and IncidentDate <= '" + e + "' ";
                        }
                    }


                    // Unlike the incident dates, the reservation range needs no IsSearch flag; it
                    // applies whenever both ends are non-empty.
                    if (ReserveStartDate != "" && ReserveEndDate != "")
                    {
                        string s = AppGlobal.StrDateToDate(ReserveStartDate.ToString());
                        if (s != "")
                            IncidentProcessingwhere += " and ReserveDate > = '" + s + "'";
                        string e = AppGlobal.StrDateToDate(ReserveEndDate.ToString());
                        if (e != "")
                            IncidentProcessingwhere += " and ReserveDate < = '" + e + "'";
                    }

                    if (IncidentNum != "")
                    {
                        // The partial-match number filters pass their text through ToWildcard
                        // before it is wrapped in % for the like.
                        IncidentProcessingwhere = IncidentProcessingwhere + " and IncidentNum like '%" + AppGlobal.ToWildcard(IncidentNum) + "%'";
                    }
                    if (CoordinateNum != "")
                    {
                        // Each of the three coordinate numbers also fixes DispType (1, 2 or 3).
                        // Supplying more than one combines different DispType values with "and",
                        // and no row can satisfy both.
                        IncidentProcessingwhere = IncidentProcessingwhere + " and DispType = 1 and  CoordinateNum like '%" + AppGlobal.ToWildcard(CoordinateNum) + "%' ";
                    }
                    if (CoordinateNum2 != "")
                    {
                        IncidentProcessingwhere = IncidentProcessingwhere + " and DispType = 2 and  CoordinateNum like '%" + AppGlobal.ToWildcard(CoordinateNum2) + "%' ";
                    }
                    if (CoordinateNum3 != string.Empty)
                    {
                        IncidentProcessingwhere = IncidentProcessingwhere + " and DispType = 3 and  CoordinateNum like '%" + AppGlobal.ToWildcard(CoordinateNum3) + "%' ";
                    }

                    if (DealMan != "")
                    {
                        IncidentProcessingwhere = IncidentProcessingwhere + " and DealMan like '%" + AppGlobal.ToWildcard(DealMan) + "%' ";
                    }
                    if (IsReceipt != "")
                    {
                        // IsReceipt is compared as an integer, so any non-empty value converts
                        // through StrToInt before it is embedded.
                        IncidentProcessingwhere = IncidentProcessingwhere + " and IsReceipt  = " + AppGlobal.StrToInt(IsReceipt) + " ";
                    }
                    if (CustName != "")
                    {
                        // Customer name and room sign match anywhere in the column; only quotes
                        // are doubled here, so % or _ in the input act as like wildcards.
                        IncidentProcessingwhere = IncidentProcessingwhere + " and CustName like '%" + CustName.Replace("'", "''") + "%' ";
                    }
                    if (RoomSign != "")
                    {
                        IncidentProcessingwhere = IncidentProcessingwhere + " and RoomSign like '%" + RoomSign.Replace("'", "''") + "%' ";
                    }
                    if (Phone != "")
                    {
                        // Phone requires an exact match, unlike the partial matches above.
                        IncidentProcessingwhere = IncidentProcessingwhere + " and Phone  = '" + Phone.Replace("'", "''") + "' ";
                    }
                    if (CompSymbol != "")
                    {
                        // The operator must be one of the six listed comparisons after trimming,
                        // and ExtensionHours must convert to a non-zero integer; otherwise the
                        // whole condition is dropped.
                        if (AppGlobal.StrToInt(ExtensionHours) != 0 && Array.IndexOf(new string[] { "=", ">", "<", ">=", "<=", "<>" }, CompSymbol.Trim()) > -1)
                        {
                            // Rows with no extension hours count as 0. CompSymbol ">=" with
                            // ExtensionHours "3" appends " and isnull(ExtensionHours,0)  >= '3' ".
                            IncidentProcessingwhere = IncidentProcessingwhere + " and isnull(ExtensionHours,0)  " + CompSymbol.Trim() + " '" + ExtensionHours.Replace("'", "''") + "' ";
                        }
                    }
                    if (DispMan != "")
                    {
                        IncidentProcessingwhere += " and DispMan like '%" + DispMan.Replace("'", "''") + "%' ";
                    }
                    // TypeCode is split the same way as TypeID, but each pattern has a comma in
                    // front of the code. "A1,B2" becomes "(TypeCode like '%,A1%' OR TypeCode like
                    // '%,B2%')", so a code matches only where a comma precedes it in the stored
                    // value.
                    if (TypeCode != "" && TypeCode != "")
                    {
                        if (TypeCode != "")
                        {
                            string[] strType_Array = TypeCode.Replace("'", "").Split(new Char[] { ',' });
                            string strTypename = "";
                            for (int i = 0; i < strType_Array.Length; i++)
                            {
                                if (strType_Array[i].Trim() != "")
                                {
                                    if (strTypename == "")
                                    {
                                        strTypename = strTypename + " TypeCode like '%," + strType_Array[i] + "%'";
                                    }
                                    else
                                    {
                                        strTypename = strTypename + " OR TypeCode like '%," + strType_Array[i] + "%'";
                                    }
                                }
                            }
                            if (strTypename != "")
                            {
                                IncidentProcessingwhere = IncidentProcessingwhere + " and (" + strTypename + ")";
                            }
                        }
                    }

                    // Pages view_HSPR_IncidentProcessing_Filter ordered by IncidentDate, with
                    // IncidentID as the key column. The page and rows columns are required here,
                    // and Convert.ToInt32 throws when they are missing or not numeric.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, IncidentProcessingwhere.ToString(), Convert.ToInt32(DrPara["page"]), Convert.ToInt32(DrPara["rows"].ToString()), "IncidentDate", 1, "view_HSPR_IncidentProcessing_Filter", "IncidentID");
                    // Serialises the returned DataSet into the grid JSON the caller renders.
                    res = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "searchPrecost"://查询预算                    
                    // Converts CustID to a number without first checking whether it is empty, so
                    // unlike "prec" this case always runs a query.
                    long CustID1 = AppGlobal.StrToLong(CustID);
                    // Uses the same customer and positive-amount conditions as "prec", but pages
                    // the view_HSPR_PreCosts_Filter view ordered by PrecID instead of calling the
                    // business layer.
                    string wherePrecost = " and CustID = " + CustID1 + " and PrecAmount >0 ";
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, wherePrecost.ToString(), Convert.ToInt32(DrPara["page"]), Convert.ToInt32(DrPara["rows"].ToString()), "PrecID", 1, "view_HSPR_PreCosts_Filter", "PrecID");

                    res = JSONHelper.ToEasyUiGrid(ds);
                    break;
            }
            // Each case leaves its outcome in res: grid JSON, "true" or "false", or "" when
            // nothing ran.
            return res;
        }
    }
}
