/*
 * Serves the audit screens for room state, fee batches, refunds, late fees, waivers, receipt
 * repeals, contracts and imported history data. Operate picks a private handler by the OpType
 * string and passes it the request table, whose first row carries every parameter. List handlers
 * turn optional columns into " and ..." WHERE fragments, page them through BaseGetData.GetList and
 * return EasyUI grid JSON; many repeat the query for each company the login user has data rights
 * for, on that company's charge connection, and merge the pages. Action handlers compare the first
 * six characters of a step's role code with Bp.LoginRoles, change the business record through
 * VelneRo only at the last step of an approval, stamp the step row in the audit table, and answer
 * "true|text" or "false|text". Detail lists store their fragment in Bp.LoginExcelSQL and the two
 * Sum handlers read it back, so a Sum request reflects whichever list wrote it last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web.SessionState;
using Dapper;
namespace Libraries
{
    /// <summary>
    /// 审批管理
    /// </summary>
    public class AuditManageIndex : Libraries.PubInfo
    {
        /// <summary>
        /// 公共数据和统一接口 操作传入参数 提供给调用函数使用
        /// </summary>
        /// <param name="OpType">传入方法名</param>
        /// <param name="Data">表数据</param>
        /// <returns></returns>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            //初始化 返回参数 
            string Resultstr = "";
            Libraries.EasyUiTree EasyUiTree = new Libraries.EasyUiTree();
            DataSet ds = new DataSet();
            // Every handler also reads its parameters from this first row, so Data must hold at
            // least one row; an empty table throws IndexOutOfRangeException here, before any case
            // is chosen. How a missing column is treated differs per handler: most test
            // Data.Columns.Contains first and fall back to an empty string, while some index the
            // row directly and throw.
            DataRow Dr = Data.Rows[0];
            System.Text.StringBuilder reSql = new System.Text.StringBuilder();
            //分配方法
            switch (OpType)
            {
                #region 房屋状态审核
                // Each case hands the same table to one private handler and returns its string
                // unchanged. Action handlers answer "true|message" or "false|message", list
                // handlers answer grid JSON, and an OpType with no matching case leaves Resultstr
                // as the empty string.
                case "HousingStatusAuditList":               //房屋状态修改审核--审核页面
                    Resultstr = HousingStatusAuditList(Data);
                    break;
                case "HousingStatusAudit":                   //房屋状态修改审核--审核
                    Resultstr = HousingStatusAudit(Data);
                    break;
                #endregion

                #region 收费批量审核
                case "AuditingFeeList":                      //收费批量审核--审核页面
                    Resultstr = AuditingFeeList(Data);
                    break;
                case "AuditingFeeDetailList":                //收费批量审核--明细
                    Resultstr = AuditingFeeDetailList(Data);
                    break;
                case "AuditingFeeDetail":                    //收费批量审核--明细统计
                    Resultstr = AuditingFeeDetail(Data);
                    break;
                case "AuditingFee":                          //收费批量审核
                    Resultstr = AuditingFee(Data);
                    break;
                #endregion

                #region 退款审核
                case "RefundMultiAuditList":                //退款审核
                    Resultstr = RefundMultiAuditList(Data);
                    break;
                case "RefundMultiAudit":                    //退款审核
                    Resultstr = RefundMultiAudit(Data);
                    break;
                // Audits the refund agreement named by RefundID in one procedure call, where
                // RefundMultiAudit walks the selected rows of AllData one by one.
                case "RefundMultiAuditNew":                    //退款审核
                    Resultstr = RefundMultiAuditNew(Data);
                    break;
                #endregion

                #region 滞纳金缓收确认
                case "LateFeeAfterList":                    //滞纳金缓收确认
                    Resultstr = LateFeeAfterList(Data);
                    break;
                case "LateFeeAfter":
                    Resultstr = LateFeeAfter(Data);
                    break;
                #endregion

                #region 滞纳金减免查询
                case "WaiversLateFeeList":                  //滞纳金减免查询
                    Resultstr = WaiversLateFeeList(Data);
                    break;
                case "WaiversLateFeeInWaiv":
                    Resultstr = WaiversLateFeeInWaiv(Data);     //滞纳金减免
                    break;
                case "WaiversLateFeeUnWaiv":
                    Resultstr = WaiversLateFeeUnWaiv(Data);     //取消滞纳金减免
                    break;
                #endregion

                #region 预存收费审核
                case "AuditingPreList":
                    Resultstr = AuditingPreList(Data);
                    break;
                case "AuditingPreDelHis":
                    Resultstr = AuditingPreDelHis(Data);
                    break;
                case "AuditingPreAudit":
                    Resultstr = AuditingPreAudit(Data);
                    break;

                case "AuditingPreDetail":
                    Resultstr = AuditingPreDetail(Data);
                    break;
                case "WaiversFeeAuditList":                 //减免费用审核[审核查询列表]
                    Resultstr = WaiversFeeAuditList(Data);
                    break;
                case "WaiversFeeAudit":     //减免费用审核操作
                    Resultstr = WaiversFeeAudit(Data);
                    break;

                #region 减免费用查询
                case "WaiversFeeList":   //减免费用查询
                    Resultstr = WaiversFeeList(Data);
                    break;
                case "CanCelWaiversFeeAudit":   //减免费用修改审核
                    Resultstr = CanCelWaiversFeeAudit(Data);
                    break;
                #endregion

                #region 收费撤销审核
                case "RepealReceiptsList"://收费冲抵撤销查询
                    // Both the list and the audit for repealing receipts branch again on the
                    // DrReceive column, so the caller must send DrReceive with the same value for
                    // the list and for the audit of a receipt of that kind.
                    Resultstr = ReceiptsList(Data);
                    break;
                case "RepealReceiptsAudit"://收费冲抵撤销审核
                    Resultstr = RepealReceiptsAudit(Data);
                    break;
                #endregion

                #endregion
                #region 租约审批
                case "LeaseContractList":
                    Resultstr = LeaseContractList(Data);
                    break;
                case "AuditingLeaseConFeesDetailList":
                    Resultstr = AuditingLeaseConFeesDetailList(Data);
                    break;
                case "LeaseConFeesDetailList":
                    Resultstr = LeaseConFeesDetailList(Data);
                    break;
                #endregion

                #region 合同
                case "ContractList":
                    Resultstr = ContractList(Data);
                    break;
                case "ContractAuditList":
                    Resultstr = ContractAuditList(Data);
                    break;
                case "ContractSettingList":
                    Resultstr = ContractSettingList(Data);
                    break;
                case "AuditingConFeesDetailList":
                    Resultstr = AuditingConFeesDetailList(Data);
                    break;
                case "ContractFeesList":
                    Resultstr = ContractFeesList(Data);
                    break;
                #endregion
                #region 历史数据导入审核
                case "AuditingInputFeesList":                                    //【历史数据导入审核】主查询
                    Resultstr = AuditingInputFeesList(Data);
                    break;
                case "AuditingInputFeesDetaiList":                               //【历史数据导入审核】结果查询
                    Resultstr = AuditingInputFeesDetaiList(Data);
                    break;
                case "AuditingInputFeesDetaiListSum":                            //【历史数据导入审核】结果查询统计
                    // The Sum cases take no input at all; they read the filter that a detail list
                    // stored in Bp.LoginExcelSQL, so they total the right rows only when the
                    // matching list was the last one to store a fragment.
                    Resultstr = AuditingInputFeesDetaiListSum();
                    break;
                case "AuditingInputFee":                                        //【历史数据导入审核】审核
                    Resultstr = AuditingInputFee(Data);
                    break;
                #endregion

                #region 历史数据预交导入审核
                case "AuditingInputPreCostsList":                                    //【历史数据导入审核】主查询
                    Resultstr = AuditingInputPreCostsList(Data);
                    break;
                case "AuditingInputPreCostsDetaiList":                               //【历史数据导入审核】结果查询
                    Resultstr = AuditingInputPreCostsDetaiList(Data);
                    break;
                case "AuditingInputPreCostsDetaiListSum":                            //【历史数据导入审核】结果查询统计
                    Resultstr = AuditingInputPreCostsDetaiListSum();
                    break;
                case "AuditingInputPreCosts":                                        //【历史数据导入审核】审核
                    Resultstr = AuditingInputPreCosts(Data);
                    break;
                #endregion

                #region 
                // Returns only the detail count of one batch as bare digits, without the "true|"
                // or "false|" prefix of the action cases.
                case "AuditingFeeCounts":
                    Resultstr = AuditingFeeCounts(Data);
                    break;

                case "GetAuditingData":                         //获取自定义审核信息
                    Resultstr = GetAuditingData(Data);
                    break;

                case "ReceiptsDetail":                          //收款收据明细
                    Resultstr = ReceiptsDetail(Data);
                    break;

                #region 获取审核记录
                case "AuditProcess"://获取审核记录
                    Resultstr = AuditProcess(Data);
                    break;

                case "AuditProcessNew"://获取审核记录
                    Resultstr = AuditProcessNew(Data);
                    break;
                #endregion
                #region 历史数据额预交--[预交历史数据导入查询明细]
                case "AuditingInputPreCostsListDetail":                               //【历史数据导入审核】结果查询
                    Resultstr = AuditingInputPreCostsListDetail(Data);
                    break;
                #endregion

                case "WaivAuditDetail"://减免记录
                    Resultstr = WaivAuditDetail(Data);
                    break;
                case "PrecOffsetDetail":
                    Resultstr = PrecOffsetDetail(Data);
                    break;
                #region 收费冲抵撤销审核
                case "WriteoffFeesReceiptsAuditProcess"://获取审核记录
                    Resultstr = WriteoffFeesReceiptsAuditProcess(Data);
                    break;
                #endregion

                case "AuditProcessWaiv"://获取审核记录减免
                    Resultstr = AuditProcessWaiv(Data);
                    break;
                #endregion
            }
            return Resultstr;
        }


        #region JSON 数据格式序列化
        /// <summary>
        /// 获取Json结果
        /// </summary>
        public class JsonResult
        {
            /// <summary>
            /// 返回编码 1存在,0不存在
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// 返回数据集
            /// </summary>
            public List<ListData> data { get; set; }  //收费冲抵撤销审查询
        }

        /// <summary>
        /// 收费冲抵撤销审查询 房屋表数据格式
        /// </summary>
        public class ListData
        {
            /// <summary>
            /// One grid row of a repealed-charge query: ids, names and dates travel as already
            /// formatted strings, while SumAmount and CountNum carry the total amount and the
            /// number of detail rows as numbers.
            /// </summary>
            public string AuditID { get; set; }
            public string CommID { get; set; }
            public string BCreDate { get; set; }
            public string dFeesStartDate { get; set; }
            public string dFeesEndDate { get; set; }
            public string BCreUserName { get; set; }
            public string CostName { get; set; }
            public float SumAmount { get; set; }
            public int CountNum { get; set; }
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes the empty string and every single quote is doubled, so the value can
            // sit between quotes in a T-SQL literal: a'b becomes a''b. Callers still add the
            // surrounding quotes themselves.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的编号转换为数字列表
        /// </summary>
        private static string SqlIDList(string value)
        {
            // Splits on commas, trims each piece and rebuilds the list from the text of
            // AppGlobal.StrToLong, so only number text reaches an "in (...)" clause. Example: " 3,
            // 15" becomes "3,15". An empty input still yields one element, since Split of ""
            // returns one empty piece.
            return string.Join(",", (value ?? "").Split(',').Select(x => AppGlobal.StrToLong(x.Trim()).ToString()).ToArray());
        }


        #region 房屋状态修改审核
        /// <summary>
        /// 房屋状态修改审核--审核页面
        /// </summary>
        /// <returns></returns>
        private string HousingStatusAuditList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();
            // The fragment is built as " and ..." continuations of a WHERE clause, never a full
            // clause; each optional filter below appends one piece, and an empty input adds
            // nothing. The leading spaces keep the first "and" apart from the text it is joined
            // to.
            string SelectSql = "     ";     //筛选条件
            string IsOption = "";     //结果
            // Each request column is read only when the table has it, so a page that leaves a
            // field out gets the same result as one that sends it empty.
            if (Data.Columns.Contains("IsOption"))
            {
                IsOption = Dr["IsOption"].ToString();
            }
            string BuildSNum = "";     //楼宇
            if (Data.Columns.Contains("BuildSNum"))
            {
                BuildSNum = Dr["BuildSNum"].ToString();
            }
            string RegionSNum = "";     //区域
            if (Data.Columns.Contains("RegionSNum"))
            {
                RegionSNum = Dr["RegionSNum"].ToString();
            }
            string RoomSign = "";     //房号查询
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = Dr["RoomSign"].ToString();
            }
            string RoomState = "";     //原房屋状态
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = Dr["RoomState"].ToString();
            }
            string NewRoomState = "";     //新房屋状态
            if (Data.Columns.Contains("NewRoomState"))
            {
                NewRoomState = Dr["NewRoomState"].ToString();
            }
            string UserName = "";     //客户名
            if (Data.Columns.Contains("UserName"))
            {
                UserName = Dr["UserName"].ToString();
            }
            string IID = "";     //房屋状态修改审核详细流水号
            if (Data.Columns.Contains("IID"))
            {
                IID = Dr["IID"].ToString();
            }

            //查询条件
            if (IID != "")
            {
                // IID and IsOption are placed without quotes and compared as numbers, while
                // RegionSNum, RoomState and NewRoomState below are quoted and compared as text.
                SelectSql = SelectSql + " and IID = " + AppGlobal.ChkStr(IID) + " ";
            }

            if (IsOption != "")
            {
                SelectSql = SelectSql + " and IsOption = " + AppGlobal.ChkStr(IsOption) + " ";
            }

            // The building filter applies only when the value converts to a non-zero integer, so
            // "0", an empty field or text that does not convert all mean every building.
            if (AppGlobal.StrToInt(BuildSNum.ToString()) != 0)
            {
                SelectSql = SelectSql + " and BuildSNum = " + AppGlobal.ChkStr(BuildSNum.ToString()) + " ";
            }

            if (RegionSNum != "")
            {
                SelectSql = SelectSql + " and RegionSNum = '" + AppGlobal.ChkStr(RegionSNum) + "' ";
            }

            if (RoomSign.ToString().Trim() != "")
            {
                // Room sign and, below, customer name are trimmed and matched anywhere in the
                // column through LIKE '%...%', so "12" finds "A-12-3" as well as "1201".
                SelectSql = SelectSql + " And RoomSign like '%" + AppGlobal.ChkStr(RoomSign.ToString().Trim()) + "%'";
            }

            if (RoomState != "")
            {
                SelectSql = SelectSql + " and RoomState = '" + AppGlobal.ChkStr(RoomState) + "'";
            }

            if (NewRoomState != "")
            {
                SelectSql = SelectSql + " and NewRoomState = '" + AppGlobal.ChkStr(NewRoomState) + "'";
            }

            if (UserName.ToString().Trim() != "")
            {
                SelectSql = SelectSql + " And UserName like '%" + AppGlobal.ChkStr(UserName.ToString().Trim()) + "%'";
            }
            //只有审核管理权限的人员才能审核房屋状态
            SelectSql = SelectSql + " and ( (IID in (select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + Bp.LoginUserCode + "') as b on a.RoleCode = b.SysRoleCode where   AuditType = 7  group by SourceID)) or (isnull(SourceID,0) = 0) ) ";


            // Besides the input filters, the permission clause just above keeps only rows whose
            // IID is the SourceID of a type 7 step held by one of the login user's roles, plus
            // rows whose SourceID is null or 0, which have no audit flow.
            string SelectTable = "view_HSPR_RoomStateHis_Audit_Filter";    //要查询的表

            // page and rows are required columns: the indexer throws when one is absent and
            // Convert.ToInt32 throws on text that is not a number. The view is sorted and keyed by
            // IID.
            DataSet dsData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, SelectSql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 1, SelectTable, "IID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);
        }

        /// <summary>
        /// 房屋状态修改审核--审核
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string HousingStatusAudit(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            // AllData holds the selected grid rows as a JSON array and becomes a table with one
            // DataRow per selected row; the column is read without a check, so it must be present.
            DataTable FormTable = Libraries.JSONHelper.JsonToDataTable(Dr["AllData"].ToString());

            //操作变量
            string IsAuditing = "";
            //读取
            if (Data.Columns.Contains("IsAuditing"))
            {
                // "1" approves; any other value takes the non-approve path below and is written as
                // is into the IsAudit column of the step row.
                IsAuditing = Dr["IsAuditing"].ToString();
            }


            if (FormTable.Rows.Count == 0)
            {
                return "false|没有要审核的数据";
            }

            // i counts rows where at least one step was written; s collects one message per
            // processed step and becomes the failure text when not every row counts.
            int i = 0;
            string s = "";
            foreach (DataRow row in FormTable.Rows)
            {
                #region//JSON解析
                try
                {
                    bool audited = false;
                    // FeesRoleCodes holds one or more '#'-separated segments and empty segments,
                    // such as one after a trailing '#', are skipped. Inside a segment the pieces
                    // are split on '|', and only the first six characters of the first piece serve
                    // as the role code, so a first piece shorter than six characters makes
                    // Substring throw and lands in the catch below.
                    String[] arrays = row["FeesRoleCodes"].ToString().Split('#');
                    foreach (var item in arrays)
                    {
                        //判断房屋状态是否绑定
                        if (!string.IsNullOrEmpty(item))
                        {

                            String[] roleArrays = item.ToString().Split('|');
                            //判断用户登入角色是否与审核角色相应
                            if (Bp.LoginRoles.IndexOf(roleArrays[0].Substring(0, 6)) > -1)
                            {
                                if (IsAuditing == "1")
                                {


                                    // For an approval the room-state record is changed only when
                                    // the segment has a single piece, that is no further '|' entry
                                    // follows the current role. Example: "R00001|R00002" has two
                                    // pieces, so only the step row is marked and the record waits;
                                    // "R00002" alone has one, so the record is audited and the
                                    // customer's room data refreshed.
                                    if (roleArrays.Length == 1)
                                    {
                                        long IID = AppGlobal.StrToLong(row["IID"].ToString());
                                        if (IID != 0)
                                        {

                                            // The state record is audited first and the customer's
                                            // room data refreshed after it; a zero IID skips both,
                                            // but the step row below is still written.
                                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_RoomStateHis_Audit_Update(IID, AppGlobal.StrToInt(IsAuditing), Bp.LoginUserCode, Bp.LoginRoles);
                                            if (IsAuditing == "1")
                                            {
                                                //修改客户房屋状态
                                                AppGlobal.UpdateCust_RoomSign(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(row["CustID"].ToString()), Bp.LoginSQLConnStr);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Any value other than "1" reaches the record update at every
                                    // step, without the single-piece test applied to approvals.
                                    long IID = AppGlobal.StrToLong(row["IID"].ToString());
                                    if (IID != 0)
                                    {

                                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_RoomStateHis_Audit_Update(IID, AppGlobal.StrToInt(IsAuditing), Bp.LoginUserCode, Bp.LoginRoles);
                                        if (IsAuditing == "1")
                                        {
                                            //修改客户房屋状态
                                            AppGlobal.UpdateCust_RoomSign(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(row["CustID"].ToString()), Bp.LoginSQLConnStr);
                                        }
                                    }

                                }



                                //修改
                                String UpStateSql = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set "
                                                  + "AuditUserCode='" + Bp.LoginUserCode + "',"
                                                  + "AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                                                  + "IsAudit='" + SqlText(IsAuditing) + "' "
                                                  + "where SourceID='" + SqlText(row["IID"].ToString()) + "' "
                                                  + "and audittype='7' "
                                                  + "and rolecode='" + SqlText(roleArrays[0].Substring(0, 6)) + "' ";

                                // The step row keyed by SourceID = IID, audit type 7 and the
                                // six-character role gets the user, the current server time and
                                // the decision, on the main charge connection. It is written for
                                // every matching segment, also when the record itself was left for
                                // a later step.
                                new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpStateSql);

                                // A row whose FeesRoleCodes matches in two segments adds two
                                // success lines here but is counted only once below.
                                s = s + row["RoomSign"].ToString() + " 审核成功!<br />";
                                audited = true;

                            }
                            else
                            {

                                // A segment the user holds no role for adds a failure line without
                                // stopping the loop; the row still counts if another of its
                                // segments matched.
                                s = s + row["RoomSign"].ToString() + " 审核失败,没有权限!<br />";
                            }


                        }
                    }
                    if (audited)
                    {
                        i++;
                    }
                }
                catch
                {
                    // Any exception in a row ends the whole call and returns this text, which
                    // carries no "true|" or "false|" prefix; rows handled before it keep their
                    // updates.
                    return row["RoomSign"].ToString() + " 审核失败";
                }
                #endregion
            }




            // Success needs every selected row to have had at least one matching segment. Example:
            // three rows of which two matched give i = 2, so the reply is "false|" followed by all
            // messages, including the success lines of the two rows already written.
            if (i == FormTable.Rows.Count)
            {

                s = "true|审核成功";
            }
            else
            {
                s = "false|" + s;
            }

            return s;

        }
        #endregion

        #region 收费批量审核
        /// <summary>
        /// 收费批量审核--审核页面
        /// </summary>
        /// <returns></returns>
        private string AuditingFeeList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            // Lists the companies (CommID > 0) the login user has data rights for; the grid then
            // shows fee audit batches of every such company, each read through its own connection.
            string SelectSql = "select CommID from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                // A company without a configured charge database yields an empty connection string
                // and is skipped silently.
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    // The filter fields are re-read on each pass but are the same for every
                    // company; only the CommID clause differs.
                    string AuditType = "";     //审核类别
                    if (Data.Columns.Contains("AuditType"))
                    {
                        AuditType = Dr["AuditType"].ToString();
                    }
                    string StartBCreDate = "";     //生成日期从
                    if (Data.Columns.Contains("StartBCreDate"))
                    {
                        StartBCreDate = Dr["StartBCreDate"].ToString();
                    }
                    string EndBCreDate = "";     //生成日期到
                    if (Data.Columns.Contains("EndBCreDate"))
                    {
                        EndBCreDate = Dr["EndBCreDate"].ToString();
                    }
                    string IsAuditing = "";     //审批结果
                    if (Data.Columns.Contains("IsAuditing"))
                    {
                        IsAuditing = Dr["IsAuditing"].ToString();
                    }
                    string AuditTypeName = "";     //审核项目
                    if (Data.Columns.Contains("AuditTypeName"))
                    {
                        AuditTypeName = Dr["AuditTypeName"].ToString();
                    }
                    string BCreRange = "";     //生成范围
                    if (Data.Columns.Contains("BCreRange"))
                    {
                        BCreRange = Dr["BCreRange"].ToString();
                    }
                    string CostName = "";     //费用
                    if (Data.Columns.Contains("CostName"))
                    {
                        CostName = Dr["CostName"].ToString();
                    }

                    //查询条件
                    string wheresql = "  and CommID = " + CommID + "  ";

                    if (AuditType != "")
                    {
                        wheresql = wheresql + " and AuditType = " + AppGlobal.ChkStr(AuditType) + " ";
                    }

                    // StrDateToDate turns each input into date text, and an empty result leaves
                    // that end of the range open.
                    string BeginDate = AppGlobal.StrDateToDate(StartBCreDate.ToString());
                    string EndDate = AppGlobal.StrDateToDate(EndBCreDate.ToString());
                    if (BeginDate != "")
                    {
                        // datediff(day, begin, BCreDate) counts day boundaries, so both range ends
                        // are inclusive and the time of day is ignored: a batch created late on
                        // the end day gives datediff 0 against the end date and is still shown.
                        wheresql = wheresql + " and datediff(day,'" + AppGlobal.ChkStr(BeginDate) + "',BCreDate) >= 0 ";
                    }

                    if (EndDate != "")
                    {
                        wheresql = wheresql + " and datediff(day,'" + AppGlobal.ChkStr(EndDate) + "',BCreDate) <= 0 ";
                    }

                    if (IsAuditing != "")
                    {
                        // The status goes in as the integer from StrToInt, so only a number
                        // reaches the SQL.
                        wheresql = wheresql + " and IsAuditing = " + AppGlobal.StrToInt(IsAuditing).ToString();
                    }

                    if (AuditTypeName != "")
                    {
                        wheresql = wheresql + " and AuditTypeName = '" + AppGlobal.ToWildcard(AppGlobal.ChkStr(AuditTypeName)) + "' ";
                    }

                    if (BCreRange != "")
                    {
                        // Range and fee name match anywhere in their columns through LIKE '%...%'.
                        wheresql = wheresql + " and BCreRange like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(BCreRange)) + "%' ";
                    }

                    if (CostName != "")
                    {
                        wheresql = wheresql + " and CostName like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(CostName)) + "%' ";
                    }

                    //只有审核管理权限的人员才能查询
                    wheresql = wheresql + " and   (AuditID in (select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + Bp.LoginUserCode + "') as b on a.RoleCode = b.SysRoleCode where  AuditType in( 1 ,2)  group by SourceID))    ";


                    string SelectTable = "view_HSPR_AuditingFees_Filter";    //要查询的表

                    // Each company is paged on its own with the same page and rows, so one grid
                    // page can hold up to rows times the number of companies, and the out totals
                    // are overwritten by each company in turn.
                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "AuditID", 1, SelectTable, "AuditID");
                    // Merge adds this company's rows into ds; the first merge also brings in the
                    // table schema.
                    ds.Merge(dsData);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);

        }
        /// <summary>
        /// 收费批量审核--明细
        /// </summary>
        /// <returns></returns>
        private string AuditingFeeDetail(System.Data.DataTable Data)
        {
            // Builds one JSON object for a fee batch: header fields from
            // view_HSPR_AuditingFees_Filter plus a count and total taken from its detail rows.
            string rtn = "";
            DataRow Dr = Data.Rows[0];

            string strAuditID = "";     //审核日志流水号
            if (Data.Columns.Contains("AuditID"))
            {
                strAuditID = Dr["AuditID"].ToString();
            }

            string strCommID = "";     //管理公司流水号
            if (Data.Columns.Contains("CommID"))
            {
                strCommID = Dr["CommID"].ToString();
            }

            try
            {
                // Both ids pass through StrToLong, so only number text enters the query; missing
                // columns leave empty strings that are converted the same way.
                string wheresql = "  and CommID = " + AppGlobal.StrToLong(strCommID).ToString() + "  and AuditID = " + AppGlobal.StrToLong(strAuditID).ToString() + " ";

                // The connection targets the charge read database and is disposed when the using
                // block ends, also when a query throws.
                using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Read))
                {
                    string selectsql = "select * from view_HSPR_AuditingFees_Filter where 1=1 " + wheresql;

                    DataTable dtauditsum = Dapper.DataConversion.ToDataSet(conn.ExecuteReader(selectsql)).Tables[0];

                    // Close followed by Open leaves the connection open before the second reader
                    // runs, whatever state the first read left it in.
                    conn.Close();
                    conn.Open();

                    if (dtauditsum.Rows.Count > 0)
                    {
                        int CountNum = 0;
                        Decimal SumAmount = 0;

                        string detailsql = "select * from view_HSPR_AuditingFeesDetail_Filter where 1=1 " + wheresql;

                        DataTable dtauditdetail = Dapper.DataConversion.ToDataSet(conn.ExecuteReader(detailsql)).Tables[0];

                        if (dtauditdetail.Rows.Count > 0)
                        {
                            CountNum = dtauditdetail.Rows.Count;
                            // Compute with the filter "true" sums DueAmount over every detail row,
                            // and the count is the number of detail rows. Example: three rows due
                            // 100, 50 and 25.5 give BCreCount "3" and BCreAmount "175.5".
                            SumAmount = AppGlobal.StrToDec(dtauditdetail.Compute("Sum(DueAmount)", "true").ToString());
                        }

                        DataRow drAuditSum = dtauditsum.Rows[0];
                        // Values are written straight into the JSON text; CreYearMonth joins year
                        // and month with a hyphen, so month 7 appears as "-7" without a leading
                        // zero.
                        rtn = "{\"AuditTypeName\":\"" + drAuditSum["AuditTypeName"].ToString() + "\""
                            + ",\"AuditType\":\"" + drAuditSum["AuditType"].ToString() + "\""
                            + ",\"BCreRange\":\"" + drAuditSum["BCreRange"].ToString() + "\""
                            + ",\"CreYearMonth\":\"" + drAuditSum["CreYear"].ToString() + "-" + drAuditSum["CreMonth"].ToString() + "\""
                            + ",\"BCreCount\":\"" + CountNum.ToString() + "\""
                            + ",\"BCreAmount\":\"" + SumAmount.ToString() + "\""
                            + ",\"BCreUserName\":\"" + drAuditSum["BCreUserName"].ToString() + "\""
                            + ",\"BCreDate\":\"" + drAuditSum["BCreDate"].ToString() + "\"}";
                    }
                    else
                    {
                        // A batch that is not found yields the same eight keys as a found one,
                        // each holding an empty string.
                        rtn = "{\"AuditTypeName\":\"" + "" + "\""
                         + ",\"AuditType\":\"" + "" + "\""
                         + ",\"BCreRange\":\"" + "" + "\""
                         + ",\"CreYearMonth\":\"" + "" + "\""
                         + ",\"BCreCount\":\"" + "" + "\""
                         + ",\"BCreAmount\":\"" + "" + "\""
                         + ",\"BCreUserName\":\"" + "" + "\""
                         + ",\"BCreDate\":\"" + "" + "\"}";
                    }
                }
            }
            catch
            {
                // Any exception also yields blank values, but this shape has seven keys and no
                // AuditType, so a caller reading it finds no such property.
                rtn = "{\"AuditTypeName\":\"" + "" + "\""
                     + ",\"BCreRange\":\"" + "" + "\""
                     + ",\"CreYearMonth\":\"" + "" + "\""
                     + ",\"BCreCount\":\"" + "" + "\""
                     + ",\"BCreAmount\":\"" + "" + "\""
                     + ",\"BCreUserName\":\"" + "" + "\""
                     + ",\"BCreDate\":\"" + "" + "\"}";

            }

            return rtn;
        }
        /// <summary>
        /// 收费批量审核--明细
        /// </summary>
        /// <returns></returns>
        private string AuditingFeeDetailList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];

            string AuditID = "";     //主表流水号
            if (Data.Columns.Contains("AuditID"))
            {
                AuditID = Dr["AuditID"].ToString();
            }

            string BuildSNum = "";     //楼宇
            if (Data.Columns.Contains("BuildSNum"))
            {
                BuildSNum = Dr["BuildSNum"].ToString();
            }


            string RegionSNum = "";     //区域
            if (Data.Columns.Contains("RegionSNum"))
            {
                RegionSNum = Dr["RegionSNum"].ToString();
            }

            string CustTypeID = "";     //客户类别
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = Dr["CustTypeID"].ToString();
            }

            string ChargeTypeID = "";     //收费类别
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = Dr["ChargeTypeID"].ToString();
            }

            string RoomID = "";     //房屋ID
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = Dr["RoomID"].ToString();
            }

            string CostID = "";     //费用ID
            if (Data.Columns.Contains("CostID"))
            {
                CostID = Dr["CostID"].ToString();
            }

            string CustID = "";     //客户ID
            if (Data.Columns.Contains("CustID"))
            {
                CustID = Dr["CustID"].ToString();
            }

            string IsTake = "";     //是否调整费
            if (Data.Columns.Contains("IsTake"))
            {
                IsTake = Dr["IsTake"].ToString();
            }

            string FeesHint = "";     //备注
            if (Data.Columns.Contains("FeesHint"))
            {
                FeesHint = Dr["FeesHint"].ToString();
            }

            // Rows are always limited to the login company and the given batch; the batch id is
            // converted with StrToLong, so only a number is inserted.
            string wheresql = "  and CommID = " + Bp.LoginCommID + "  and AuditID = " + AppGlobal.StrToLong(AuditID).ToString() + " ";
            if (BuildSNum.ToString() != "")
            {
                // A value equal to AppGlobal.KeyAll means no filter for that field; any other
                // non-empty value is converted with StrToLong and compared as a number.
                if (BuildSNum.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And BuildSNum = " + AppGlobal.StrToLong(BuildSNum).ToString() + " ";
                }
            }
            if (RegionSNum.ToString() != "")
            {
                if (RegionSNum.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And RegionSNum = " + AppGlobal.StrToLong(RegionSNum).ToString() + " ";
                }
            }
            if (CustTypeID.ToString() != "")
            {
                if (CustTypeID.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And CustTypeID = " + AppGlobal.StrToLong(CustTypeID).ToString() + " ";
                }
            }
            if (ChargeTypeID.ToString() != "")
            {
                if (ChargeTypeID.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And ChargeTypeID = " + AppGlobal.StrToLong(ChargeTypeID).ToString() + " ";
                }
            }
            // Room, customer and fee ids are converted the same way but have no KeyAll check.
            if (RoomID.ToString() != "")
            {
                wheresql = wheresql + " and RoomID = " + AppGlobal.StrToLong(RoomID).ToString() + " ";
            }
            if (CustID.ToString() != "")
            {
                wheresql = wheresql + " and CustID = " + AppGlobal.StrToLong(CustID).ToString() + " ";
            }
            if (CostID.ToString() != "")
            {
                wheresql = wheresql + " and CostID = " + AppGlobal.StrToLong(CostID).ToString() + " ";
            }
            if (IsTake.ToString() != "")
            {
                // "1" keeps rows whose DueAmount differs from OldDueAmount and any other non-empty
                // value keeps unchanged rows; isnull maps nulls to 0, so null against 0 counts as
                // unchanged. Example: due 80 and old 100 is shown for "1" and hidden for "0".
                if (IsTake.ToString() == "1")
                {
                    wheresql += " and isnull(DueAmount,0) <> isnull(OldDueAmount,0) ";
                }
                else
                {
                    wheresql += " and isnull(DueAmount,0) =  isnull(OldDueAmount,0) ";
                }
            }
            if (FeesHint.ToString() != "")
            {
                // The remark is escaped with SqlText and matched anywhere in FeesHint.
                wheresql = wheresql + " and FeesHint like '%" + SqlText(FeesHint) + "%'";
            }

            // The finished fragment is kept in Bp.LoginExcelSQL for later requests; every list
            // that writes it replaces the value left by the one before.
            Bp.LoginExcelSQL = wheresql;

            string SelectTable = "view_HSPR_AuditingFeesDetail_Filter";    //要查询的表

            // Detail rows are read from the read connection of the login company's charge
            // database, sorted and keyed by IID.
            DataSet dsDataDetail = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 0, SelectTable, "IID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsDataDetail);

        }

        /// <summary>
        /// Entry point for deciding a fee batch: "1" runs AuditingFee_Yes and "2" runs
        /// AuditingFee_No. Any other non-empty value returns the empty string with nothing changed,
        /// and a missing or empty value returns a failure.
        /// </summary>
        private string AuditingFee(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string InIsAuditing = "";     //审核结果
            if (Data.Columns.Contains("iIsAuditing"))
            {
                InIsAuditing = Dr["iIsAuditing"].ToString();
            }

            string Result = "";
            if (InIsAuditing != "")
            {
                switch (InIsAuditing)
                {
                    case "1":
                        Result = AuditingFee_Yes(Data);
                        break;
                    case "2":
                        Result = AuditingFee_No(Data);
                        break;
                    default:
                        break;
                }

                return Result;
            }
            else
            {
                return "false|审核失败";
            }
        }

        /// <summary>
        /// Rejection stores status 2 on the batch through one procedure call on the main
        /// connection; an exception's message is returned after "false|".
        /// </summary>
        private string AuditingFee_No(System.Data.DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow Dr = Data.Rows[0];
                string AuditID = "";     //审核日志流水
                if (Data.Columns.Contains("AuditID"))
                {
                    AuditID = Dr["AuditID"].ToString();
                }

                long InAuditID = AppGlobal.StrToLong(AuditID.ToString());

                int InIsAudit = 2;//审核结果

                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingFees_Audit(InAuditID, InIsAudit, Bp.LoginUserCode, Bp.LoginRoles);

                return "true|审核成功";
            }
            catch (Exception e)
            {
                Result = e.Message;
                return "false|" + Result;
            }
        }

        /// <summary>
        /// Returns the detail count of a batch as bare digits; it is "0" when the count query
        /// returns no row or the id does not convert.
        /// </summary>
        private string AuditingFeeCounts(System.Data.DataTable Data)
        {
            string Results = "";
            long Counts = 0;
            DataRow Dr = Data.Rows[0];
            string AuditID = "";     //审核日志流水
            if (Data.Columns.Contains("AuditID"))
            {
                AuditID = Dr["AuditID"].ToString();
            }

            long InAuditID = AppGlobal.StrToLong(AuditID);

            DataTable dtcounts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFeesDetail_FilterCount(InAuditID);
            if (dtcounts.Rows.Count > 0)
            {
                DataRow drcounts = dtcounts.Rows[0];
                Counts = AppGlobal.StrToLong(drcounts["Counts"].ToString());
            }

            dtcounts.Dispose();

            Results = Counts.ToString();

            return Results;
        }

        /// <summary>
        /// Approval first refuses a month whose books are closed, then audits the batch header,
        /// then audits each detail by id, and finally reports the detail count read after that work
        /// as "true|审核成功|count".
        /// </summary>
        private string AuditingFee_Yes(System.Data.DataTable Data)
        {
            string Results = "";
            DataRow Dr = Data.Rows[0];

            string InCreYear = "";     //生成年
            if (Data.Columns.Contains("CreYear"))
            {
                InCreYear = Dr["CreYear"].ToString();
            }


            string InCreMonth = "";     //生成月
            if (Data.Columns.Contains("CreMonth"))
            {
                InCreMonth = Dr["CreMonth"].ToString();
            }

            string InAuditID = "";     //审核日志流水
            if (Data.Columns.Contains("AuditID"))
            {
                InAuditID = Dr["AuditID"].ToString();
            }

            //查询条件
            int Year = AppGlobal.StrToInt(InCreYear.ToString());
            int Month = AppGlobal.StrToInt(InCreMonth.ToString());

            // Year and month must both convert to non-zero values; otherwise nothing is checked or
            // written and a failure is returned.
            if (Year != 0 && Month != 0)
            {
                //开始日期，结束日期
                int iComID = AppGlobal.StrToInt(Bp.LoginCommID);
                // The period runs from day 1 at 00:00:00 to day "31" at 23:59:59 of the batch
                // month; "31" is passed for every month and CheckDateTime's result is used as is.
                string BeginDate = AppGlobal.CheckDateTime(Year.ToString(), Month.ToString(), "1", "0", "0", "0");
                string EndDate = AppGlobal.CheckDateTime(Year.ToString(), Month.ToString(), "31", "23", "59", "59");

                // A true result means the books of that period are closed, and the method stops
                // before touching the batch.
                bool bchk = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_RecknoFees_Check(iComID, BeginDate, EndDate);
                if (bchk)
                {
                    Results = "false|" + BeginDate + "到" + EndDate + "期间内已经财务扎账！";
                    return Results;
                }

                long lAuditID = AppGlobal.StrToLong(InAuditID.ToString());
                int iIsAuditing = 1;

                // The header is audited before the details, so if a detail call throws later, the
                // header change stays and only the error text is returned.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFees_Audit(lAuditID, iIsAuditing, Bp.LoginUserCode, Bp.LoginRoles);

                long Counts = 0;
                long iMinIID = 0;
                long iMaxIID = 0;

                // The count row also gives the smallest and largest detail IID of the batch, which
                // bound the loop below.
                DataTable dtcounts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFeesDetail_FilterCount(lAuditID);
                if (dtcounts.Rows.Count > 0)
                {
                    DataRow drcounts = dtcounts.Rows[0];
                    Counts = AppGlobal.StrToLong(drcounts["Counts"].ToString());
                    iMinIID = AppGlobal.StrToLong(drcounts["MinIID"].ToString());
                    iMaxIID = AppGlobal.StrToLong(drcounts["MaxIID"].ToString());
                }

                dtcounts.Dispose();

                string Msg = "";

                try
                {
                    // Every integer from MinIID to MaxIID is passed to the detail audit together
                    // with the batch id, whether or not a detail row has that IID. Example: Min
                    // 100 and Max 104 give five calls for 100 through 104. With no count row both
                    // stay 0, the loop runs once with 0 and that call is skipped.
                    for (long i = iMinIID; i <= iMaxIID; i++)
                    {
                        if (i != 0)
                        {
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFeesDetail_Audit(i, lAuditID);
                        }
                    }

                    // The count is read again after the detail audits, and this second value is
                    // the one placed in the reply.
                    DataTable dtcounts1 = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFeesDetail_FilterCount(lAuditID);
                    if (dtcounts1.Rows.Count > 0)
                    {
                        DataRow drcounts1 = dtcounts1.Rows[0];
                        Counts = AppGlobal.StrToLong(drcounts1["Counts"].ToString());
                    }

                    dtcounts1.Dispose();

                    Results = "true|审核成功" + "|" + Counts.ToString();

                }
                catch (Exception e)
                {
                    Msg = e.Message;
                    Results = "false|" + Msg;
                }


                return Results;
            }
            else
            {
                return "false|审核失败";
            }
        }

        #endregion

        #region 退款审核
        /// <summary>
        /// 退款审核页面
        /// </summary>
        /// <returns></returns>
        private string RefundMultiAuditList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];

            // Each company the user has data rights for is visited together with its organisation
            // code, which the role lookup below needs.
            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];

            System.Data.DataTable dtrec = new System.Data.DataTable();
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                    continue;
                }
                else
                {
                    // The filter fields are read inside the loop but are the same for every
                    // company.
                    string strCustID = "";//客户id
                    if (Data.Columns.Contains("CustID"))
                    {
                        strCustID = Dr["CustID"].ToString();
                    }

                    string strRoomID = "";//房间id
                    if (Data.Columns.Contains("RoomID"))
                    {
                        strRoomID = Dr["RoomID"].ToString();
                    }

                    string EditBeginDate = "";     //创建日期开始
                    if (Data.Columns.Contains("EditBeginDate"))
                    {
                        EditBeginDate = Dr["EditBeginDate"].ToString();
                    }

                    string EditEndDate = "";     //创建日期结束
                    if (Data.Columns.Contains("EditEndDate"))
                    {
                        EditEndDate = Dr["EditEndDate"].ToString();
                    }

                    string CostIDs = "";     //费用ID
                    if (Data.Columns.Contains("CostIDs"))
                    {
                        CostIDs = Dr["CostIDs"].ToString();
                    }

                    string BusinessType = "";     //单据类型
                    if (Data.Columns.Contains("BusinessType"))
                    {
                        BusinessType = Dr["BusinessType"].ToString();
                    }

                    string IsAudit = "";     //审核结果
                    if (Data.Columns.Contains("IsAudit"))
                    {
                        IsAudit = Dr["IsAudit"].ToString();
                    }

                    string RefundID = "";     //退款协议流水
                    if (Data.Columns.Contains("RefundID"))
                    {
                        RefundID = Dr["RefundID"].ToString();
                    }


                    int iComID = AppGlobal.StrToInt(CommID);
                    long lngCustID = AppGlobal.StrToLong(strCustID);
                    long lngRoomID = AppGlobal.StrToLong(strRoomID);
                    string BeginDate = EditBeginDate;
                    string EndDate = EditEndDate;
                    string strBeginDate = BeginDate;
                    string strEndDate = EndDate;
                    // The user's roles inside this company come back as text; single quotes are
                    // removed so GetIsMayAudit can search the string for role codes.
                    string strRoles = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_FilterRoles(Bp.LoginUserCode, rowCorp["OrganCode"].ToString(), AppGlobal.StrToInt(rowCorp["CommID"].ToString())).Replace("'", "");
                    string strCostIDs = CostIDs;
                    int iBusinessType = AppGlobal.StrToInt(BusinessType);

                    // The procedure runs for this company with the customer, room, date range,
                    // roles, fee ids and business type, and only afterwards is
                    // view_HSPR_RefundMultiAudit_Filter read, so the two calls must keep this
                    // order.
                    new BusinessRule.VelneRo(ConnStr).Proc_HSPR_RefundMultiAudit_Cre(iComID, lngCustID, lngRoomID, strBeginDate, strEndDate, strRoles, strCostIDs, iBusinessType);

                    string wheresql = "";
                    // "1" shows refunds already decided (IsAudit 1 or 2), "0" shows pending ones
                    // where IsAudit is null or 0, and any other value shows both.
                    if (IsAudit != "")
                    {
                        if (IsAudit == "1")
                        {
                            wheresql += " and (IsAudit = 1 or IsAudit = 2) ";
                        }
                        if (IsAudit == "0")
                        {
                            wheresql += " and isnull(IsAudit,0) = 0  ";
                        }
                    }
                    // A business type of 0, or one that does not convert to a non-zero number,
                    // means every type.
                    if (iBusinessType != 0)
                    {
                        wheresql = wheresql + " and BusinessType = " + iBusinessType.ToString() + " ";
                    }
                    if (RefundID != "")
                    {
                        wheresql = wheresql + " and RefundID = " + AppGlobal.StrToLong(RefundID).ToString() + " ";
                    }

                    string SelectTable = "view_HSPR_RefundMultiAudit_Filter";    //要查询的表

                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 1, SelectTable, "IID");
                    System.Data.DataTable dt = dsData.Tables[0];
                    // Three display columns are added and filled per row: whether the user may
                    // audit it, the name of the current step and the progress text.
                    dt.Columns.Add("IsMayAudit", typeof(string));
                    dt.Columns.Add("strAuditName", typeof(string));
                    dt.Columns.Add("strTmp", typeof(string));


                    foreach (DataRow AuditDataRow in dt.Rows)
                    {
                        int IsAudit1 = AppGlobal.StrToInt(AuditDataRow["IsAudit"].ToString());
                        int IsRefund = AppGlobal.StrToInt(AuditDataRow["IsRefund"].ToString());
                        int HasAuditCount = AppGlobal.StrToInt(AuditDataRow["HasAuditCount"].ToString());
                        int HasCount = AppGlobal.StrToInt(AuditDataRow["HasCount"].ToString());
                        string RefundRoleCodes = AuditDataRow["RefundRoleCodes"].ToString();
                        string RefundRoleNames = AuditDataRow["RefundRoleNames"].ToString();
                        Boolean IsMayAudit = GetIsMayAudit(strRoles, RefundRoleCodes);
                        string auditName = GetIsMayAuditName(RefundRoleNames);
                        // Progress text has the form "(done/total)": HasAuditCount 1 and HasCount
                        // 3 give "(1/3)".
                        string strTmp = "(" + HasAuditCount.ToString() + "/" + HasCount.ToString() + ")";
                        AuditDataRow["IsMayAudit"] = IsMayAudit.ToString();
                        AuditDataRow["strAuditName"] = auditName;
                        AuditDataRow["strTmp"] = strTmp;
                    }

                    // Rows of every company are merged into one table, the first merge bringing
                    // the schema with the added columns.
                    dtrec.Merge(dt);
                }
            }



            // The grid total is the number of merged rows, that is what was fetched for this page
            // across companies, not the record count in the databases.
            return Libraries.JSONHelper.DataTableToEasyUiJson(dtrec.Rows.Count, dtrec);
        }

        /// <summary>
        /// 判断当前用户是否可以退款审核
        /// </summary>
        /// <param name="strRoles">当前登录用户角色</param>
        /// <param name="RefundRoleCodes">退款协议正在进行的审核角色</param>
        /// <returns></returns>
        private Boolean GetIsMayAudit(string strRoles, string RefundRoleCodes)
        {
            // RefundRoleCodes lists steps as "role,flag" entries separated by '|'. The first entry
            // whose flag is "0" is the current step, and the user may audit when that role occurs
            // in strRoles. Example: "RA,1|RB,0|RC,0" gives the current role "RB", so the result is
            // true only when strRoles contains "RB". An entry without a comma makes arr1[1] throw,
            // and with no entry flagged "0" the result is false.
            Boolean result = false;

            if (strRoles != "" && RefundRoleCodes != "")
            {
                string[] arr = RefundRoleCodes.Split('|');
                string strRole = "";
                foreach (string str in arr)
                {
                    string[] arr1 = str.Split(',');
                    if (arr1[1] == "0")
                    {
                        strRole = arr1[0];
                        break;
                    }

                }

                if (strRole != "" && strRoles.IndexOf(strRole) > -1)
                {
                    result = true;
                }

            }
            else
            {
                // An empty step list means the refund has no audit flow and anyone may audit it;
                // an empty role string with a non-empty list gives false.
                if (RefundRoleCodes == "")
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// 获取正在进行的审核角色当前步骤角色名称
        /// </summary>
        /// <param name="RefundRoleNames"></param>
        /// <returns></returns>
        private string GetIsMayAuditName(string RefundRoleNames)
        {
            // Returns the text before the first "<br>" or '|'. Example: "RoleA<br>RoleB" gives
            // "RoleA". Split always returns at least one element, so arr[0] exists whenever the
            // input is non-empty; an empty input returns "".
            string result = "";

            if (RefundRoleNames != "")
            {
                string RefundRoleNames1 = RefundRoleNames.Replace("<br>", "|");

                string[] arr = RefundRoleNames1.Split('|');
                if (arr.Length > 0)
                {
                    result = arr[0];
                }
            }

            return result;
        }

        /// <summary>
        /// 退款审核
        /// </summary>
        /// <returns></returns>
        private string RefundMultiAudit(System.Data.DataTable Data)
        {
            // iIsAudit "0" is refused before anything is read. Any other value, including "1" and
            // "2", is passed as an integer for each selected row with a non-zero IID, one
            // procedure call per row on the main connection, with quotes stripped from the user's
            // roles.
            string retstr = "false|审核失败";
            DataRow Dr = Data.Rows[0];

            string Audit = "";//审核类型 1通过0终止
            if (Data.Columns.Contains("iIsAudit"))
            {
                Audit = Dr["iIsAudit"].ToString();
            }

            if (Audit != "0")
            {
                int iComID = AppGlobal.StrToInt(Bp.LoginCommID);
                System.Data.DataTable dtRefundRec = Libraries.JSONHelper.JsonToDataTable(Dr["AllData"].ToString());
                if (dtRefundRec.Rows.Count > 0)
                {
                    try
                    {
                        foreach (DataRow drRe in dtRefundRec.Rows)
                        {
                            long IID = AppGlobal.StrToLong(drRe["IID"].ToString());       //退款待确认单据流水号
                            if (IID != 0)
                            {
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundSecFees_UpdateAudit(iComID, IID, Bp.LoginUserCode, Bp.LoginRoles.Replace("'", ""), AppGlobal.StrToInt(Audit));
                            }
                        }

                        // The reply depends only on the requested value: "1" and "2" report
                        // success, while any other value reports failure even though every row was
                        // already passed to the procedure.
                        if (Audit == "1")
                        {
                            retstr = "true|退款审核已通过";
                        }
                        else if (Audit == "2")
                        {
                            retstr = "true|退款审核不通过";
                        }
                        else
                        {
                            retstr = "false|没有审核的费用";
                        }

                    }
                    catch
                    {
                        // An exception stops the loop; rows processed before it keep their change
                        // and the reply is the generic failure.
                        retstr = "false|审核失败";
                    }
                }
                else
                {
                    retstr = "false|没有审核的费用";
                }
            }
            else
            {
                retstr = "false|审核失败";
            }

            return retstr;
        }

        /// <summary>
        /// 退款审核
        /// </summary>
        /// <returns></returns>
        private string RefundMultiAuditNew(System.Data.DataTable Data)
        {
            // Uses the same decision values as RefundMultiAudit, but the whole agreement named by
            // RefundID is handled in a single procedure call; a missing RefundID column leaves an
            // empty string for StrToLong.
            string retstr = "false|审核失败";
            DataRow Dr = Data.Rows[0];

            string Audit = "";     //审核类型 1通过0终止
            if (Data.Columns.Contains("iIsAudit"))
            {
                Audit = Dr["iIsAudit"].ToString();
            }
            string RefundID = "";     //退款协议流水
            if (Data.Columns.Contains("RefundID"))
            {
                RefundID = Dr["RefundID"].ToString();
            }


            if (Audit != "0")
            {
                try
                {
                    //退款审核
                    int iComID = AppGlobal.StrToInt(Bp.LoginCommID);
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundSecFees_UpdateAuditNew(iComID, AppGlobal.StrToLong(RefundID), Bp.LoginUserCode, Bp.LoginRoles.Replace("'", ""), AppGlobal.StrToInt(Audit));

                    if (Audit == "1")
                    {
                        retstr = "true|退款审核已通过";
                    }
                    else if (Audit == "2")
                    {
                        retstr = "true|退款审核不通过";
                    }
                    else
                    {
                        retstr = "false|没有审核的费用";
                    }
                }
                catch
                {
                    retstr = "false|审核失败";
                }

            }
            else
            {
                retstr = "false|审核失败";
            }

            return retstr;
        }
        #endregion

        #region 滞纳金缓收确认
        /// <summary>
        /// 滞纳金缓收确认
        /// </summary>
        /// <returns></returns>
        private string LateFeeAfterList(System.Data.DataTable Data)
        {
            // Reads late fees through one filter procedure on the login connection, for the login
            // company and the given customer and room.
            DataRow Dr = Data.Rows[0];

            int iComID = AppGlobal.StrToInt(Bp.LoginCommID);

            string strCustID = "";     //客户流水号
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = Dr["CustID"].ToString();
            }
            string strRoomID = "";     //房屋流水号
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = Dr["RoomID"].ToString();
            }
            string iIsCharge = "";     //收费标识
            if (Data.Columns.Contains("iIsCharge"))
            {
                iIsCharge = Dr["iIsCharge"].ToString();
            }

            long lngCustID = AppGlobal.StrToLong(strCustID.ToString());
            long lngRoomID = AppGlobal.StrToLong(strRoomID.ToString());
            long lngCostID = 0;             //收费标准流水号
            int BeginRow = 0;               //开始行
            int PageSize = 1;               //每一页的行数
            int iIsChargeInt = AppGlobal.StrToInt(iIsCharge.ToString());

            // A missing or zero customer id is sent as -1 rather than 0.
            if (lngCustID == 0)
            {
                lngCustID = -1;
            }

            DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Fees_ReceiveLaterFilter(iComID, lngCustID, lngRoomID, lngCostID, BeginRow, PageSize, iIsChargeInt);


            // The whole result table is returned and its row count is used as the grid total.
            return Libraries.JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }

        /// <summary>
        /// 滞纳金缓收确认
        /// </summary>
        /// <returns></returns>
        private string LateFeeAfter(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            // One timestamp is taken before the loop, so every fee of the request is stamped with
            // the same time.
            string strMDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            string iIsAudit = "";     //收费确认
            if (Data.Columns.Contains("iIsAudit"))
            {
                iIsAudit = Dr["iIsAudit"].ToString();
            }
            //EasyUi中datagrid传过来的数据是Json格式，要解析成Datatable格式
            DataTable dtLate = Libraries.JSONHelper.JsonToDataTable(Dr["AllData"].ToString());

            if (dtLate.Rows.Count > 0)
            {
                foreach (DataRow rowFees in dtLate.Rows)
                {
                    long FeesID = AppGlobal.StrToLong(rowFees["FeesID"].ToString());
                    if (FeesID != 0)
                    {
                        // Each selected fee with a non-zero FeesID is updated with the requested
                        // flag as an integer; there is no try here, so an exception reaches the
                        // caller of Operate and earlier fees keep their change.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Fees_UpdateLateFeeAfter(FeesID, AppGlobal.StrToInt(iIsAudit.ToString()), strMDate);
                    }
                }

                // "1" reports deferral confirmed and "0" reports deferral undone; any other value
                // has still updated every fee but reports failure.
                if (iIsAudit == "1")
                {
                    return "true|缓收确认成功";
                }
                else if (iIsAudit == "0")
                {
                    return "true|撤销缓收成功";
                }
                else
                {
                    return "false|没有缓收的费用";
                }
            }
            else
            {
                return "false|没有缓收的费用";
            }
        }
        #endregion

        #region 滞纳金减免查询

        /// <summary>
        /// 滞纳金减免查询
        /// </summary>
        /// <returns></returns>
        private string WaiversLateFeeList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];

            string CreYear1 = "";     //创建年
            if (Data.Columns.Contains("CreYear1"))
            {
                CreYear1 = Dr["CreYear1"].ToString();
            }

            string CreMonth1 = "";     //创建月
            if (Data.Columns.Contains("CreMonth1"))
            {
                CreMonth1 = Dr["CreMonth1"].ToString();
            }

            string CreYear2 = "";     //应收年
            if (Data.Columns.Contains("CreYear2"))
            {
                CreYear2 = Dr["CreYear2"].ToString();
            }

            string CreMonth2 = "";     //应收月
            if (Data.Columns.Contains("CreMonth2"))
            {
                CreMonth2 = Dr["CreMonth2"].ToString();
            }

            string IsWaived = "";     //选择查询范围 0:欠费 1:已减免
            if (Data.Columns.Contains("IsWaived"))
            {
                IsWaived = Dr["IsWaived"].ToString();
            }

            string RoomID = "";     //房间流水号
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = Dr["RoomID"].ToString();
            }

            string CustID = "";     //客户流水号ID
            if (Data.Columns.Contains("CustID"))
            {
                CustID = Dr["CustID"].ToString();
            }

            string CostIDs = "";     //费用流水号
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = Dr["CostIDs"].ToString();
            }

            string RoomState = "";     //房屋状态
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = Dr["RoomState"].ToString();
            }

            int iComID = AppGlobal.StrToInt(Bp.LoginCommID);
            int iCreYear1 = AppGlobal.StrToInt(CreYear1.ToString());
            int iCreMonth1 = AppGlobal.StrToInt(CreMonth1.ToString());
            int iCreYear2 = AppGlobal.StrToInt(CreYear2.ToString());
            int iCreMonth2 = AppGlobal.StrToInt(CreMonth2.ToString());
            // The month range becomes two dates, day 1 of CreYear1/CreMonth1 and day "31" of
            // CreYear2/CreMonth2, and both are always applied to FeesDueDate below, whether or not
            // the fields were sent.
            string BillsStartDate = AppGlobal.CheckDate(iCreYear1.ToString(), iCreMonth1.ToString(), "1");
            string BillsEndDate = AppGlobal.CheckDate(iCreYear2.ToString(), iCreMonth2.ToString(), "31");
            //查询条件
            string wheresql = "  and CommID = " + Bp.LoginCommID + " ";
            // Only fees still unpaid or still carrying a late amount are listed.
            wheresql += " And (IsCharge = 0 or DebtsLateAmount > 0) ";
            // "1" lists fees that already have a waiver (WaivID > 0); any other value, including
            // empty, lists fees without one.
            if (IsWaived.ToString() == "1")
            {
                wheresql += " and WaivID > 0 ";
            }
            else
            {
                wheresql += " and WaivID = 0 ";
            }
            if (RoomID.ToString() != "")
            {
                wheresql = wheresql + " And RoomID = " + AppGlobal.StrToLong(RoomID).ToString() + " ";
            }
            if (CustID.ToString() != "")
            {
                wheresql = wheresql + " And CustID = " + AppGlobal.StrToLong(CustID).ToString() + " ";
            }
            string CostID = CostIDs.ToString();
            if (CostID != "")
            {
                // Fee ids go through SqlIDList, so "3, 15" becomes "CostID in (3,15)".
                wheresql = wheresql + " and CostID in (" + SqlIDList(CostID) + ") ";
            }

            // datediff counts whole days, so both ends of the due-date range are inclusive.
            wheresql = wheresql + " and datediff(day,'" + BillsStartDate + "',FeesDueDate) >= 0 ";
            wheresql = wheresql + " and datediff(day,'" + BillsEndDate + "',FeesDueDate) <= 0 ";
            // Room state is filtered only when it converts to a non-zero integer.
            if (AppGlobal.StrToInt(RoomState.ToString()) != 0)
            {
                wheresql = wheresql + " and RoomState = " + AppGlobal.StrToInt(RoomState).ToString() + " ";
            }

            Bp.LoginExcelSQL = wheresql;

            string SelectTable = "view_HSPR_Fees_WaiversLateFee_Filter";    //要查询的表

            // Read from the charge read connection of the login company, sorted and keyed by
            // FeesID.
            DataSet dsData = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "FeesID", 0, SelectTable, "FeesID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);
        }

        /// <summary>
        /// 滞纳金减免
        /// </summary>
        /// <returns></returns>
        private string WaiversLateFeeInWaiv(System.Data.DataTable Data)
        {
            // One waiver setting from the form, made of type, amount, end date, rate and memo, is
            // applied to every selected fee row.
            DataRow Dr = Data.Rows[0];
            string ResultVal = "";
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            // WaivType and, below, WaivMemo are read without a column check, so the request must
            // carry both.
            int iWaivType = AppGlobal.StrToInt(Dr["WaivType"].ToString());      //减免类别
            string strWaivAmount = "";
            if (Data.Columns.Contains("WaivFeesAmount"))
            {
                strWaivAmount = Dr["WaivFeesAmount"].ToString();                //减免金额
            }

            // A missing amount field passes the empty string to StrToDec; the rate below is
            // handled the same way.
            decimal iWaivAmount = AppGlobal.StrToDec(strWaivAmount);

            string Enddate = "";
            if (Data.Columns.Contains("LateFeeEndDate"))
            {
                Enddate = AppGlobal.StrDateToDate(Dr["LateFeeEndDate"].ToString()); //截至日期
            }

            string strWaivRates = "";
            if (Data.Columns.Contains("WaivRates"))
            {
                strWaivRates = Dr["WaivRates"].ToString();                           //减免比例
            }
            decimal iWaivRates = AppGlobal.StrToDec(strWaivRates);              //减免比例

            // The rate is entered as a percentage and passed on as a fraction: 15 becomes 0.15.
            decimal WaivInstead = Convert.ToDecimal((Convert.ToDouble(iWaivRates)) / 100);//减免比例小数表示

            string strWaivMemo = Dr["WaivMemo"].ToString();                     //减免备注
            string strUserCode = Bp.LoginUserCode;                       //操作用户工号 


            DataTable dtWaivFees = Libraries.JSONHelper.JsonToDataTable(Dr["AllData"].ToString());
            if (dtWaivFees.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow drWaiv in dtWaivFees.Rows)
                    {
                        long FeesID = AppGlobal.StrToLong(drWaiv["FeesID"].ToString());
                        long WaivID = AppGlobal.StrToLong(drWaiv["WaivID"].ToString());

                        if (FeesID != 0)
                        {
                            // Rows with FeesID 0 are skipped; the row's own WaivID travels with
                            // the fee id.
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversLateFee_InWaiv(iCommID, WaivID, FeesID, iWaivType, iWaivAmount, Enddate, WaivInstead, strUserCode, strWaivMemo);
                        }
                    }

                    // Success is reported once for the whole batch; any exception gives
                    // "false|减免失败", and fees processed before it keep their waiver.
                    ResultVal = "true|减免成功";
                }
                catch
                {
                    ResultVal = "false|减免失败";
                }
            }
            else
            {
                ResultVal = "false|没有减免的费用";
            }

            return ResultVal;
        }

        /// <summary>
        /// 取消滞纳金减免
        /// </summary>
        /// <returns></returns>
        private string WaiversLateFeeUnWaiv(System.Data.DataTable Data)
        {
            // Only rows holding both a fee id and a waiver id reach the cancel procedure; other
            // rows are skipped without a message and the batch still reports success.
            DataRow Dr = Data.Rows[0];

            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strUserCode = Bp.LoginUserCode;                       //操作用户工号 


            DataTable dtWaivFees = Libraries.JSONHelper.JsonToDataTable(Dr["AllData"].ToString());
            if (dtWaivFees.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow drWaiv in dtWaivFees.Rows)
                    {
                        long FeesID = AppGlobal.StrToLong(drWaiv["FeesID"].ToString());
                        long WaivID = AppGlobal.StrToLong(drWaiv["WaivID"].ToString());

                        if (FeesID != 0 && WaivID != 0)
                        {
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversLateFee_UnWaiv(iCommID, WaivID, FeesID, strUserCode);
                        }
                    }

                    return "true|取消减免成功";
                }
                catch
                {
                    return "false|取消减免失败";
                }
            }
            else
            {
                return "false|没有取消减免的费用";
            }
        }
        #endregion

        #region 预存收费审核
        /// <summary>
        /// 预存收费审核回车搜索
        /// </summary>
        /// <returns></returns>
        private string AuditingPreList(System.Data.DataTable Data)
        {
            // Lists pre-payment audit batches of every company the user has data rights for,
            // filtered by pre-payment date range, status, item, range text and fee name.
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    string StartPreDate = "";     //计费日期从
                    if (Data.Columns.Contains("StartPreDate"))
                    {
                        StartPreDate = Dr["StartPreDate"].ToString();
                    }
                    string EndPreDate = "";     //计费日期到
                    if (Data.Columns.Contains("EndPreDate"))
                    {
                        EndPreDate = Dr["EndPreDate"].ToString();
                    }
                    string IsAuditing = "";     //审批结果
                    if (Data.Columns.Contains("IsAuditing"))
                    {
                        IsAuditing = Dr["IsAuditing"].ToString();
                    }
                    string AuditTypeName = "";     //审核项目
                    if (Data.Columns.Contains("AuditTypeName"))
                    {
                        AuditTypeName = Dr["AuditTypeName"].ToString();
                    }
                    string PreRange = "";     //生成范围
                    if (Data.Columns.Contains("PreRange"))
                    {
                        PreRange = Dr["PreRange"].ToString();
                    }
                    string CostName = "";     //费用
                    if (Data.Columns.Contains("CostName"))
                    {
                        CostName = Dr["CostName"].ToString();
                    }

                    //查询条件
                    string wheresql = "  and CommID = " + CommID + "  ";
                    string BeginDate = AppGlobal.StrDateToDate(StartPreDate.ToString());
                    string EndDate = AppGlobal.StrDateToDate(EndPreDate.ToString());
                    if (BeginDate != "")
                    {
                        // Inclusive whole-day range on PreDate, built the same way as the BCreDate
                        // range of the fee batches.
                        wheresql = wheresql + " and datediff(day,'" + AppGlobal.ChkStr(BeginDate) + "',PreDate) >= 0 ";
                    }

                    if (EndDate != "")
                    {
                        wheresql = wheresql + " and datediff(day,'" + AppGlobal.ChkStr(EndDate) + "',PreDate) <= 0 ";
                    }

                    if (IsAuditing != "")
                    {
                        wheresql = wheresql + " and IsAuditing = " + AppGlobal.StrToInt(IsAuditing).ToString();
                    }

                    if (AuditTypeName != "")
                    {
                        wheresql = wheresql + " and AuditTypeName = '" + AppGlobal.ToWildcard(AppGlobal.ChkStr(AuditTypeName)) + "' ";
                    }

                    if (PreRange != "")
                    {
                        wheresql = wheresql + " and PreRange like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(PreRange)) + "%' ";
                    }

                    if (CostName != "")
                    {
                        wheresql = wheresql + " and CostName like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(CostName)) + "%' ";
                    }

                    //只有审核管理权限的人员才能查询
                    wheresql = wheresql + " and  (AuditID in (select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + Bp.LoginUserCode + "') as b on a.RoleCode = b.SysRoleCode where    AuditType = 3  group by SourceID) ) ";


                    // The permission clause above keeps only batches that are the SourceID of a
                    // type 3 step held by one of the user's roles; unlike the room-state list,
                    // rows without a flow are not added.
                    string SelectTable = "view_HSPR_AuditingPre_Filter";    //要查询的表

                    // Each company is paged separately with the same page size and merged, as in
                    // AuditingFeeList.
                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "AuditID", 1, SelectTable, "AuditID");
                    ds.Merge(dsData);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 预存收费审核删除两个月前历史数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AuditingPreDelHis(System.Data.DataTable Data)
        {
            // Calls one procedure for the login company. Both outcomes carry the "true|" prefix,
            // so only the message text tells success from failure.
            try
            {
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingPre_DelHis(AppGlobal.StrToInt(Bp.LoginCommID));
                return "true|清除成功";
            }
            catch
            {
                return "true|清除失败";
            }
        }

        /// <summary>
        /// 预存收费审核审批
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AuditingPreAudit(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string InIsAuditing = ""; //审批结果
            if (Data.Columns.Contains("iIsAuditing"))
            {
                InIsAuditing = Dr["iIsAuditing"].ToString();
            }
            string Result = "";
            if (InIsAuditing != "")
            {
                // FeesRoleCodes is read without a column check; when it is empty nothing is done
                // and the empty Result is returned.
                if (!string.IsNullOrEmpty(Dr["FeesRoleCodes"].ToString()))
                {

                    // Only '|' separates pieces here, and the first six characters of the first
                    // piece must occur in Bp.LoginRoles.
                    String[] roleArrays = Dr["FeesRoleCodes"].ToString().Split('|');
                    if (Bp.LoginRoles.IndexOf(roleArrays[0].Substring(0, 6)) > -1)
                    {

                        // Approval reaches AuditPreAudit_Yes only at the last step, when the code
                        // list has a single piece; at earlier steps Result stays empty and only
                        // the step row is written. Any value other than "1" goes to
                        // AuditPreAudit_No, which always stores 2 on the batch.
                        if (InIsAuditing == "1")
                        {
                            if (roleArrays.Length == 1)
                            {
                                Result = AuditPreAudit_Yes(Data);
                            }

                        }
                        else
                        {
                            Result = AuditPreAudit_No(Data);
                        }
                        // A "false|" reply from the business call is returned before the step row
                        // is written, so that step stays open and can be tried again.
                        if (Result.StartsWith("false|"))
                        {
                            return Result;
                        }
                        //修改
                        String UpStateSql = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set "
                                         + "AuditUserCode='" + Bp.LoginUserCode + "',"
                                         + "AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                                         + "IsAudit='" + SqlText(InIsAuditing) + "' "
                                         + "where SourceID='" + SqlText(Dr["AuditID"].ToString()) + "' "
                                         + "and audittype='3' "
                                         + "and rolecode='" + SqlText(roleArrays[0].Substring(0, 6)) + "' ";

                        // The step row keyed by SourceID = AuditID, type 3 and the role code gets
                        // the user, the server time and the raw decision text.
                        new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpStateSql);

                        // On this path the reply is always this text, replacing any message from
                        // the business call.
                        return "true|审核成功";
                    }
                    else
                    {

                        return "false|审核失败,没有权限!";
                    }

                }
                return Result;
            }
            else
            {
                return "false|审核失败";
            }
        }

        private string AuditPreAudit_Yes(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string iCreYear = "";     //生成年
            if (Data.Columns.Contains("CreYear"))
            {
                iCreYear = Dr["CreYear"].ToString();
            }

            string iCreMonth = "";     //生成月
            if (Data.Columns.Contains("CreMonth"))
            {
                iCreMonth = Dr["CreMonth"].ToString();
            }

            string strAuditID = "";     //审核日志流水
            if (Data.Columns.Contains("AuditID"))
            {
                strAuditID = Dr["AuditID"].ToString();
            }

            //查询条件
            int iChgYear = AppGlobal.StrToInt(iCreYear.ToString());
            int iChgMonth = AppGlobal.StrToInt(iCreMonth.ToString());


            // Year and month must both convert to non-zero values; otherwise nothing is checked or
            // written.
            if (iChgYear != 0 && iChgMonth != 0)
            {
                //开始日期，结束日期
                int iComID = AppGlobal.StrToInt(Bp.LoginCommID);
                string BeginDate = AppGlobal.CheckDateTime(iChgYear.ToString(), iChgMonth.ToString(), "1", "0", "0", "0");
                string EndDate = AppGlobal.CheckDateTime(iChgYear.ToString(), iChgMonth.ToString(), "31", "23", "59", "59");

                // The closed-books check covers day 1 to day "31" of the batch month and runs on
                // the read connection.
                bool bchk = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_RecknoFees_Check(iComID, BeginDate, EndDate);
                if (bchk)
                {
                    return "false|" + BeginDate + "到" + EndDate + "期间内已经财务扎账！";
                }

                try
                {
                    long iOffsetID = 0;
                    long iAuditID = AppGlobal.StrToLong(strAuditID.ToString());
                    int iIsAudit = 1;


                    long Counts = 0;
                    long iMinIID = 0;
                    long iMaxIID = 0;

                    // The audit procedure returns an id that is handed to the worker as iOffsetID.
                    iOffsetID = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingPre_Audit(AppGlobal.StrToInt(Bp.LoginCommID), iAuditID, iIsAudit, Bp.LoginUserCode, Bp.LoginRoles);

                    // The detail count and the smallest and largest detail IID of the batch also
                    // go to the worker.
                    DataTable dtcounts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingPreDetail_FilterCount(iAuditID);
                    if (dtcounts.Rows.Count > 0)
                    {
                        DataRow drcounts = dtcounts.Rows[0];
                        Counts = AppGlobal.StrToLong(drcounts["Counts"].ToString());
                        iMinIID = AppGlobal.StrToLong(drcounts["MinIID"].ToString());
                        iMaxIID = AppGlobal.StrToLong(drcounts["MaxIID"].ToString());
                    }

                    dtcounts.Dispose();

                    // The worker is filled and run within this request; its State afterwards
                    // decides the reply, and only BgWorkState.完成 counts as success, otherwise its
                    // ErrMsg is returned.
                    workAuditPre work = new workAuditPre();
                    work.SQLConnStr = Bp.ContionString_Burst_Charge_Main;
                    work.iAuditID = AppGlobal.StrToLong(strAuditID.ToString());
                    work.iOffsetID = iOffsetID;
                    work.iCounts = Counts;
                    work.iMinIID = iMinIID;
                    work.iMaxIID = iMaxIID;
                    work.dowork();

                    if (work.State == BgWorkState.完成)
                    {
                        return "true|审核成功";
                    }
                    else
                    {
                        return "false|" + work.ErrMsg;
                    }


                }
                catch
                {
                    // Any exception, including one from the header audit, gives the generic
                    // failure; changes made before it stay.
                    return "false|审核失败";
                }
            }
            else
            {
                return "false|审核失败";
            }
        }

        /// <summary>
        /// Rejection stores status 2 on the batch; AuditID is read without a column check, so its
        /// absence ends in the catch.
        /// </summary>
        private string AuditPreAudit_No(System.Data.DataTable Data)
        {
            try
            {
                DataRow Dr = Data.Rows[0];
                long iAuditID = AppGlobal.StrToLong(Dr["AuditID"].ToString());
                int iIsAudit = 2;//审核结果

                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingPre_Audit(AppGlobal.StrToInt(Bp.LoginCommID), iAuditID, iIsAudit, Bp.LoginUserCode, Bp.LoginRoles);

                return "true|审核成功";
            }
            catch
            {
                return "false|审核失败";
            }

        }

        /// <summary>
        /// 预存收费审核明细回车搜索
        /// </summary>
        /// <returns></returns>
        private string AuditingPreDetail(System.Data.DataTable Data)
        {
            // Pages the detail rows of one pre-payment batch in the login company, with the same
            // building, region, customer type and charge type rules as AuditingFeeDetailList,
            // sorted by IID and CostSNum.
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];

            string AuditID = "";     //主表流水号
            if (Data.Columns.Contains("AuditID"))
            {
                AuditID = Dr["AuditID"].ToString();
            }

            string BuildSNum = "";     //楼宇
            if (Data.Columns.Contains("BuildSNum"))
            {
                BuildSNum = Dr["BuildSNum"].ToString();
            }

            string RegionSNum = "";     //区域
            if (Data.Columns.Contains("RegionSNum"))
            {
                RegionSNum = Dr["RegionSNum"].ToString();
            }

            string CustTypeID = "";     //客户类别
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = Dr["CustTypeID"].ToString();
            }

            string ChargeTypeID = "";     //收费类别
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = Dr["ChargeTypeID"].ToString();
            }

            string RoomID = "";     //房屋ID
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = Dr["RoomID"].ToString();
            }

            string CostID = "";     //费用ID
            if (Data.Columns.Contains("CostID"))
            {
                CostID = Dr["CostID"].ToString();
            }

            string CustID = "";     //客户ID
            if (Data.Columns.Contains("CustID"))
            {
                CustID = Dr["CustID"].ToString();
            }

            string IsTake = "";     //是否调整费
            if (Data.Columns.Contains("IsTake"))
            {
                IsTake = Dr["IsTake"].ToString();
            }

            //主表流水号，楼宇，区域，客户类别，收费类别，房屋ID，费用ID，客户ID
            string wheresql = "  and CommID = " + Bp.LoginCommID + "  and AuditID = " + AppGlobal.StrToLong(AuditID).ToString() + " ";
            if (BuildSNum.ToString() != "")
            {
                // A value equal to AppGlobal.KeyAll means no filter; any other non-empty value is
                // converted with StrToLong.
                if (BuildSNum.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And BuildSNum = " + AppGlobal.StrToLong(BuildSNum).ToString() + " ";
                }
            }
            if (RegionSNum.ToString() != "")
            {
                if (RegionSNum.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And RegionSNum = " + AppGlobal.StrToLong(RegionSNum).ToString() + " ";
                }
            }
            if (CustTypeID.ToString() != "")
            {
                if (CustTypeID.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And CustTypeID = " + AppGlobal.StrToLong(CustTypeID).ToString() + " ";
                }
            }
            if (ChargeTypeID.ToString() != "")
            {
                if (ChargeTypeID.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And ChargeTypeID = " + AppGlobal.StrToLong(ChargeTypeID).ToString() + " ";
                }
            }
            if (RoomID.ToString() != "")
            {
                wheresql = wheresql + " and RoomID = " + AppGlobal.StrToLong(RoomID).ToString() + " ";
            }
            if (CustID.ToString() != "")
            {
                wheresql = wheresql + " and CustID = " + AppGlobal.StrToLong(CustID).ToString() + " ";
            }
            if (CostID.ToString() != "")
            {
                wheresql = wheresql + " and CostID = " + AppGlobal.StrToLong(CostID).ToString() + " ";
            }

            // Kept in Bp.LoginExcelSQL for later requests, replacing any earlier fragment.
            Bp.LoginExcelSQL = wheresql;

            string SelectTable = "view_HSPR_AuditingPreDetail_Filter";    //要查询的表

            DataSet dsData = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID,CostSNum", 0, SelectTable, "IID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);
        }
        /// <summary>
        /// 预存冲抵审核明细及汇总
        /// </summary>
        /// <returns></returns>
        private string PrecOffsetDetail(System.Data.DataTable data)
        {
            DataRow Dr = data.Rows[0];

            // AuditID is read without a column check, so the request must carry it.
            long iAuditID = AppGlobal.StrToLong(Dr["AuditID"].ToString());


            int OldCounts = 0;
            decimal InAmount = 0;
            //审核表
            DBComTables.Charges.TbHSPRAuditingPre tbHSPRAuditingPre = new DBComTables.Charges.TbHSPRAuditingPre();
            tbHSPRAuditingPre.AuditID = iAuditID;
            // The filter object is passed by reference with only AuditID set, and the matching
            // header rows come back as a table.
            DataTable dtHSPRAuditingPre = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingPre_Base_Filter(ref tbHSPRAuditingPre);
            // Details are summed only when a header row exists; otherwise count and amount stay 0.
            if (dtHSPRAuditingPre.Rows.Count > 0)
            {

                //审核表明细

                DBComTables.Charges.TbHSPRAuditingPreDetail tbHSPRAuditingPreDetail = new DBComTables.Charges.TbHSPRAuditingPreDetail();
                tbHSPRAuditingPreDetail.AuditID = iAuditID;
                DataTable dtHSPRAuditingPreDetail = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingPreDetail_Base_Filter(ref tbHSPRAuditingPreDetail);
                foreach (DataRow info in dtHSPRAuditingPreDetail.Rows)
                {
                    // OffsetAmount of every detail is added up. Example: two rows of 30 and 20.5
                    // give 50.5 with a count of 2.
                    InAmount += AppGlobal.StrToDec(info["OffsetAmount"].ToString());
                }

                OldCounts = dtHSPRAuditingPreDetail.Rows.Count;
            }

            // The header table, the detail count and the sum are handed to a new bm instance,
            // which is serialised with Json.NET; the header table is sent even when empty.
            bm<DataTable, int, decimal> o = new bm<DataTable, int, decimal>(dtHSPRAuditingPre, OldCounts, InAmount);
            return Newtonsoft.Json.JsonConvert.SerializeObject(o);
        }



        #endregion
        #region 减免费用审核
        /// <summary>
        /// 减免费用审核[审核查询列表]
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaiversFeeAuditList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            // Each company the user has data rights for is queried on its own connection, and the
            // pages are merged.
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    int iComID = AppGlobal.StrToInt(CommID);
                    string strCustID = "";          //客户id
                    if (Data.Columns.Contains("CustID"))
                    {
                        strCustID = Dr["CustID"].ToString();

                    }

                    string strRoomID = "";          //房间id
                    if (Data.Columns.Contains("RoomID"))
                    {
                        strRoomID = Dr["RoomID"].ToString();
                    }

                    //查询条件
                    string wheresql = "  and CommID = " + CommID + " ";

                    if (strRoomID.ToString() != "")
                    {
                        // Room and customer ids are converted with StrToLong before they enter the
                        // fragment.
                        wheresql = wheresql + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
                    }

                    if (strCustID.ToString() != "")
                    {
                        wheresql = wheresql + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
                    }

                    string strCostIDs = "";
                    if (Data.Columns.Contains("CostIDs"))
                    {
                        strCostIDs = Dr["CostIDs"].ToString();
                    }

                    string CostIDs = strCostIDs.ToString();
                    if (CostIDs != "")
                    {
                        // Fee ids go through SqlIDList, so only numbers reach the "in" list.
                        wheresql = wheresql + " and CostID in (" + SqlIDList(CostIDs) + ") ";
                    }

                    string SelAudit = "";
                    if (Data.Columns.Contains("SelAudit"))
                    {
                        SelAudit = Dr["SelAudit"].ToString();
                    }

                    string iAudit = SelAudit.ToString();
                    if (iAudit != "")
                    {
                        // The status filter is the integer from StrToInt.
                        wheresql = wheresql + " And IsAudit = " + AppGlobal.StrToInt(iAudit).ToString() + " ";
                    }

                    string WaiversCategory = "";
                    if (Data.Columns.Contains("WaiversCategory"))
                    {
                        WaiversCategory = Dr["WaiversCategory"].ToString();
                    }

                    if (WaiversCategory != "")
                    {
                        // The waiver category is escaped with SqlText and compared as exact text.
                        wheresql = wheresql + " and WaiversCategory = '" + SqlText(WaiversCategory) + "' ";
                    }

                    //只有审核管理权限的人员才能查询
                    wheresql = wheresql + " and   (WaivID in (select WaivID from PMS_Base..Tb_HSPR_WaiversFeeAuditing as a inner join  ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + Bp.LoginUserCode + "') as b on a.RoleCode = b.SysRoleCode group by WaivID))   ";

                    // Written once per company, so after the loop Bp.LoginExcelSQL holds the
                    // fragment of the last company that had a connection.
                    Bp.LoginExcelSQL = wheresql;

                    string SelectTable = "view_HSPR_WaiversFee_Audit_Filter";    //要查询的表

                    // Sorted and keyed by WaivID, using the permission clause above that keeps
                    // waivers with a step held by one of the user's roles.
                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "WaivID", 1, SelectTable, "WaivID");
                    ds.Merge(dsData);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 减免费用审核操作
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaiversFeeAudit(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string iIsAuditing = "";     //审批类别
            string strAuditStatus = "";//本审核步骤的状态
            if (Data.Columns.Contains("iIsAuditing"))
            {
                iIsAuditing = Dr["iIsAuditing"].ToString();
            }

            if (Data.Columns.Contains("AuditStatus"))
            {
                strAuditStatus = Dr["AuditStatus"].ToString();
            }

            string strReturn = "";

            // "1" and "2" go through the step check; "0" goes straight to WaiversFeeAudit_Cancel
            // without any role check; any other value fails.
            if (iIsAuditing == "1" || iIsAuditing == "2")
            {
                // FeesRoleCodes is read without a column check, and AuditStatus must be exactly
                // "0", meaning this step is still open.
                if (!string.IsNullOrEmpty(Dr["FeesRoleCodes"].ToString()) && strAuditStatus == "0")
                {

                    String[] roleArrays = Dr["FeesRoleCodes"].ToString().Split('|');
                    if (Bp.LoginRoles.IndexOf(roleArrays[0].Substring(0, 6)) > -1)
                    {
                        if (iIsAuditing == "1")
                        {
                            // An approval at an earlier step, where the code list has more than
                            // one '|' piece, leaves strReturn empty and only the step row is
                            // written.
                            if (roleArrays.Length == 1)
                            {
                                strReturn = WaiversFeeAudit_Yes(Data);
                            }

                        }
                        else if (iIsAuditing == "2")
                        {
                            strReturn = WaiversFeeAudit_No(Data);
                        }

                        // iIsAuditing is inserted unescaped, but only "1" or "2" can reach here
                        // because of the check above. The row is keyed by WaivID and the
                        // six-character role.
                        string UpStateSql = "update PMS_Base..Tb_HSPR_WaiversFeeAuditing set "
                                           + "AuditUserCode='" + Bp.LoginUserCode + "',"
                                           + "AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                                           + "IsAudit='" + iIsAuditing + "' "
                                           + "where WaivID='" + SqlText(Dr["WaivID"].ToString()) + "' "
                                           + "and rolecode='" + SqlText(roleArrays[0].Substring(0, 6)) + "' ";

                        // The step row is written even when the business call answered
                        // "false|...", and that answer is then returned unchanged.
                        new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpStateSql);
                        // An empty reply means only the step row changed, which is reported as
                        // success.
                        if (string.IsNullOrEmpty(strReturn))
                        {
                            strReturn = "true|审核成功！";
                        }
                    }
                    else
                    {

                        strReturn = "false|审核失败,没有权限!";
                    }

                }
                else
                {
                    strReturn = "false|无待审流程或已审核，审核失败！";
                }

            }
            else if (iIsAuditing == "0")
            {
                strReturn = WaiversFeeAudit_Cancel(Data);
            }
            else
            {
                strReturn = "false|审核失败";
            }

            return strReturn;
        }

        /// <summary>
        /// 减免审核同意
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaiversFeeAudit_Yes(System.Data.DataTable Data)
        {
            // AuditReason and AllData are read without column checks, so the request must carry
            // both.
            DataRow Dr = Data.Rows[0];

            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            string strAuditReason = Dr["AuditReason"].ToString();  //批准原因
            string strUserCode = Bp.LoginUserCode;       //操作用户工号 


            DataTable dtWaivFees = Libraries.JSONHelper.JsonToDataTable(Dr["AllData"].ToString());
            bool IsErr = false;
            if (dtWaivFees.Rows.Count > 0)
            {
                foreach (DataRow drWaiv in dtWaivFees.Rows)
                {
                    long WaivID = AppGlobal.StrToLong(drWaiv["WaivID"].ToString());

                    if (WaivID != 0)
                    {
                        //判断是否已经有托收，冻结
                        bool bchk = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_IsCheck(WaivID
                            , 0, 0, 0, 0, "", "");
                        // A true check approves the waiver with status 1; a false one leaves it,
                        // sets IsErr and moves on, so later rows are still approved.
                        if (bchk)
                        {
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_UpdateAudit(iCommID, WaivID, strUserCode, Bp.LoginRoles.Replace("'", ""), strAuditReason, 1);
                        }
                        else
                        {
                            IsErr = true;
                        }
                    }
                }
                // One refused waiver turns the whole reply into a failure even when others were
                // approved; there is no try, so exceptions reach the caller.
                if (IsErr)
                {
                    return "false|期间有费用已经进行托收或冻结，不能减免审核!";
                }
                else
                {
                    return "true|审核成功";
                }
            }
            else
            {
                return "false|没有审核的数据";
            }
        }
        /// <summary>
        /// 减免审核作废
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaiversFeeAudit_Cancel(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            string strAuditReason = Dr["AuditReason"].ToString();  //批准原因
            string strUserCode = Bp.LoginUserCode;       //操作用户工号 


            DataTable dtWaivFees = Libraries.JSONHelper.JsonToDataTable(Dr["AllData"].ToString());
            if (dtWaivFees.Rows.Count > 0)
            {
                try
                {
                    string strErrCust = "";
                    int iAuditSuccess = 0;
                    int iAuditFalse = 0;

                    foreach (DataRow drWaiv in dtWaivFees.Rows)
                    {
                        long WaivID = AppGlobal.StrToLong(drWaiv["WaivID"].ToString());

                        if (WaivID != 0)
                        {
                            DBComTables.Charges.TbHSPROffsetWaivDetail objOffWaiDetail = new DBComTables.Charges.TbHSPROffsetWaivDetail();
                            // Active offset-waiver detail rows of this waiver in the login company
                            // decide the path: with none the audit is cancelled at once, with some
                            // the closed books and each detail are checked first.
                            objOffWaiDetail.SQLEx = " and CommID =" + Bp.LoginCommID + " and WaivID=" + WaivID + " and IsDelete = 0";
                            DataTable dtOffWaiDetail = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_OffsetWaivDetail_Base_Filter(ref objOffWaiDetail);
                            if (dtOffWaiDetail.Rows.Count > 0)
                            {
                                //判断是否已经财务扎账
                                string StrWaivDate = dtOffWaiDetail.Rows[0]["WaivDate"].ToString();
                                // The waiver date comes from the first detail row only and is
                                // turned into a one-day window from 00:00:00 to 23:59:59.
                                DateTime dtWaivDate = AppGlobal.StrToDate(StrWaivDate);

                                string strDateBegin = AppGlobal.CheckDateTime(dtWaivDate.Year.ToString(), dtWaivDate.Month.ToString(), dtWaivDate.Day.ToString(), "0", "0", "0");
                                string strDateEnd = AppGlobal.CheckDateTime(dtWaivDate.Year.ToString(), dtWaivDate.Month.ToString(), dtWaivDate.Day.ToString(), "23", "59", "59");

                                bool bchk = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RecknoFees_Check(iCommID, strDateBegin, strDateEnd);
                                // A closed day counts the row as failed and adds the customer name
                                // and window to the message.
                                if (bchk)
                                {
                                    iAuditFalse += 1;
                                    strErrCust = strErrCust + drWaiv["CustName"].ToString() + "," + strDateBegin + "到" + strDateEnd + "期间内已经财务扎账！,";
                                }
                                else
                                {
                                    bool IsErr = false;
                                    string strReason = "";
                                    // Each detail is asked whether it may be deleted; the first
                                    // non-empty reason stops the scan and blocks the whole waiver,
                                    // so none of its details are deleted.
                                    foreach (DataRow drOffDetail in dtOffWaiDetail.Rows)
                                    {
                                        long IID = AppGlobal.StrToLong(drOffDetail["IID"].ToString());
                                        strReason = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_OffsetDelCheck(IID);
                                        if (strReason != "")
                                        {
                                            IsErr = true;
                                            break;
                                        }
                                    }
                                    if (IsErr)
                                    {
                                        iAuditFalse += 1;
                                        strErrCust = strErrCust + drWaiv["CustName"].ToString() + "," + strReason + ",";
                                    }
                                    else
                                    {
                                        // Only when every detail passes are they deleted, each
                                        // with the user code, and the waiver audit cancelled
                                        // afterwards.
                                        foreach (DataRow drOffDetail in dtOffWaiDetail.Rows)
                                        {
                                            long IID = AppGlobal.StrToLong(drOffDetail["IID"].ToString());
                                            //删除
                                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_OffsetDel(IID, Bp.LoginUserCode);
                                        }
                                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_CancelAudit(iCommID, WaivID, strUserCode, strAuditReason);
                                    }
                                }
                            }
                            else
                            {
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_CancelAudit(iCommID, WaivID, strUserCode, strAuditReason);
                            }

                        }
                    }

                    // Successes are the selected rows minus failures, so rows with WaivID 0 count
                    // as successes. Example: 5 rows with 2 refused give "本次选择5条,其中3审核成功" followed
                    // by the failure part.
                    iAuditSuccess = dtWaivFees.Rows.Count - iAuditFalse;

                    string retValues = "true" + "|" + "本次选择" + dtWaivFees.Rows.Count.ToString() + "条,其中" + iAuditSuccess.ToString() + "审核成功";
                    if (iAuditFalse != 0)
                    {
                        // The failure part names the count, then strErrCust, then "条。失败原因：" and
                        // strErrCust again.
                        retValues = retValues + "," + iAuditFalse.ToString() + "条，审核失败," + strErrCust + "条。失败原因：" + strErrCust + "";
                    }

                    return retValues;
                }
                catch
                {
                    // An exception stops the loop; waivers cancelled before it stay cancelled.
                    return "false|审核失败";
                }
            }
            else
            {
                return "false|没有审核的数据";
            }
        }

        /// <summary>
        /// 减免审核拒绝
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaiversFeeAudit_No(System.Data.DataTable Data)
        {
            // Rejection stores 2 on each selected waiver with a non-zero id; an exception stops
            // the loop with earlier rows already changed.
            DataRow Dr = Data.Rows[0];

            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            string strAuditReason = Dr["AuditReason"].ToString();  //批准原因
            string strUserCode = Bp.LoginUserCode;       //操作用户工号 


            DataTable dtWaivFees = Libraries.JSONHelper.JsonToDataTable(Dr["AllData"].ToString());
            if (dtWaivFees.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow drWaiv in dtWaivFees.Rows)
                    {
                        long WaivID = AppGlobal.StrToLong(drWaiv["WaivID"].ToString());

                        if (WaivID != 0)
                        {
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_UpdateAudit(iCommID, WaivID, strUserCode, Bp.LoginRoles.Replace("'", ""), strAuditReason, 2);
                        }
                    }

                    return "true|审核成功";
                }
                catch
                {
                    return "false|审核失败";
                }
            }
            else
            {
                return "false|没有审核的数据";
            }
        }

        #endregion
        #region 减免费用查询
        /// <summary>
        /// 减免费用查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaiversFeeList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    int iComID = AppGlobal.StrToInt(CommID);
                    string strCustID = "";          //客户id
                    if (Data.Columns.Contains("CustID"))
                    {
                        strCustID = Dr["CustID"].ToString();
                    }

                    string strRoomID = "";          //房间id
                    if (Data.Columns.Contains("RoomID"))
                    {
                        strRoomID = Dr["RoomID"].ToString();
                    }

                    string strEditBeginDate = "";   //创建日期开始
                    if (Data.Columns.Contains("EditBeginDate"))
                    {
                        strEditBeginDate = Dr["EditBeginDate"].ToString();
                    }

                    string strEditEndDate = "";     //创建日期结束
                    if (Data.Columns.Contains("EditEndDate"))
                    {
                        strEditEndDate = Dr["EditEndDate"].ToString();
                    }

                    // Fixed times make the range cover both end days whole; an empty date leaves
                    // only the time text.
                    string BeginDateStr = strEditBeginDate + " 00:00:00";
                    string EndDateStr = strEditEndDate + " 23:59:59";

                    //查询条件

                    string wheresql = "  and CommID = " + CommID + "  ";
                    // Only waivers submitted for audit are listed.
                    wheresql += " and IsSubmitAudit = 1 ";
                    // between is inclusive at both ends, and both strings are escaped with
                    // SqlText.
                    wheresql = wheresql + " and WaivCreDate between '" + SqlText(BeginDateStr) + "' and '" + SqlText(EndDateStr) + "' ";

                    if (strRoomID.ToString() != "")
                    {
                        wheresql = wheresql + " and RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
                    }

                    if (strCustID.ToString() != "")
                    {
                        wheresql = wheresql + " and CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
                    }

                    //只有审核管理权限的人员才能查询
                    wheresql = wheresql + " and   (WaivID in (select WaivID from PMS_Base..Tb_HSPR_WaiversFeeAuditing as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + Bp.LoginUserCode + "') as b on a.RoleCode = b.SysRoleCode   group by WaivID))    ";

                    string SelectTable = "view_HSPR_WaiversFee_Audit_Filter";    //要查询的表

                    // Each company is paged with the same page size and merged, keyed and sorted
                    // by WaivID.
                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "WaivID", 1, SelectTable, "WaivID");
                    ds.Merge(dsData);
                }
            }



            return Libraries.JSONHelper.ToEasyUiGrid(ds);

        }

        /// <summary>
        /// 修改减免金额
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CanCelWaiversFeeAudit(System.Data.DataTable Data)
        {
            // AuditType 1 approves a modification step and 2 rejects it; anything else, including
            // the -1 kept when the column is missing, is refused.
            DataRow Dr = Data.Rows[0];
            int iAuditType = -1; //待审批类型ID
            string strAuditReason = string.Empty;            //审批原因
            long lngWaivID = 0;              //流水号ID
            string strAuditRoleCodes = string.Empty;    //审核角色集合
            if (Data.Columns.Contains("AuditType"))
            {
                iAuditType = AppGlobal.StrToInt(Dr["AuditType"].ToString());
            }
            if (Data.Columns.Contains("AuditReason"))
            {
                strAuditReason = Dr["AuditReason"].ToString();
            }
            if (Data.Columns.Contains("WaivID"))
            {
                lngWaivID = AppGlobal.StrToLong(Dr["WaivID"].ToString());
            }
            if (Data.Columns.Contains("WaivRoleCodes"))
            {
                strAuditRoleCodes = Dr["WaivRoleCodes"].ToString();
            }

            if (iAuditType == 1)
            {
                #region 同意流程
                // The first six characters of the first '|' piece must occur in Bp.LoginRoles; a
                // missing or shorter WaivRoleCodes makes Substring throw, and there is no catch in
                // this method.
                String[] roleArrays = strAuditRoleCodes.Split('|');
                if (Bp.LoginRoles.IndexOf(roleArrays[0].Substring(0, 6)) > -1)
                {
                    // Only at the last step, with a single piece, is the modification itself
                    // approved on the main connection; earlier steps only stamp the step row.
                    if (roleArrays.Length == 1)
                    {
                        //修改减免记录为审核通过[修改数据并处理流程]
                        string aaa = strAuditReason;
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_UpdateModifyAudit(lngWaivID, 1, Bp.LoginUserCode, aaa);
                    }
                    //修改
                    String UpStateSql = "update PMS_Base..Tb_HSPR_WaiversFeeAuditing set "
                                      + "AuditUserCode='" + Bp.LoginUserCode + "',"
                                      + "AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                                      + "IsAudit='1' "
                                      + "where WaivID='" + lngWaivID.ToString() + "' "
                                      + "and rolecode='" + SqlText(roleArrays[0].Substring(0, 6)) + "' ";
                    // The step row update runs on PubConstant.PrivateConnectionString, not on one
                    // of the connections of Bp.
                    ELBELIA.DBUtility.DbHelperSQLP DbHelperSQLP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                    DbHelperSQLP.ExecuteSql(UpStateSql);
                    return "true|审核成功！";
                }
                else
                {
                    return "false|审核失败，没有权限！";
                }

                #endregion

            }
            else if (iAuditType == 2)
            {
                #region 拒绝流程
                String[] roleArrays = strAuditRoleCodes.Split('|');
                if (Bp.LoginRoles.IndexOf(roleArrays[0].Substring(0, 6)) > -1)
                {
                    // Rejection changes the waiver at any step, through the login connection, and
                    // the step row gets IsAudit '0' rather than '2'.
                    string aa = strAuditReason;
                    //修改减免记录为审核拒绝[修改数据并处理流程]
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_WaiversFee_UpdateModifyAudit(lngWaivID, 2, Bp.LoginUserCode, aa);
                    //修改
                    String UpStateSql = "update PMS_Base..Tb_HSPR_WaiversFeeAuditing set "
                                      + "AuditUserCode='" + Bp.LoginUserCode + "',"
                                      + "AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                                      + "IsAudit='0' "
                                      + "where WaivID='" + lngWaivID.ToString() + "'  "
                                      + "and rolecode='" + SqlText(roleArrays[0].Substring(0, 6)) + "' ";
                    ELBELIA.DBUtility.DbHelperSQLP DbHelperSQLP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                    DbHelperSQLP.ExecuteSql(UpStateSql);

                    return "true|审核成功！";

                }
                else
                {
                    return "false|审核失败，没有权限！";
                }
                #endregion
            }
            else
            {
                return "false|审核失败，审核类型错误！";
            }
        }
        #endregion

        #region 收费撤销审核
        /// <summary>
        /// 除作废表中所有符合搜索条件的退款收据记录
        /// </summary>
        /// <returns></returns>
        private string ReceiptsList(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string strSelReceipts = "";  //查询结果
            // DrReceive picks the receipt kind: "0" all kinds from a per-user table, "1" fee
            // receipts, "2" and "6" pre-payment receipts with AccountWay 3 and 8, "3" refund
            // receipts; other values return "". The column is read without a check.
            switch (Dr["DrReceive"].ToString())
            {
                case "0": strSelReceipts = RepealFeesReceiveReceiptsAllList(Data); break;
                case "1": strSelReceipts = RepealFeesReceiveReceiptsList(Data); break;
                case "2": strSelReceipts = RepealPreCostsReceiptsList(Data, 3); break;
                case "3": strSelReceipts = RepealRefundReceiptsList(Data); break;
                case "6": strSelReceipts = RepealPreCostsReceiptsList(Data, 8); break;
            }

            return strSelReceipts;

        }

        /// <summary>
        /// 收费撤销审核操作
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RepealReceiptsAudit(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string SelectResult = "";  //执行结果
            // "2" and "6" share one pre-payment handler that does not look at AccountWay; "0" and
            // unknown values return "".
            switch (Dr["DrReceive"].ToString())
            {
                case "1": SelectResult = RepealFeesReceiveReceiptsAudit(Data); break;
                case "2": SelectResult = RepealPreCostsReceiptsAudit(Data); break;
                case "3": SelectResult = RepealRefundReceiptsAudit(Data); break;
                case "6": SelectResult = RepealPreCostsReceiptsAudit(Data); break;
            }

            return SelectResult;
        }

        /// <summary>
        /// 收费历史明细
        /// </summary>
        /// <returns></returns>
        private string ReceiptsDetail(System.Data.DataTable data)
        {
            DataRow Dr = data.Rows[0];

            // VType "1" reads a fee receipt from the main connection and "2" a pre-payment receipt
            // from the read connection; each goes out with the comma list of replacement bill
            // numbers, and any other VType gives "".
            long lngReceID = AppGlobal.StrToLong(Dr["ReceID"].ToString());
            if (Dr["VType"].ToString() == "1")
            {
                #region 收款收据表
                DBComTables.Charges.TbHSPRFeesReceipts tbHSPRFeesReceipts = new DBComTables.Charges.TbHSPRFeesReceipts();
                tbHSPRFeesReceipts.ReceID = lngReceID;
                DataTable dtHSPRFeesReceipts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_Base_Filter(ref tbHSPRFeesReceipts);

                // Source type "1" selects replacement records of fee receipts, "2" those of
                // pre-payment receipts.
                string strSign = GetNewBillsSign(lngReceID, "1");//票据记录字符串
                BulkDatas o = new BulkDatas(dtHSPRFeesReceipts, strSign);
                return Newtonsoft.Json.JsonConvert.SerializeObject(o); 
                #endregion
            }
            else if (Dr["VType"].ToString() == "2")
            {
                #region 预存收据表
                DBComTables.Charges.TbHSPRPreCostsReceipts tbHSPRPreCostsReceipts = new DBComTables.Charges.TbHSPRPreCostsReceipts();
                tbHSPRPreCostsReceipts.SQLEx = " and ReceID = " + lngReceID;
                DataTable dtHSPRPreCostsReceipts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_PreCostsReceipts_Filter(ref tbHSPRPreCostsReceipts);
                string strSign = GetNewBillsSign(lngReceID, "2");//票据记录字符串
                BulkDatas o= new BulkDatas(dtHSPRPreCostsReceipts,strSign);
                return Newtonsoft.Json.JsonConvert.SerializeObject(o); 
                #endregion
            }
            else return "";
        }

        /// <summary>
        /// 获取使用属性替换票据的记录流水号
        /// </summary>
        /// <param name="iReceID"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        private string GetNewBillsSign(long iReceID, string Type)
        {
            // Joins BillsSign of every matching replacement record with commas: rows "A", "B" and
            // "C" give "A,B,C", no rows give "". Type is inserted unquoted, so callers pass number
            // text.
            string strNewBillsIDs = "";
            string strsql = " and SourceType = " + Type + " and SourceID = " + iReceID.ToString() + " and BillKind = 0 ";
            DBComTables.Charges.TbHSPRBillUseInstead tbHSPRBillUseInstead = new DBComTables.Charges.TbHSPRBillUseInstead();
            tbHSPRBillUseInstead.SQLEx = strsql;
            DataTable dtHSPRBillUseInstead = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUseInstead_Base_Filter(ref tbHSPRBillUseInstead);
            foreach (DataRow drHSPRBillUseInstead in dtHSPRBillUseInstead.Rows)
            {
                if (strNewBillsIDs != "")
                {
                    strNewBillsIDs = strNewBillsIDs + "," + drHSPRBillUseInstead["BillsSign"].ToString();
                }
                else
                {
                    strNewBillsIDs = drHSPRBillUseInstead["BillsSign"].ToString();
                }

            }
            dtHSPRBillUseInstead.Dispose();

            return strNewBillsIDs;
        }

        /// <summary>
        /// 恢复票据使用记录
        /// </summary>
        /// <param name="strWhere">票据使用记录查询条件</param>
        /// <returns>恢复结果说明</returns>
        private string RestoreBillUse(string strWhere)
        {
            // Only the first matching bill-use record is looked at. An audited one (IsCheck 1)
            // stays and the note says so; otherwise a record with a non-zero IID is deleted, which
            // frees the number. No match gives "". Every note starts with a comma so it can be
            // appended to "true|审核成功".
            string strResult = "";
            DBComTables.Charges.TbHSPRBillUse tbHSPRBillUse = new DBComTables.Charges.TbHSPRBillUse();
            tbHSPRBillUse.SQLEx = strWhere;
            DataTable dtHSPRBillUse = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUse_Base_Filter(ref tbHSPRBillUse);
            if (dtHSPRBillUse.Rows.Count > 0)
            {
                DataRow drBillUse = dtHSPRBillUse.Rows[0];
                int iIsCheck = AppGlobal.StrToInt(drBillUse["IsCheck"].ToString());
                string strBillUseID = drBillUse["IID"].ToString();
                if (iIsCheck == 1)
                {
                    strResult = ",票据已审核,票据未恢复成功";
                }
                else
                {
                    if (AppGlobal.StrToLong(strBillUseID) != 0)
                    {
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUse_Base_Delete(AppGlobal.StrToLong(strBillUseID));
                        strResult = ",票号已恢复";
                    }
                }
            }
            dtHSPRBillUse.Dispose();

            return strResult;
        }

        private string RepealFeesReceiveReceiptsAudit(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            //执行
            string strResult = "";  //执行结果

            string strReceiptsID = Dr["ReceID"].ToString();     //收据表流水号
            long iReceID = AppGlobal.StrToLong(strReceiptsID);
            string strLoguser = Bp.LoginUserCode;
            string strLogIDs = Bp.LoginRoles;
            string strMDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            int iIsAudit = 1;
            int iIsRestore = 0;

            // The command is lower-cased first: "ok" voids the fee receipt, "cancel" rejects the
            // request, anything else fails.
            switch (Dr["CommandName"].ToString().ToLower())
            {
                case "ok":
                    // IsRestore and BillsDate are read without column checks on this path.
                    iIsRestore = AppGlobal.StrToInt(Dr["IsRestore"].ToString());
                    DateTime dtBillsDate = AppGlobal.StrToDate(Dr["BillsDate"].ToString());

                    // The bill date becomes a one-day window from 00:00:00 to 23:59:59, and a
                    // closed day stops the void with a message.
                    string strDateBegin = AppGlobal.CheckDateTime(dtBillsDate.Year.ToString(), dtBillsDate.Month.ToString(), dtBillsDate.Day.ToString(), "0", "0", "0");
                    string strDateEnd = AppGlobal.CheckDateTime(dtBillsDate.Year.ToString(), dtBillsDate.Month.ToString(), dtBillsDate.Day.ToString(), "23", "59", "59");

                    bool bchk = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RecknoFees_Check(AppGlobal.StrToInt(Bp.LoginCommID), strDateBegin, strDateEnd);
                    if (bchk)
                    {
                        strResult = "false|" + strDateBegin + "到" + strDateEnd + "期间内已经财务扎账！";
                        return strResult;
                    }

                    //收据是否已审核
                    bool bIsCheck = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_IsCheck(iReceID);
                    // A receipt that is already audited cannot be voided.
                    if (bIsCheck)
                    {
                        strResult = "false|收款收据已经审核，不能撤消!";
                    }
                    else
                    {
                        int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        long iRecdID = 0;
                        // A non-empty reason from the repeal check blocks the void and is placed
                        // in front of the message.
                        string strCheckRepeal = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_CheckRepeal(iReceID);
                        if (strCheckRepeal != "")
                        {
                            strResult = "false|" + strCheckRepeal + "票据不能作废!";
                        }
                        else
                        {
                            iIsAudit = 1;
                            // The receipt is marked audited (1) with the restore flag before the
                            // IsRefer test, so this mark stays when the test fails.
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_UpdateAudit(iReceID, iIsAudit, strLoguser, strLogIDs, iIsRestore);
                            // Removal goes on only when the receipt's IsRefer is 1; a missing
                            // receipt reads as 0.
                            if (LoadFeesReceiptsIsRefer(iReceID) == 1)
                            {
                                // Steps in order: repeal the receipt, repeal pre-payment details
                                // that came from it (SourceType 1), delete its offset details with
                                // the reason "收费撤销", delete its fee details, and delete the
                                // receipt row. They are separate calls, so an exception part-way
                                // leaves earlier steps done and reaches the caller.
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_Repeal(iReceID);
                                strResult = "true|审核成功";

                                //撤销预存明细
                                string strPreWhere = "  and CommID = " + iCommID.ToString() + " and IsDelete = 0 ";
                                strPreWhere = strPreWhere + " and ReceID = " + iReceID.ToString() + " and SourceType = 1 ";
                                DBComTables.Charges.TbHSPRPreCostsDetail tbHSPRPreCostsDetail = new DBComTables.Charges.TbHSPRPreCostsDetail();
                                tbHSPRPreCostsDetail.SQLEx = strPreWhere;
                                DataTable dtHSPRPreCostsDetail = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_Base_Filter(ref tbHSPRPreCostsDetail);
                                iRecdID = 0;
                                foreach (DataRow drPreCostsDetail in dtHSPRPreCostsDetail.Rows)
                                {
                                    iRecdID = AppGlobal.StrToLong(drPreCostsDetail["RecdID"].ToString());
                                    if (iRecdID != 0)
                                    {
                                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_Repeal(iRecdID);
                                    }
                                }
                                dtHSPRPreCostsDetail.Dispose();

                                //删除预存冲抵明细
                                string strOffsetWhere = "  and CommID = " + iCommID.ToString() + " and IsDelete = 0 ";
                                strOffsetWhere = strOffsetWhere + " and ReceID = " + iReceID.ToString() + " ";
                                DBComTables.Charges.TbHSPROffsetPreDetail tbHSPROffsetPreDetail = new DBComTables.Charges.TbHSPROffsetPreDetail();
                                tbHSPROffsetPreDetail.SQLEx = strOffsetWhere;
                                DataTable dtHSPROffsetPreDetail = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_OffsetPreDetail_Base_Filter(ref tbHSPROffsetPreDetail);
                                long iOffsetIID = 0;
                                foreach (DataRow drOffsetPreDetail in dtHSPROffsetPreDetail.Rows)
                                {
                                    iOffsetIID = AppGlobal.StrToLong(drOffsetPreDetail["IID"].ToString());
                                    if (iOffsetIID != 0)
                                    {
                                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_OffsetPreDetail_Delete(iOffsetIID, Bp.LoginUserCode, "收费撤销");
                                    }
                                }
                                dtHSPROffsetPreDetail.Dispose();

                                //删除收费明细
                                string strFeesWhere = "  and CommID = " + iCommID.ToString() + " and IsDelete = 0 ";
                                strFeesWhere = strFeesWhere + " and ReceID = " + iReceID.ToString() + " ";
                                DBComTables.Charges.TbHSPRFeesDetail tbHSPRFeesDetail = new DBComTables.Charges.TbHSPRFeesDetail();
                                tbHSPRFeesDetail.SQLEx = strFeesWhere;
                                DataTable dtHSPRFeesDetail = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDetail_Base_Filter(ref tbHSPRFeesDetail);
                                iRecdID = 0;
                                foreach (DataRow drFeesDetail in dtHSPRFeesDetail.Rows)
                                {
                                    iRecdID = AppGlobal.StrToLong(drFeesDetail["RecdID"].ToString());
                                    if (iRecdID != 0)
                                    {
                                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDetail_Base_Delete(iRecdID);
                                    }
                                }
                                dtHSPRFeesDetail.Dispose();

                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_Base_Delete(iReceID);
                                strResult = "true|审核成功";

                                //恢复票号
                                if (iIsRestore == 1)
                                {
                                    // The receipt is read again to get its bill number and bill
                                    // type; RestoreBillUse runs only when this read returns a row.
                                    DBComTables.Charges.TbHSPRFeesReceipts tbHSPRFeesReceipts = new DBComTables.Charges.TbHSPRFeesReceipts();
                                    tbHSPRFeesReceipts.ReceID = iReceID;
                                    DataTable dtHSPRFeesReceipts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_Base_Filter(ref tbHSPRFeesReceipts);
                                    if (dtHSPRFeesReceipts.Rows.Count > 0)
                                    {
                                        DataRow drFeesReceipts = dtHSPRFeesReceipts.Rows[0];
                                        string strBillsSign = drFeesReceipts["BillsSign"].ToString();
                                        string strBillTypeID = drFeesReceipts["BillTypeID"].ToString();
                                        // The bill-use lookup matches bill type and number with
                                        // source type 1 or 4, without a company filter.
                                        string strBillWhere = " and BillTypeID = " + strBillTypeID + " ";
                                        strBillWhere = strBillWhere + " and BillsSign = '" + strBillsSign + "' ";
                                        strBillWhere += " and (SourceType = 1 or SourceType = 4)";
                                        strResult += RestoreBillUse(strBillWhere);
                                    }
                                }
                                else
                                {
                                    // Without restore the bill number stays used, and the note
                                    // says so.
                                    strResult += ",票号未恢复";
                                }
                            }
                            else
                            {
                                strResult = "false|审核失败";
                            }
                        }
                    }

                    break;
                case "cancel":
                    try
                    {
                        iIsAudit = 2;
                        iIsRestore = 0;
                        // Rejection stores 2 with restore 0 through the login connection.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_FeesReceipts_UpdateAudit(iReceID, iIsAudit, strLoguser, strLogIDs, iIsRestore);
                        strResult = "true|审核成功";
                    }
                    catch
                    {
                        strResult = "false|审核失败";
                    }

                    break;
                default:
                    strResult = "false|审核失败";
                    break;
            }



            return strResult;
        }

        private string RepealPreCostsReceiptsAudit(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            //执行
            string strResult = "";      //执行结果

            string strReceiptsID = Dr["ReceID"].ToString();     //收据表流水号
            long iReceID = AppGlobal.StrToLong(strReceiptsID);
            string strLoguser = Bp.LoginUserCode;//操作人
            string strLogIDs = Bp.LoginRoles;//操作角色
            string strMDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            int iIsAudit = 1;
            int iIsRestore = 0;

            switch (Dr["CommandName"].ToString().ToLower())
            {
                case "ok":
                    // IsRestore and BillsDate are read without column checks on this path.
                    iIsRestore = AppGlobal.StrToInt(Dr["IsRestore"].ToString());
                    DateTime dtBillsDate = AppGlobal.StrToDate(Dr["BillsDate"].ToString());

                    string strDateBegin = AppGlobal.CheckDateTime(dtBillsDate.Year.ToString(), dtBillsDate.Month.ToString(), dtBillsDate.Day.ToString(), "0", "0", "0");
                    string strDateEnd = AppGlobal.CheckDateTime(dtBillsDate.Year.ToString(), dtBillsDate.Month.ToString(), dtBillsDate.Day.ToString(), "23", "59", "59");

                    bool bchk = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RecknoFees_Check(AppGlobal.StrToInt(Bp.LoginCommID), strDateBegin, strDateEnd);
                    if (bchk)
                    {
                        strResult = "false|" + strDateBegin + "到" + strDateEnd + "期间内已经财务扎账！";
                        return strResult;
                    }

                    //收据是否已审核
                    bool bIsCheck = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_IsCheck(iReceID);
                    // A pre-payment receipt that is already audited cannot be voided.
                    if (bIsCheck)
                    {
                        strResult = "false|预存收据已经审核，不能撤消!";
                    }
                    else
                    {
                        int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        long iRecdID = 0;
                        string strCheckRepeal = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_CheckRepeal(iReceID);
                        if (strCheckRepeal != "")
                        {
                            strResult = "false|" + strCheckRepeal + "票据不能作废!";
                        }
                        else
                        {
                            // Offsets made from this receipt are repealed first, with the reason
                            // "撤销预存登记同时撤销冲抵", before any detail is checked.
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_RepealOffset(iReceID, Bp.LoginUserCode, "撤销预存登记同时撤销冲抵");

                            //判断预存明细是否可以撤销
                            bool bCanRepeal = false;
                            string strPreWhere = "  and CommID = " + iCommID.ToString() + " and IsDelete = 0 ";
                            // Only details that came from the receipt itself, with SourceType null
                            // or 0, are checked and later deleted.
                            strPreWhere = strPreWhere + " and ReceID = " + iReceID.ToString() + " and isnull(SourceType,0) = 0 ";
                            DBComTables.Charges.TbHSPRPreCostsDetail tbHSPRPreCostsDetail = new DBComTables.Charges.TbHSPRPreCostsDetail();
                            tbHSPRPreCostsDetail.SQLEx = strPreWhere;
                            DataTable dtHSPRPreCostsDetail = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_Base_Filter(ref tbHSPRPreCostsDetail);
                            iRecdID = 0;
                            // bCanRepeal starts false and takes the result of each check, stopping
                            // at the first false. Example: checks true then false give false. With
                            // no details, or only RecdID 0, it stays false and the void is
                            // refused.
                            foreach (DataRow drPreCostsDetail in dtHSPRPreCostsDetail.Rows)
                            {
                                iRecdID = AppGlobal.StrToLong(drPreCostsDetail["RecdID"].ToString());
                                if (iRecdID != 0)
                                {
                                    bCanRepeal = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_CheckRepeal(iRecdID);
                                    if (!bCanRepeal)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (bCanRepeal)
                            {
                                // On success the receipt is repealed, its details deleted, the
                                // receipt deleted, and only then marked audited 1, so here the
                                // mark follows the removal.
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_Repeal(iReceID);
                                foreach (DataRow drPreCostsDetail in dtHSPRPreCostsDetail.Rows)
                                {
                                    iRecdID = AppGlobal.StrToLong(drPreCostsDetail["RecdID"].ToString());
                                    if (iRecdID != 0)
                                    {
                                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_Base_Delete(iRecdID);
                                    }
                                }
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_Delete(iReceID);

                                iIsAudit = 1;
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_UpdateAudit(iReceID, iIsAudit, strLoguser, Bp.LoginRoles, iIsRestore);
                                strResult = "true|审核成功";

                                //恢复票号
                                if (iIsRestore == 1)
                                {
                                    DBComTables.Charges.TbHSPRPreCostsReceipts tbHSPRPreCostsReceipts = new DBComTables.Charges.TbHSPRPreCostsReceipts();
                                    tbHSPRPreCostsReceipts.ReceID = iReceID;
                                    DataTable dtHSPRPreCostsReceipts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_Filter(ref tbHSPRPreCostsReceipts);
                                    if (dtHSPRPreCostsReceipts.Rows.Count > 0)
                                    {
                                        DataRow drPreCostsReceipts = dtHSPRPreCostsReceipts.Rows[0];
                                        string strBillsSign = drPreCostsReceipts["BillsSign"].ToString();
                                        string strBillTypeID = drPreCostsReceipts["BillTypeID"].ToString();
                                        // The bill-use lookup covers this company or company 0,
                                        // with source type 2 or 6.
                                        string strBillWhere = " and (CommID = " + iCommID.ToString() + " or CommID = 0) ";
                                        strBillWhere = strBillWhere + " and BillTypeID = " + strBillTypeID + " ";
                                        strBillWhere = strBillWhere + " and BillsSign = '" + strBillsSign + "' ";
                                        strBillWhere += " and (SourceType = 2 or SourceType = 6)";
                                        strResult += RestoreBillUse(strBillWhere);
                                    }
                                }
                                else
                                {
                                    strResult += ",票号未恢复";
                                }
                            }
                            else
                            {
                                // The refusal is reported with the "true|" prefix and the receipt
                                // is marked 2, so a caller reading only the prefix sees success.
                                strResult = "true|已有冲抵，余额不足，不能撤消！";
                                iIsAudit = 2;
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_UpdateAudit(iReceID, iIsAudit, strLoguser, Bp.LoginRoles, iIsRestore);
                            }
                            dtHSPRPreCostsDetail.Dispose();
                        }
                    }

                    break;
                case "cancel":
                    try
                    {
                        iIsAudit = 2;
                        iIsRestore = 0;
                        // Rejection stores 2 with restore 0 through the main connection.
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsReceipts_UpdateAudit(iReceID, iIsAudit, strLoguser, Bp.LoginRoles, iIsRestore);
                        strResult = "true|审核成功";
                    }
                    catch
                    {
                        strResult = "false|审核失败";
                    }

                    break;
                default:
                    strResult = "false|审核失败";
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// Same flow as the fee receipt void: closed-day check, audited check, repeal check, mark
        /// 1, IsRefer test, repeal and bill restore with source type 5; no detail rows are deleted
        /// here.
        /// </summary>
        private string RepealRefundReceiptsAudit(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            //执行
            string strResult = "";      //执行结果

            string strReceiptsID = Dr["ReceID"].ToString();     //收据表流水号
            long iReceID = AppGlobal.StrToLong(strReceiptsID);
            string strLoguser = Bp.LoginUserCode;        //操作人
            string strLogIDs = Bp.LoginRoles;            //操作角色
            string strMDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            int iIsAudit = 1;
            int iIsRestore = 0;

            switch (Dr["CommandName"].ToString().ToLower())
            {
                case "ok":
                    iIsRestore = AppGlobal.StrToInt(Dr["IsRestore"].ToString());
                    DateTime dtBillsDate = AppGlobal.StrToDate(Dr["BillsDate"].ToString());

                    string strDateBegin = AppGlobal.CheckDateTime(dtBillsDate.Year.ToString(), dtBillsDate.Month.ToString(), dtBillsDate.Day.ToString(), "0", "0", "0");
                    string strDateEnd = AppGlobal.CheckDateTime(dtBillsDate.Year.ToString(), dtBillsDate.Month.ToString(), dtBillsDate.Day.ToString(), "23", "59", "59");

                    bool bchk = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RecknoFees_Check(AppGlobal.StrToInt(Bp.LoginCommID), strDateBegin, strDateEnd);
                    if (bchk)
                    {
                        strResult = "false|" + strDateBegin + "到" + strDateEnd + "期间内已经财务扎账！";
                        return strResult;
                    }

                    //凭据是否已审核
                    bool bIsCheck = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_IsCheck(iReceID);
                    if (bIsCheck)
                    {
                        strResult = "false|退款凭据已经审核，不能撤消!";
                    }
                    else
                    {
                        int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        string strCheckRepeal = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_CheckRepeal(iReceID);
                        if (strCheckRepeal != "")
                        {
                            strResult = "false|" + strCheckRepeal + "票据不能作废!";
                        }
                        else
                        {
                            iIsAudit = 1;
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_UpdateAudit(iReceID, iIsAudit, strLoguser, strLogIDs, iIsRestore);
                            // IsRefer of a refund receipt is read through the read connection.
                            if (LoadRefundFeesReceiptsIsRefer(iReceID) == 1)
                            {
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_Repeal(iReceID);
                                strResult = "true|审核成功";

                                //恢复票号
                                if (iIsRestore == 1)
                                {
                                    DBComTables.Charges.TbHSPRRefundFeesReceipts tbHSPRRefundFeesReceipts = new DBComTables.Charges.TbHSPRRefundFeesReceipts();
                                    tbHSPRRefundFeesReceipts.ReceID = iReceID;
                                    DataTable dtHSPRRefundFeesReceipts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_Filter(ref tbHSPRRefundFeesReceipts);
                                    if (dtHSPRRefundFeesReceipts.Rows.Count > 0)
                                    {
                                        DataRow drRefundFeesReceipts = dtHSPRRefundFeesReceipts.Rows[0];
                                        string strBillsSign = drRefundFeesReceipts["BillsSign"].ToString();
                                        string strBillTypeID = drRefundFeesReceipts["BillTypeID"].ToString();
                                        string strBillWhere = " and (CommID = " + iCommID.ToString() + " or CommID = 0) ";
                                        strBillWhere = strBillWhere + " and BillTypeID = " + strBillTypeID + " ";
                                        strBillWhere = strBillWhere + " and BillsSign = '" + strBillsSign + "' ";
                                        strBillWhere += " and SourceType = 5";
                                        strResult += RestoreBillUse(strBillWhere);
                                    }
                                }
                                else
                                {
                                    strResult += ",票号未恢复";
                                }
                            }
                            else
                            {
                                strResult = "false|审核失败";
                            }
                        }
                    }
                    break;
                case "cancel":
                    try
                    {
                        iIsAudit = 2;
                        iIsRestore = 0;

                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_UpdateAudit(iReceID, iIsAudit, strLoguser, strLogIDs, iIsRestore);
                        strResult = "true|审核成功";
                    }
                    catch
                    {
                        strResult = "false|审核失败";
                    }

                    break;
                default:
                    strResult = "false|审核失败";
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// 除作废表中所有符合搜索条件的退款收据记录
        /// </summary>
        /// <returns></returns>
        private string RepealFeesReceiveReceiptsAllList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    int iComID = AppGlobal.StrToInt(CommID);
                    string strCustID = "";     //客户流水号
                    if (Data.Columns.Contains("CustID"))
                    {
                        strCustID = Dr["CustID"].ToString();
                    }

                    string strRoomID = "";     //房屋流水号
                    if (Data.Columns.Contains("RoomID"))
                    {
                        strRoomID = Dr["RoomID"].ToString();
                    }

                    // SelIsCancel and SelIsRestore keep -1 when the field is empty, while
                    // SelIsAudit takes the column value even when empty.
                    string SelIsCancel = "-1";     //作废标记  
                    if (Data.Columns.Contains("SelIsCancel"))
                    {
                        if (Dr["SelIsCancel"].ToString() != "") SelIsCancel = Dr["SelIsCancel"].ToString();
                    }

                    string SelIsAudit = "-1";     //审核标记  
                    if (Data.Columns.Contains("SelIsAudit"))
                    {
                        SelIsAudit = Dr["SelIsAudit"].ToString();
                    }

                    string SelIsRestore = "-1";     //使用属性  
                    if (Data.Columns.Contains("SelIsRestore"))
                    {
                        if (Dr["SelIsRestore"].ToString() != "") SelIsRestore = Dr["SelIsRestore"].ToString();
                    }

                    string BillsSign = "";     //票据编号
                    if (Data.Columns.Contains("BillsSign"))
                    {
                        BillsSign = Dr["BillsSign"].ToString();
                    }

                    long lngCustID = AppGlobal.StrToLong(strCustID.ToString());
                    long lngRoomID = AppGlobal.StrToLong(strRoomID.ToString());

                    //查询条件
                    string wheresql = " and CommID = " + iComID.ToString() + " ";
                    // The table is filtered by SearchUserCode, so each user reads the rows filed
                    // under their own code.
                    wheresql = wheresql + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";


                    string strRoles = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_FilterRoles(Bp.LoginUserCode, rowCorp["OrganCode"].ToString(), AppGlobal.StrToInt(rowCorp["CommID"].ToString())).Replace("'", "");

                    // For each company the procedure runs with the user, roles and the three flags
                    // before the table below is read, so the two calls must keep this order.
                    new BusinessRule.VelneRo(ConnStr).HSPR_RepealFeesReceiveReceiptsAll_InsUpdate(iComID, Bp.LoginUserCode, strRoles, AppGlobal.StrToInt(SelIsCancel), AppGlobal.StrToInt(SelIsAudit), AppGlobal.StrToInt(SelIsRestore));

                    string SelectTable = "Tb_HSPR_RepealFeesReceiveReceiptsAll";    //要查询的表

                    wheresql = wheresql + " and CommID = " + iComID.ToString() + " ";
                    if (lngCustID != 0)
                    {
                        wheresql = wheresql + " and CustID = " + lngCustID.ToString() + " ";
                    }
                    if (lngRoomID != 0)
                    {
                        wheresql = wheresql + " and RoomID = " + lngRoomID.ToString() + " ";
                    }
                    if (BillsSign.ToString() != "")
                    {
                        // The bill number is escaped with SqlText and matched anywhere.
                        wheresql = wheresql + " and BillsSign like '%" + SqlText(BillsSign) + "%' ";
                    }

                    // Each company is paged with the same page size, sorted by IID, and merged.
                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 0, SelectTable, "IID");
                    ds.Merge(dsData);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 除作废表中所有符合搜索条件的收费收据记录
        /// </summary>
        /// <returns></returns>
        private string RepealFeesReceiveReceiptsList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {

                    int iComID = AppGlobal.StrToInt(CommID);
                    string strCustID = "";     //客户流水号
                    if (Data.Columns.Contains("CustID"))
                    {
                        strCustID = Dr["CustID"].ToString();
                    }

                    string strRoomID = "";     //房屋流水号
                    if (Data.Columns.Contains("RoomID"))
                    {
                        strRoomID = Dr["RoomID"].ToString();
                    }

                    string SelIsCancel = "";     //作废标记  
                    if (Data.Columns.Contains("SelIsCancel"))
                    {
                        SelIsCancel = Dr["SelIsCancel"].ToString();
                    }

                    string SelIsAudit = "";     //审核标记  
                    if (Data.Columns.Contains("SelIsAudit"))
                    {
                        SelIsAudit = Dr["SelIsAudit"].ToString();
                    }

                    string SelIsRestore = "";     //使用属性  
                    if (Data.Columns.Contains("SelIsRestore"))
                    {
                        SelIsRestore = Dr["SelIsRestore"].ToString();
                    }

                    string BillsSign = "";     //票据编号
                    if (Data.Columns.Contains("BillsSign"))
                    {
                        BillsSign = Dr["BillsSign"].ToString();
                    }

                    long lngCustID = AppGlobal.StrToLong(strCustID.ToString());
                    long lngRoomID = AppGlobal.StrToLong(strRoomID.ToString());


                    //查询条件
                    string wheresql = "  and CommID = " + CommID + " and IsRefer = 1 ";
                    // The cancel flag maps to IsDelete with null read as 0; only receipts with
                    // IsRefer 1 are listed.
                    if (SelIsCancel != "")
                    {
                        wheresql = wheresql + " and isnull(IsDelete,0) = " + AppGlobal.StrToInt(SelIsCancel).ToString() + "   ";
                    }


                    // "1" shows decided receipts (IsAudit 1 or 2), "0" shows pending ones with
                    // null or 0, and other values add no status filter.
                    if (SelIsAudit != "")
                    {
                        if (SelIsAudit == "1")
                        {
                            wheresql += " and (IsAudit = 1 or IsAudit = 2) ";
                        }
                        if (SelIsAudit == "0")
                        {
                            wheresql += " and isnull(IsAudit,0) = 0  ";
                        }
                    }

                    // The restore flag maps to IsRestore with null read as 0.
                    if (SelIsRestore != "")
                    {
                        wheresql = wheresql + " and isnull(IsRestore,0) = " + AppGlobal.StrToInt(SelIsRestore).ToString() + "  ";
                    }

                    if (lngCustID != 0)
                    {
                        wheresql = wheresql + " and CustID = " + lngCustID.ToString() + " ";
                    }
                    if (lngRoomID != 0)
                    {
                        wheresql = wheresql + " and RoomID = " + lngRoomID.ToString() + " ";
                    }
                    if (BillsSign.ToString() != "")
                    {
                        wheresql = wheresql + " and BillsSign like '%" + SqlText(BillsSign) + "%' ";
                    }

                    //只有审核管理权限的人员才能查询
                    wheresql = wheresql + " and ( (ReceID in (select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + Bp.LoginUserCode + "') as b on a.RoleCode = b.SysRoleCode where   AuditType = 6  group by SourceID)) or (isnull(SourceID,0) = 0) ) ";


                    // The permission clause above keeps receipts that are the SourceID of a type 6
                    // step held by the user's roles, or rows with no SourceID.
                    string SelectTable = "view_HSPR_FeesReceipts_Filter";    //要查询的表

                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ReceID", 1, SelectTable, "ReceID");
                    ds.Merge(dsData);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);

        }
        /// <summary>
        /// 除作废表中所有符合搜索条件的预存收据记录
        /// </summary>
        /// <returns></returns>
        private string RepealPreCostsReceiptsList(System.Data.DataTable Data, int AccountWay)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    int iComID = AppGlobal.StrToInt(CommID);
                    string strCustID = "";     //客户流水号
                    if (Data.Columns.Contains("CustID"))
                    {
                        strCustID = Dr["CustID"].ToString();
                    }

                    string strRoomID = "";     //房屋流水号
                    if (Data.Columns.Contains("RoomID"))
                    {
                        strRoomID = Dr["RoomID"].ToString();
                    }

                    string SelIsCancel = "";     //作废标记  
                    if (Data.Columns.Contains("SelIsCancel"))
                    {
                        SelIsCancel = Dr["SelIsCancel"].ToString();
                    }

                    string SelIsAudit = "";     //审核标记  
                    if (Data.Columns.Contains("SelIsAudit"))
                    {
                        SelIsAudit = Dr["SelIsAudit"].ToString();
                    }

                    string SelIsRestore = "";     //使用属性  
                    if (Data.Columns.Contains("SelIsRestore"))
                    {
                        SelIsRestore = Dr["SelIsRestore"].ToString();
                    }

                    string BillsSign = "";     //票据编号
                    if (Data.Columns.Contains("BillsSign"))
                    {
                        BillsSign = Dr["BillsSign"].ToString();
                    }

                    long lngCustID = AppGlobal.StrToLong(strCustID.ToString());
                    long lngRoomID = AppGlobal.StrToLong(strRoomID.ToString());

                    //查询条件
                    string wheresql = "  and CommID = " + CommID + " and IsRefer = 1 and AccountWay = " + AccountWay.ToString() + " ";
                    if (SelIsCancel != "")
                    {
                        wheresql = wheresql + " and isnull(IsDelete,0) = " + AppGlobal.StrToInt(SelIsCancel).ToString() + "   ";
                    }


                    if (SelIsAudit != "")
                    {
                        if (SelIsAudit == "1")
                        {
                            wheresql += " and (IsAudit = 1 or IsAudit = 2) ";
                        }
                        if (SelIsAudit == "0")
                        {
                            wheresql += " and isnull(IsAudit,0) = 0  ";
                        }
                    }

                    if (SelIsRestore != "")
                    {
                        wheresql = wheresql + " and isnull(IsRestore,0) = " + AppGlobal.StrToInt(SelIsRestore).ToString() + "  ";
                    }

                    if (lngCustID != 0)
                    {
                        wheresql = wheresql + " and CustID = " + lngCustID.ToString() + " ";
                    }
                    if (lngRoomID != 0)
                    {
                        wheresql = wheresql + " and RoomID = " + lngRoomID.ToString() + " ";
                    }
                    if (BillsSign.ToString() != "")
                    {
                        wheresql = wheresql + " and BillsSign like '%" + SqlText(BillsSign) + "%' ";
                    }

                    // Each company is paged with the same page size, sorted by ReceID, and merged.
                    string SelectTable = "view_HSPR_PreCostsReceipts_Filter";    //要查询的表

                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ReceID", 1, SelectTable, "ReceID");
                    ds.Merge(dsData);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 除作废表中退款所有符合搜索条件的收据记录
        /// </summary>
        /// <returns></returns>
        private string RepealRefundReceiptsList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    int iComID = AppGlobal.StrToInt(CommID);
                    string strCustID = "";     //客户流水号
                    if (Data.Columns.Contains("CustID"))
                    {
                        strCustID = Dr["CustID"].ToString();
                    }

                    string strRoomID = "";     //房屋流水号
                    if (Data.Columns.Contains("RoomID"))
                    {
                        strRoomID = Dr["RoomID"].ToString();
                    }

                    string hCkIsDelete = "";     //作废标记  
                    if (Data.Columns.Contains("hCkIsDelete"))
                    {
                        hCkIsDelete = Dr["hCkIsDelete"].ToString();
                    }

                    string BillsSign = "";     //票据编号
                    if (Data.Columns.Contains("BillsSign"))
                    {
                        BillsSign = Dr["BillsSign"].ToString();
                    }

                    string SelIsAudit = "";     //审核标记  
                    if (Data.Columns.Contains("SelIsAudit"))
                    {
                        SelIsAudit = Dr["SelIsAudit"].ToString();
                    }

                    string SelIsRestore = "";     //使用属性  
                    if (Data.Columns.Contains("SelIsRestore"))
                    {
                        SelIsRestore = Dr["SelIsRestore"].ToString();
                    }

                    long lngCustID = AppGlobal.StrToLong(strCustID.ToString());
                    long lngRoomID = AppGlobal.StrToLong(strRoomID.ToString());


                    //查询条件
                    string wheresql = "  and CommID = " + CommID + " and IsRefer = 1 ";
                    // The cancel flag for refund receipts comes from the hCkIsDelete column.
                    if (hCkIsDelete != "")
                    {
                        wheresql = wheresql + " and isnull(IsDelete,0) = " + AppGlobal.StrToInt(hCkIsDelete).ToString() + "   ";
                    }


                    if (SelIsAudit != "")
                    {
                        if (SelIsAudit == "1")
                        {
                            wheresql += " and (IsAudit = 1 or IsAudit = 2) ";
                        }
                        if (SelIsAudit == "0")
                        {
                            wheresql += " and isnull(IsAudit,0) = 0  ";
                        }
                    }

                    if (SelIsRestore != "")
                    {
                        wheresql = wheresql + " and isnull(IsRestore,0) = " + AppGlobal.StrToInt(SelIsRestore).ToString() + "  ";
                    }

                    if (lngCustID != 0)
                    {
                        wheresql = wheresql + " and CustID = " + lngCustID.ToString() + " ";
                    }
                    if (lngRoomID != 0)
                    {
                        wheresql = wheresql + " and RoomID = " + lngRoomID.ToString() + " ";
                    }
                    if (BillsSign.ToString() != "")
                    {
                        wheresql = wheresql + " and BillsSign like '%" + SqlText(BillsSign) + "%' ";
                    }

                    //只有审核管理权限的人员才能查询
                    wheresql = wheresql + " and ( (ReceID in (select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + Bp.LoginUserCode + "') as b on a.RoleCode = b.SysRoleCode where  AuditType in ( 6 , 5) group by SourceID)) or (isnull(SourceID,0) = 0) ) ";


                    // The permission clause above accepts steps of type 6 or 5, plus rows with no
                    // SourceID.
                    string SelectTable = "view_HSPR_RefundFeesReceipts_Audit_Filter";    //要查询的表

                    DataSet dsData = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ReceID", 1, SelectTable, "ReceID");
                    ds.Merge(dsData);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 获取收费单据是否是最新一张
        /// </summary>
        /// <param name="iReceID"></param>
        /// <returns></returns>
        private int LoadFeesReceiptsIsRefer(long iReceID)
        {
            // Returns IsRefer of the receipt read through the main connection, or 0 when no
            // receipt matches.
            int iIsRefer = 0;
            DBComTables.Charges.TbHSPRFeesReceipts tbHSPRFeesReceipts = new DBComTables.Charges.TbHSPRFeesReceipts();
            tbHSPRFeesReceipts.ReceID = iReceID;
            DataTable dtHSPRFeesReceipts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_Base_Filter(ref tbHSPRFeesReceipts);
            if (dtHSPRFeesReceipts.Rows.Count > 0)
            {
                DataRow FeesReceiptsRow = dtHSPRFeesReceipts.Rows[0];
                iIsRefer = AppGlobal.StrToInt(FeesReceiptsRow["IsRefer"].ToString());
            }
            dtHSPRFeesReceipts.Dispose();

            return iIsRefer;
        }

        /// <summary>
        /// 获取退款单据是否是最新一张
        /// </summary>
        /// <param name="iReceID"></param>
        /// <returns></returns>
        private int LoadRefundFeesReceiptsIsRefer(long iReceID)
        {
            int iIsRefer = 0;
            DBComTables.Charges.TbHSPRRefundFeesReceipts tbHSPRRefundFeesReceipts = new DBComTables.Charges.TbHSPRRefundFeesReceipts();
            tbHSPRRefundFeesReceipts.ReceID = iReceID;
            // Refund receipts are read through the read connection; a missing receipt gives 0.
            DataTable dtHSPRRefundFeesReceipts = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_RefundFeesReceipts_Filter(ref tbHSPRRefundFeesReceipts);
            if (dtHSPRRefundFeesReceipts.Rows.Count > 0)
            {
                DataRow drHSPRRefundFeesReceipts = dtHSPRRefundFeesReceipts.Rows[0];
                iIsRefer = AppGlobal.StrToInt(drHSPRRefundFeesReceipts["IsRefer"].ToString());
            }
            dtHSPRRefundFeesReceipts.Dispose();

            return iIsRefer;
        }



        #endregion
        #region 租约审批
        /// <summary>
        /// 租约审批-回车查询
        /// </summary>
        /// <returns></returns>
        private string LeaseContractList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];

            string IsAuditCancal = "";
            if (Data.Columns.Contains("IsAuditCancal"))
            {
                IsAuditCancal = Dr["IsAuditCancal"].ToString();
            }
            string CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = Dr["CustName"].ToString();
            }
            string FixedTel = "";
            if (Data.Columns.Contains("FixedTel"))
            {
                FixedTel = Dr["FixedTel"].ToString();
            }
            string MobilePhone = "";
            if (Data.Columns.Contains("MobilePhone"))
            {
                MobilePhone = Dr["MobilePhone"].ToString();
            }
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = Dr["RoomSign"].ToString();
            }
            string ContSign = "";
            if (Data.Columns.Contains("ContSign"))
            {
                ContSign = Dr["ContSign"].ToString();
            }
            string DrAudit = "";
            if (Data.Columns.Contains("DrAudit"))
            {
                DrAudit = Dr["DrAudit"].ToString();
            }
            int iComID = AppGlobal.StrToInt(Bp.LoginCommID);
            // Only the login company, rows not deleted, and lease contracts are listed.
            string strWhere = "  and CommID = " + iComID + " ";
            strWhere += " and isnull(IsDelete,0) = 0 ";
            strWhere += " And IsLeaseContract = 1 ";

            // Customer name and phone numbers are trimmed, escaped with SqlText and matched
            // anywhere.
            if (CustName.ToString().Trim() != "")
            {
                strWhere = strWhere + " And CustName like '%" + SqlText(CustName.ToString().Trim()) + "%'";
            }
            if (FixedTel.ToString().Trim() != "")
            {
                strWhere = strWhere + " And FixedTel like '%" + SqlText(FixedTel.ToString().Trim()) + "%'";
            }
            if (MobilePhone.ToString().Trim() != "")
            {
                strWhere = strWhere + " And MobilePhone like '%" + SqlText(MobilePhone.ToString().Trim()) + "%'";
            }
            if (RoomSign.ToString().Trim() != "")
            {
                // The room filter runs against the RoomSigns column, with ToWildcard applied after
                // SqlText.
                strWhere = strWhere + " And RoomSigns like '%" + AppGlobal.ToWildcard(SqlText(RoomSign.ToString().Trim())) + "%'";
            }
            if (ContSign.ToString().Trim() != "")
            {
                strWhere = strWhere + " And ContSign like '%" + AppGlobal.ToWildcard(SqlText(ContSign.ToString().Trim())) + "%'";
            }
            if (DrAudit != "")
            {
                // The status filter is the integer from StrToInt, with null read as 0.
                strWhere = strWhere + " and isnull(IsAuditing,0) =" + AppGlobal.StrToInt(DrAudit).ToString() + " ";
            }

            //只有审核管理权限的人员才能查询
            strWhere = strWhere + " and   (SourceID in (select SourceID from Tb_HSPR_AuditCorpCostItemLeaseContAuditing as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + Bp.LoginUserCode + "') as b on a.RoleCode = b.SysRoleCode   group by SourceID))    ";



            // The permission clause above names Tb_HSPR_AuditCorpCostItemLeaseContAuditing without
            // the PMS_Base.. prefix used elsewhere, so SQL Server looks it up in the database of
            // the login connection.
            string SelectTable = "view_HSPR_LeaseContract_Audit_Filter";    //要查询的表

            DataSet dsData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ContID", 0, SelectTable, "ContID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);
        }
        /// <summary>
        /// 查找租约收取计划
        /// </summary>
        /// <returns></returns>
        private string AuditingLeaseConFeesDetailList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];

            string ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = Dr["ContID"].ToString();
            }

            // Lists charge plans of one contract that are not deleted and not yet audited (IsAudit
            // null or 0).
            string strWhere = " and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " and IsDelete = 0  and isnull(IsAudit,0) = 0";
            long lngContractID = AppGlobal.StrToLong(ContID.ToString());
            strWhere = strWhere + "  And ContID = " + AppGlobal.ChkStr(lngContractID.ToString()) + " ";

            string SelectTable = "view_HSPR_AuditingLeaseConFeesDetail_Filter";    //要查询的表

            DataSet dsData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 0, SelectTable, "IID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);
        }
        /// <summary>
        /// 租约审批中查询该租约相关的收费报表
        /// </summary>
        /// <returns></returns>
        private string LeaseConFeesDetailList(System.Data.DataTable Data)
        {
            string swhere = "";
            int PageCount, RecordCount;
            DataRow Dr = Data.Rows[0];

            string ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = Dr["ContID"].ToString();
            }
            long lngContID = AppGlobal.StrToLong(ContID.ToString());
            // Fees are matched on LeaseContID, the contract link of a lease.
            swhere = swhere + " and CommID = " + Bp.LoginCommID + "  And LeaseContID = " + lngContID.ToString() + " ";

            // The NOLOCK hint is part of the table text handed to GetList.
            string SelectTable = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";    //要查询的表

            DataSet dsData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, swhere.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "FeesID", 0, SelectTable, "FeesID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);

        }
        #endregion

        #region 合同
        /// <summary>
        /// 合同审批查询
        /// </summary>
        /// <returns></returns>
        private string ContractList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            int iComID = AppGlobal.StrToInt(Bp.LoginCommID);
            // Contracts of the login company that are not deleted.
            string strWhere = " and CommID = " + AppGlobal.ChkStr(iComID.ToString()) + " and IsDelete = 0 ";

            string ContTypeCode = "";     //合同类型，版本字数编码
            if (Data.Columns.Contains("ContTypeCode"))
            {
                ContTypeCode = Dr["ContTypeCode"].ToString();
            }

            string RoomSign = "";     //房号
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = Dr["RoomSign"].ToString();
            }

            string DrAudit = "";     //审批结果
            if (Data.Columns.Contains("DrAudit"))
            {
                DrAudit = Dr["DrAudit"].ToString();
            }

            if (ContTypeCode.ToString() != "")
            {
                // Contract type code is compared as exact text.
                strWhere = strWhere + " And ContTypeCode = '" + AppGlobal.ChkStr(ContTypeCode.ToString()) + "'  ";
            }
            if (RoomSign.ToString().Trim() != "")
            {
                strWhere = strWhere + " And RoomSign like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(RoomSign.ToString().Trim())) + "%'";
            }
            if (DrAudit != "")
            {
                strWhere = strWhere + " and isnull(IsAuditing,0) =" + AppGlobal.StrToInt(DrAudit).ToString() + " ";
            }

            string SelectTable = "view_HSPR_Contract_Filter";    //要查询的表

            DataSet dsData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ContID", 0, SelectTable, "ContID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);
        }
        /// <summary>
        /// 合同审批查询
        /// </summary>
        /// <returns></returns>
        private string ContractAuditList(System.Data.DataTable Data)
        {
            string swhere = "";
            int PageCount, RecordCount;
            DataRow Dr = Data.Rows[0];

            string ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = Dr["ContID"].ToString();
            }
            long lngContID = AppGlobal.StrToLong(ContID.ToString());
            // Audit records of one contract, with no company filter.
            swhere = swhere + "  And ContID = " + lngContID.ToString() + " ";

            string SelectTable = "Tb_HSPR_ContractAudit";    //要查询的表

            DataSet dsData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, swhere.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 0, SelectTable, "IID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);
        }
        /// <summary>
        /// 合同审批--条款节点
        /// </summary>
        /// <returns></returns>
        private string ContractSettingList(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = Dr["ContID"].ToString();
            }
            long lngContID = AppGlobal.StrToLong(ContID.ToString());
            DBComTables.TELTEVIA.TbHSPRContractSetting tbHSPRContractSetting = new DBComTables.TELTEVIA.TbHSPRContractSetting();
            tbHSPRContractSetting.SQLEx = " and ContID = " + lngContID + " ";
            // The whole result is returned, with its row count as the grid total and no paging.
            DataTable dtHSPRContractSetting = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_ContractSetting_Base_Filter(ref tbHSPRContractSetting);
            return Libraries.JSONHelper.DataTableToEasyUiJson(dtHSPRContractSetting.Rows.Count, dtHSPRContractSetting);
        }
        /// <summary>
        /// 合同审批查询合同详情
        /// </summary>
        /// <returns></returns>
        private string AuditingConFeesDetailList(System.Data.DataTable Data)
        {
            // Charge plan rows of one contract that are not deleted and not yet audited.
            string strWhere = " and CommID = " + Bp.LoginCommID + " and IsDelete = 0  and isnull(IsAudit,0) = 0";
            int PageCount, RecordCount;
            DataRow Dr = Data.Rows[0];

            string ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = Dr["ContID"].ToString();
            }

            long lngContID = AppGlobal.StrToLong(ContID.ToString());
            strWhere = strWhere + "  And ContID = " + lngContID.ToString() + " ";

            string SelectTable = "view_HSPR_AuditingConFeesDetail_Filter";    //要查询的表

            DataSet dsData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 0, SelectTable, "IID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);

        }
        /// <summary>
        /// 合同审批查询合同收费预订表
        /// </summary>
        /// <returns></returns>
        private string ContractFeesList(System.Data.DataTable Data)
        {
            string strWhere = "";
            int PageCount, RecordCount;
            DataRow Dr = Data.Rows[0];

            string ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = Dr["ContID"].ToString();
            }
            long lngContID = AppGlobal.StrToLong(ContID.ToString());
            // Fees of one contract in the login company, read with the NOLOCK hint.
            strWhere = strWhere + " And CommID =" + Bp.LoginCommID + "  And ContID = " + lngContID.ToString() + " ";

            string SelectTable = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";    //要查询的表

            DataSet dsData = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "FeesID", 0, SelectTable, "FeesID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsData);
        }
        #endregion

        #region 历史数据导入审核
        /// <summary>
        /// 历史数据导入审核--审核页面
        /// </summary>
        /// <returns></returns>
        private string AuditingInputFeesList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            // Import batches of every company the user has data rights for; this list adds no
            // permission clause.
            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    string StartBCreDate = "";     //导入日期从
                    if (Data.Columns.Contains("StartBCreDate"))
                    {
                        StartBCreDate = Dr["StartBCreDate"].ToString();
                    }
                    string EndBCreDate = "";     //导入日期到
                    if (Data.Columns.Contains("EndBCreDate"))
                    {
                        EndBCreDate = Dr["EndBCreDate"].ToString();
                    }
                    string IsAuditing = "";     //审批结果
                    if (Data.Columns.Contains("IsAuditing"))
                    {
                        IsAuditing = Dr["IsAuditing"].ToString();
                    }

                    //查询条件
                    string wheresql = "  and CommID = " + CommID + "  ";

                    string BeginDate = AppGlobal.StrDateToDate(StartBCreDate.ToString());
                    string EndDate = AppGlobal.StrDateToDate(EndBCreDate.ToString());
                    if (BeginDate != "")
                    {
                        // Inclusive whole-day range on BCreDate.
                        wheresql = wheresql + " and datediff(day,'" + AppGlobal.ChkStr(BeginDate) + "',BCreDate) >= 0 ";
                    }

                    if (EndDate != "")
                    {
                        wheresql = wheresql + " and datediff(day,'" + AppGlobal.ChkStr(EndDate) + "',BCreDate) <= 0 ";
                    }

                    if (IsAuditing != "")
                    {
                        wheresql = wheresql + " and IsAuditing = " + AppGlobal.StrToInt(IsAuditing).ToString() + "";
                    }



                    string SelectTable = "view_HSPR_AuditingInputFees_Audit_Filter";    //要查询的表

                    DataSet dsDataDetail = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "AuditID", 1, SelectTable, "AuditID");
                    ds.Merge(dsDataDetail);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);

        }
        /// <summary>
        /// 历史数据导入审核--汇总页面
        /// </summary>
        /// <returns></returns>
        public string GetAuditingData(System.Data.DataTable Data)
        {
            // Builds one JSON object for an import batch from
            // view_HSPR_AuditingInputFees_Audit_Filter, plus the number of imported rows and their
            // total amount.
            string rtn = "";
            DataRow Dr = Data.Rows[0];

            string strAuditID = "";     //审核日志流水号
            if (Data.Columns.Contains("AuditID"))
            {
                strAuditID = Dr["AuditID"].ToString();
            }

            string strCommID = "";     //管理公司流水号
            if (Data.Columns.Contains("CommID"))
            {
                strCommID = Dr["CommID"].ToString();
            }

            try
            {
                string wheresql = "  and CommID = " + AppGlobal.StrToLong(strCommID).ToString() + "  and AuditID = " + AppGlobal.StrToLong(strAuditID).ToString() + " ";

                using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Read))
                {
                    string selectsql = "select * from view_HSPR_AuditingInputFees_Audit_Filter where 1=1 " + wheresql;

                    DataTable dtauditsum = Dapper.DataConversion.ToDataSet(conn.ExecuteReader(selectsql)).Tables[0];

                    // Close followed by Open leaves the connection open for the second reader.
                    conn.Close();
                    conn.Open();

                    if (dtauditsum.Rows.Count > 0)
                    {
                        int CountNum = 0;
                        Decimal SumAmount = 0;

                        // Imported rows of Tb_HSPR_TempExcel are counted by AuditID only, without
                        // a company filter.
                        string detailsql = "SELECT * FROM Tb_HSPR_TempExcel WHERE 1=1 AND AuditID=" + AppGlobal.StrToLong(strAuditID).ToString() + " ";

                        DataTable dtexcelcount = Dapper.DataConversion.ToDataSet(conn.ExecuteReader(detailsql)).Tables[0];
                        if (dtexcelcount.Rows.Count > 0)
                        {
                            CountNum = dtexcelcount.Rows.Count;
                        }

                        // The total casts 应收金额 to decimal(18,2) with null as 0 and runs through a
                        // separate helper on PubConstant's read connection string.
                        string detailsql1 = "SELECT Sum(CAST(isnull(应收金额,0) as decimal(18, 2))) FROM Tb_HSPR_TempExcel WHERE 1=1 AND AuditID=" + AppGlobal.StrToLong(strAuditID).ToString() + " ";

                        SumAmount = AppGlobal.StrToDec(new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.ContionString_Burst_Charge_Read).GetSingle(detailsql1).ToString());

                        DataRow drAuditSum = dtauditsum.Rows[0];
                        // FeesDate joins start and end date with a hyphen; FeesRoleCodes appears
                        // only in this shape, not in the blank ones.
                        rtn = "{\"FeesDate\":\"" + drAuditSum["dFeesStartDate"].ToString() + "-" + drAuditSum["dFeesEndDate"].ToString() + "\""
                            + ",\"CostName\":\"" + drAuditSum["CostName"].ToString() + "\""
                            + ",\"BCreUserName\":\"" + drAuditSum["BCreUserName"].ToString() + "\""
                            + ",\"BCreDate\":\"" + drAuditSum["BCreDate"].ToString() + "\""
                            + ",\"CreYear\":\"" + drAuditSum["CreYear"].ToString() + "\""
                            + ",\"CreMonth\":\"" + drAuditSum["CreMonth"].ToString() + "\""
                            + ",\"IsAuditing\":\"" + drAuditSum["IsAuditing"].ToString() + "\""
                            + ",\"SumAmount\":\"" + SumAmount.ToString() + "\""
                            + ",\"CountNum\":\"" + CountNum.ToString() + "\""
                            + ",\"FeesRoleCodes\":\"" + drAuditSum["FeesRoleCodes"].ToString() + "\""
                            + "}";

                    }
                    else
                    {
                        // A missing batch yields the blank shape without FeesRoleCodes.
                        rtn = "{\"FeesDate\":\"" + "" + "\""
                         + ",\"CostName\":\"" + "" + "\""
                         + ",\"BCreUserName\":\"" + "" + "\""
                         + ",\"BCreDate\":\"" + "" + "\""
                         + ",\"CreYear\":\"" + "" + "\""
                         + ",\"CreMonth\":\"" + "" + "\""
                         + ",\"IsAuditing\":\"" + "" + "\""
                         + ",\"SumAmount\":\"" + "" + "\""
                         + ",\"CountNum\":\"" + "" + "\"}";
                    }
                }
            }
            catch
            {
                // An exception also yields the blank shape without FeesRoleCodes.
                rtn = "{\"FeesDate\":\"" + "" + "\""
                     + ",\"CostName\":\"" + "" + "\""
                     + ",\"BCreUserName\":\"" + "" + "\""
                     + ",\"BCreDate\":\"" + "" + "\""
                     + ",\"CreYear\":\"" + "" + "\""
                     + ",\"CreMonth\":\"" + "" + "\""
                     + ",\"IsAuditing\":\"" + "" + "\""
                     + ",\"SumAmount\":\"" + "" + "\""
                     + ",\"CountNum\":\"" + "" + "\"}";

            }

            return rtn;
        }
        /// <summary>
        /// 历史数据导入审核--明细
        /// </summary>
        /// <returns></returns>
        private string AuditingInputFeesDetaiList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];

            string AuditID = "";     //审核表ID
            if (Data.Columns.Contains("AuditID"))
            {
                AuditID = Dr["AuditID"].ToString();
            }

            string BuildSNum = "";     //楼宇
            if (Data.Columns.Contains("BuildSNum"))
            {
                BuildSNum = Dr["BuildSNum"].ToString();
            }

            string hiCostName = "";     //费用名称
            if (Data.Columns.Contains("hiCostName"))
            {
                hiCostName = Dr["hiCostName"].ToString();
            }

            string hiCustName = "";     //客户名称
            if (Data.Columns.Contains("hiCustName"))
            {
                hiCustName = Dr["hiCustName"].ToString();
            }

            // Filters use the Chinese column names of the import table and match exact escaped
            // text; the building filter compares the name text.
            string wheresql = "  and AuditID = " + AppGlobal.StrToLong(AuditID).ToString() + " ";
            if (BuildSNum.ToString() != "")
            {
                if (BuildSNum.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And 楼宇名称 = '" + SqlText(BuildSNum) + "' ";
                }
            }
            if (hiCustName.ToString() != "")
            {
                wheresql = wheresql + " and 客户名称 = '" + SqlText(hiCustName) + "' ";
            }
            if (hiCostName.ToString() != "")
            {
                wheresql = wheresql + " and 费用名称 = '" + SqlText(hiCostName) + "' ";
            }

            // Kept in Bp.LoginExcelSQL, where AuditingInputFeesDetaiListSum reads it back.
            Bp.LoginExcelSQL = wheresql;

            string SelectTable = "Tb_HSPR_TempExcel";    //要查询的表

            // Sorted and keyed by AuditID.
            DataSet dsDataDetail = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "AuditID", 0, SelectTable, "AuditID");
            return Libraries.JSONHelper.ToEasyUiGrid(dsDataDetail);

        }

        private string AuditingInputFeesDetaiListSum()
        {
            try
            {
                // Uses whatever fragment was stored last; when no detail list ran before, the
                // total does not belong to any shown list. An empty result or any exception gives
                // "0".
                string wheresql = Bp.LoginExcelSQL;

                DataTable dtsum = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).AuditingInputFees_SumFilter(wheresql);
                if (dtsum.Rows.Count > 0)
                {
                    DataRow drsum = dtsum.Rows[0];
                    string cszje = drsum["PrecAmount"].ToString();
                    return cszje;
                }
                else
                {
                    return "0";
                }
            }
            catch
            {
                return "0";
            }
        }

        private string AuditingInputFee(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string InIsAuditing = ""; //审核结果
            if (Data.Columns.Contains("iIsAuditing"))
            {
                InIsAuditing = Dr["iIsAuditing"].ToString();
            }

            string Result = "";

            if (InIsAuditing != "")
            {
                if (!string.IsNullOrEmpty(Dr["FeesRoleCodes"].ToString()))
                {
                    // FeesRoleCodes is read without a column check; empty codes return the empty
                    // Result and nothing is done.
                    String[] roleArrays = Dr["FeesRoleCodes"].ToString().Split('|');
                    if (Bp.LoginRoles.IndexOf(roleArrays[0].Substring(0, 6)) > -1)
                    {

                        if (InIsAuditing == "1")
                        {
                            // Approval runs the import only at the last step; rejection at any
                            // step goes to AuditingInputFee_No.
                            if (roleArrays.Length == 1)
                            {
                                Result = AuditingInputFee_Yes(Data);
                            }
                        }
                        else
                        {
                            Result = AuditingInputFee_No(Data);

                        }
                        // The step row of type 12 is written after the business call whatever it
                        // answered, using PMS_Base.dbo.
                        string UpStateSql = "update PMS_Base.dbo.Tb_HSPR_AuditCorpCostItemFeesAuditing set "
                                         + "AuditUserCode='" + Bp.LoginUserCode + "',"
                                         + "AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                                         + "IsAudit='" + SqlText(InIsAuditing) + "' "
                                         + "where SourceID='" + SqlText(Dr["AuditID"].ToString()) + "' "
                                         + "and audittype='12' "
                                         + "and rolecode='" + SqlText(roleArrays[0].Substring(0, 6)) + "' ";
                        // Written through the main connection; the reply is the business call's
                        // answer, or empty at an earlier approval step.
                        new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).ExecuteSql(UpStateSql);
                    }
                    else
                    {
                        return "false|审核失败,没有权限!";
                    }

                }
                else
                {
                }
                return Result;
            }
            else
            {
                return "false|审核失败";
            }
        }

        /// <summary>
        /// Rejection stores status 2 on the import batch; an exception gives the generic failure.
        /// </summary>
        private string AuditingInputFee_No(System.Data.DataTable Data)
        {
            try
            {
                DataRow Dr = Data.Rows[0];
                string AuditID = "";     //审核日志流水
                if (Data.Columns.Contains("AuditID"))
                {
                    AuditID = Dr["AuditID"].ToString();
                }

                long InAuditID = AppGlobal.StrToLong(AuditID.ToString());
                string AuditResult = "";

                int InIsAudit = 2;//审核结果

                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingInputFees_Audit(InAuditID, InIsAudit, Bp.LoginUserCode);

                return "true" + "|" + "审核成功";
            }
            catch
            {
                return "false|审核失败";
            }
        }

        private string AuditingInputFee_Yes(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string strCreYear = "";     //年
            if (Data.Columns.Contains("CreYear"))
            {
                strCreYear = Dr["CreYear"].ToString();
            }

            string strCreMonth = "";     //月
            if (Data.Columns.Contains("CreMonth"))
            {
                strCreMonth = Dr["CreMonth"].ToString();
            }

            string strIID = "";     //关联的流水号ID
            if (Data.Columns.Contains("AuditID"))
            {
                strIID = Dr["AuditID"].ToString();
            }

            int Year = AppGlobal.StrToInt(strCreYear.ToString());
            int Month = AppGlobal.StrToInt(strCreMonth.ToString());

            // Year and month must both convert to non-zero values.
            if (Year != 0 && Month != 0)
            {
                //开始日期，结束日期
                int iComID = AppGlobal.StrToInt(Bp.LoginCommID);
                string BeginDate = AppGlobal.CheckDateTime(Year.ToString(), Month.ToString(), "1", "0", "0", "0");
                string EndDate = AppGlobal.CheckDateTime(Year.ToString(), Month.ToString(), "31", "23", "59", "59");

                // The closed-books check covers day 1 to day "31" of the batch month.
                bool bchk = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_RecknoFees_Check(iComID, BeginDate, EndDate);
                if (bchk)
                {
                    return "false|" + BeginDate + "到" + EndDate + "期间内已经财务扎账！";
                }

                try
                {
                    long iAuditID = AppGlobal.StrToLong(strIID.ToString());
                    string t_BuildName = "";
                    string t_BuildRegion = "";
                    string t_CustType = "";
                    string t_CustName = "";
                    string t_RoomSign = "";
                    int t_CostTypeID = 0;
                    string t_CostName = "";
                    string t_BeginDate = "";
                    string t_EndDate = "";
                    string t_DfDate = "";
                    string t_Amount = "";
                    Decimal d_Amount = 0;     //实际金额
                    string t_Memo = "";
                    string t_PayDate = "";
                    string t_ParkSign = "";
                    string t_RoomWorkState = "";
                    string t_CreType = "";
                    long t_CustID = 0;

                    // These are starting values only; each row overwrites them.
                    DateTime d_Date = System.Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd"));
                    DateTime d_t_DfBegin = System.Convert.ToDateTime(AppGlobal.CheckDate(System.DateTime.Now.Year.ToString(), System.DateTime.Now.Month.ToString(), "1"));
                    DateTime d_t_DfEnd = System.Convert.ToDateTime(AppGlobal.CheckDate(System.DateTime.Now.Year.ToString(), System.DateTime.Now.Month.ToString(), "31"));
                    DateTime d_t_DfYDate = System.Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd"));

                    System.Text.StringBuilder resultStr = new System.Text.StringBuilder("");

                    string strwhere = " and AuditID = " + iAuditID + " ";

                    // Every imported row of the batch is read through the read connection.
                    DataTable auditfile = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingInputFeesDetail_Filter(strwhere);
                    foreach (DataRow dr in auditfile.Rows)
                    {
                        t_BuildName = "";
                        t_ParkSign = "";
                        t_CustType = "";
                        t_CustName = "";
                        t_RoomSign = "";
                        t_CostTypeID = 0;
                        t_CostName = "";
                        t_Amount = "";
                        t_BeginDate = "";
                        t_EndDate = "";
                        t_RoomWorkState = "";
                        t_DfDate = "";
                        t_Memo = "";
                        t_PayDate = "";
                        t_CreType = "";
                        t_CustID = 0;

                        // Dates are parsed, reformatted and parsed again, leaving only the date
                        // part; text that is not a date throws and ends the batch with the generic
                        // failure, rows already imported staying imported.
                        d_Date = System.Convert.ToDateTime(System.Convert.ToDateTime(dr["费用日期"].ToString()).ToString("yyyy-MM-dd"));
                        d_t_DfBegin = System.Convert.ToDateTime(System.Convert.ToDateTime(dr["费用开始日期"].ToString()).ToString("yyyy-MM-dd"));
                        d_t_DfEnd = System.Convert.ToDateTime(System.Convert.ToDateTime(dr["费用结束日期"].ToString()).ToString("yyyy-MM-dd"));

                        // One leading single quote is removed from building, room, customer type,
                        // name and id, and creation mode.
                        t_BuildName = CutFirstChar(dr["楼宇名称"].ToString());
                        t_RoomSign = CutFirstChar(dr["房屋编号"].ToString());
                        t_CustType = CutFirstChar(dr["客户类别"].ToString());
                        t_CustName = CutFirstChar(dr["客户名称"].ToString());
                        t_CostTypeID = AppGlobal.StrToInt(dr["费用序号"].ToString());
                        t_CostName = dr["费用名称"].ToString();
                        t_Amount = dr["应收金额"].ToString();
                        d_Amount = AppGlobal.StrToDec(t_Amount);
                        t_Memo = AppGlobal.StrToStr(dr["备注"].ToString());
                        d_t_DfYDate = System.Convert.ToDateTime(System.Convert.ToDateTime(dr["应收日期"].ToString()).ToString("yyyy-MM-dd"));
                        t_ParkSign = AppGlobal.StrToStr(dr["车位编号"].ToString());
                        t_RoomWorkState = AppGlobal.StrToStr(dr["房屋状态"].ToString());
                        t_CreType = CutFirstChar(dr["生成方式"].ToString());
                        t_CustID = AppGlobal.StrToLong(CutFirstChar(dr["客户编号"].ToString()));

                        // Rows need an amount, customer name and customer type, and below, an
                        // amount above 0.
                        if (t_Amount != "" && t_CustName != "" && t_CustType != "")
                        {
                            if (d_Amount > 0)
                            {
                                int sql_isErr = 0;

                                // Mode "0" checks and imports by names; any other mode also passes
                                // the customer id to the second pair of procedures.
                                if (t_CreType == "0")
                                {
                                    //判断房屋编号，客户名称，费用名称在系统中的描述是否一致
                                    string isAuditStr1111 = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_Fees_InputExcelCheck(AppGlobal.StrToInt(Bp.LoginCommID), t_CustType, t_CustName, t_BuildName, t_RoomSign, t_CostTypeID, t_CostName, d_Date, d_t_DfBegin, d_t_DfEnd, d_t_DfYDate, t_ParkSign, d_Amount, Bp.LoginUserCode, out sql_isErr);

                                    // The import runs only when the check sets sql_isErr to 1;
                                    // rows failing the check are skipped without a message.
                                    if (sql_isErr == 1)
                                    {
                                        //保存收费表记录及收费明细记录
                                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_InputExcel(AppGlobal.StrToInt(Bp.LoginCommID), t_CustType, t_CustName, t_BuildName, t_RoomSign, t_CostTypeID, t_CostName, d_Date, d_t_DfBegin, d_t_DfEnd, d_t_DfYDate, t_ParkSign, d_Amount, Bp.LoginUserCode, t_Memo);
                                    }
                                }
                                else
                                {
                                    //判断房屋编号，客户名称，费用名称在系统中的描述是否一致
                                    string isAuditStr1111 = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_Fees_InputExcelCheck2(AppGlobal.StrToInt(Bp.LoginCommID), t_CustID, t_CustType, t_CustName, t_BuildName, t_RoomSign, t_CostTypeID, t_CostName, d_Date, d_t_DfBegin, d_t_DfEnd, d_t_DfYDate, t_ParkSign, d_Amount, Bp.LoginUserCode, out sql_isErr);

                                    if (sql_isErr == 1)
                                    {
                                        //保存收费表记录及收费明细记录
                                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_Fees_InputExcel2(AppGlobal.StrToInt(Bp.LoginCommID), t_CustType, t_CustName, t_BuildName, t_RoomSign, t_CostTypeID, t_CostName, d_Date, d_t_DfBegin, d_t_DfEnd, d_t_DfYDate, t_ParkSign, d_Amount, Bp.LoginUserCode, t_Memo, t_CustID);
                                    }
                                }

                                // The batch audit procedure is called with 1 once for every row
                                // that passed the amount and field tests, whether or not that row
                                // was imported; with no such row the batch is never marked.
                                int iIsAuditing = 1;
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingInputFees_Audit(iAuditID, iIsAuditing, Bp.LoginUserCode);
                            }
                        }

                    }

                    // Success is reported even when rows were skipped.
                    return "true" + "|" + "审核成功";
                }
                catch
                {
                    return "false|审核失败";
                }
            }
            else
            {
                return "false|审核失败";
            }
        }

        /// <summary>
        /// 去掉数据开头的单引号
        /// </summary>
        /// <param name="tmpStr"></param>
        /// <returns></returns>
        private string CutFirstChar(string tmpStr)
        {
            // Removes one leading single quote only: "'0012" becomes "0012", "''A" becomes "'A";
            // empty stays empty, and ToLower has no effect on a quote.
            string val = tmpStr;
            if (val != "")
            {
                string first = val.Substring(0, 1).ToLower();
                if (first == "'")
                {
                    val = val.Substring(1);
                }
            }
            return val;
        }
        #endregion

        #region 历史数据预交费审核
        /// <summary>
        /// 历史数据预交导入审核--审核页面
        /// </summary>
        /// <returns></returns>
        private string AuditingInputPreCostsList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];
            DataSet ds = new DataSet();

            string SelectSql = "select CommID,OrganCode from view_Sys_User_RoleData_Filter where usercode='" + Bp.LoginUserCode + "' and CommID > 0";
            System.Data.DataTable dtCorp = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(SelectSql).Tables[0];
            foreach (DataRow rowCorp in dtCorp.Rows)
            {
                string CommID = rowCorp["CommID"].ToString();
                string ConnStr = Bp.GetBurstConnection(CommID, "Charge", "Main");       //获得分公司连接字符串

                if (string.IsNullOrEmpty(ConnStr))
                {
                }
                else
                {
                    string StartBCreDate = "";     //导入日期从
                    if (Data.Columns.Contains("StartBCreDate"))
                    {
                        StartBCreDate = Dr["StartBCreDate"].ToString();
                    }
                    string EndBCreDate = "";     //导入日期到
                    if (Data.Columns.Contains("EndBCreDate"))
                    {
                        EndBCreDate = Dr["EndBCreDate"].ToString();
                    }
                    string IsAuditing = "";     //审批结果
                    if (Data.Columns.Contains("IsAuditing"))
                    {
                        IsAuditing = Dr["IsAuditing"].ToString();
                    }

                    //查询条件
                    string wheresql = "  and CommID = " + CommID + "  ";

                    string BeginDate = AppGlobal.StrDateToDate(StartBCreDate.ToString());
                    string EndDate = AppGlobal.StrDateToDate(EndBCreDate.ToString());
                    if (BeginDate != "")
                    {
                        wheresql = wheresql + " and datediff(day,'" + AppGlobal.ChkStr(BeginDate) + "',BCreDate) >= 0 ";
                    }

                    if (EndDate != "")
                    {
                        wheresql = wheresql + " and datediff(day,'" + AppGlobal.ChkStr(EndDate) + "',BCreDate) <= 0 ";
                    }

                    if (IsAuditing != "")
                    {
                        // "NoPass" selects status 0 or 3; other values are converted to one
                        // integer status.
                        if (IsAuditing == "NoPass")
                        {
                            wheresql += " and IsAuditing in (0,3)";
                        }
                        else
                        {
                            wheresql = wheresql + " and IsAuditing = " + AppGlobal.StrToInt(IsAuditing).ToString();
                        }

                    }


                    string SelectTable = "view_HSPR_AuditingInputPreCosts_Audit_Filter";    //要查询的表

                    // Each company is paged with the same page size, sorted by AuditID, and
                    // merged.
                    DataSet dsDataDetail = BaseGetData.GetList(ConnStr, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "AuditID", 1, SelectTable, "AuditID");
                    ds.Merge(dsDataDetail);
                }
            }

            return Libraries.JSONHelper.ToEasyUiGrid(ds);

        }
        /// <summary>
        /// 历史预交费导入审核查询明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AuditingInputPreCostsListDetail(System.Data.DataTable Data)
        {
            // CommID and AuditID are read without column checks; an empty value skips its filter,
            // and the whole result is serialised as a JSON array with no paging.
            DataRow Dr = Data.Rows[0];
            string strQuery = "SELECT *FROM view_HSPR_AuditingInputPreCostsDeail_Filter WHERE 1=1 ";
            if (Dr["CommID"].ToString() != "")
            {
                strQuery = strQuery + " and CommID=" + AppGlobal.StrToLong(Dr["CommID"].ToString()).ToString();
            }
            if (Dr["AuditID"].ToString() != "")
            {
                strQuery = strQuery + " and AuditID=" + AppGlobal.StrToLong(Dr["AuditID"].ToString()).ToString();
            }
            System.Data.DataTable dtData = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(strQuery).Tables[0];
            return Newtonsoft.Json.JsonConvert.SerializeObject(dtData);
        }
        /// <summary>
        /// 历史数据导入审核--明细
        /// </summary>
        /// <returns></returns>
        private string AuditingInputPreCostsDetaiList(System.Data.DataTable Data)
        {
            int PageCount = 0;
            int RecordCount = 0;
            DataRow Dr = Data.Rows[0];

            string AuditID = "";     //审核表ID
            if (Data.Columns.Contains("AuditID"))
            {
                AuditID = Dr["AuditID"].ToString();
            }

            string BuildSNum = "";     //楼宇
            if (Data.Columns.Contains("BuildSNum"))
            {
                BuildSNum = Dr["BuildSNum"].ToString();
            }

            string hiCostName = "";     //费用名称
            if (Data.Columns.Contains("hiCostName"))
            {
                hiCostName = Dr["hiCostName"].ToString();
            }

            string hiCustName = "";     //客户名称
            if (Data.Columns.Contains("hiCustName"))
            {
                hiCustName = Dr["hiCustName"].ToString();
            }

            string RoomSign = "";     //房屋编号
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = Dr["RoomSign"].ToString();
            }

            // Same exact-text filters as the fee import detail, plus room number.
            string wheresql = "  and AuditID = " + AppGlobal.StrToLong(AuditID).ToString() + " ";
            if (BuildSNum.ToString() != "")
            {
                if (BuildSNum.ToString() != AppGlobal.KeyAll)
                {
                    wheresql = wheresql + " And 楼宇名称 = '" + SqlText(BuildSNum) + "' ";
                }
            }
            if (hiCustName.ToString() != "")
            {
                wheresql = wheresql + " and 客户名称 = '" + SqlText(hiCustName) + "' ";
            }
            if (RoomSign.ToString() != "")
            {
                wheresql = wheresql + " and 房屋编号 = '" + SqlText(RoomSign) + "' ";
            }
            if (hiCostName.ToString() != "")
            {
                wheresql = wheresql + " and 费用名称 = '" + SqlText(hiCostName) + "' ";
            }

            // Kept in Bp.LoginExcelSQL, where AuditingInputPreCostsDetaiListSum reads it back.
            Bp.LoginExcelSQL = wheresql;

            string SelectTable = "Tb_HSPR_PreTempExcel";    //要查询的表

            // Sorted and keyed by 预交日期.
            DataSet dsDataDetail = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, wheresql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "预交日期", 1, SelectTable, "预交日期");
            return Libraries.JSONHelper.ToEasyUiGrid(dsDataDetail);

        }
        /// <summary>
        /// 历史数据导入审核--明细合计
        /// </summary>
        private string AuditingInputPreCostsDetaiListSum()
        {
            try
            {
                // Uses the last stored fragment; an empty result or any exception gives "0".
                string wheresql = Bp.LoginExcelSQL;

                DataTable dtsum = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).AuditingInputPreCosts_SumFilter(wheresql);
                if (dtsum.Rows.Count > 0)
                {
                    DataRow drsum = dtsum.Rows[0];
                    string cszje = drsum["PrecAmount"].ToString();
                    return cszje;
                }
                else
                {
                    return "0";
                }
            }
            catch
            {
                return "0";
            }
        }

        private string AuditingInputPreCosts(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string InIsAuditing = ""; //审核结果
            if (Data.Columns.Contains("iIsAuditing"))
            {
                InIsAuditing = Dr["iIsAuditing"].ToString();
            }
            string Result = "";
            if (InIsAuditing != "")
            {
                if (!string.IsNullOrEmpty(Dr["FeesRoleCodes"].ToString()))
                {

                    // Approval runs the import only at the last step; rejection at any step goes
                    // to AuditingInputPreCosts_No.
                    String[] roleArrays = Dr["FeesRoleCodes"].ToString().Split('|');
                    if (Bp.LoginRoles.IndexOf(roleArrays[0].Substring(0, 6)) > -1)
                    {

                        if (InIsAuditing == "1")
                        {
                            if (roleArrays.Length == 1)
                            {
                                Result = AuditingInputPreCosts_Yes(Data);
                            }
                        }
                        else
                        {
                            Result = AuditingInputPreCosts_No(Data);

                        }
                        //储存审核表
                        String UpStateSql = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set "
                                         + "AuditUserCode='" + Bp.LoginUserCode + "',"
                                         + "AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',"
                                         + "IsAudit='" + SqlText(InIsAuditing) + "' "
                                         + "where SourceID='" + SqlText(Dr["AuditID"].ToString()) + "' "
                                         + "and audittype='13' "
                                         + "and rolecode='" + SqlText(roleArrays[0].Substring(0, 6)) + "' ";
                        // The step row of type 13 is written through the login connection after
                        // the business call, whatever it answered.
                        new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(UpStateSql);
                    }
                    else
                    {
                        return "false|审核失败,没有权限!";
                    }

                }
                else
                { }
                return Result;
            }
            else
            {
                return "false|审核失败";
            }
        }

        /// <summary>
        /// Rejection stores status 2 on the pre-payment import batch.
        /// </summary>
        private string AuditingInputPreCosts_No(System.Data.DataTable Data)
        {
            try
            {
                DataRow Dr = Data.Rows[0];
                string AuditID = "";     //审核日志流水
                if (Data.Columns.Contains("AuditID"))
                {
                    AuditID = Dr["AuditID"].ToString();
                }

                long InAuditID = AppGlobal.StrToLong(AuditID.ToString());

                int InIsAudit = 2;//审核结果

                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingInputPreCosts_Audit(InAuditID, InIsAudit, Bp.LoginUserCode);

                return "true" + "|" + "审核成功";
            }
            catch
            {
                return "false|审核失败";
            }
        }

        private string AuditingInputPreCosts_Yes(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            string strAuditID = "";     //关联的流水号ID
            if (Data.Columns.Contains("AuditID"))
            {
                strAuditID = Dr["AuditID"].ToString();
            }

            try
            {
                long iAuditID = AppGlobal.StrToLong(strAuditID.ToString());

                int InIsAudit = 1;//审核结果

                // The batch is marked approved before any row is imported, so a failure later
                // leaves it approved with only part of the rows imported.
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingInputPreCosts_Audit(iAuditID, InIsAudit, Bp.LoginUserCode);

                string t_BuildName = "";
                string t_BuildRegion = "";
                string t_CustType = "";
                string t_CustName = "";
                string t_RoomSign = "";
                int t_CostTypeID = 0;
                string t_CostName = "";
                string t_BeginDate = "";
                string t_EndDate = "";
                string t_DfDate = "";
                string t_Amount = "";
                Decimal d_Amount = 0;     //预交金额
                string t_Memo = "";
                string t_ParkSign = "";     //车位编号
                string t_CustID = "";

                System.Text.StringBuilder resultStr = new System.Text.StringBuilder("");

                string strwhere = " and AuditID = " + iAuditID + " ";

                DataTable auditfile = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingInputPreCostsDetail_Filter(strwhere);
                foreach (DataRow dr in auditfile.Rows)
                {
                    t_BuildName = "";
                    t_BuildRegion = "";
                    t_CustType = "";
                    t_CustName = "";
                    t_RoomSign = "";
                    t_CostTypeID = 0;
                    t_CostName = "";
                    t_Amount = "";
                    t_Memo = "";
                    t_DfDate = "";
                    t_BeginDate = "";
                    t_CustID = "";

                    // The date text is reduced to its date part; text that is not a date throws
                    // and ends in the generic failure.
                    t_DfDate = System.Convert.ToDateTime(dr["预交日期"].ToString()).ToString("yyyy-MM-dd");
                    t_BuildName = CutFirstChar(dr["楼宇名称"].ToString());
                    t_RoomSign = CutFirstChar(dr["房屋编号"].ToString());
                    t_CustType = CutFirstChar(dr["客户类别"].ToString());
                    t_CustName = CutFirstChar(dr["客户名称"].ToString());
                    t_CostTypeID = AppGlobal.StrToInt(dr["费用序号"].ToString());
                    t_CostName = dr["费用名称"].ToString();
                    t_Amount = dr["预交金额"].ToString();
                    d_Amount = AppGlobal.StrToDec(t_Amount);
                    t_Memo = AppGlobal.StrToStr(dr["备注"].ToString());
                    t_CustID = CutFirstChar(dr["客户编号"].ToString());
                    t_ParkSign = dr["车位编号"].ToString();

                    // Rows need a customer name and a positive amount; the check procedure decides
                    // the rest.
                    if (t_CustName != "" && t_Amount != "")
                    {
                        if (d_Amount > 0)
                        {
                            int sql_isErr = 0;

                            //判断楼宇，客户类别，客户名称，房屋编号，费用类别，费用名称，收款日期，金额是否完整，金额是否大于0
                            string isAuditStr1111 = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_PreCosts_InputExcelCheck(AppGlobal.StrToInt(Bp.LoginCommID), t_CustType, t_CustName, t_BuildName, t_RoomSign, t_CostTypeID, t_CostName, AppGlobal.StrToDate(t_DfDate), d_Amount, t_Memo, t_CustID, out sql_isErr, t_ParkSign);

                            // The import runs only when the check sets sql_isErr to 1; other rows
                            // are skipped without a message.
                            if (sql_isErr == 1)
                            {
                                //保存收费表记录及收费明细记录
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCosts_InputExcel(AppGlobal.StrToInt(Bp.LoginCommID), t_CustType, t_CustName, t_BuildName, t_RoomSign, t_CostTypeID, t_CostName, AppGlobal.StrToDate(t_DfDate), d_Amount, t_Memo, t_CustID, t_ParkSign);

                            }
                        }
                    }

                }

                // Success is reported even when rows were skipped.
                return "true" + "|" + "审核成功";
            }
            catch
            {
                return "false|审核失败";
            }
        }
        #endregion


        /// <summary>
        /// 获取审核进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AuditProcess(System.Data.DataTable Data)
        {
            // CommID and SourceID are read without column checks and skipped when empty; the two
            // type filters are added only when their columns exist. Rows come back ordered by IID
            // as a JSON array.
            DataRow Dr = Data.Rows[0];
            string strQuery = "SELECT *FROM View_HSPR_AuditCorpCostItemFeesAuditing_Filter WHERE 1=1 ";
            if (Dr["CommID"].ToString() != "")
            {
                strQuery = strQuery + " and CommID=" + AppGlobal.StrToLong(Dr["CommID"].ToString()).ToString();
            }
            if (Dr["SourceID"].ToString() != "")
            {
                strQuery = strQuery + " and SourceID=" + AppGlobal.StrToLong(Dr["SourceID"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditSecType"))
            {
                strQuery = strQuery + " and AuditSecType=" + AppGlobal.StrToLong(Dr["AuditSecType"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditType"))
            {
                strQuery = strQuery + " and AuditType=" + AppGlobal.StrToLong(Dr["AuditType"].ToString()).ToString();
            }

            strQuery += " ORDER BY IID";
            System.Data.DataTable dtData = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(strQuery).Tables[0];
            return Newtonsoft.Json.JsonConvert.SerializeObject(dtData);
        }


        private string AuditProcessWaiv(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            string strQuery = "SELECT * FROM View_HSPR_AuditWaivAuditing_Filter WHERE 1=1 ";
            if (Dr["CommID"].ToString() != "")
            {
                strQuery = strQuery + " and CommID=" + AppGlobal.StrToLong(Dr["CommID"].ToString()).ToString();
            }
            if (Dr["SourceID"].ToString() != "")
            {
                // SourceID is compared as quoted, escaped text here, not as a number.
                strQuery = strQuery + "and SourceID='" + SqlText(Dr["SourceID"].ToString()) + "'";
            }
            if (Data.Columns.Contains("AuditSecType"))
            {
                strQuery = strQuery + " and AuditSecType=" + AppGlobal.StrToLong(Dr["AuditSecType"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditType"))
            {
                strQuery = strQuery + " and AuditType=" + AppGlobal.StrToLong(Dr["AuditType"].ToString()).ToString();
            }

            strQuery += " ORDER BY IID";
            System.Data.DataTable dtData = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(strQuery).Tables[0];
            return Newtonsoft.Json.JsonConvert.SerializeObject(dtData);
        }
        /// <summary>
        /// 获取审核进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WriteoffFeesReceiptsAuditProcess(System.Data.DataTable Data)
        {
            // Same query as AuditProcess with the two type filters added in the other order, which
            // returns the same rows.
            DataRow Dr = Data.Rows[0];
            string strQuery = "SELECT *FROM View_HSPR_AuditCorpCostItemFeesAuditing_Filter WHERE 1=1 ";
            if (Dr["CommID"].ToString() != "")
            {
                strQuery = strQuery + " and CommID=" + AppGlobal.StrToLong(Dr["CommID"].ToString()).ToString();
            }
            if (Dr["SourceID"].ToString() != "")
            {
                strQuery = strQuery + " and SourceID=" + AppGlobal.StrToLong(Dr["SourceID"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditType"))
            {
                strQuery = strQuery + " and AuditType=" + AppGlobal.StrToLong(Dr["AuditType"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditSecType"))
            {
                strQuery = strQuery + " and AuditSecType=" + AppGlobal.StrToLong(Dr["AuditSecType"].ToString()).ToString();
            }

            strQuery += " ORDER BY IID";
            System.Data.DataTable dtData = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(strQuery).Tables[0];
            return Newtonsoft.Json.JsonConvert.SerializeObject(dtData);
        }
        /// <summary>
        /// 获取退款审核进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AuditProcessNew(System.Data.DataTable Data)
        {
            // Refund audit steps of one agreement ordered by IID; CommID and RefundID are read
            // without column checks.
            DataRow Dr = Data.Rows[0];
            string strQuery = "SELECT * FROM View_HSPR_RefundFeesAuditing_Filter WHERE 1=1 ";
            if (Dr["CommID"].ToString() != "")
            {
                strQuery = strQuery + " and CommID=" + AppGlobal.StrToLong(Dr["CommID"].ToString()).ToString();
            }
            if (Dr["RefundID"].ToString() != "")
            {
                strQuery = strQuery + " and RefundID=" + AppGlobal.StrToLong(Dr["RefundID"].ToString()).ToString();
            }


            strQuery += " ORDER BY IID";
            System.Data.DataTable dtData = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(strQuery).Tables[0];
            return Newtonsoft.Json.JsonConvert.SerializeObject(dtData);
        }
        /// <summary>
        /// 获取减免记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WaivAuditDetail(System.Data.DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            string strAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                strAuditID = Dr["AuditID"].ToString();
            }

            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = Dr["CommID"].ToString();
            }
            // With no AuditID the reply is the empty string; otherwise the id is used as WaivID
            // and the matching waiver rows are serialised as a JSON array.
            if (string.IsNullOrEmpty(strAuditID))
            {
                return string.Empty;
            }

            long lognAuditID = AppGlobal.StrToLong(strAuditID);

            DBComTables.Charges.TbHSPRWaiversFee objWaivFees = new DBComTables.Charges.TbHSPRWaiversFee();
            objWaivFees.SQLEx = " and WaivID = " + lognAuditID;
            DataTable dtWaivFee = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_WaiversFee_Base_Filter(ref objWaivFees);
            return Newtonsoft.Json.JsonConvert.SerializeObject(dtWaivFee);
        }

    }
}
