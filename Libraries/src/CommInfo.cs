/*
 * Serves the back-office and client screens for community information items. Operate sends each
 * request type to a handler that reads the first row of the supplied DataTable. The list handlers
 * build a WHERE fragment made of " AND ..." clauses from that row and the login scope. They pass
 * it to BaseGetData.GetList for a paged query and turn the DataSet into EasyUI grid JSON. Save
 * picks Edit or Insert from the row's OpType column, and Insert may then start push notifications:
 * a single tag push for the login community and, for one corporation, a background alias push in
 * batches of 100. Handlers answer with plain strings such as "true", "false" or "false:" plus a
 * reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DBComTables;
using BusinessRule;
using Common;
using DBComTables.Sys;
using DBComTables.TELTEVIA;
using DBComTables.Corp;
using Dapper;


namespace Libraries
{
    /// <summary>
    /// 社区资讯
    /// </summary>
    public class CommInfo : PubInfo
    {
        /// <summary>
        /// Each handler returns its own string. An OpType that matches no case falls through the
        /// switch and returns the empty string, not an error.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string xresult = string.Empty;
            switch (OpType)
            {
                case "List":
                    xresult = List(Data);
                    break;
                case "fwzn_list":
                    xresult = fwzn_list(Data);
                    break;
                case "tyfw_list":
                    xresult = tyfw_list(Data);
                    break;
                case "Save":
                    xresult = Save(Data);
                    break;
                case "Del":
                    xresult = Del(Data);
                    break;
                case "IsAudit":
                    xresult = IsAudit(Data);
                    break;
                case "CommunityInfoList":
                    xresult = CommunityInfoList(Data);
                    break;
            }
            return xresult;
        }

        /// <summary>
        /// Builds the filter for the management grid, applying the login scope before the row's own
        /// filters. The row must carry InfoType, Heading, InfoSource, IsAudit, page and rows,
        /// because they are indexed directly. The four date-range columns are optional and are
        /// checked with Columns.Contains first.
        /// </summary>
        private string List(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string msg = string.Empty;

            if (Bp.LoginCommID != "0")
            {
                // A community login sees its own rows plus group-wide rows (CommID=0) whose
                // InformCommIDList text contains its ID.
                msg = msg + " AND ((CommID=0 AND CHARINDEX('" + Bp.LoginCommID + "',InformCommIDList)>0) OR CommID='" + Bp.LoginCommID + "')";
            }
            else
            {//集团&项目BOSS
                // With LoginCommID "0", the filter narrows to the login organ's rows unless the
                // organ is the bloc code, which gets no organ filter at all.
                if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode)
                {
                    msg = msg + " AND OrganCode='" + Bp.LoginOrganCode + "'";
                }
            }

            // An InfoType of "" or "-1" means no specific type was chosen.
            if (dr["InfoType"] != null && dr["InfoType"].ToString() != "" && dr["InfoType"].ToString() != "-1")
            {
                msg = msg + " AND InfoType='"+AppGlobal.ChkStr(dr["InfoType"].ToString())+"'";
            }
            else
            {
                
                
                // Without a specific type, only 'qqts' and 'dtzx' rows are listed, so items stored
                // with other types, such as the 'sqgk' rows written by CommIntro, never show here.
                msg += " and (InfoType = 'qqts' or InfoType = 'dtzx')";
            }

            if (dr["Heading"] != null && dr["Heading"].ToString() != "")
            {
                // Heading and InfoSource are substring matches with LIKE '%text%', and the text
                // passes through AppGlobal.ChkStr before it is put into the SQL.
                msg = msg + " AND Heading like '%" + AppGlobal.ChkStr(dr["Heading"].ToString()) + "%'";
            }
            if (dr["InfoSource"] != null && dr["InfoSource"].ToString() != "")
            {
                msg = msg + " AND InfoSource like '%" + AppGlobal.ChkStr(dr["InfoSource"].ToString()) + "%'";
            }

            string IsAudit = "";
            if (dr.Table.Columns.Contains("IssueDateBg") && !string.IsNullOrEmpty(dr["IssueDateBg"].ToString()))
            {
                msg = msg + " And IssueDate >= '" + AppGlobal.ChkStr(dr["IssueDateBg"].ToString().Trim()) + "'";
            }
            if (dr.Table.Columns.Contains("IssueDateEnd") && !string.IsNullOrEmpty(dr["IssueDateEnd"].ToString()))
            {
                // The end bound is parsed and moved one day forward so the whole end day is
                // included: an end of day D becomes IssueDate <= D+1 as yyyy-MM-dd. Text that
                // DateTime.Parse cannot read throws out of List, since nothing here catches it.
                msg = msg + " And IssueDate <= '" + DateTime.Parse(dr["IssueDateEnd"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            if (dr.Table.Columns.Contains("ShowEndDateBg") && !string.IsNullOrEmpty(dr["ShowEndDateBg"].ToString()))
            {
                msg = msg + " And ShowEndDate >= '" + AppGlobal.ChkStr(dr["ShowEndDateBg"].ToString().Trim()) + "'";
            }
            if (dr.Table.Columns.Contains("ShowEndDateEnd") && !string.IsNullOrEmpty(dr["ShowEndDateEnd"].ToString()))
            {
                // Same one-day widening as the IssueDate end bound, applied to ShowEndDate.
                msg = msg + " And ShowEndDate <= '" + DateTime.Parse(dr["ShowEndDateEnd"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }

            // "-1" turns the audit filter off. "0" also matches NULL, so rows never audited count
            // as not approved. Any other value, including DBNull (whose ToString is ""), adds
            // IsAudit=1.
            if (dr["IsAudit"] != null && dr["IsAudit"].ToString() != "-1")
            {
                IsAudit = AppGlobal.ChkStr(dr["IsAudit"].ToString());
                if (IsAudit == "0")
                {
                    msg = msg + " AND (IsAudit=0 or IsAudit is null)";
                }
                else
                {
                    msg = msg + " And IsAudit=1";
                }
            }

            int pageCount = 0;
            int recordCount = 0;
            // Pages by the row's page and rows values, sorted on IssueDate, over
            // view_Tb_HSPR_CommunityInfo_filter keyed by InfoID. The pageCount and recordCount
            // outputs are not used after this call.
            System.Data.DataSet xds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, msg.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IssueDate", 1, "view_Tb_HSPR_CommunityInfo_filter", "InfoID");
            string str = JSONHelper.ToEasyUiGrid(xds);//列表
            return str;
        }
        /// <summary>
        /// Lists one community's items of one type. An empty CommID returns the literal "false"
        /// instead of grid JSON. Unlike List, InfoType is always applied, even when it is "" or
        /// "-1", and there is no login-scope clause.
        /// </summary>
        private string fwzn_list(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string msg = string.Empty;
            if (dr["CommID"].ToString() == "")
            {
                return "false";
            }
            else
            {
                msg = msg + " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                msg = msg + " AND InfoType='" + AppGlobal.ChkStr(dr["InfoType"].ToString()) + "'";
                if (dr["Heading"] != null && dr["Heading"].ToString() != "")
                {
                    msg = msg + " AND Heading like '%" + AppGlobal.ChkStr(dr["Heading"].ToString()) + "%'";
                }
                if (dr["IssueDate"] != null && dr["IssueDate"].ToString() != "")
                {
                    // IssueDate here is a lower bound only, with no one-day widening.
                    msg = msg + " AND IssueDate >= '" + AppGlobal.ChkStr(dr["IssueDate"].ToString()) + "'";
                }
                if (dr["ShowEndDate"] != null && dr["ShowEndDate"].ToString() != "")
                {
                    // ShowEndDate acts as an upper bound, and rows whose ShowEndDate is null are
                    // left out.
                    msg = msg + " AND ShowEndDate is not null and ShowEndDate <= '" + AppGlobal.ChkStr(dr["ShowEndDate"].ToString()) + "'";
                }

                string IsAudit = "";
                if (dr["IsAudit"] != null && dr["IsAudit"].ToString() != "-1")
                {
                    IsAudit = AppGlobal.ChkStr(dr["IsAudit"].ToString());
                    if (IsAudit == "0")
                    {
                        msg = msg + " AND (IsAudit=0 or IsAudit is null)";
                    }
                    else
                    {
                        msg = msg + " And IsAudit=1";
                    }
                }

                int pageCount = 0;
                int recordCount = 0;
                System.Data.DataSet xds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, msg.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IssueDate", 1, "view_Tb_HSPR_CommunityInfo_filter", "InfoID");
                string str = JSONHelper.ToEasyUiGrid(xds);//列表
                return str;
            }
        }
        /// <summary>
        /// Shares the whole filter with fwzn_list; the two requests differ only in the InfoType
        /// value the caller sends.
        /// </summary>
        private string tyfw_list(DataTable Data)
        {
            return fwzn_list(Data);
        }
        /// <summary>
        /// OpType must be exactly "edit" or "insert" in lower case. Any other value returns "" and
        /// saves nothing. A row without an OpType column throws on the indexer.
        /// </summary>
        private string Save(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string msg = string.Empty;
            if (dr["OpType"] != null)
            {
                switch (dr["OpType"].ToString())
                {
                    case "edit":
                        msg = Edit(Data);
                        break;
                    case "insert":
                        msg = Insert(Data);
                        break;
                }
            }
            return msg;
        }
        /// <summary>
        /// Maps the whole row onto the model, then overwrites CreateUser, CreateTime and OrganCode
        /// with the current login and time, so every edit restamps these fields. Exceptions come
        /// back as "false:" plus the exception message.
        /// </summary>
        private string Edit(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbHSPRCommunityInfo m_TbHSPRCommunityInfoModel = new TbHSPRCommunityInfo();
            m_TbHSPRCommunityInfoModel = BaseModel<TbHSPRCommunityInfo>.ToModel(dr);

            m_TbHSPRCommunityInfoModel.CreateUser = Bp.LoginUserCode;
            m_TbHSPRCommunityInfoModel.CreateTime = DateTime.Now.ToString();
            m_TbHSPRCommunityInfoModel.OrganCode = Bp.LoginOrganCode;
            try
            {
                VelneRo m_BusinRule = new VelneRo(Bp.LoginSQLConnStr);
                m_BusinRule.HSPR_CommunityInfo_Update(ref m_TbHSPRCommunityInfoModel);
                return "true";
            }
            catch (Exception ex)
            {
                return "false:" + ex.Message.ToString();
            }
        }
        /// <summary>
        /// Stamps the model like Edit, inserts it, then runs the optional pushes. Those pushes read
        /// InfoID and Heading from the model after the insert call. An exception from any step,
        /// including a push, returns the fixed failure text even though the insert may already have
        /// run.
        /// </summary>
        private string Insert(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbHSPRCommunityInfo m_TbHSPRCommunityInfoModel = new TbHSPRCommunityInfo();
            m_TbHSPRCommunityInfoModel = BaseModel<TbHSPRCommunityInfo>.ToModel(dr);

            m_TbHSPRCommunityInfoModel.CreateUser = Bp.LoginUserCode;
            m_TbHSPRCommunityInfoModel.CreateTime = DateTime.Now.ToString();
            m_TbHSPRCommunityInfoModel.OrganCode = Bp.LoginOrganCode;
            try
            {
                VelneRo m_BusinRule = new VelneRo(Bp.LoginSQLConnStr);
                m_BusinRule.HSPR_CommunityInfo_Insert(ref m_TbHSPRCommunityInfoModel);

                //保存信息的同时推送消息
                if (Common.Global_Var.LoginCorpID == "6008")
                {
                    // The background alias push runs only when the corporation ID checked above
                    // matches. The call returns at once, and its work runs on a separate task.
                    SynchPushNews_bl(m_TbHSPRCommunityInfoModel);
                }

                //保存信息的同时推送微信消息
                if (dr.Table.Columns.Contains("IsPush") && dr["IsPush"].ToString() == "1")
                {
                    // Reads the name of the organ with code '01'. AppGlobal.InsertWXPush is called
                    // only when that name equals one fixed value, and any other name skips just
                    // this step.
                    DataTable partInfo = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT OrganName FROM dbo.Tb_Sys_Organ WHERE OrganCode='01'").Tables[0];
                    if (partInfo.Rows.Count > 0)
                    {
                        if (partInfo.Rows[0]["OrganName"].ToString().Trim() == "示例机构甲")
                        {
                            AppGlobal.InsertWXPush(m_TbHSPRCommunityInfoModel.InfoID.ToString(), Data, "社区资讯", Bp.LoginSQLConnStr, Bp.LoginCurrentOrganName);
                        }
                    }



                    // The tag push runs for every insert with IsPush "1", whatever the organ name
                    // check above decided.
                    SynchPushNews(m_TbHSPRCommunityInfoModel.InfoID.ToString(), m_TbHSPRCommunityInfoModel.Heading);
                }

                return "true";
            }
            catch (Exception)
            {
                return "false:新增信息失败";
            }
        }

        /// <summary>
        /// Gets the app key, master secret and identifier for the login corporation from the public
        /// connection; if GetAppKeyAndAppSecret returns false, nothing is sent. The message is the
        /// login community name in 【】 followed by the heading. The audience is the tag equal to
        /// LoginCommID, and the InfoID and CommID extras travel with the push. The result of
        /// SendAsync is not read.
        /// </summary>
        private void SynchPushNews(string infoId, string infoHeader)
        {
            string appKey, masterSecret, communicationSecretKey;
            if (Common.Push.GetAppKeyAndAppSecret(ELBELIA.DBUtility.PubConstant.PublicConnectionString, Bp.LoginCorpID, out communicationSecretKey, out appKey, out masterSecret, true))
            {
                var pumodel = new TWTools.Push.PushModel(appKey, masterSecret)
                {
                    AppIdentifier = communicationSecretKey,
                    Badge = 0,
                    Command = Common.PushCommand.NEWS_COMMUNITY,
                    CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.NEWS_COMMUNITY],
                    Message = string.Format("【{0}】{1}", Bp.OptCommName, infoHeader),
                };
                pumodel.Extras.Add("InfoID", infoId);
                pumodel.Extras.Add("CommID", Bp.LoginCommID);

                pumodel.Audience.Category = TWTools.Push.PushAudienceCategory.TAG;
                pumodel.Audience.Objects.Add(Bp.LoginCommID);

                TWTools.Push.Push.SendAsync(pumodel);
            }
        }

        /// <summary>
        /// The connection strings and corporation ID are copied into locals before the task starts,
        /// so the task uses the values current at call time. The task chooses recipients by scope,
        /// turns their phone numbers into push aliases and sends them in batches. Nothing is sent
        /// unless both the key/secret setting and the H5 URL setting are present.
        /// </summary>
        private void SynchPushNews_bl(TbHSPRCommunityInfo info)
        {
            string dbConnectionString = ELBELIA.DBUtility.PubConstant.PublicConnectionString;
            string hmWyglConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;
            string corpId = Global_Var.LoginCorpID;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                DateTime issDate = AppGlobal.StrToDate(info.IssueDate);
                // For an item issued in the future, the task thread sleeps until the issue time
                // and then pushes. The thread stays blocked for that whole wait.
                if (issDate > DateTime.Now)
                {
                    System.Threading.Thread.Sleep(issDate - DateTime.Now);
                }
                string appKey = null, masterSecret = null, communicationSecretKey = null;
                string keySecrets = Common.Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");
                string webUrl = Common.Global_Fun.AppWebSettings("BL_CustAppH5URL");
                if (!string.IsNullOrEmpty(keySecrets))
                {
                    // The setting must split into exactly two trimmed comma-separated parts: the
                    // app key first, then the master secret. Any other count sends nothing. The
                    // corporation ID serves as the app identifier.
                    string[] ss = (from s in keySecrets.Split(',') select s.Trim()).ToArray();
                    if (ss.Count() == 2)
                    {
                        appKey = ss[0];
                        masterSecret = ss[1];
                        communicationSecretKey = corpId;
                        // The H5 URL setting is only tested for being non-empty and is not
                        // otherwise used.
                        if (!string.IsNullOrEmpty(webUrl))
                        {
                            List<string> lstCommIds = new List<string>();
                            List<string> lstBuildIds = new List<string>();
                            if (!string.IsNullOrEmpty(info.InformCommIDList))
                            {
                                // RemoveEmptyEntries drops blank entries, so "1,,2," gives the two
                                // IDs "1" and "2".
                                lstCommIds.AddRange(info.InformCommIDList.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                            }
                            if (!string.IsNullOrEmpty(info.InformBuildIDList))
                            {
                                lstBuildIds.AddRange(info.InformBuildIDList.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                            }
                            var pumodel = new TWTools.Push.PushModel(appKey, masterSecret)
                            {
                                AppIdentifier = communicationSecretKey,
                                Badge = 1,
                                Command = Common.PushCommand.NEWS_COMMUNITY,
                                CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.NEWS_COMMUNITY],
                                APNSIsProduction = Common.Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1",
                                Title = info.InformAbstract,
                                Message = info.Heading,
                            };
                            pumodel.Extras.Add("pushMessageType", "push.announcement_tw");
                            pumodel.Extras.Add("announcementId", info.InfoID.ToString());
                            // ALIAS audience: each object is a phone number with a configured
                            // suffix, filled in below.
                            pumodel.Audience.Category = TWTools.Push.PushAudienceCategory.ALIAS;
                            using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(hmWyglConnectionString))
                            {
                                List<string> alis = new List<string>();
                                List<string> accounts = new List<string>();

                                string accountQuery = null;
                                // Building IDs take precedence: when both lists have entries, only
                                // the buildings are used. Rooms are matched to the chosen
                                // buildings by their CommID|BuildSNum pair. Only live residents
                                // (IsDelLive=0) of those rooms are taken, from both the Customer
                                // and Household tables. Each row is MobilePhone and LinkmanTel
                                // joined by a comma.
                                if (lstBuildIds.Count() > 0)
                                {
                                    accountQuery = @"SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer 
                                                WHERE isnull(IsDelete,0)=0 AND CustID IN
                                                (SELECT CustID FROM Tb_HSPR_CustomerLive WHERE IsDelLive=0 AND RoomID IN
                                                    (SELECT RoomID FROM Tb_HSPR_Room WHERE isnull(IsDelete,0)=0 AND 
                                                        convert(VARCHAR(6),CommID)+'|'+convert(NVARCHAR(20),BuildSNum)
                                                            IN(SELECT  convert(VARCHAR(6),CommID)+'|'+convert(NVARCHAR(20),BuildSNum) 
                                                                FROM Tb_HSPR_Building WHERE BuildID IN @BuildIds)))
                                            UNION
                                            SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Household
                                                WHERE isnull(IsDelete,0)=0 AND CustID IN
                                                (SELECT CustID FROM Tb_HSPR_CustomerLive WHERE IsDelLive=0 AND RoomID IN
                                                    (SELECT RoomID FROM Tb_HSPR_Room WHERE isnull(IsDelete,0)=0 AND
                                                        convert(VARCHAR(6),CommID)+'|'+convert(NVARCHAR(20),BuildSNum)
                                                            IN(SELECT  convert(VARCHAR(6),CommID)+'|'+convert(NVARCHAR(20),BuildSNum)
                                                                FROM Tb_HSPR_Building WHERE BuildID IN @BuildIds)))";
                                }
                                else if (lstCommIds.Count() > 0)
                                {
                                    // Scope by community: every non-deleted customer and household
                                    // in the listed communities.
                                    accountQuery = @"SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer 
                                                WHERE isnull(IsDelete,0)=0 AND CommID IN @CommIds
                                            UNION
                                            SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Household
                                                WHERE isnull(IsDelete,0)=0 AND CommID IN @CommIds";
                                }
                                else
                                {
                                    // No scope given: every non-deleted customer and household
                                    // whose community is not marked deleted.
                                    accountQuery = @"SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer 
                                                WHERE isnull(IsDelete,0)=0 AND CommID NOT IN(SELECT CommID FROM Tb_HSPR_Community a WHERE isnull(a.IsDelete,0)=1)
                                             UNION
                                            SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Household 
                                              WHERE isnull(IsDelete,0)=0 AND CommID NOT IN(SELECT CommID FROM Tb_HSPR_Community a WHERE isnull(a.IsDelete,0)=1)";
                                }
                                if (!string.IsNullOrEmpty(accountQuery))
                                {
                                    // Dapper expands a list parameter used as IN @BuildIds into
                                    // one parameter per element. Both lists are passed every time,
                                    // and each query uses only the one it names.
                                    accounts.AddRange(sqlConnection.Query<string>(accountQuery, new { BuildIds = lstBuildIds, CommIds = lstCommIds }).ToList());
                                    if (accounts.Count() > 0)
                                    {
                                        foreach (string item in accounts)
                                        {
                                            if (item != null && !string.IsNullOrEmpty(item.ToString().Trim()))
                                            {
                                                // Splits on ASCII and full-width separators. A row
                                                // where both phone columns were null arrives as ",",
                                                // splits into nothing, and is skipped by the length
                                                // check.
                                                string[] mobphones = item.ToString().Trim().Split(new char[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                                if (mobphones.Length > 0)
                                                {
                                                    // Numbers repeated within one row are removed, and
                                                    // the alias suffix setting is appended to each
                                                    // number.
                                                    pumodel.Audience.Objects.AddRange(from m in mobphones.Distinct() select m + Common.Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix"));
                                                }
                                            }
                                        }
                                        // Duplicates across rows are removed, then aliases go out
                                        // in batches of at most 100. The list is cleared before
                                        // each batch, so every send carries only that batch: 250
                                        // aliases give sends of 100, 100 and 50, with a one-second
                                        // pause after each.
                                        alis = pumodel.Audience.Objects.Distinct().ToList();
                                        while (alis.Count() > 0)
                                        {
                                            pumodel.Audience.Objects.Clear();
                                            if (alis.Count() > 100)
                                            {
                                                pumodel.Audience.Objects.AddRange(alis.GetRange(0, 100));
                                                alis.RemoveRange(0, 100);
                                            }
                                            else
                                            {
                                                pumodel.Audience.Objects.AddRange(alis);
                                                alis.Clear();
                                            }
                                            string ret = TWTools.Push.Push.SendAsync(pumodel);
                                            System.Threading.Thread.Sleep(1000);//延时一秒，防止请求过快被屏蔽
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            );
        }

        /// <summary>
        /// Deletes by the row's InfoID and returns "true" whenever the call returns. Exceptions are
        /// not caught here and propagate to the caller.
        /// </summary>
        private string Del(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            VelneRo m_BusinRule = new VelneRo(Bp.LoginSQLConnStr);
            m_BusinRule.HSPR_CommunityInfo_Delete(dr["InfoID"].ToString());

            return "true";
        }
        /// <summary>
        /// Calls HSPR_CommunityInfo_Shield with the InfoID only. No audit value is read from the
        /// row, so every request makes the same call, and the method returns "true" when it
        /// completes.
        /// </summary>
        private string IsAudit(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            VelneRo m_BusinRule = new VelneRo(Bp.LoginSQLConnStr);
            m_BusinRule.HSPR_CommunityInfo_Shield(dr["InfoID"].ToString());

            return "true";
        }


        #region 客户端数据接口
        /// <summary>
        /// Client-facing list over view_HSPR_CommunityInfo_filter. CommID is required, and an empty
        /// one returns "false". There is no login scope and no audit filter. InfoType is optional,
        /// with "" or "-1" meaning any type, and without the qqts/dtzx limit that List applies.
        /// </summary>
        private string CommunityInfoList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string msg = string.Empty;
            if (dr["CommID"].ToString() == "")
            {
                return "false";
            }
            else
            {
                msg = msg + " AND CommID='" + AppGlobal.ChkStr(dr["CommID"].ToString()) + "'";
                if (dr["InfoType"] != null && dr["InfoType"].ToString() != "" && dr["InfoType"].ToString() != "-1")
                {
                    msg = msg + " AND InfoType='" + AppGlobal.ChkStr(dr["InfoType"].ToString()) + "'";
                }
                if (dr["Heading"] != null && dr["Heading"].ToString() != "")
                {
                    msg = msg + " AND Heading like '%" + AppGlobal.ChkStr(dr["Heading"].ToString()) + "%'";
                }
                string dtime = "";
                if (dr["IssueDate"] != null && dr["IssueDate"].ToString() != "")
                {
                    dtime = AppGlobal.ChkStr(dr["IssueDate"].ToString());
                    // The issue date is a lower bound only, and convert(datetime, ...) leaves the
                    // reading of the text to SQL Server.
                    dtime = string.Format("convert(datetime, '{0}')", dtime);//转换成标准日期格式字符串
                    msg = msg + " AND IssueDate >= " + dtime;
                }

                int pageCount = 0;
                int recordCount = 0;
                System.Data.DataSet xds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, msg.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IssueDate", 1, "view_HSPR_CommunityInfo_filter", "InfoID");
                string str = JSONHelper.ToEasyUiGrid(xds);//列表
                return str;
            }

        }
        #endregion
    }
}
