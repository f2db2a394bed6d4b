/*
 * Serves the audit screens for fees, refunds, late fees, pre-deposit offsets, waivers, receipt
 * voids, contracts and imported batches. Operate takes an operation name and a one-row DataTable
 * of request fields, hands the table to one private handler, and returns that handler's string.
 * The result is paged grid JSON, a JSON object or array, or a status text shaped "true|message" or
 * "false|message". List handlers build a SQL where fragment that starts with " and " and pass it
 * to BaseGetData.GetList; several also store that fragment in Bp.LoginExcelSQL, which the two
 * ...Sum handlers read back, so a detail list must run before its sum. Action handlers check the
 * login roles against a role code chain, call VelneRo procedures per record, and stamp per-role
 * auditing rows; a non-empty FromIndex column usually replaces the login community and picks the
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ELBELIA.DBUtility;
using BusinessRule;
using DapperExtensions;
using System.Data.SqlClient;
using Dapper;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using System.Text.RegularExpressions;
using TWTools;
using DBComTables.Charges;
using DBComTables.TELTEVIA;

namespace Libraries
{
    /// <summary>
    /// 审核数据
    /// </summary>
    public class AuditManage : PubInfo
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        /// <param name="OpType"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // ReStr stays empty when OpType matches no case, so an unknown operation name returns
            // an empty string rather than a "true|" or "false|" status text.
            string ReStr = "";
            EasyUiTree _TreeModel = new EasyUiTree();
            DataSet vDs = new DataSet();

            // Data must hold at least one row, because Rows[0] is read here before any dispatch;
            // every handler then reads the same first row again as its request record.
            DataRow vRow = Data.Rows[0];
            StringBuilder sbStr = new StringBuilder();

            // Operation names are matched exactly and case-sensitively. Each case passes the whole
            // Data table to one handler, and that handler's return value becomes the response
            // without further change.
            switch (OpType)
            {
                case "HousingStatusAuditList"://房屋状态变更
                    ReStr = HousingStatusAuditList(Data);
                    break;
                case "HousingStatusAudit": //房屋状态变更
                    ReStr = HousingStatusAudit(Data);
                    break;
                case "AuditingFeeList"://费用信息审核列表
                    ReStr = AuditingFeeList(Data);
                    break;
                case "AuditingFeeDetailList"://费用信息审核-数据列表
                    ReStr = AuditingFeeDetailList(Data);
                    break;
                case "AuditingFeeDetail"://费用信息审核-统计信息
                    ReStr = AuditingFeeDetail(Data);
                    break;
                case "AuditingFee"://费用信息审核列表-审核
                    ReStr = AuditingFee(Data);
                    break;
                case "RefundMultiAuditList"://会计审核-退款列表
                    ReStr = RefundMultiAuditList(Data);
                    break;
                case "RefundMultiAudit"://会计审核-退款
                    ReStr = RefundMultiAudit(Data);
                    break;
                case "RefundMultiAuditNew"://会计审核-退款
                    ReStr = RefundMultiAuditNew(Data);
                    break;
                case "LateFeeAfterList"://缓收管理-缓收确认列表
                    ReStr = LateFeeAfterList(Data);
                    break;
                case "LateFeeAfter"://缓收管理-缓收确认
                    ReStr = LateFeeAfter(Data);
                    break;
                case "WaiversLateFeeList"://减免管理-滞纳减免-列表
                    ReStr = WaiversLateFeeList(Data);
                    break;
                case "WaiversLateFeeInWaiv"://减免管理-滞纳减免-减免
                    ReStr = WaiversLateFeeInWaiv(Data);
                    break;
                case "WaiversLateFeeUnWaiv"://减免管理-滞纳减免-取消减免
                    ReStr = WaiversLateFeeUnWaiv(Data);
                    break;
                case "AuditingPreList"://预存冲抵审核列表
                    ReStr = AuditingPreList(Data);
                    break;
                case "AuditingPreDelHis"://预存冲抵审核-清除缓存
                    ReStr = AuditingPreDelHis(Data);
                    break;
                case "AuditingPreAudit"://预存冲抵审核-审核
                    ReStr = AuditingPreAudit(Data);
                    break;
                case "AuditingPreDetail"://预存冲抵审核-数据列表
                    ReStr = AuditingPreDetail(Data);
                    break;
                case "WaiversFeeAuditList": //减免申请列表
                    ReStr = WaiversFeeAuditList(Data);
                    break;
                case "WaiversFeeAudit": //减免申请列表-审核
                    ReStr = WaiversFeeAudit(Data);
                    break;
                case "WaiversFeeList": //减免修改管理列表
                    ReStr = WaiversFeeList(Data);
                    break;
                case "CanCelWaiversFeeAudit": //减免修改管理列表
                    ReStr = CanCelWaiversFeeAudit(Data);
                    break;

                // The receipt void list and void audit go through ReceiptsList and
                // RepealReceiptsAudit, which dispatch a second time on the DrReceive column to the
                // fee, pre-deposit or refund variant.
                case "RepealReceiptsList": //票据管理-作废-列表
                    ReStr = ReceiptsList(Data);
                    break;
                case "RepealReceiptsAudit": //票据管理-作废-审核
                    ReStr = RepealReceiptsAudit(Data);
                    break;

                case "LeaseContractList": //审核管理-租赁合同审核列表
                    ReStr = LeaseContractList(Data);
                    break;
                case "AuditingLeaseConFeesDetailList": //审核管理-租赁合同审核列表
                    ReStr = AuditingLeaseConFeesDetailList(Data);
                    break;
                case "LeaseConFeesDetailList": //审核管理-租赁合同审核列表
                    ReStr = LeaseConFeesDetailList(Data);
                    break;

                case "ContractList": //入住管理-入住审核-列表
                    ReStr = ContractList(Data);
                    break;
                case "ContractAuditList": //入住管理-入住审核-列表
                    ReStr = ContractAuditList(Data);
                    break;
                case "ContractSettingList": //入住管理-入住审核-列表
                    ReStr = ContractSettingList(Data);
                    break;
                case "AuditingConFeesDetailList": //入住审核详单
                    ReStr = AuditingConFeesDetailList(Data);
                    break;
                case "ContractFeesList": //入住管理-入住审核-列表
                    ReStr = ContractFeesList(Data);
                    break;

                    #region 导入费用录入审核管理
                case "AuditingInputFeesList":
                    ReStr = AuditingInputFeesList(Data);//审核-费用导入审核列表
                    break;
                case "AuditingInputFeesDetaiList":
                    ReStr = AuditingInputFeesDetaiList(Data);//审核-费用导入审核详单
                    break;
                case "AuditingInputFeesDetaiListSum":
                    // The two ...Sum operations take no request data; they reuse the where
                    // fragment that the matching detail list stored in Bp.LoginExcelSQL on its
                    // last run.
                    ReStr = AuditingInputFeesDetaiListSum();//审核-费用导入审核详单-汇总
                    break;
                case "AuditingInputFee"://审核-费用导入审核
                    ReStr = AuditingInputFee(Data);
                    break;
                case "AuditingInputPreCostsList":
                    ReStr = AuditingInputPreCostsList(Data);//审核-预存导入审核列表
                    break;
                case "AuditingInputPreCostsDetaiList":
                    ReStr = AuditingInputPreCostsDetaiList(Data);//审核-预存导入审核详单
                    break;
                case "AuditingInputPreCostsDetaiListSum":
                    ReStr = AuditingInputPreCostsDetaiListSum();//审核-预存导入审核详单-汇总
                    break;
                case "AuditingInputPreCosts"://审核-预存导入审核
                    ReStr = AuditingInputPreCosts(Data);
                    break;
                #endregion

                //费用审核

                case "AuditingFeeCounts":
                    // Returns only the detail count of one fee batch as plain text, which the
                    // client can show before starting an approval.
                    ReStr = AuditingFeeCounts(Data);
                    break;

                #region
                // Unlike the other handlers this one is public, but it is still reached through
                // the same dispatch with the request table.
                case "GetAuditingData":
                    ReStr = GetAuditingData(Data); //审核-费用导入审核-选中一行数据返回信息
                    break;



                #endregion
                case "ReceiptsDetail":
                    ReStr = ReceiptsDetail(Data);
                    break;

                    #region 审核进度展示代码块
                // The four progress operations below are read-only; each returns the audit step
                // rows of one source record as a Json.NET array.
                case "AuditProcess":
                    ReStr = AuditProcess(Data);//审核进度信息
                    break;
                case "AuditProcessNew": //退款申请
                    ReStr = AuditProcessNew(Data);//退款审核进度信息
                    break;
                #endregion
                #region 预存导入审核展开代码块
                case "AuditingInputPreCostsListDetail":
                    ReStr = AuditingInputPreCostsListDetail(Data);
                    break;
                #endregion
                #region    减免审核
                case "WaivAuditDetail":
                    ReStr = WaivAuditDetail(Data);
                    break;
                case "PrecOffsetDetail": //冲抵审核
                    ReStr = PrecOffsetDetail(Data);
                    break;
                #endregion
                case "WriteoffFeesReceiptsAuditProcess":  //核销审核
                    ReStr = WriteoffFeesReceiptsAuditProcess(Data);
                    break;
                case "AuditProcessWaiv": 
                    ReStr = AuditProcessWaiv(Data);
                    break;
                default:
                    break;
            }

            return ReStr;
        }
        #region 开始房屋状态审核
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string HousingStatusAuditList(DataTable Data)
        {
            // Pages the room state change records of one community that the login roles may see,
            // filtered by the optional columns below, and returns grid JSON. The community comes
            // from the CommID column when present and from Bp.LoginCommID otherwise.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            string ICommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                ICommID = vRow["CommID"].ToString();
            }
            else
            {
                ICommID = Bp.LoginCommID;
            }
            #region 获取查询条件
            //房屋状态
            string strSearch = "";
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;

            // FromIndex wins over the CommID column: a non-empty value becomes the community and
            // also selects its connection through Bp.GetBurstConnection with "Charge" and "Main".
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    ICommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }
            // The community ID passes through StrToLong and back to text, so only a number is
            // placed in the SQL fragment.
            strSearch = " and CommID = " + AppGlobal.StrToLong(ICommID).ToString() + "  ";



            //状态：待审或已审
            string vIsOption = "";
            if (Data.Columns.Contains("IsOption"))
            {
                vIsOption = vRow["IsOption"].ToString();
            }


            //楼宇
            string vBuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                vBuildSNum = vRow["BuildSNum"].ToString();
            }


            //区域
            string vRegionSNum = "";
            if (Data.Columns.Contains("RegionSNum"))
            {
                vRegionSNum = vRow["RegionSNum"].ToString();
            }
            //房间号
            string vRoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                vRoomSign = vRow["RoomSign"].ToString();
            }



            //状态：原始状态
            string vRoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                vRoomState = vRow["RoomState"].ToString();
            }
            //状态：现行状态
            string vNewRoomState = "";
            if (Data.Columns.Contains("NewRoomState"))
            {
                vNewRoomState = vRow["NewRoomState"].ToString();
            }

            //入住户数
            string vUserName = "";
            if (Data.Columns.Contains("UserName"))
            {
                vUserName = vRow["UserName"].ToString();
            }

            //DataID
            string vIID = "";
            if (Data.Columns.Contains("IID"))
            {
                vIID = vRow["IID"].ToString();
            }
            // Each filter below is added only when its value is non-empty, so an absent column and
            // an empty value both mean that no condition is applied.
            if (vIID != "")
            {
                strSearch = strSearch + " and IID = " + AppGlobal.StrToLong(vIID).ToString() + " ";
            }

            if (vIsOption != "")
            {
                strSearch = strSearch + " and IsOption = " + AppGlobal.ChkStr(vIsOption) + " ";
            }
            // BuildSNum adds a condition only when it converts to a non-zero integer, so a
            // building value of 0 leaves all buildings in the list.
            if (AppGlobal.StrToInt(vBuildSNum.ToString()) != 0)
            {
                strSearch = strSearch + " and BuildSNum = " + AppGlobal.ChkStr(vBuildSNum.ToString()) + " ";
            }

            if (vRegionSNum != "")
            {
                strSearch = strSearch + " and RegionSNum = '" + AppGlobal.ChkStr(vRegionSNum) + "' ";
            }
            // RoomSign and UserName are trimmed and matched with LIKE '%value%', which gives a
            // contains search; ChkStr is applied to the text before it is placed between quotes.
            if (vRoomSign.ToString().Trim() != "")
            {
                strSearch = strSearch + " And RoomSign like '%" + AppGlobal.ChkStr(vRoomSign.ToString().Trim()) + "%'";
            }

            if (vRoomState != "")
            {
                strSearch = strSearch + " and RoomState = '" + AppGlobal.ChkStr(vRoomState) + "'";
            }
            if (vNewRoomState != "")
            {
                strSearch = strSearch + " and NewRoomState = '" + AppGlobal.ChkStr(vNewRoomState) + "'";
            }
            if (vUserName.ToString().Trim() != "")
            {
                strSearch = strSearch + " And UserName like '%" + AppGlobal.ChkStr(vUserName.ToString().Trim()) + "%'";
            }
            // A row stays visible when its IID appears as a SourceID in the auditing table with
            // AuditType 7 for a role that funGetSysRoleCode returns for the login roles, or when
            // the row has no SourceID at all (null or 0). Single quotes are removed from the roles
            // because they sit inside a quoted function argument.
            strSearch = strSearch + " and ( (IID in (" +
                                       " select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a " +
                                       " inner join dbo.funGetSysRoleCode('" + Bp.LoginRoles.Replace("'", "") + "') as b " +
                                       " on a.RoleCode = b.value " +
                                       " where    AuditType = 7  group by SourceID)" +
                                       ")" +
                                       "or (isnull(SourceID,0) = 0) " +
                                       ") ";
            #endregion

            string TableName = "view_HSPR_RoomStateHis_Audit_Filter";
            // page and rows are required columns; Convert.ToInt32 throws when either is missing or
            // not numeric. The query is keyed and sorted on IID.
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "IID", 1, TableName, "IID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        /// 审核成功状态改变
        /// </summary>
        /// <param name="Data"></param> 
        /// <returns></returns>
        private string HousingStatusAudit(DataTable Data)
        {
            // Applies one decision to every room state row in AllData. It returns "true|审核成功" only
            // when each row passed the role check in at least one of its entries; otherwise it
            // returns "false|" followed by one line per entry with the room sign and outcome.
            DataRow vRow = Data.Rows[0];
            // AllData is a JSON array; each element must carry IID, CustID, RoomSign and
            // FeesRoleCodes, since all four are read without a column check.
            DataTable AllDataTable = JSONHelper.JsonToDataTable(vRow["AllData"].ToString());
            ////审核状态
            string iIsAuditing = "";
            if (Data.Columns.Contains("IsAuditing"))
            {
                iIsAuditing = vRow["IsAuditing"].ToString();
            }
            // An empty array stops here before any record or auditing row is changed.
            if (AllDataTable.Rows.Count == 0)
            {
                return "false|没有要审核的数据";
            }

            int count = 0;
            string ErrMeg = "";
            // count counts rows, not entries: a row counts once as soon as any of its entries
            // passes the role check, and count must equal the row total for the success text.
            foreach (DataRow dr in AllDataTable.Rows)
            {
                try
                {
                    bool _rowAudited = false;
                    // FeesRoleCodes holds entries separated by '#'. An empty entry, such as the
                    // one left by a trailing '#', adds a no-permission line. Example:
                    // "ROLE01|ROLE02#" gives the entry "ROLE01|ROLE02" and one empty entry.
                    foreach (string _audit in dr["FeesRoleCodes"].ToString().Split('#'))
                    {
                        #region 获取连接字符串
                        // The community and connection are resolved again for each entry; the
                        // result never changes inside the loop because it depends only on the
                        // request row.
                        string strICommID = Bp.LoginCommID;
                        string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;

                        if (vRow.Table.Columns.Contains("FromIndex"))
                        {
                            string _str = vRow["FromIndex"].ToString();
                            if (!string.IsNullOrEmpty(_str))
                            {
                                strICommID = _str;
                                strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                            }
                        }
                        #endregion

                        if (!string.IsNullOrEmpty(_audit))
                        {
                            // Inside an entry, '|' separates role codes. Only the first six
                            // characters of the first code are looked up in Bp.LoginRoles with
                            // IndexOf, which is a substring test, so the first code must hold at
                            // least six characters.
                            string[] _audits = _audit.ToString().Split('|');

                            if (Bp.LoginRoles.IndexOf(_audits[0].Substring(0, 6)) > -1)
                            {
                                // For an approval (IsAuditing "1") the room state record is
                                // updated only when the entry holds a single code; with more codes
                                // the approval only stamps this role's auditing row below. Any
                                // other IsAuditing value updates the record at once.
                                if (iIsAuditing == "1")
                                {
                                    if (_audits.Length == 1)
                                    {
                                        #region 审核操作
                                        long _iid = AppGlobal.StrToLong(dr["IID"].ToString());
                                        if (_iid != 0)
                                        {
                                            // The record update receives the decision, user and
                                            // roles; after an approval, UpdateCust_RoomSign is
                                            // called for the row's CustID in the resolved
                                            // community.
                                            new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomStateHis_Audit_Update(_iid, AppGlobal.StrToInt(iIsAuditing), Bp.LoginUserCode, Bp.LoginRoles);
                                            if (iIsAuditing == "1")
                                            {
                                                AppGlobal.UpdateCust_RoomSign(AppGlobal.StrToInt(strICommID), AppGlobal.StrToLong(dr["CustID"].ToString()), Bp.LoginSQLConnStr);
                                            }
                                        }
                                        #endregion
                                    }
                                }
                                else
                                {
                                    #region 审核操作
                                    long _iid = AppGlobal.StrToLong(dr["IID"].ToString());
                                    if (_iid != 0)
                                    {
                                        new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomStateHis_Audit_Update(_iid, AppGlobal.StrToInt(iIsAuditing), Bp.LoginUserCode, Bp.LoginRoles);
                                        if (iIsAuditing == "1")
                                        {
                                            AppGlobal.UpdateCust_RoomSign(AppGlobal.StrToInt(strICommID), AppGlobal.StrToLong(dr["CustID"].ToString()), Bp.LoginSQLConnStr);
                                        }
                                    }
                                    #endregion
                                }

                                // Stamps the auditing row matched by this record's IID, AuditType
                                // 7 and the six-character role code with the user, the current
                                // time and the decision value. The stamp runs whether or not the
                                // record update above ran.
                                string strSQL = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='" + AppGlobal.ChkStr(iIsAuditing) + "' where SourceID='" + AppGlobal.StrToLong(dr["IID"].ToString()).ToString() + "' and audittype='7' and rolecode='" + AppGlobal.ChkStr(_audits[0].Substring(0, 6)) + "' ";
                                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQL);
                                // Each passing entry adds its own line, so a row with two passing
                                // entries is listed twice in the message.
                                ErrMeg = ErrMeg + dr["RoomSign"].ToString() + " 审核成功!<br />";
                                _rowAudited = true;
                            }
                            else
                            {
                                ErrMeg = ErrMeg + dr["RoomSign"].ToString() + " 审核失败,没有权限!<br />";
                            }
                        }
                        else
                        {
                            ErrMeg = ErrMeg + dr["RoomSign"].ToString() + " 审核失败,没有权限!<br />";
                        }
                    }
                    if (_rowAudited)
                    {
                        count++;
                    }
                }
                catch
                {
                    // Any exception ends the whole batch and returns a message without the
                    // true/false prefix; rows handled earlier keep their updates and stamps.
                    return dr["RoomSign"].ToString() + " 审核失败";
                }
            }
            // Example: three rows where two pass the role check give count 2, so the result is
            // "false|" followed by the collected per-entry lines.
            if (count == AllDataTable.Rows.Count)
            {
                ErrMeg = "true|审核成功";
            }
            else
            {
                ErrMeg = "false|" + ErrMeg;
            }
            return ErrMeg;
        }
        #endregion
        #region 开始费用信息审核表
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string AuditingFeeList(DataTable Data)
        {
            // Pages fee batch headers of one community from view_HSPR_AuditingFees_Filter,
            // filtered by audit type, creation day range, audit state, type name, range and cost
            // name, and returns grid JSON keyed on AuditID.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            //审核类型
            string iAuditType = "";
            if (Data.Columns.Contains("AuditType"))
            {
                iAuditType = vRow["AuditType"].ToString();
            }
            //生成日期（起始）
            string vStartBCreDate = "";
            if (Data.Columns.Contains("StartBCreDate"))
            {
                vStartBCreDate = vRow["StartBCreDate"].ToString();
            }
            //生成日期（结束）
            string vEndBCreDate = "";
            if (Data.Columns.Contains("EndBCreDate"))
            {
                vEndBCreDate = vRow["EndBCreDate"].ToString();
            }
            //选择审核
            string vIsAuditing = "";
            if (Data.Columns.Contains("IsAuditing"))
            {
                vIsAuditing = vRow["IsAuditing"].ToString();
            }
            //类别名称
            string iAuditTypeName = "";
            if (Data.Columns.Contains("AuditTypeName"))
            {
                iAuditTypeName = vRow["AuditTypeName"].ToString();
            }
            //生成范围
            string vBCreRange = "";
            if (Data.Columns.Contains("BCreRange"))
            {
                vBCreRange = vRow["BCreRange"].ToString();
            }
            //费用名称
            string vCostName = "";
            if (Data.Columns.Contains("CostName"))
            {
                vCostName = vRow["CostName"].ToString();
            }



            #region 获取查询条件

            string strSearch = "";
            string strICommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            // A non-empty FromIndex replaces both the community used in the fragment and the
            // connection the page query runs on.
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    strICommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }
            strSearch = "  and CommID = " + AppGlobal.ChkStr(strICommID) + "  ";
            if (iAuditType != "")
            {
                strSearch = strSearch + " and AuditType = " + AppGlobal.StrToInt(iAuditType).ToString() + " ";
            }
            // StrDateToDate converts each date text for use in the SQL; an empty result means that
            // bound is left out.
            string sStartBCreDate = AppGlobal.StrDateToDate(vStartBCreDate.ToString());
            string sEndBCreDate = AppGlobal.StrDateToDate(vEndBCreDate.ToString());
            if (sStartBCreDate != "")
            {
                // datediff(day, start, BCreDate) >= 0 keeps rows created on or after the start
                // day, and the matching <= 0 test below keeps rows up to and including the end
                // day; time of day is ignored by the day unit.
                strSearch = strSearch + " and datediff(day,'" + AppGlobal.ChkStr(sStartBCreDate) + "',BCreDate) >= 0 ";
            }
            if (sEndBCreDate != "")
            {
                strSearch = strSearch + " and datediff(day,'" + AppGlobal.ChkStr(sEndBCreDate) + "',BCreDate) <= 0 ";
            }
            if (vIsAuditing != "")
            {
                strSearch = strSearch + " and IsAuditing = " + AppGlobal.StrToInt(vIsAuditing).ToString();
            }
            if (iAuditTypeName != "")
            {
                // AuditTypeName is compared with = after ToWildcard and ChkStr, while BCreRange
                // and CostName use LIKE '%value%' for a contains search.
                strSearch = strSearch + " and AuditTypeName = '" + AppGlobal.ToWildcard(AppGlobal.ChkStr(iAuditTypeName)) + "' ";
            }
            if (vBCreRange != "")
            {
                strSearch = strSearch + " and BCreRange like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(vBCreRange)) + "%' ";
            }
            if (vCostName != "")
            {
                strSearch = strSearch + " and CostName like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(vCostName)) + "%' ";
            }
            // The role visibility clause is added only when the cost item table holds at least one
            // row with AuditType 1 or 2; with none, every header of the community is listed.
            string SqlStr = "select * from PMS_Base.[dbo].[Tb_HSPR_AuditCorpCostItemFees] where  (AuditType = 1 or AuditType = 2) ";
            DataTable AllDataTable = new DbHelperSQLP(strBurst_Charge).Query(SqlStr).Tables[0];
            if (AllDataTable.Rows.Count > 0)
            {
                // Visibility here is resolved through the user's own roles from
                // view_Sys_UserRole_Filter by LoginUserCode, rather than through funGetSysRoleCode
                // as in the other lists; headers without a SourceID stay visible.
                strSearch = strSearch + " and ( (AuditID in (" +
                                           " select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a " +
                                           " inner join (select SysRoleCode from pms_base..view_Sys_UserRole_Filter where usercode = '" + Bp.LoginUserCode.ToString() + "') as b " +
                                           " on a.RoleCode = b.SysRoleCode " +
                                           " where  (AuditType = 1 or AuditType = 2) group by SourceID)" +
                                           ")" +
                                           "or (isnull(SourceID,0) = 0) " +
                                           ") ";
            }

            #endregion

            string TableName = "view_HSPR_AuditingFees_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "AuditID", 1, TableName, "AuditID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        private string AuditingFeeDetail(DataTable Data)
        {
            // Builds the summary JSON for one fee batch: header fields from
            // view_HSPR_AuditingFees_Filter plus the row count and DueAmount total of its detail
            // rows. Any failure falls back to an object whose fields are empty strings.
            string json = "";

            DataRow RowTmp = Data.Rows[0];

            string AuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                AuditID = RowTmp["AuditID"].ToString();
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = RowTmp["CommID"].ToString();
            }

            try
            {

                #region 获取查询条件

                // CommID and AuditID come straight from the request columns, not from
                // Bp.LoginCommID or FromIndex; both pass through StrToLong before reaching the
                // SQL.
                string strSearch = "  and CommID = " + AppGlobal.StrToLong(CommID).ToString() + "  and AuditID = " + AppGlobal.StrToLong(AuditID).ToString() + " ";

                string strSearch_t = strSearch +
                                     " and ( (AuditID in (" +
                                           " select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a " +
                                           " inner join PMS_Base..funGetSysRoleCode('" + Bp.LoginRoles.Replace("'", "") + "') as b " +
                                           " on a.RoleCode = b.value " +
                                           " where CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString() + " and (AuditType = 1 or AuditType = 2) group by SourceID)" +
                                           ")" +
                                           "or (isnull(SourceID,0) = 0) " +
                                           ") ";
                #endregion

                // Both reads use the read connection Bp.ContionString_Burst_Charge_Read and the
                // same CommID and AuditID fragment.
                using (System.Data.IDbConnection db = new SqlConnection(Bp.ContionString_Burst_Charge_Read))
                {
                    string cmdText = "select * from view_HSPR_AuditingFees_Filter where 1=1 " + strSearch;
                    DataTable DatatableFilter = db.ExecuteReader(cmdText).ToDataSet().Tables[0];
                    // The connection is closed and opened again so the second query starts on a
                    // freshly opened connection after the first result has been read into a table.
                    db.Close();
                    db.Open();
                    if (DatatableFilter.Rows.Count > 0)
                    {
                        int Counts = 0;
                        decimal Amounts = 0;



                        string cmdText_t = "select * from view_HSPR_AuditingFeesDetail_Filter where 1=1 " + strSearch;
                        DataTable Datatable = db.ExecuteReader(cmdText_t).ToDataSet().Tables[0];
                        if (Datatable.Rows.Count > 0)
                        {
                            Counts = Datatable.Rows.Count;
                            // Compute with the filter "true" sums DueAmount over every detail row;
                            // rows of 10, 20 and 5.5 give a BCreAmount of 35.5. With no detail
                            // rows the count and amount both stay 0.
                            Amounts = AppGlobal.StrToDec(Datatable.Compute("Sum(DueAmount)", "true").ToString());
                        }

                        DataRow _Row = DatatableFilter.Rows[0];


                        // CreYearMonth joins the CreYear and CreMonth values with a dash; every
                        // value is placed into the JSON text as its ToString form.
                        json = "{\"AuditTypeName\":\"" + _Row["AuditTypeName"].ToString() + "\",\"AuditType\":\"" + _Row["AuditType"].ToString() + "\",\"BCreRange\":\"" + _Row["BCreRange"].ToString() +
                                "\",\"CreYearMonth\":\"" + _Row["CreYear"].ToString() + "-" + _Row["CreMonth"].ToString() + "\",\"BCreCount\":\"" + Counts.ToString() +
                                "\",\"BCreAmount\":\"" + Amounts.ToString() + "\",\"BCreUserName\":\"" + _Row["BCreUserName"].ToString() +
                                "\",\"BCreDate\":\"" + _Row["BCreDate"].ToString() +
                                "\"}";
                    }
                    else
                    {
                        // No header row gives the same keys with empty values, so the client
                        // receives one shape for found and not-found batches.
                        json = "{\"AuditTypeName\":\"\",\"AuditType\":\"\",\"BCreRange\":\"\"," +
                                "\"CreYearMonth\":\"\",\"BCreCount\":\"\"," +
                                "\"BCreAmount\":\"\",\"BCreUserName\":\"\"," +
                                "\"BCreDate\":\"\"" +
                                "}";
                    }
                }
            }
            catch
            {
                json = "{\"AuditTypeName\":\"\",\"BCreRange\":\"\"," +
                                "\"CreYearMonth\":\"\",\"BCreCount\":\"\"," +
                                "\"BCreAmount\":\"\",\"BCreUserName\":\"\"," +
                                "\"BCreDate\":\"\"" +
                                "}";
            }

            return json;
        }
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string AuditingFeeDetailList(DataTable Data)
        {
            // Pages the detail rows of one fee batch from view_HSPR_AuditingFeesDetail_Filter, and
            // saves the built fragment in Bp.LoginExcelSQL so a later call can reuse the same
            // filter.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    CommID = AppGlobal.StrToInt(_str);
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }
            #region 获取查询条件
            string vAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                vAuditID = vRow["AuditID"].ToString();
            }
            //楼宇
            string vBuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                vBuildSNum = vRow["BuildSNum"].ToString();
            }
            //区域
            string vRegionSNum = "";
            if (Data.Columns.Contains("RegionSNum"))
            {
                vRegionSNum = vRow["RegionSNum"].ToString();
            }
            //客户类型
            string vCustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                vCustTypeID = vRow["CustTypeID"].ToString();
            }
            //收费方式
            string vChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                vChargeTypeID = vRow["ChargeTypeID"].ToString();
            }
            //房间ID
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }
            //费用项
            string vCostID = "";
            if (Data.Columns.Contains("CostID"))
            {
                vCostID = vRow["CostID"].ToString();
            }
            //客户名称
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            //是否对比
            string iIsTake = "";
            if (Data.Columns.Contains("IsTake"))
            {
                iIsTake = vRow["IsTake"].ToString();
            }
            //备注说明
            string vFeesHint = "";
            if (Data.Columns.Contains("FeesHint"))
            {
                vFeesHint = vRow["FeesHint"].ToString();
            }

            string strSearch = "";
            string strICommID = Bp.LoginCommID;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    strICommID = _str;
                }
            }

            strSearch = "  and CommID = " + AppGlobal.StrToLong(strICommID).ToString() + "  and AuditID = " + AppGlobal.StrToLong(vAuditID).ToString() + " ";
            // Building, region, customer type and charge type are skipped both when empty and when
            // equal to AppGlobal.KeyAll, so choosing KeyAll applies no condition; other values
            // pass through StrToLong.
            if (vBuildSNum.ToString() != "")
            {
                if (vBuildSNum.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And BuildSNum = " + AppGlobal.StrToLong(vBuildSNum).ToString() + " ";
                }
            }
            if (vRegionSNum.ToString() != "")
            {
                if (vRegionSNum.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And RegionSNum = " + AppGlobal.StrToLong(vRegionSNum).ToString() + " ";
                }
            }
            if (vCustTypeID.ToString() != "")
            {
                if (vCustTypeID.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And CustTypeID = " + AppGlobal.StrToLong(vCustTypeID).ToString() + " ";
                }
            }
            if (vChargeTypeID.ToString() != "")
            {
                if (vChargeTypeID.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And ChargeTypeID = " + AppGlobal.StrToLong(vChargeTypeID).ToString() + " ";
                }
            }
            if (vRoomID.ToString() != "")
            {
                strSearch = strSearch + " and RoomID = " + AppGlobal.StrToLong(vRoomID).ToString() + " ";
            }
            if (vCustID.ToString() != "")
            {
                strSearch = strSearch + " and CustID = " + AppGlobal.StrToLong(vCustID).ToString() + " ";
            }
            if (vCostID.ToString() != "")
            {
                strSearch = strSearch + " and CostID = " + AppGlobal.StrToLong(vCostID).ToString() + " ";
            }
            // IsTake "1" keeps rows whose DueAmount differs from OldDueAmount, with nulls counted
            // as 0; any other non-empty value keeps rows where the two amounts match.
            if (iIsTake.ToString() != "")
            {
                if (iIsTake.ToString() == "1")
                {
                    strSearch += " and isnull(DueAmount,0) <> isnull(OldDueAmount,0) ";
                }
                else
                {
                    strSearch += " and isnull(DueAmount,0) =  isnull(OldDueAmount,0) ";
                }
            }
            if (vFeesHint.ToString() != "")
            {
                strSearch = strSearch + " and FeesHint like '%" + AppGlobal.ChkStr(vFeesHint) + "%'";
            }
            #endregion


            // The fragment is stored before the page query runs, so it is saved even when the
            // query itself fails.
            Bp.LoginExcelSQL = strSearch;

            string TableName = "view_HSPR_AuditingFeesDetail_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "IID", 0, TableName, "IID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="Data"></param> 
        /// <returns></returns>
        private string AuditingFee(DataTable Data)
        {
            // Routes a fee batch decision on the iIsAuditing column: "1" approves and "2" rejects.
            // A missing or empty value returns "false|审核失败", and any other value returns an empty
            // string.
            DataRow vRow = Data.Rows[0];

            string iIsAuditing = "";
            if (Data.Columns.Contains("iIsAuditing"))
            {
                iIsAuditing = vRow["iIsAuditing"].ToString();
            }


            string strReturn = "";
            if (iIsAuditing != "")
            {
                switch (iIsAuditing)
                {
                    case "1":
                        strReturn = AuditingFee_Yes(Data);
                        break;
                    case "2":
                        strReturn = AuditingFee_No(Data);
                        break;
                    default:
                        break;
                }
                return strReturn;
            }
            else
            {
                return "false|审核失败";
            }
        }
        /// <summary>
        /// 审核不通过
        /// </summary>
        private string AuditingFee_No(DataTable Data)
        {
            // Rejects one batch by calling HSPR_AuditingFees_Audit with decision 2, the login user
            // and roles on the main connection; an exception returns its own message after
            // "false|".
            string ErrMeg = "";
            try
            {
                DataRow vRow = Data.Rows[0];

                string AuditID = "";
                if (Data.Columns.Contains("AuditID"))
                {
                    AuditID = vRow["AuditID"].ToString();
                }
                long IAuditID = AppGlobal.StrToLong(AuditID.ToString());
                int iAudit = 2;
                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingFees_Audit(IAuditID, iAudit, Bp.LoginUserCode, Bp.LoginRoles);
                return "true|审核成功";
            }
            catch (Exception e)
            {
                ErrMeg = e.Message;
                return "false|" + ErrMeg;
            }
        }
        private string AuditingFeeCounts(DataTable Data)
        {
            // Returns the Counts column that HSPR_AuditingFeesDetail_FilterCount gives for the
            // AuditID as plain text, or "0" when no row comes back.
            string strReturn = "";
            long lCounts = 0;
            DataRow vRow = Data.Rows[0];
            string AuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                AuditID = vRow["AuditID"].ToString();
            }
            long iAuditID = AppGlobal.StrToLong(AuditID);
            DataTable Datatable = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFeesDetail_FilterCount(iAuditID);
            if (Datatable.Rows.Count > 0)
            {
                DataRow R = Datatable.Rows[0];
                lCounts = AppGlobal.StrToLong(R["Counts"].ToString());
            }
            Datatable.Dispose();
            strReturn = lCounts.ToString();
            return strReturn;
        }
        /// <summary>
        /// 审核通过
        /// </summary>
        private string AuditingFee_Yes(DataTable Data)
        {
            // Approves a fee batch in three stages: refuse when the creation month is already
            // closed, mark the header approved, then audit each detail ID between the batch's
            // minimum and maximum IID. Success returns "true|审核成功|" followed by the recounted
            // detail total.
            string ErrMeg = "";
            DataRow vRow = Data.Rows[0];

            string iCreYear = "";
            if (Data.Columns.Contains("CreYear"))
            {
                iCreYear = vRow["CreYear"].ToString();
            }
            string iCreMonth = "";
            if (Data.Columns.Contains("CreMonth"))
            {
                iCreMonth = vRow["CreMonth"].ToString();
            }
            string iAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                iAuditID = vRow["AuditID"].ToString();
            }
            int sCreYear = AppGlobal.StrToInt(iCreYear.ToString());
            int sCreMonth = AppGlobal.StrToInt(iCreMonth.ToString());
            // Year and month must both convert to non-zero integers; otherwise nothing is changed
            // and the generic failure text is returned.
            if (sCreYear != 0 && sCreMonth != 0)
            {
                int iICommID = AppGlobal.StrToInt(Bp.LoginCommID);
                // The checked period runs from day 1 at 00:00:00 to day 31 at 23:59:59 of the
                // creation month, as CheckDateTime builds it from those parts.
                string iBDate = AppGlobal.CheckDateTime(sCreYear.ToString(), sCreMonth.ToString(), "1", "0", "0", "0");
                string iEDate = AppGlobal.CheckDateTime(sCreYear.ToString(), sCreMonth.ToString(), "31", "23", "59", "59");
                // A true result from HSPR_RecknoFees_Check blocks the approval, and the message
                // names the period as already closed by finance.
                bool blnCheck = new VelneRo(Bp.LoginSQLConnStr).HSPR_RecknoFees_Check(iICommID, iBDate, iEDate);
                if (blnCheck == true)
                {
                    ErrMeg = "false|" + iBDate + "到" + iEDate + "期间内已经财务扎账！";
                    return ErrMeg;
                }
                else
                {
                    long iIID = AppGlobal.StrToLong(iAuditID.ToString());
                    int iAudit = 1;

                    // The header is marked approved before any detail row is handled, so an
                    // exception in the loop below leaves the header approved.
                    new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFees_Audit(iIID, iAudit, Bp.LoginUserCode, Bp.LoginRoles);

                    long iSumCounts = 0;
                    long iMinIID = 0;
                    long iMaxIID = 0;
                    DataTable Datatable = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFeesDetail_FilterCount(iIID);
                    if (Datatable.Rows.Count > 0)
                    {
                        DataRow R = Datatable.Rows[0];
                        iSumCounts = AppGlobal.StrToLong(R["Counts"].ToString());
                        iMinIID = AppGlobal.StrToLong(R["MinIID"].ToString());
                        iMaxIID = AppGlobal.StrToLong(R["MaxIID"].ToString());
                    }
                    Datatable.Dispose();

                    string ErrorMess = "";
                    try
                    {
                        // Each integer from MinIID to MaxIID is passed, whether or not a detail
                        // row with that ID exists. Example: MinIID 1001 and MaxIID 1005 make five
                        // calls. With no detail rows both bounds stay 0, so the loop runs once
                        // with i = 0 and skips it.
                        for (long i = iMinIID; i <= iMaxIID; i++)
                        {
                            if (i != 0)
                            {
                                new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFeesDetail_Audit(i, iIID);
                            }
                        }

                        // The count is read again after the loop, so the returned total reflects
                        // the state after the detail audits.
                        Datatable = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_AuditingFeesDetail_FilterCount(iIID);
                        if (Datatable.Rows.Count > 0)
                        {
                            DataRow R = Datatable.Rows[0];
                            iSumCounts = AppGlobal.StrToLong(R["Counts"].ToString());
                        }
                        Datatable.Dispose();
                        ErrMeg = "true|审核成功|" + iSumCounts.ToString();
                    }
                    catch (Exception e)
                    {
                        ErrorMess = e.Message;
                        ErrMeg = "false|" + ErrorMess;
                    }
                    return ErrMeg;
                }
            }
            else
            {
                return "false|审核失败";
            }
        }
        #endregion

        #region 开始退款单审核
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string RefundMultiAuditList(DataTable Data)
        {
            // Lists refund audit rows. A procedure first rebuilds the audit data for the
            // community, customer, room, date range, roles and cost items; the view is then paged
            // and each row gains three computed columns for the grid.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            //客户ID
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            //房间ID
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }
            //修改日期开始
            string vEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                vEditBeginDate = vRow["EditBeginDate"].ToString();
            }
            //修改日期结束
            string vEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                vEditEndDate = vRow["EditEndDate"].ToString();
            }
            //费用项目
            string vCostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                vCostIDs = vRow["CostIDs"].ToString();
            }
            //业务类型
            string vBusinessType = "";
            if (Data.Columns.Contains("BusinessType"))
            {
                vBusinessType = vRow["BusinessType"].ToString();
            }

            //是否审核
            string vIsAudit = "";
            if (Data.Columns.Contains("IsAudit"))
            {
                vIsAudit = vRow["IsAudit"].ToString();
            }

            string vRefundID = "";
            if (Data.Columns.Contains("RefundID"))
            {
                vRefundID = vRow["RefundID"].ToString();
            }



            #region 获取查询条件
            string strICommID1 = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    strICommID1 = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }

            int iCommID = AppGlobal.StrToInt(strICommID1);
            long iCustID = AppGlobal.StrToLong(vCustID);
            long iRoomID = AppGlobal.StrToLong(vRoomID);
            string iEditBeginDate = vEditBeginDate;
            string iEditEndDate = vEditEndDate;
            string iBeginDate = iEditBeginDate;
            string iEndDate =iEditEndDate;
            string iRoleCodes =Bp.LoginRoles.Replace("'", "");
            string iCostIDs =vCostIDs;
            int iBusinessType =AppGlobal.StrToInt(vBusinessType);
            // This must run before the page query, since the view read below depends on it; the
            // date and cost item texts are passed through unchanged.
            new VelneRo(strBurst_Charge).Proc_HSPR_RefundMultiAudit_Cre(iCommID, iCustID, iRoomID, iBeginDate, iEndDate, iRoleCodes, iCostIDs, iBusinessType);

            string strSearch = "";
            // An empty IsAudit adds no condition; otherwise null IsAudit counts as 0 in the
            // comparison.
            if (vIsAudit != "")
            {
                strSearch = strSearch + " and isnull(IsAudit,0) = " + AppGlobal.StrToInt(vIsAudit).ToString() + " ";
            }
            // A BusinessType of 0, including a missing or empty value, applies no business type
            // condition.
            if (iBusinessType != 0)
            {
                strSearch = strSearch + " and BusinessType = " + iBusinessType.ToString() + " ";
            }
            if (vRefundID != "")
            {
                strSearch = strSearch + " and RefundID = " + AppGlobal.StrToLong(vRefundID).ToString() + " ";
            }

            #endregion

            string TableName = "view_HSPR_RefundMultiAudit_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "IID", 1, TableName, "IID");
            //调用整理字符串函数
            DataTable _dt = dsList.Tables[0];
            // The three added columns are strings: IsMayAudit is "True" or "False", strAuditName
            // holds the first role name in RefundRoleNames, and strTmp shows progress as
            // "(audited/total)".
            _dt.Columns.Add("IsMayAudit", typeof(string));
            _dt.Columns.Add("strAuditName", typeof(string));
            _dt.Columns.Add("strTmp", typeof(string));
            foreach (DataRow r in _dt.Rows)
            {
                int iIsAudit = AppGlobal.StrToInt(r["IsAudit"].ToString());
                int iIsRefund = AppGlobal.StrToInt(r["IsRefund"].ToString());
                int iHasAuditCount = AppGlobal.StrToInt(r["HasAuditCount"].ToString());
                int iHasCount = AppGlobal.StrToInt(r["HasCount"].ToString());
                string RefundRoleCodes = r["RefundRoleCodes"].ToString();
                string RefundRoleNames = r["RefundRoleNames"].ToString();
                // GetIsMayAudit decides from the current step of the refund's role chain, so each
                // row can differ for the same user.
                bool bol_isMayAudit = GetIsMayAudit(Bp.LoginRoles, RefundRoleCodes);
                string str_AuditName = GetIsMayAuditName(RefundRoleNames);
                // Example: HasAuditCount 1 and HasCount 3 give "(1/3)".
                string strTmp = "(" + iHasAuditCount.ToString() + "/" + iHasCount.ToString() + ")";
                r["IsMayAudit"] = bol_isMayAudit.ToString();
                r["strAuditName"] = str_AuditName;
                r["strTmp"] = strTmp;
            }
            
            return JSONHelper.DataTableToEasyUiJson(_dt.Rows.Count, _dt);
        } 
        /// <summary>
        /// 是否可审核
        /// </summary>
        /// <param name="strRoles">用户角色</param>
        /// <param name="RefundRoleCodes">角色串</param>
        /// <returns>是否可审核</returns>
        private bool GetIsMayAudit(string strRoles, string RefundRoleCodes)
        {
            // Decides whether the login roles hold the current step of a refund chain. Steps are
            // separated by '|', each as "role,flag", and the current step is the first whose flag
            // is "0". Example: "R1,1|R2,0|R3,0" makes R2 current, so the result is true when
            // strRoles contains R2. An empty chain returns true; a chain without a "0" step
            // returns false.
            bool use = false;
            if (strRoles != "" && RefundRoleCodes != "")
            {
                string[] Info = RefundRoleCodes.Split('|'); //角色分级审核节点串
                string NowRole = "";//当前审核节点
                foreach (string r in Info)
                {
                    string[] temp = r.Split(',');//角色和当前审核节点
                    // Each step must contain a comma, since temp[1] is read for every step until a
                    // "0" flag is found.
                    if (temp[1] == "0")
                    {
                        NowRole = temp[0];
                        break;
                    }
                }
                // strRoles must contain NowRole as a substring for the step to count as the
                // user's.
                if (NowRole != "" && strRoles.IndexOf(NowRole) > -1)
                {
                    use = true;
                }
            }
            else
            {
                if (RefundRoleCodes == "")
                {
                    use = true;
                }
            }
            return use;
        }
        /// <summary>
        /// 返回当前审核步骤
        /// </summary>
        /// <param name="RefundRoleNames"></param>
        /// <returns>当前审核步骤</returns>
        private string GetIsMayAuditName(string RefundRoleNames)
        {

            // Returns the first role name, with "<br>" treated as a separator like '|'. Example:
            // "Cashier<br>Manager" gives "Cashier"; an empty input gives an empty string.
            string use = "";

            if (RefundRoleNames != "")
            {
                string roleNames = RefundRoleNames.Replace("<br>", "|");
                string[] result = roleNames.Split('|');
                if (result.Length != 0)
                {
                    use = result[0];
                }
            }


            return use;
        }

        /// <summary>
        /// 退款审核
        /// </summary>
        /// <param name="Data"></param> 
        /// <returns></returns>
        private string RefundMultiAudit(DataTable Data)
        {
            // Applies one refund decision to each IID in AllData through
            // HSPR_RefundSecFees_UpdateAudit with the login user and quote-stripped roles.
            // iIsAudit "0" is refused at once; "1" and "2" produce the passed and not-passed
            // texts.
            string ErrMeg = "false|审核失败";
            DataRow vRow = Data.Rows[0];

            string iIsAudit = "";
            if (Data.Columns.Contains("iIsAudit"))
            {
                iIsAudit = vRow["iIsAudit"].ToString();
            }
            // Only "0" is refused at this point; the decision text is converted to an integer for
            // the procedure.
            if (iIsAudit != "0")
            {
                int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);

                string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
                // A non-empty FromIndex replaces the community and the connection used for every
                // refund in the batch.
                if (vRow.Table.Columns.Contains("FromIndex"))
                {
                    string _str = vRow["FromIndex"].ToString();
                    if (!string.IsNullOrEmpty(_str))
                    {
                        vCommID = AppGlobal.StrToInt(_str);
                        strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                    }
                }

                DataTable AllDataTable = JSONHelper.JsonToDataTable(vRow["AllData"].ToString());
                if (AllDataTable.Rows.Count > 0)
                {
                    try
                    {
                        // One try covers the whole loop, so an exception part way returns
                        // "false|审核失败" while refunds handled before it keep their update.
                        foreach (DataRow dr in AllDataTable.Rows)
                        {
                            long _iid = AppGlobal.StrToLong(dr["IID"].ToString());//退款单号
                            // Rows whose IID converts to 0 are skipped without a message.
                            if (_iid != 0)
                            {
                                new VelneRo(strBurst_Charge).HSPR_RefundSecFees_UpdateAudit(vCommID, _iid, Bp.LoginUserCode, Bp.LoginRoles.Replace("'", ""), AppGlobal.StrToInt(iIsAudit));
                            }
                        }

                        if (iIsAudit == "1")
                        {
                            ErrMeg = "true|退款审核已通过";
                        }
                        else if (iIsAudit == "2")
                        {
                            ErrMeg = "true|退款审核不通过";
                        }
                        else
                        {
                            ErrMeg = "false|没有审核的费用";
                        }
                    }
                    catch
                    {
                        ErrMeg = "false|审核失败";
                    }
                }
                else
                {
                    ErrMeg = "false|没有审核的费用";
                }
            }
            else
            {
                ErrMeg = "false|审核失败";
            }
            return ErrMeg;
        }

        private string RefundMultiAuditNew(DataTable Data)
        {
            // Applies the decision to the single refund named by the RefundID column through
            // HSPR_RefundSecFees_UpdateAuditNew, on the main connection and the login community;
            // FromIndex is not read here.
            string ErrMeg = "false|审核失败";
            DataRow vRow = Data.Rows[0];

            string iIsAudit = "";
            if (Data.Columns.Contains("iIsAudit"))
            {
                iIsAudit = vRow["iIsAudit"].ToString();
            }

            string vRefundID = "";
            if (Data.Columns.Contains("RefundID"))
            {
                vRefundID = vRow["RefundID"].ToString();
            }

            // As in RefundMultiAudit, only "0" is refused before the call, and the message is
            // chosen from the decision afterwards.
            if (iIsAudit != "0")
            {
                try
                {
                    int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundSecFees_UpdateAuditNew(vCommID, AppGlobal.StrToLong(vRefundID), Bp.LoginUserCode, Bp.LoginRoles.Replace("'", ""), AppGlobal.StrToInt(iIsAudit));

                    if (iIsAudit == "1")
                    {
                        ErrMeg = "true|退款审核已通过";
                    }
                    else if (iIsAudit == "2")
                    {
                        ErrMeg = "true|退款审核不通过";
                    }
                    else
                    {
                        ErrMeg = "false|没有审核的费用";
                    }

                }
                catch
                {
                    ErrMeg = "false|审核失败";
                }
            }
            else
            {
                ErrMeg = "false|审核失败";
            }
            return ErrMeg;
        }
        #endregion

        #region 开始缓收优惠审核
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string LateFeeAfterList(DataTable Data)
        {
            // Returns unpaged grid JSON of deferred fee rows from HSPR_Fees_ReceiveLaterFilter for
            // the login community, with the returned row count as the total.
            DataRow vRow = Data.Rows[0];



            int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            //客户ID
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            //房间ID
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }
            //确认状态
            string iIsCharge = "";
            if (Data.Columns.Contains("iIsCharge"))
            {
                iIsCharge = vRow["iIsCharge"].ToString();
            }

            long iCustID = AppGlobal.StrToLong(vCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(vRoomID.ToString());
            // FeesID 0, IsAudit 0 and IsCheck 1 are fixed arguments; only customer, room and the
            // charge state come from the request.
            long iFeesID = 0;
            int iIsAudit = 0;
            int iIsCheck = 1;
            int iisCharge = AppGlobal.StrToInt(iIsCharge.ToString());
            // A missing or zero customer ID is passed to the procedure as -1.
            if (iCustID == 0)
            {
                iCustID = -1;
            }
            DataTable vDataTable = new VelneRo(Bp.LoginSQLConnStr).HSPR_Fees_ReceiveLaterFilter(vCommID, iCustID, iRoomID, iFeesID, iIsAudit, iIsCheck, iisCharge);
            return JSONHelper.DataTableToEasyUiJson(vDataTable.Rows.Count, vDataTable);
        }

        /// <summary>
        /// 缓收确认
        /// </summary>
        /// <param name="Data"></param> 
        /// <returns></returns>
        private string LateFeeAfter(DataTable Data)
        {
            DataRow vRow = Data.Rows[0];


            // One timestamp is taken before the loop so every fee in the batch receives the same
            // audit date.
            string iAuditDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            string iIsAudit = "";
            if (Data.Columns.Contains("iIsAudit"))
            {
                iIsAudit = vRow["iIsAudit"].ToString();
            }

            // AllData is a required column holding a JSON array whose rows carry FeesID.
            DataTable AllDataTable = JSONHelper.JsonToDataTable(vRow["AllData"].ToString());
            if (AllDataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in AllDataTable.Rows)
                {
                    long _iFeesID = AppGlobal.StrToLong(dr["FeesID"].ToString());//流水号

                    // Fees whose FeesID converts to 0 are skipped.
                    if (_iFeesID != 0)
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Fees_UpdateLateFeeAfter(_iFeesID, AppGlobal.StrToInt(iIsAudit), iAuditDate);
                    }
                }
                // iIsAudit "1" reports a confirmation and "0" a revocation; the updates above have
                // already run with the given value before the message is chosen.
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

        #region 滞纳减免
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string WaiversLateFeeList(DataTable Data)
        {
            // Pages late-fee rows of the login community from view_HSPR_Fees_WaiversLateFee_Filter
            // on the read connection, limited to unpaid fees or fees with an outstanding late
            // amount, and stores the fragment in Bp.LoginExcelSQL.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            //费用生成年月1
            string vCreYear1 = "";
            if (Data.Columns.Contains("CreYear1"))
            {
                vCreYear1 = vRow["CreYear1"].ToString();
            }
            string vCreMonth1 = "";
            if (Data.Columns.Contains("CreMonth1"))
            {
                vCreMonth1 = vRow["CreMonth1"].ToString();
            }
            //费用生成年月2
            string vCreYear2 = "";
            if (Data.Columns.Contains("CreYear2"))
            {
                vCreYear2 = vRow["CreYear2"].ToString();
            }
            string vCreMonth2 = "";
            if (Data.Columns.Contains("CreMonth2"))
            {
                vCreMonth2 = vRow["CreMonth2"].ToString();
            }

            //减免选择
            string vIsWaived = "";
            if (Data.Columns.Contains("IsWaived"))
            {
                vIsWaived = vRow["IsWaived"].ToString();
            }
            //房间
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }
            //客户名称
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            //费用名称
            string vCostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                vCostIDs = vRow["CostIDs"].ToString();
            }
            //客户状态
            string vRoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                vRoomState = vRow["RoomState"].ToString();
            }

            #region 获取查询条件
            int iICommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int iCreYear1 = AppGlobal.StrToInt(vCreYear1.ToString());
            int iCreMonth1 = AppGlobal.StrToInt(vCreMonth1.ToString());
            int iCreYear2 = AppGlobal.StrToInt(vCreYear2.ToString());
            int iCreMonth2 = AppGlobal.StrToInt(vCreMonth2.ToString());
            // The due date window runs from day 1 of the first year and month to day 31 of the
            // second, as CheckDate returns them; both bounds are always added.
            string vStartDate = AppGlobal.CheckDate(iCreYear1.ToString(), iCreMonth1.ToString(), "1");
            string vEndDate = AppGlobal.CheckDate(iCreYear2.ToString(), iCreMonth2.ToString(), "31");

            string strSearch = "";
            strSearch = "  and CommID = " + Bp.LoginCommID + " ";

            strSearch = strSearch + " And (IsCharge = 0 or DebtsLateAmount > 0) ";

            // IsWaived "1" shows rows that already have a waiver (WaivID > 0); any other value,
            // including empty, shows rows without one.
            if (vIsWaived.ToString() == "1")
            {
                strSearch = strSearch + " and WaivID > 0 ";
            }
            else
            {
                strSearch = strSearch + " and WaivID = 0 ";
            }
            if (vRoomID.ToString() != "")
            {
                strSearch = strSearch + " And RoomID = " + AppGlobal.StrToLong(vRoomID).ToString() + " ";
            }
            if (vCustID.ToString() != "")
            {
                strSearch = strSearch + " And CustID = " + AppGlobal.StrToLong(vCustID).ToString() + " ";
            }
            // Everything except digits and commas is removed before the list goes into IN (...);
            // "12, 15;x" becomes "12,15", and a list that ends up empty adds no condition.
            string strCostIDs = Regex.Replace(vCostIDs.ToString(), "[^0-9,]", "");
            if (strCostIDs != "")
            {
                strSearch = strSearch + " and CostID in (" + strCostIDs + ") ";
            }
            strSearch = strSearch + " and datediff(day,'" + vStartDate + "',FeesDueDate) >= 0 ";
            strSearch = strSearch + " and datediff(day,'" + vEndDate + "',FeesDueDate) <= 0 ";
            // RoomState adds a condition only when it converts to a non-zero integer.
            if (AppGlobal.StrToInt(vRoomState.ToString()) != 0)
            {
                strSearch = strSearch + " and RoomState = " + AppGlobal.StrToInt(vRoomState.ToString()).ToString() + " ";
            }

            Bp.LoginExcelSQL = strSearch;
            #endregion

            string TableName = "view_HSPR_Fees_WaiversLateFee_Filter";
            // The list always uses the read connection and the login community; FromIndex is not
            // read here.
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "FeesID", 0, TableName, "FeesID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        /// 滞纳减免
        /// </summary>
        /// <param name="Data"></param> 
        /// <returns></returns>
        private string WaiversLateFeeInWaiv(DataTable Data)
        {
            // Applies one late-fee waiver setting to each fee in AllData through
            // HSPR_WaiversLateFee_InWaiv, passing the row's FeesID and current WaivID with the
            // shared type, amount, clearance date, rate, user and memo.
            DataRow vRow = Data.Rows[0];


            string strMeg = "";
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // WaivType and WaivMemo are read without a column check, so both columns must be
            // present in the request.
            int iWaivType = AppGlobal.StrToInt(vRow["WaivType"].ToString());

            string vWaivFeesAmount = "";
            if (Data.Columns.Contains("WaivFeesAmount"))
            {
                vWaivFeesAmount = vRow["WaivFeesAmount"].ToString();
            }
            decimal iWaivFeesAmount = AppGlobal.StrToDec(vWaivFeesAmount);
            string iClearanceDate = "";
            if (Data.Columns.Contains("LateFeeEndDate"))
            {
                iClearanceDate = AppGlobal.StrDateToDate(vRow["LateFeeEndDate"].ToString());
            }
            string vWaivRates = "";
            if (Data.Columns.Contains("WaivRates"))
            {
                vWaivRates = vRow["WaivRates"].ToString();
            }
            decimal iWaivRates = AppGlobal.StrToDec(vWaivRates);
            // The rate arrives as a percentage and is divided by 100: a WaivRates of 15 is passed
            // as 0.15.
            decimal iWaivTypeRates = Convert.ToDecimal((Convert.ToDouble(iWaivRates) / 100));
            string iWaivMemo = vRow["WaivMemo"].ToString();

            string iUserCode = Bp.LoginUserCode;
            DataTable AllDataTable = JSONHelper.JsonToDataTable(vRow["AllData"].ToString());
            if (AllDataTable.Rows.Count > 0)
            {
                try
                {
                    // A single try wraps the loop; an exception returns "false|减免失败" while fees
                    // handled earlier keep their waiver.
                    foreach (DataRow dr in AllDataTable.Rows)
                    {
                        long iFeesID = AppGlobal.StrToLong(dr["FeesID"].ToString());//流水号
                        long iiWaivID = AppGlobal.StrToLong(dr["WaivID"].ToString());//收费记录
                        if (iFeesID != 0)
                        {
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversLateFee_InWaiv(iCommID, iiWaivID, iFeesID, iWaivType, iWaivFeesAmount, iClearanceDate, iWaivTypeRates, iUserCode, iWaivMemo);
                        }
                    }
                    strMeg = "true|减免成功";
                }
                catch
                {
                    strMeg = "false|减免失败";
                }
            }
            else
            {
                strMeg = "false|没有减免的费用";
            }
            return strMeg;

        }
        /// <summary>
        /// 取消滞纳减免
        /// </summary>
        /// <param name="Data"></param> 
        /// <returns></returns>
        private string WaiversLateFeeUnWaiv(DataTable Data)
        {
            // Cancels late-fee waivers for the fees in AllData; a row reaches
            // HSPR_WaiversLateFee_UnWaiv only when both its FeesID and WaivID are non-zero, so
            // rows without a waiver are skipped silently.
            DataRow vRow = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string iUserCode = Bp.LoginUserCode;
            DataTable AllDataTable = JSONHelper.JsonToDataTable(vRow["AllData"].ToString());
            if (AllDataTable.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow dr in AllDataTable.Rows)
                    {
                        long iFeesID = AppGlobal.StrToLong(dr["FeesID"].ToString());//流水号
                        long iiWaivID = AppGlobal.StrToLong(dr["WaivID"].ToString());//收费记录
                        if (iFeesID != 0 && iiWaivID != 0)
                        {
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversLateFee_UnWaiv(iCommID, iiWaivID, iFeesID, iUserCode);
                        }
                    }
                    // The success text is returned once the loop finishes, whatever number of rows
                    // were skipped.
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

        #region 预存冲抵审核
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string AuditingPreList(DataTable Data)
        {
            // Pages pre-deposit offset batch headers from view_HSPR_AuditingPre_Filter with the
            // same day range, state, type name, range and cost name filters as the fee batch list,
            // keyed on AuditID.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            //生成日期（起始）
            string vStartPreDate = "";
            if (Data.Columns.Contains("StartPreDate"))
            {
                vStartPreDate = vRow["StartPreDate"].ToString();
            }
            //生成日期（结束）
            string vEndPreDate = "";
            if (Data.Columns.Contains("EndPreDate"))
            {
                vEndPreDate = vRow["EndPreDate"].ToString();
            }
            //选择审核
            string vIsAuditing = "";
            if (Data.Columns.Contains("IsAuditing"))
            {
                vIsAuditing = vRow["IsAuditing"].ToString();
            }
            //类别名称
            string iCAuditTypeName = "";
            if (Data.Columns.Contains("AuditTypeName"))
            {
                iCAuditTypeName = vRow["AuditTypeName"].ToString();
            }
            //生成范围
            string vPreRange = "";
            if (Data.Columns.Contains("PreRange"))
            {
                vPreRange = vRow["PreRange"].ToString();
            }
            //费用名称
            string vCostName = "";
            if (Data.Columns.Contains("CostName"))
            {
                vCostName = vRow["CostName"].ToString();
            }

            #region 获取查询条件
            string strSearch = "";
            string strICommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    strICommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }
            strSearch = "  and CommID = " + AppGlobal.ChkStr(strICommID) + "  ";
            string sStartPreDate = AppGlobal.StrDateToDate(vStartPreDate.ToString());
            string sEndPreDate = AppGlobal.StrDateToDate(vEndPreDate.ToString());
            if (sStartPreDate != "")
            {
                strSearch = strSearch + " and datediff(day,'" + AppGlobal.ChkStr(sStartPreDate) + "',PreDate) >= 0 ";
            }
            if (sEndPreDate != "")
            {
                strSearch = strSearch + " and datediff(day,'" + AppGlobal.ChkStr(sEndPreDate) + "',PreDate) <= 0 ";
            }
            if (vIsAuditing != "")
            {
                strSearch = strSearch + " and IsAuditing = " + AppGlobal.StrToInt(vIsAuditing).ToString();
            }
            if (iCAuditTypeName != "")
            {
                strSearch = strSearch + " and AuditTypeName = '" + AppGlobal.ToWildcard(AppGlobal.ChkStr(iCAuditTypeName)) + "' ";
            }
            if (vPreRange != "")
            {
                strSearch = strSearch + " and PreRange like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(vPreRange)) + "%' ";
            }
            if (vCostName != "")
            {
                strSearch = strSearch + " and CostName like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(vCostName)) + "%' ";
            }
            // A header stays visible when its AuditID has an AuditType 3 auditing row for a role
            // from funGetSysRoleCode, or when it has no SourceID.
            strSearch = strSearch + " and ( (AuditID in (" +
                                       " select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a " +
                                       " inner join PMS_Base..funGetSysRoleCode('" + Bp.LoginRoles.Replace("'", "") + "') as b " +
                                       " on a.RoleCode = b.value " +
                                       " where   (AuditType = 3) group by SourceID)" +
                                       ")" +
                                       "or (isnull(SourceID,0) = 0) " +
                                       ") ";
            #endregion

            string TableName = "view_HSPR_AuditingPre_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "AuditID", 1, TableName, "AuditID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        /// 预存冲抵审核-清除缓存
        /// </summary>
        /// <param name="Data"></param> 
        /// <returns></returns>
        private string AuditingPreDelHis(DataTable Data)
        {
            // Calls HSPR_AuditingPre_DelHis for the resolved community and reports the outcome as
            // text; a non-empty FromIndex picks both the community and the connection.
            DataRow vRow = Data.Rows[0];
            string vCommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    vCommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }
            try
            {
                new VelneRo(strBurst_Charge).HSPR_AuditingPre_DelHis(AppGlobal.StrToInt(vCommID));
                return "true|清除成功";
            }
            catch
            {
                return "true|清除失败";
            }
        }
        /// <summary>
        /// 预存冲抵审核-审核
        /// </summary>
        /// <param name="Data"></param> 
        /// <returns></returns>
        private string AuditingPreAudit(DataTable Data)
        {
            // Checks the login roles against the batch's FeesRoleCodes chain, runs the approve or
            // reject step, then stamps this role's AuditType 3 row. An empty chain returns an
            // empty string and changes nothing.
            DataRow vRow = Data.Rows[0];

            string iIsAudit = "";
            if (Data.Columns.Contains("iIsAuditing"))
            {
                iIsAudit = vRow["iIsAuditing"].ToString();
            }
            string strReturn = "";
            if (iIsAudit != "")
            {
                if (!string.IsNullOrEmpty(vRow["FeesRoleCodes"].ToString()))
                {
                    string[] _audits = vRow["FeesRoleCodes"].ToString().Split('|');
                    // Only the first six characters of the first code before '|' take part in the
                    // role check, so that code must be at least six characters long.
                    if (Bp.LoginRoles.IndexOf(_audits[0].Substring(0, 6)) > -1)
                    {
                        // Approval with more than one code in the chain skips AuditPreAudit_Yes
                        // and only stamps the role row; any decision other than "1" goes to
                        // AuditPreAudit_No.
                        if (iIsAudit == "1")
                        {
                            if (_audits.Length == 1)
                            {
                                strReturn = AuditPreAudit_Yes(Data);
                            }
                        }
                        else
                        {
                            strReturn = AuditPreAudit_No(Data);
                        }
                        // A failed step returns its message and leaves the role row unstamped; an
                        // empty result from a skipped approval still goes on to the stamp and the
                        // success text.
                        if (strReturn.StartsWith("false|"))
                        {
                            return strReturn;
                        }

                        // The stamp matches the batch's AuditID as SourceID, AuditType 3 and the
                        // six-character role code, and records the user, current time and
                        // decision.
                        string strSQL = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='" + AppGlobal.ChkStr(iIsAudit) + "' where SourceID='" + AppGlobal.StrToLong(vRow["AuditID"].ToString()).ToString() + "' and audittype='3' and rolecode='" + AppGlobal.ChkStr(_audits[0].Substring(0, 6)) + "' ";
                        new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQL);
                        return "true|审核成功";
                    }
                    else
                    {
                        return "false|审核失败,没有权限!";
                    }
                }
                else
                    return strReturn;
            }
            else
            {
                return "false|审核失败";
            }
        }
        /// <summary>
        /// 预存冲抵审核-审核通过
        /// </summary>
        private string AuditPreAudit_Yes(DataTable Data)
        {
            // Approves a pre-deposit offset batch: after the closed-month check it marks the batch
            // approved, reads the detail count and IID bounds, and hands them with the returned
            // offset ID to a workAuditPre run that decides the result.
            DataRow vRow = Data.Rows[0];
            #region 审核通过检查期间是否已经财务扎账
            string iCreYear = "";
            if (Data.Columns.Contains("CreYear"))
            {
                iCreYear = vRow["CreYear"].ToString();
            }

            string iCreMonth = "";
            if (Data.Columns.Contains("CreMonth"))
            {
                iCreMonth = vRow["CreMonth"].ToString();
            }
            string iAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                iAuditID = vRow["AuditID"].ToString();
            }
            int sCreYear = AppGlobal.StrToInt(iCreYear.ToString());
            int sCreMonth = AppGlobal.StrToInt(iCreMonth.ToString());
            // Year and month must both be non-zero, else the generic failure text is returned and
            // nothing changes.
            if (sCreYear != 0 && sCreMonth != 0)
            {
                int iICommID = AppGlobal.StrToInt(Bp.LoginCommID);

                string strBurst_Charge = "";
                strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
                if (vRow.Table.Columns.Contains("FromIndex"))
                {
                    string _str = vRow["FromIndex"].ToString();
                    if (!string.IsNullOrEmpty(_str))
                    {
                        iICommID = AppGlobal.StrToInt(_str);
                        strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                    }
                }
                // The checked period runs from day 1 at 00:00:00 to day 31 at 23:59:59 of the
                // creation month, on the resolved connection and community.
                string iBDate = AppGlobal.CheckDateTime(sCreYear.ToString(), sCreMonth.ToString(), "1", "0", "0", "0");
                string iEDate = AppGlobal.CheckDateTime(sCreYear.ToString(), sCreMonth.ToString(), "31", "23", "59", "59");
                bool blnCheck = new VelneRo(strBurst_Charge).HSPR_RecknoFees_Check(iICommID, iBDate, iEDate);
                if (blnCheck == true)
                {
                    return "false|" + iBDate + "到" + iEDate + "期间内已经财务扎账！";
                }
                else
                {
                    try
                    {
                        long iOffsetID = 0;
                        long iIID = AppGlobal.StrToLong(iAuditID.ToString());
                        int iAudit = 1;
                        long iSumCounts = 0;
                        long iMinIID = 0;
                        long iMaxIID = 0;
                        // HSPR_AuditingPre_Audit returns the offset ID that workAuditPre needs, so
                        // it has to run before the work object is filled.
                        iOffsetID = new VelneRo(strBurst_Charge).HSPR_AuditingPre_Audit(iICommID, iIID, iAudit, Bp.LoginUserCode, Bp.LoginRoles);
                        DataTable Datatable = new VelneRo(strBurst_Charge).HSPR_AuditingPreDetail_FilterCount(iIID);
                        if (Datatable.Rows.Count > 0)
                        {
                            DataRow R = Datatable.Rows[0];
                            iSumCounts = AppGlobal.StrToLong(R["Counts"].ToString());
                            iMinIID = AppGlobal.StrToLong(R["MinIID"].ToString());
                            iMaxIID = AppGlobal.StrToLong(R["MaxIID"].ToString());
                        }
                        Datatable.Dispose();

                        // workAuditPre receives the connection, batch ID, offset ID, detail count
                        // and IID bounds before dowork is called.
                        workAuditPre work = new workAuditPre();
                        work.SQLConnStr = strBurst_Charge;
                        work.iAuditID = AppGlobal.StrToLong(iAuditID.ToString());
                        work.iOffsetID = iOffsetID;
                        work.iCounts = iSumCounts;
                        work.iMinIID = iMinIID;
                        work.iMaxIID = iMaxIID;
                        // dowork runs within this call; success requires State to be
                        // BgWorkState.完成 afterwards, otherwise ErrMsg follows "false|".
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
                        return "false|审核失败";
                    }
                }
            }
            else
            {
                return "false|审核失败";
            }

            #endregion
        }
        /// <summary>
        /// 预存冲抵审核-审核不通过
        /// </summary>
        private string AuditPreAudit_No(DataTable Data)
        {
            // Rejects the batch with decision 2 on the resolved connection and community; AuditID
            // is read without a column check, and any exception gives "false|审核失败".
            try
            {
                DataRow vRow = Data.Rows[0];
                string vCommID = Bp.LoginCommID;
                string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
                if (vRow.Table.Columns.Contains("FromIndex"))
                {
                    string _str = vRow["FromIndex"].ToString();
                    if (!string.IsNullOrEmpty(_str))
                    {
                        vCommID = _str;
                        strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                    }
                }

                long iAuditID = AppGlobal.StrToLong(vRow["AuditID"].ToString());
                int iAudit = 2;

                new VelneRo(strBurst_Charge).HSPR_AuditingPre_Audit(AppGlobal.StrToInt(vCommID), iAuditID, iAudit, Bp.LoginUserCode, Bp.LoginRoles);
                return "true|审核成功";
            }
            catch
            {
                return "false|审核失败";
            }
        }
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string AuditingPreDetail(DataTable Data)
        {
            // Pages the detail rows of one pre-deposit offset batch with the same building,
            // region, type, room, customer and cost filters as the fee batch detail list, sorted
            // by IID then CostSNum, and stores the fragment in Bp.LoginExcelSQL.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            string vAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                vAuditID = vRow["AuditID"].ToString();
            }
            //楼宇
            string vBuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                vBuildSNum = vRow["BuildSNum"].ToString();
            }
            //区域
            string vRegionSNum = "";
            if (Data.Columns.Contains("RegionSNum"))
            {
                vRegionSNum = vRow["RegionSNum"].ToString();
            }
            //客户类型
            string vCustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                vCustTypeID = vRow["CustTypeID"].ToString();
            }
            //收费方式
            string vChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                vChargeTypeID = vRow["ChargeTypeID"].ToString();
            }
            //房间ID
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }
            //费用项
            string vCostID = "";
            if (Data.Columns.Contains("CostID"))
            {
                vCostID = vRow["CostID"].ToString();
            }
            //客户名称
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }

            //是否对比
            string iIsTake = "";
            if (Data.Columns.Contains("IsTake"))
            {
                iIsTake = vRow["IsTake"].ToString();
            }
            #region 获取查询条件
            string strSearch = "";
            string strICommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    strICommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }

            strSearch = "  and CommID = " + AppGlobal.StrToLong(strICommID).ToString() + "  and AuditID = " + AppGlobal.StrToLong(vAuditID).ToString() + " ";
            // KeyAll and empty values skip the building, region, customer type and charge type
            // conditions; other values pass through StrToLong.
            if (vBuildSNum.ToString() != "")
            {
                if (vBuildSNum.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And BuildSNum = " + AppGlobal.StrToLong(vBuildSNum).ToString() + " ";
                }
            }
            if (vRegionSNum.ToString() != "")
            {
                if (vRegionSNum.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And RegionSNum = " + AppGlobal.StrToLong(vRegionSNum).ToString() + " ";
                }
            }
            if (vCustTypeID.ToString() != "")
            {
                if (vCustTypeID.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And CustTypeID = " + AppGlobal.StrToLong(vCustTypeID).ToString() + " ";
                }
            }
            if (vChargeTypeID.ToString() != "")
            {
                if (vChargeTypeID.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And ChargeTypeID = " + AppGlobal.StrToLong(vChargeTypeID).ToString() + " ";
                }
            }
            if (vRoomID.ToString() != "")
            {
                strSearch = strSearch + " and RoomID = " + AppGlobal.StrToLong(vRoomID).ToString() + " ";
            }
            if (vCustID.ToString() != "")
            {
                strSearch = strSearch + " and CustID = " + AppGlobal.StrToLong(vCustID).ToString() + " ";
            }
            if (vCostID.ToString() != "")
            {
                strSearch = strSearch + " and CostID = " + AppGlobal.StrToLong(vCostID).ToString() + " ";
            }
            Bp.LoginExcelSQL = strSearch;
            #endregion

            string TableName = "view_HSPR_AuditingPreDetail_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "IID,CostSNum", 0, TableName, "IID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }

        /// <summary>
        /// 冲抵审核
        /// </summary>
        /// <param name="data"></param> 
        /// <returns></returns>
        private string PrecOffsetDetail(DataTable data)
        {
            // AuditID is required and read without a column check.
            var vRow = data.Rows[0];
            var vAuditID = AppGlobal.StrToLong(vRow["AuditID"].ToString());
            var detailCount = 0;
            decimal offsetTotal = 0.00M;

            #region 冲抵审核信息
            TbHSPRAuditingPre tbAuditPre = new TbHSPRAuditingPre();
            tbAuditPre.AuditID = vAuditID;
            // The header is read by AuditID through the ref record; details are read only when a
            // header exists, so an unknown batch returns a count of 0 and a total of 0.
            DataTable auditPreTable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingPre_Base_Filter(ref tbAuditPre);
            #endregion

            #region 冲抵信息详细
            if (auditPreTable.Rows.Count > 0)
            {
                TbHSPRAuditingPreDetail tbAuditPreDetail = new TbHSPRAuditingPreDetail();
                tbAuditPreDetail.AuditID = vAuditID;
                DataTable auditPreDetailTable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AuditingPreDetail_Base_Filter(ref tbAuditPreDetail);
                foreach (DataRow dr in auditPreDetailTable.Rows)
                {
                    // Example: detail OffsetAmount values of 100 and 50.25 give a total of 150.25
                    // and a count of 2.
                    offsetTotal = offsetTotal + AppGlobal.StrToDec(dr["OffsetAmount"].ToString());//冲抵金额
                }
                detailCount = auditPreDetailTable.Rows.Count;   //冲抵数量
            }
            #endregion

            // The header table, detail count and offset total are passed to bm in that order, and
            // the result is serialized with Json.NET.
            bm<DataTable, int, decimal> toFront = new bm<DataTable, int, decimal>(auditPreTable, detailCount, offsetTotal);
            return JsonConvert.SerializeObject(toFront);
        }

        #endregion

        #region 减免审核

        private string WaiversFeeAuditList(DataTable Data)
        {
            // Pages waiver applications of the community from view_HSPR_WaiversFee_Audit_Filter,
            // filtered by room, customer, cost items, audit state and waiver category, keyed and
            // sorted on WaivID.
            int pageCount, recordCount;
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            DataRow vRow = Data.Rows[0];
            //客户
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            //房间
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }

            #region 获取查询条件
            string strSearch = "";
            string vCommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    vCommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }
            strSearch = "  and CommID = " + AppGlobal.ChkStr(vCommID) + "  ";

            if (vRoomID.ToString() != "")
            {
                strSearch = strSearch + " And RoomID = " + AppGlobal.StrToLong(vRoomID).ToString() + " ";
            }
            if (vCustID.ToString() != "")
            {
                strSearch = strSearch + " And CustID = " + AppGlobal.StrToLong(vCustID).ToString() + " ";
            }
            //费用项过滤
            string _strCostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                _strCostIDs = vRow["CostIDs"].ToString();
            }
            // Everything except digits and commas is removed before the IN (...) list; a list left
            // empty adds no condition.
            string strCostIDs = Regex.Replace(_strCostIDs.ToString(), "[^0-9,]", "");
            if (strCostIDs != "")
            {
                strSearch = strSearch + " and CostID in (" + strCostIDs + ") ";
            }

            string _strSelAudit = "";
            if (Data.Columns.Contains("SelAudit"))
            {
                _strSelAudit = vRow["SelAudit"].ToString();
            }
            string strSelAudit = _strSelAudit.ToString();
            // A non-empty SelAudit becomes an exact IsAudit match after StrToInt.
            if (strSelAudit != "")
            {
                strSearch = strSearch + " And IsAudit = " + AppGlobal.StrToInt(strSelAudit).ToString() + " ";
            }
            string WaiversCategory = "";
            if (Data.Columns.Contains("WaiversCategory"))
            {
                WaiversCategory = vRow["WaiversCategory"].ToString();
            }
            if (WaiversCategory != "")
            {
                strSearch = strSearch + " and WaiversCategory = '" + AppGlobal.ChkStr(WaiversCategory) + "' ";
            }

            // The fragment is stored so a later call can reuse the same filter.
            Bp.LoginExcelSQL = strSearch;
            #endregion
            string TableName = "view_HSPR_WaiversFee_Audit_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "WaivID", 1, TableName, "WaivID");
            return JSONHelper.ToEasyUiGrid(dsList);

        }

        private string WaiversFeeAudit(DataTable Data)
        {
            //审核操作
            string _str = "";

            DataRow vRow = Data.Rows[0];
            // AllData arrives without surrounding brackets and is wrapped in "[...]" to form a
            // JSON array, so the column holds one or more comma-separated JSON objects.
            DataTable AllDataTable = JSONHelper.JsonToDataTable("[" + vRow["AllData"].ToString() + "]");

            //查询数据
            #region 获取数据
            foreach (DataRow dr in AllDataTable.Rows)
            {
                long vWaivID = AppGlobal.StrToLong(dr["WaivID"].ToString());
                //审核类型
                string iIsAuditing = "";
                if (Data.Columns.Contains("iIsAuditing"))
                {
                    iIsAuditing = Data.Rows[0]["iIsAuditing"].ToString();
                }
                string IsAudit = "";
                if (AllDataTable.Columns.Contains("IsAudit"))
                {
                    IsAudit = dr["IsAudit"].ToString();
                }
                #region 审核减免
                #region 根据权限标识审核和反审
                if (iIsAuditing == "1" || iIsAuditing == "2")
                {
                    // A row is handled only when it has a role chain and its IsAudit is "0";
                    // otherwise the text reports that no pending step exists or that it was
                    // already audited.
                    if ((!string.IsNullOrEmpty(dr["WaivRoleCodes"].ToString())) && IsAudit == "0")
                    {
                        string[] _audits = dr["WaivRoleCodes"].ToString().Split('|');
                        // The first six characters of the first code before '|' must appear in the
                        // login roles.
                        if (Bp.LoginRoles.IndexOf(_audits[0].Substring(0, 6)) > -1)
                        {
                            // Approval calls WaiversFeeAudit_Yes only when the chain holds a
                            // single code; rejection always calls WaiversFeeAudit_No.
                            if (iIsAuditing == "1")
                            {
                                if (_audits.Length == 1)
                                {
                                    _str = WaiversFeeAudit_Yes(Data, vWaivID);
                                }
                            }
                            else if (iIsAuditing == "2")
                            {
                                _str = WaiversFeeAudit_No(Data, vWaivID);
                            }

                            // Stamps this role's row in Tb_HSPR_WaiversFeeAuditing for the waiver
                            // with the user, time and decision, whichever branch ran above and
                            // whatever it returned.
                            string strSQL = @"
                            UPDATE PMS_Base..Tb_HSPR_WaiversFeeAuditing
                                SET AuditUserCode = '" + Bp.LoginUserCode + @"',
                                    AuditDate = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"',
                                    IsAudit = '" + iIsAuditing + @"'
                                WHERE WaivID = '" + vWaivID.ToString() + @"'
                                      AND RoleCode = '" + AppGlobal.ChkStr(_audits[0].Substring(0, 6)) + @"'";

                            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQL);

                            // When no step ran, as for an approval with several codes left, the
                            // stamp alone counts as success.
                            if (string.IsNullOrEmpty(_str))
                            {
                                _str = "true|审核成功！";
                            }
                        }
                        else
                        {
                            _str = "false|审核失败,没有权限!";
                        }
                    }
                    else
                    {
                        _str = "false|无待审流程或已审核，审核失败！";
                    }
                }
                else if (iIsAuditing == "0")
                {
                    _str = WaiversFeeAudit_Cancel(Data);
                }
                else
                {
                    _str = "false|审核失败";
                }
                #endregion
                #endregion          
            }
            return _str;
            #endregion
        }
        /// <summary>
        /// 审核成功
        /// </summary>
        /// <param name="Data">传递过来的全部数据</param>
        /// <param name="WaivID">减免编号</param>
        /// <returns></returns>
        private string WaiversFeeAudit_Yes(DataTable Data, long WaivID)
        {
            // Approves one waiver only after HSPR_WaiversFee_IsCheck returns true; a false check
            // returns the text about fees in the period being under collection or frozen and
            // nothing is updated. AuditReason is a required column.
            DataRow vRow = Data.Rows[0];
            int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            string vAuditReason = vRow["AuditReason"].ToString();

            string vAuditUserCode = Bp.LoginUserCode;
            // AllData is read here only to confirm it is not empty; the waiver itself comes from
            // the WaivID argument.
            DataTable AllDataTable = JSONHelper.JsonToDataTable(vRow["AllData"].ToString());
            bool bolChecked = false;
            if (AllDataTable.Rows.Count > 0)
            {
                string strBurst_Charge = "";

                strBurst_Charge = Bp.ContionString_Burst_Charge_Main;

                if (vRow.Table.Columns.Contains("FromIndex"))
                {
                    string _str = vRow["FromIndex"].ToString();
                    if (!string.IsNullOrEmpty(_str))
                    {
                        vCommID = AppGlobal.StrToInt(_str);
                        strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                    }
                }
                if (WaivID != 0)
                {
                    // Only the waiver ID is given to the check; the other arguments are zero or
                    // empty.
                    bool IsCheck = new VelneRo(strBurst_Charge).HSPR_WaiversFee_IsCheck(WaivID, 0, 0, 0, 0, "", "");
                    if (IsCheck)
                    {
                        // Decision 1 is recorded with the login user, quote-stripped roles and
                        // AuditReason in the resolved community.
                        new VelneRo(strBurst_Charge).HSPR_WaiversFee_UpdateAudit(vCommID, WaivID, vAuditUserCode, Bp.LoginRoles.Replace("'", ""), vAuditReason, 1);
                    }
                    else
                    {
                        bolChecked = true;
                    }
                }
                if (bolChecked)
                {
                    return "false|期间有费用已经进行托收或冻结，不能减免审核!";
                }

                return "true|审核成功";
            }
            else
            {
                return "false|没有审核的数据";
            }
        }

        private string WaiversFeeAudit_Cancel(DataTable Data)
        {
            // Reverses the audit of each waiver in AllData. Waivers with offset details are
            // refused when the day of the first detail's WaivDate is closed or when any detail
            // fails HSPR_WaiversFee_OffsetDelCheck; otherwise all details are deleted and the
            // audit is cancelled. Refused waivers are counted and named by CustName, and the text
            // starts with "true|" whenever the loop finishes.
            DataRow vRow = Data.Rows[0];
            int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string vAuditReason = vRow["AuditReason"].ToString();

            string vAuditUserCode = Bp.LoginUserCode;
            DataTable AllDataTable = JSONHelper.JsonToDataTable(vRow["AllData"].ToString());
            if (AllDataTable.Rows.Count > 0)
            {
                try
                {
                    string ExcMessag = "";
                    int iOkSum = 0;//成功总数
                    int iSumErr = 0;
                    string strBurst_Charge = "";
                    strBurst_Charge = Bp.ContionString_Burst_Charge_Main;

                    if (vRow.Table.Columns.Contains("FromIndex"))
                    {
                        string _str = vRow["FromIndex"].ToString();
                        if (!string.IsNullOrEmpty(_str))
                        {
                            vCommID = AppGlobal.StrToInt(_str);
                            strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                        }
                    }
                    foreach (DataRow dr in AllDataTable.Rows)//反审核所有减免
                    {
                        long vWaivID = AppGlobal.StrToLong(dr["WaivID"].ToString());
                        if (vWaivID != 0)
                        {
                            #region
                            TbHSPROffsetWaivDetail tbHSPROffsetWaivDetail = new TbHSPROffsetWaivDetail();
                            // Only live details (IsDelete = 0) of this waiver in the resolved
                            // community are read.
                            tbHSPROffsetWaivDetail.SQLEx = " and CommID =" + vCommID + " and WaivID=" + vWaivID + " and IsDelete = 0";

                            DataTable dtBaseFilter = new VelneRo(strBurst_Charge).HSPR_OffsetWaivDetail_Base_Filter(ref tbHSPROffsetWaivDetail);
                            if (dtBaseFilter.Rows.Count > 0)
                            {
                                // The closed-period check covers the whole day of the first detail
                                // row's WaivDate, from 00:00:00 to 23:59:59.
                                string tmpTimeStr = dtBaseFilter.Rows[0]["WaivDate"].ToString();
                                DateTime tmpTime = AppGlobal.StrToDate(tmpTimeStr);


                                string BDate = AppGlobal.CheckDateTime(tmpTime.Year.ToString(), tmpTime.Month.ToString(), tmpTime.Day.ToString(), "0", "0", "0");
                                string EDate = AppGlobal.CheckDateTime(tmpTime.Year.ToString(), tmpTime.Month.ToString(), tmpTime.Day.ToString(), "23", "59", "59");
                                bool blnCheck = new VelneRo(strBurst_Charge).HSPR_RecknoFees_Check(vCommID, BDate, EDate);
                                if (blnCheck == true)
                                {
                                    iSumErr++;
                                    ExcMessag = ExcMessag + dr["CustName"].ToString() + "," + BDate + "到" + EDate + "期间内已经财务扎账！" + ",";
                                }
                                else
                                {
                                    bool isException = false;
                                    string strTip = "";
                                    // Every detail is checked before any is deleted, so a waiver
                                    // with one blocked detail keeps all of its details; the first
                                    // non-empty tip stops the scan and becomes the reason.
                                    foreach (DataRow temp in dtBaseFilter.Rows)
                                    {
                                        long iiid = AppGlobal.StrToLong(temp["IID"].ToString());
                                        strTip = new VelneRo(strBurst_Charge).HSPR_WaiversFee_OffsetDelCheck(iiid);
                                        if (strTip != "")
                                        {
                                            isException = true;
                                            break;
                                        }
                                    }
                                    if (isException)
                                    {
                                        iSumErr++;
                                        ExcMessag = ExcMessag + dr["CustName"].ToString() + "," + strTip + ",";
                                    }
                                    else
                                    {
                                        foreach (DataRow temp in dtBaseFilter.Rows)
                                        {
                                            long iiid = AppGlobal.StrToLong(temp["IID"].ToString());
                                            new VelneRo(strBurst_Charge).HSPR_WaiversFee_OffsetDel(iiid, Bp.LoginUserCode);
                                        }

                                        // The audit is cancelled only after every detail has been
                                        // deleted.
                                        new VelneRo(strBurst_Charge).HSPR_WaiversFee_CancelAudit(vCommID, vWaivID, vAuditUserCode, vAuditReason);
                                    }
                                }
                            }
                            else
                            {
                                // A waiver without live offset details is cancelled directly, with
                                // no period check.
                                new VelneRo(strBurst_Charge).HSPR_WaiversFee_CancelAudit(vCommID, vWaivID, vAuditUserCode, vAuditReason);
                            }
                            #endregion
                        }
                    }
                    // Example: five waivers with two refused give iOkSum 3, and the text reports
                    // five selected, three succeeded and two failed with their reasons.
                    iOkSum = AllDataTable.Rows.Count - iSumErr;
                    string sReturnMess = "true|本次选择" + AllDataTable.Rows.Count.ToString() + "条,其中" + iOkSum.ToString() + "审核成功";
                    if (iSumErr != 0)
                    {
                        sReturnMess = sReturnMess + "," + iSumErr.ToString() + "条，审核失败," +
                                      ExcMessag + "条。失败原因：" + ExcMessag;
                    }

                    return sReturnMess;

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
        /// <summary>
        /// 审核不成功
        /// </summary>
        /// <param name="Data">传递过来的全部数据</param>
        /// <param name="WaivID">减免编号</param>
        /// <returns></returns>
        private string WaiversFeeAudit_No(DataTable Data, long WaivID)
        {
            // Rejects one waiver by calling HSPR_WaiversFee_UpdateAudit with decision 2 on the
            // main connection and the login community; AllData only has to be non-empty, and a
            // WaivID of 0 returns success without a call.
            DataRow vRow = Data.Rows[0];
            int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string vAuditReason = vRow["AuditReason"].ToString();
            string vAuditUserCode = Bp.LoginUserCode;
            DataTable AllDataTable = JSONHelper.JsonToDataTable(vRow["AllData"].ToString());
            if (AllDataTable.Rows.Count > 0)
            {
                try
                {
                    if (WaivID != 0)
                    {
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_UpdateAudit(vCommID, WaivID, vAuditUserCode, Bp.LoginRoles.Replace("'", ""), vAuditReason, 2);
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

        #region 减免修改管理
        private string WaiversFeeList(DataTable Data)
        {
            // Pages waivers of the login community that were submitted for audit and created
            // inside the requested day range, on the main connection.
            int pageCount, recordCount;

            DataRow vRow = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            //客户
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            //房间
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }

            //修改日期开始
            string vEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                vEditBeginDate = vRow["EditBeginDate"].ToString();
            }
            //修改日期结束
            string vEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                vEditEndDate = vRow["EditEndDate"].ToString();
            }

            // The begin date is extended to 00:00:00 and the end date to 23:59:59 so the BETWEEN
            // covers both whole days.
            string iBeginDateTime = vEditBeginDate + " 00:00:00";
            string iEndDateTime = vEditEndDate + " 23:59:59";

            #region 获取查询条件
            string strSearch = "  and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString() + "  ";
            strSearch = strSearch + " and IsSubmitAudit = 1 ";
            strSearch = strSearch + " and WaivCreDate between '" + AppGlobal.ChkStr(iBeginDateTime) + "' and '" + AppGlobal.ChkStr(iEndDateTime) + "' ";
            if (vRoomID.ToString() != "")
            {
                strSearch = strSearch + " and RoomID = " + AppGlobal.StrToLong(vRoomID).ToString() + " ";
            }
            if (vCustID.ToString() != "")
            {
                strSearch = strSearch + " and CustID = " + AppGlobal.StrToLong(vCustID).ToString() + " ";
            }
            #endregion
            string TableName = "view_HSPR_WaiversFee_Audit_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "WaivID", 1, TableName, "WaivID");
            return JSONHelper.ToEasyUiGrid(dsList);

        }
        private string CanCelWaiversFeeAudit(DataTable Data)
        {
            // Audits a change to an existing waiver. AuditType 1 approves: the change is applied
            // through HSPR_WaiversFee_UpdateModifyAudit only when WaivRoleCodes holds one code,
            // and this role's auditing row is stamped with IsAudit '1'. AuditType 2 rejects: the
            // update runs with 2 and the row is stamped with IsAudit '0'. A missing AuditType
            // stays -1 and returns the wrong-type text.
            DataRow vRow = Data.Rows[0];
            int iAudit = -1;//审核标识
            string iReason = string.Empty;
            long iWaivID = 0;
            string strWaivRoleCodes = string.Empty;

            if (Data.Columns.Contains("AuditType"))
            {
                iAudit = AppGlobal.StrToInt(vRow["AuditType"].ToString());
            }
            if (Data.Columns.Contains("AuditReason"))
            {
                iReason = vRow["AuditReason"].ToString();
            }
            if (Data.Columns.Contains("WaivID"))
            {
                iWaivID = AppGlobal.StrToLong(vRow["WaivID"].ToString());
            }
            if (Data.Columns.Contains("WaivRoleCodes"))
            {
                strWaivRoleCodes = vRow["WaivRoleCodes"].ToString();
            }

            if (iAudit == 1)
            {
                string[] _audits = strWaivRoleCodes.Split('|');
                // WaivRoleCodes must hold at least six characters before its first '|' for
                // Substring(0, 6); those six characters must appear in the login roles.
                if (Bp.LoginRoles.IndexOf(_audits[0].Substring(0, 6)) > -1)
                {
                    if (_audits.Length == 1)
                    {
                        string vAuditReason = iReason;
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_WaiversFee_UpdateModifyAudit(iWaivID, 1, Bp.LoginUserCode, vAuditReason);
                    }
                    string strSQL = "update PMS_Base..Tb_HSPR_WaiversFeeAuditing set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='1' where WaivID='" + iWaivID.ToString() + "' and rolecode='" + AppGlobal.ChkStr(_audits[0].Substring(0, 6)) + "' ";
                    // Both stamps run on PubConstant.PrivateConnectionString and match the waiver
                    // and the six-character role code.
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSQL);
                    return "true|审核成功！";
                }
                else
                {
                    return "false|审核失败，没有权限！";
                }
            }
            else if (iAudit == 2)
            {
                string[] _audits = strWaivRoleCodes.Split('|');
                if (Bp.LoginRoles.IndexOf(_audits[0].Substring(0, 6)) > -1)
                {
                    string vAuditReason = iReason;
                    // Rejection needs no single-code chain and runs its update on
                    // Bp.LoginSQLConnStr.
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_WaiversFee_UpdateModifyAudit(iWaivID, 2, Bp.LoginUserCode, vAuditReason);
                    string strSQL = "update PMS_Base..Tb_HSPR_WaiversFeeAuditing set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='0' where WaivID='" + iWaivID.ToString() + "'  and rolecode='" + AppGlobal.ChkStr(_audits[0].Substring(0, 6)) + "' ";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSQL);
                    return "true|审核成功！";
                }
                else
                {
                    return "false|审核失败，没有权限！";
                }
            }
            else
            {
                return "false|审核失败，审核类型错误！";
            }
        }

        #endregion

        #endregion

        #region 票据管理

        private string ReceiptsList(DataTable Data)
        {
            // Chooses the receipt list by DrReceive: "0" all kinds, "1" fee receipts, "2" and "6"
            // pre-deposit receipts with AccountWay 3 and 8, "3" refund receipts. Other values
            // return an empty string, and DrReceive is a required column.
            DataRow vRow = Data.Rows[0];
            string _str = "";
            switch (vRow["DrReceive"].ToString())
            {
                case "0": //全部
                    _str = RepealFeesReceiveReceiptsAllList(Data);
                    break;
                case "1": //收费
                    _str = RepealFeesReceiveReceiptsList(Data);
                    break;
                case "2": //预存登记
                    _str = RepealPreCostsReceiptsList(Data, 3);
                    break;
                case "3": //退款
                    _str = RepealRefundReceiptsList(Data);
                    break;
                case "6": //预存收费
                    _str = RepealPreCostsReceiptsList(Data, 8);
                    break;
                default:
                    break;
            }
            return _str;
        }

        private string RepealReceiptsAudit(DataTable Data)
        {
            // Chooses the void audit by DrReceive: "1" fee receipts, "2" and "6" pre-deposit
            // receipts, "3" refund receipts; "0" and other values return an empty string.
            DataRow vRow = Data.Rows[0];
            string _str = "";

            switch (vRow["DrReceive"].ToString())
            {
                case "1": //收费
                    _str = RepealFeesReceiveReceiptsAudit(Data);
                    break;
                case "2": //预存登记
                    _str = RepealPreCostsReceiptsAudit(Data);
                    break;
                case "3": //退款
                    _str = RepealRefundReceiptsAudit(Data);
                    break;
                case "6": //预存收费
                    _str = RepealPreCostsReceiptsAudit(Data);
                    break;
                default:
                    break;
            }
            return _str;
        }

        private string ReceiptsDetail(DataTable data)
        {
            // Returns one receipt with its replacement bill numbers: VType "1" reads a fee receipt
            // on the main connection, "2" a pre-deposit receipt on the read connection, and each
            // is wrapped in BulkDatas with the comma list from GetNewBillsSign before Json.NET
            // serializes it. Any other VType gives an empty string.
            DataRow vRow = data.Rows[0];
            long _receID = AppGlobal.StrToLong(vRow["ReceID"].ToString());
            if (vRow["VType"].ToString() == "1")
            {
                TbHSPRFeesReceipts tbFeesReceipt = new TbHSPRFeesReceipts();
                tbFeesReceipt.ReceID = _receID;
                DataTable _dbFilter = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_Base_Filter(ref tbFeesReceipt);
                //票号备注
                string strNewBillsSign = GetNewBillsSign(_receID, "1");
                BulkDatas bulkDatas = new BulkDatas(_dbFilter, strNewBillsSign);
                return JsonConvert.SerializeObject(bulkDatas);
            }
            else if (vRow["VType"].ToString() == "2")
            {
                TbHSPRPreCostsReceipts tbPreReceipt = new TbHSPRPreCostsReceipts();
                tbPreReceipt.SQLEx = " and ReceID = " + _receID.ToString();
                DataTable _dbFilter = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_PreCostsReceipts_Filter(ref tbPreReceipt);

                //票号备注
                string strNewBillsSign = GetNewBillsSign(_receID, "2");
                BulkDatas bulkDatas = new BulkDatas(_dbFilter, strNewBillsSign);
                return JsonConvert.SerializeObject(bulkDatas);
            }
            return "";
        }
        private string GetNewBillsSign(long iReceID, string Type)
        {
            // Joins the BillsSign of every BillKind 0 row recorded for this source type and
            // receipt ID with commas; rows "A01" and "A02" give "A01,A02", and no rows give an
            // empty string. Type is placed into the SQL as given.
            string strNewBillsSign = "";
            string strSQL = " and SourceType = " + Type + " and SourceID = " + iReceID.ToString() + " and BillKind = 0 ";
            TbHSPRBillUseInstead tbBillUseInstead = new TbHSPRBillUseInstead();
            tbBillUseInstead.SQLEx = strSQL;
            DataTable Datatable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BillUseInstead_Base_Filter(ref tbBillUseInstead);
            foreach (DataRow R in Datatable.Rows)
            {
                if (strNewBillsSign != "")
                {
                    strNewBillsSign = strNewBillsSign + "," + R["BillsSign"].ToString();
                }
                else
                {
                    strNewBillsSign = R["BillsSign"].ToString();
                }
            }
            Datatable.Dispose();
            return strNewBillsSign;
        }
        #region 审核

        #region 收费审核

        private string RepealFeesReceiveReceiptsAudit(DataTable Data)
        {
            // Audits a request to void a fee receipt. "ok" runs the closed-day, already-audited
            // and repeal checks, records the approval, and for a receipt with IsRefer 1 voids it
            // with its pre-deposit details, offset details, fee details and the receipt row, then
            // can restore the bill number. "cancel" records a rejection (2).
            DataRow vRow = Data.Rows[0];
            string _str = "";

            string strReceID = vRow["ReceID"].ToString();
            long iReceID = AppGlobal.StrToLong(strReceID);
            string iAccounterCode = Bp.LoginUserCode;
            string iAccounterRoles = Bp.LoginRoles;
            string iAccounterDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            int isAudit = 1;
            int IsRestore = 0;

            int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str1 = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str1))
                {
                    vCommID = AppGlobal.StrToInt(_str1);
                    strBurst_Charge = Bp.GetBurstConnection(_str1, "Charge", "Main");
                }
            }

            // CommandName is compared in lower case, so "OK" and "ok" take the same branch; any
            // other value returns the failure text.
            switch (vRow["CommandName"].ToString().ToLower())
            {
                case "ok":
                    IsRestore = AppGlobal.StrToInt(vRow["IsRestore"].ToString());//作废票号是否恢复标识
                    // BillsDate is required for "ok"; the whole day of that date is checked for a
                    // finance close.
                    DateTime _dt = AppGlobal.StrToDate(vRow["BillsDate"].ToString());//收费日期，用于判断是否已经财务扎账
                    string BDate = AppGlobal.CheckDateTime(_dt.Year.ToString(), _dt.Month.ToString(), _dt.Day.ToString(), "0", "0", "0");
                    string EDate = AppGlobal.CheckDateTime(_dt.Year.ToString(), _dt.Month.ToString(), _dt.Day.ToString(), "23", "59", "59");
                    bool blnCheck = new VelneRo(strBurst_Charge).HSPR_RecknoFees_Check(vCommID, BDate, EDate);
                    if (blnCheck == true)
                    {
                        _str = "false|" + BDate + "到" + EDate + "期间内已经财务扎账！";
                    }
                    else
                    {
                        // A receipt that HSPR_FeesReceipts_IsCheck reports as audited cannot be
                        // voided.
                        bool IsCheck = new VelneRo(strBurst_Charge).HSPR_FeesReceipts_IsCheck(iReceID);
                        if (IsCheck)
                        {
                            _str = "false|收款收据已经审核，不能撤消!";
                        }
                        else
                        {
                            long iErrorID = 0;
                            // A non-empty text from HSPR_FeesReceipts_CheckRepeal names the
                            // blocker and is put before the refusal text.
                            string strMsg = new VelneRo(strBurst_Charge).HSPR_FeesReceipts_CheckRepeal(iReceID);
                            if (strMsg != "")
                            {
                                _str = "false|" + strMsg + "票据不能作废!";
                            }
                            else
                            {
                                isAudit = 1;
                                // The approval is recorded with IsRestore before the IsRefer test,
                                // so it stays recorded even when the void below does not run.
                                new VelneRo(strBurst_Charge).HSPR_FeesReceipts_UpdateAudit(iReceID, isAudit, iAccounterCode, iAccounterRoles, IsRestore);

                                // LoadFeesReceiptsIsRefer returns 0 when the receipt is not found,
                                // which leads to the failure text.
                                if (LoadFeesReceiptsIsRefer(iReceID) == 1)
                                {
                                    //作废操作
                                    new VelneRo(strBurst_Charge).HSPR_FeesReceipts_Repeal(iReceID);
                                    _str = "true|审核成功";

                                    // Pre-deposit details linked to this receipt with SourceType 1
                                    // are voided one by one by RecdID; rows whose RecdID converts
                                    // to 0 are skipped.
                                    string strSearch = "  and CommID = " + vCommID + " and IsDelete = 0 ";
                                    strSearch = strSearch + " and ReceID = " + iReceID.ToString() + " and SourceType = 1 ";

                                    //作废预存收费产生的预存冲抵记录
                                    #region 作废预存收费产生的预存冲抵记录
                                    TbHSPRPreCostsDetail tbPreCostsDetail = new TbHSPRPreCostsDetail();
                                    tbPreCostsDetail.SQLEx = strSearch;
                                    DataTable tmpDataTablePreCostsDetail = new VelneRo(strBurst_Charge).HSPR_PreCostsDetail_Base_Filter(ref tbPreCostsDetail);
                                    iErrorID = 0;
                                    foreach (DataRow r4 in tmpDataTablePreCostsDetail.Rows)
                                    {
                                        iErrorID = AppGlobal.StrToLong(r4["RecdID"].ToString());
                                        if (iErrorID != 0)
                                        {
                                            new VelneRo(strBurst_Charge).HSPR_PreCostsDetail_Repeal(iErrorID);
                                        }
                                    }
                                    tmpDataTablePreCostsDetail.Dispose();
                                    #endregion

                                    //作废预存冲抵收费产生的预存冲抵记录
                                    #region 作废预存冲抵收费产生的预存冲抵记录
                                    string strSQLWhere = "  and CommID = " + vCommID + " and IsDelete = 0 ";
                                    strSQLWhere = strSQLWhere + " and ReceID = " + iReceID.ToString() + " ";
                                    TbHSPROffsetPreDetail tbOffsetPreDetail = new TbHSPROffsetPreDetail();
                                    tbOffsetPreDetail.SQLEx = strSQLWhere;
                                    DataTable tmpDatatable = new VelneRo(strBurst_Charge).HSPR_OffsetPreDetail_Base_Filter(ref tbOffsetPreDetail);
                                    iErrorID = 0;
                                    foreach (DataRow r1 in tmpDatatable.Rows)
                                    {
                                        iErrorID = AppGlobal.StrToLong(r1["IID"].ToString());
                                        if (iErrorID != 0)
                                        {
                                            // Offset details of this receipt are deleted with the
                                            // reason text "收费撤销" and the login user.
                                            new VelneRo(strBurst_Charge).HSPR_OffsetPreDetail_Delete(iErrorID, Bp.LoginUserCode, "收费撤销");
                                        }
                                    }
                                    tmpDatatable.Dispose();
                                    #endregion

                                    //作废收费记录
                                    #region 作废收费记录
                                    string strSQLWhere1 = "  and CommID = " + vCommID + " and IsDelete = 0 ";
                                    strSQLWhere1 = strSQLWhere1 + " and ReceID = " + iReceID.ToString() + " ";
                                    TbHSPRFeesDetail tbFeesDetail = new TbHSPRFeesDetail();
                                    tbFeesDetail.SQLEx = strSQLWhere1;
                                    DataTable tmpDatatable1 = new VelneRo(strBurst_Charge).HSPR_FeesDetail_Base_Filter(ref tbFeesDetail);
                                    iErrorID = 0;
                                    foreach (DataRow r in tmpDatatable1.Rows)
                                    {
                                        iErrorID = AppGlobal.StrToLong(r["RecdID"].ToString());
                                        if (iErrorID != 0)
                                        {
                                            new VelneRo(strBurst_Charge).HSPR_FeesDetail_Base_Delete(iErrorID);
                                        }
                                    }
                                    tmpDatatable1.Dispose();
                                    #endregion

                                    //作废收费票据
                                    new VelneRo(strBurst_Charge).HSPR_FeesReceipts_Base_Delete(iReceID);
                                    _str = "true|审核成功";

                                    // With IsRestore 1 the bill number is freed by deleting its
                                    // usage row, found by BillTypeID and BillsSign among
                                    // SourceType 1 and 4; a checked usage row is kept and the text
                                    // notes the bill was not restored.
                                    if (IsRestore == 1)
                                    {
                                        TbHSPRFeesReceipts feesReceipts = new TbHSPRFeesReceipts();
                                        feesReceipts.ReceID = iReceID;
                                        DataTable Datatable = new VelneRo(strBurst_Charge).HSPR_FeesReceipts_Base_Filter(ref feesReceipts);
                                        if (Datatable.Rows.Count > 0)
                                        {
                                            DataRow R = Datatable.Rows[0];
                                            string iBillsSign = R["BillsSign"].ToString();//票据编号（like方式）
                                            string iBillTypeID = R["BillTypeID"].ToString();//票据类别ID
                                            string strSQLWhere2 = " and BillTypeID = " + iBillTypeID.ToString() + " ";
                                            strSQLWhere2 = strSQLWhere2 + " and BillsSign = '" + iBillsSign + "' ";
                                            strSQLWhere2 = strSQLWhere2 + " and (SourceType = 1 or SourceType = 4)";
                                            TbHSPRBillUse tbBillUse = new TbHSPRBillUse();
                                            tbBillUse.SQLEx = strSQLWhere2;
                                            DataTable Datatable2 = new VelneRo(strBurst_Charge).HSPR_BillUse_Base_Filter(ref tbBillUse);
                                            if (Datatable2.Rows.Count > 0)
                                            {
                                                // Only the first matching usage row is examined.
                                                DataRow R2 = Datatable2.Rows[0];
                                                int iiIsCheck = AppGlobal.StrToInt(R2["IsCheck"].ToString());
                                                string iiiID = R2["IID"].ToString();
                                                if (iiIsCheck == 1)
                                                {
                                                    _str += ",票据已审核,票据未恢复成功";
                                                }
                                                else
                                                {
                                                    if (AppGlobal.StrToLong(iiiID) != 0)
                                                    {
                                                        new VelneRo(strBurst_Charge).HSPR_BillUse_Base_Delete(AppGlobal.StrToLong(iiiID));
                                                        _str += ",票号已恢复";
                                                    }
                                                }
                                            }
                                            Datatable2.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        _str += ",票号未恢复";
                                    }
                                }
                                else
                                {
                                    _str = "false|审核失败";
                                }
                            }
                        }
                    }
                    break;
                // cancel only records the rejection; nothing is voided or restored.
                case "cancel":
                    try
                    {
                        isAudit = 2;
                        IsRestore = 0;
                        // The rejection passes IsRestore 0 whatever the request held.
                        new VelneRo(strBurst_Charge).HSPR_FeesReceipts_UpdateAudit(iReceID, isAudit, iAccounterCode, iAccounterRoles, IsRestore);
                        _str = "true|审核成功";
                    }
                    catch
                    {
                        _str = "false|审核失败";
                    }
                    break;
                default:
                    _str = "false|审核失败";
                    break;
            }
            return _str;
        }
        #endregion

        #region 预存审核
        private string RepealPreCostsReceiptsAudit(DataTable Data)
        {
            // Audits a request to void a pre-deposit receipt, used for DrReceive "2" and "6". "ok"
            // runs the same closed-day, audited and repeal checks as fee receipts, revokes its
            // offsets, and voids it only when its pre-deposit details pass the repeal check.
            DataRow vRow = Data.Rows[0];
            string _str = "";

            string strReceID = vRow["ReceID"].ToString();
            long iReceID = AppGlobal.StrToLong(strReceID);
            string iAccounterCode = Bp.LoginUserCode;
            string iAccounterRoles = Bp.LoginRoles;
            string iAccounterDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            int isAudit = 1;
            int IsRestore = 0;

            int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str1 = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str1))
                {
                    vCommID = AppGlobal.StrToInt(_str1);
                    strBurst_Charge = Bp.GetBurstConnection(_str1, "Charge", "Main");
                }
            }

            switch (vRow["CommandName"].ToString().ToLower())
            {
                case "ok":
                    IsRestore = AppGlobal.StrToInt(vRow["IsRestore"].ToString());//作废票号是否恢复标识
                    DateTime _dt = AppGlobal.StrToDate(vRow["BillsDate"].ToString());//收费日期，用于判断是否已经财务扎账
                    string BDate = AppGlobal.CheckDateTime(_dt.Year.ToString(), _dt.Month.ToString(), _dt.Day.ToString(), "0", "0", "0");
                    string EDate = AppGlobal.CheckDateTime(_dt.Year.ToString(), _dt.Month.ToString(), _dt.Day.ToString(), "23", "59", "59");

                    bool blnCheck = new VelneRo(strBurst_Charge).HSPR_RecknoFees_Check(vCommID, BDate, EDate);
                    if (blnCheck == true)
                    {
                        _str = "false|" + BDate + "到" + EDate + "期间内已经财务扎账！";
                    }
                    else
                    {
                        bool IsCheck = new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_IsCheck(iReceID);
                        if (IsCheck)
                        {
                            _str = "false|预存收据已经审核，不能撤消!";
                        }
                        else
                        {
                            long iErrorID = 0;
                            string strMsg = new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_CheckRepeal(iReceID);
                            if (strMsg != "")
                            {
                                _str = "false|" + strMsg + "票据不能作废!";
                            }
                            else
                            {
                                // Offsets made from this receipt are revoked first, with the given
                                // reason text, before its details are checked.
                                new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_RepealOffset(iReceID, Bp.LoginUserCode, "撤销预存登记同时撤销冲抵");

                                bool blnCheckChildData = false;
                                //作废预存收费产生的预存冲抵记录
                                #region 作废预存收费产生的预存冲抵记录
                                string strSearch = "  and CommID = " + vCommID + " and IsDelete = 0 ";
                                // Only details created by the receipt itself, with SourceType null
                                // or 0, are considered.
                                strSearch = strSearch + " and ReceID = " + iReceID.ToString() + " and isnull(SourceType,0) = 0 ";

                                TbHSPRPreCostsDetail tbFeesDetail = new TbHSPRPreCostsDetail();
                                tbFeesDetail.SQLEx = strSearch;
                                DataTable tmpDataTablePreCostsDetail = new VelneRo(strBurst_Charge).HSPR_PreCostsDetail_Base_Filter(ref tbFeesDetail);
                                iErrorID = 0;
                                foreach (DataRow r4 in tmpDataTablePreCostsDetail.Rows)
                                {
                                    iErrorID = AppGlobal.StrToLong(r4["RecdID"].ToString());
                                    if (iErrorID != 0)
                                    {
                                        // The scan stops at the first detail that fails
                                        // HSPR_PreCostsDetail_CheckRepeal, leaving
                                        // blnCheckChildData false; this call uses
                                        // Bp.ContionString_Burst_Charge_Main.
                                        blnCheckChildData = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_CheckRepeal(iErrorID);//检测数据回退
                                        if (!blnCheckChildData)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // The void, detail deletes and receipt delete run only when
                                // blnCheckChildData is true after the scan, and the approval is
                                // recorded after them.
                                if (blnCheckChildData)
                                {
                                    //作废预存冲抵收费产生的预存冲抵记录
                                    new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_Repeal(iReceID);
                                    #region 作废预存冲抵收费产生的预存冲抵记录
                                    // The same detail rows read for the check are now deleted by
                                    // RecdID.
                                    foreach (DataRow r4 in tmpDataTablePreCostsDetail.Rows)
                                    {
                                        iErrorID = AppGlobal.StrToLong(r4["RecdID"].ToString());
                                        if (iErrorID != 0)
                                        {
                                            new VelneRo(strBurst_Charge).HSPR_PreCostsDetail_Base_Delete(iErrorID);
                                        }
                                    }
                                    #endregion

                                    #region 作废预存收费记录
                                    new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_Delete(iReceID);
                                    #endregion

                                    isAudit = 1;
                                    new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_UpdateAudit(iReceID, isAudit, iAccounterCode, iAccounterRoles, IsRestore);
                                    _str = "true|审核成功";
                                    if (IsRestore == 1)
                                    {
                                        TbHSPRPreCostsReceipts tbPreCostsReceipt = new TbHSPRPreCostsReceipts();
                                        tbPreCostsReceipt.ReceID = iReceID;
                                        DataTable Datatable = new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_Filter(ref tbPreCostsReceipt);
                                        if (Datatable.Rows.Count > 0)
                                        {
                                            DataRow R = Datatable.Rows[0];
                                            string iBillsSign = R["BillsSign"].ToString();//票据编号（like方式）
                                            string iBillTypeID = R["BillTypeID"].ToString();//票据类别ID

                                            // Bill usage rows of this community or of CommID 0
                                            // with SourceType 2 or 6 are searched for the number
                                            // to restore.
                                            string strSQLWhere2 = " and (CommID = " + vCommID + " or CommID = 0) ";
                                            strSQLWhere2 = strSQLWhere2 + " and BillTypeID = " + iBillTypeID.ToString() + " ";
                                            strSQLWhere2 = strSQLWhere2 + " and BillsSign = '" + iBillsSign + "' ";
                                            strSQLWhere2 = strSQLWhere2 + " and (SourceType = 2 or SourceType = 6)";
                                            TbHSPRBillUse tbBillUse = new TbHSPRBillUse();
                                            tbBillUse.SQLEx = strSQLWhere2;
                                            DataTable Datatable2 = new VelneRo(strBurst_Charge).HSPR_BillUse_Base_Filter(ref tbBillUse);
                                            if (Datatable2.Rows.Count > 0)
                                            {
                                                DataRow R2 = Datatable2.Rows[0];
                                                int iiIsCheck = AppGlobal.StrToInt(R2["IsCheck"].ToString());
                                                string iiiID = R2["IID"].ToString();
                                                if (iiIsCheck == 1)
                                                {
                                                    _str += ",票据已审核,票据未恢复成功";
                                                }
                                                else
                                                {
                                                    if (AppGlobal.StrToLong(iiiID) != 0)
                                                    {
                                                        new VelneRo(strBurst_Charge).HSPR_BillUse_Base_Delete(AppGlobal.StrToLong(iiiID));
                                                        _str += ",票号已恢复";
                                                    }
                                                }
                                            }
                                            Datatable2.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        _str += ",票号未恢复";
                                    }
                                }
                                else
                                {
                                    // When the check fails, the request is recorded as rejected
                                    // (2) and the returned text says that existing offsets leave
                                    // too little balance to revoke.
                                    _str = "true|已有冲抵，余额不足，不能撤消！";
                                    isAudit = 2;
                                    new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_UpdateAudit(iReceID, isAudit, iAccounterCode, iAccounterRoles, IsRestore);
                                }
                                tmpDataTablePreCostsDetail.Dispose();
                                #endregion


                                iErrorID = 0;
                            }
                        }
                    }
                    break;
                case "cancel":
                    try
                    {
                        isAudit = 2;
                        IsRestore = 0;
                        // The rejection passes IsRestore 0 and the login roles.
                        new VelneRo(strBurst_Charge).HSPR_PreCostsReceipts_UpdateAudit(iReceID, isAudit, iAccounterCode, Bp.LoginRoles, IsRestore);
                        _str = "true|审核成功";
                    }
                    catch
                    {
                        _str = "false|审核失败";
                    }
                    break;
                default:
                    _str = "false|审核失败";
                    break;
            }
            return _str;
        }
        #endregion

        #region 退款审核

        private string RepealRefundReceiptsAudit(DataTable Data)
        {
            // Audits a request to void a refund receipt with the same closed-day, audited and
            // repeal checks; on "ok" it records the approval, then for IsRefer 1 calls
            // HSPR_RefundFeesReceipts_Repeal and can restore the bill number from SourceType 5
            // usage rows.
            DataRow vRow = Data.Rows[0];
            string _str = "";

            string strReceID = vRow["ReceID"].ToString();
            long iReceID = AppGlobal.StrToLong(strReceID);
            string iAccounterCode = Bp.LoginUserCode;
            string iAccounterRoles = Bp.LoginRoles;
            string iAccounterDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            int isAudit = 1;
            int IsRestore = 0;

            int vCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str1 = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str1))
                {
                    vCommID = AppGlobal.StrToInt(_str1);
                    strBurst_Charge = Bp.GetBurstConnection(_str1, "Charge", "Main");
                }
            }

            switch (vRow["CommandName"].ToString().ToLower())
            {
                case "ok":
                    IsRestore = AppGlobal.StrToInt(vRow["IsRestore"].ToString());//作废票号是否恢复标识
                    DateTime _dt = AppGlobal.StrToDate(vRow["BillsDate"].ToString());//收费日期，用于判断是否已经财务扎账
                    string BDate = AppGlobal.CheckDateTime(_dt.Year.ToString(), _dt.Month.ToString(), _dt.Day.ToString(), "0", "0", "0");
                    string EDate = AppGlobal.CheckDateTime(_dt.Year.ToString(), _dt.Month.ToString(), _dt.Day.ToString(), "23", "59", "59");
                    bool blnCheck = new VelneRo(strBurst_Charge).HSPR_RecknoFees_Check(vCommID, BDate, EDate);
                    if (blnCheck == true)
                    {
                        _str = "false|" + BDate + "到" + EDate + "期间内已经财务扎账！";
                    }
                    else
                    {
                        bool IsCheck = new VelneRo(strBurst_Charge).HSPR_RefundFeesReceipts_IsCheck(iReceID);
                        if (IsCheck)
                        {
                            _str = "false|退款凭据已经审核，不能撤消!";
                        }
                        else
                        {
                            string strMsg = new VelneRo(strBurst_Charge).HSPR_RefundFeesReceipts_CheckRepeal(iReceID);
                            if (strMsg != "")
                            {
                                _str = "false|" + strMsg + "票据不能作废!";
                            }
                            else
                            {
                                isAudit = 1;
                                new VelneRo(strBurst_Charge).HSPR_RefundFeesReceipts_UpdateAudit(iReceID, isAudit, iAccounterCode, iAccounterRoles, IsRestore);
                                // LoadRefundFeesReceiptsIsRefer reads on the read connection; a
                                // missing receipt gives 0 and the failure text.
                                if (LoadRefundFeesReceiptsIsRefer(iReceID) == 1)
                                {
                                    new VelneRo(strBurst_Charge).HSPR_RefundFeesReceipts_Repeal(iReceID);
                                    _str = "true|审核成功";
                                    if (IsRestore == 1)
                                    {
                                        TbHSPRRefundFeesReceipts tbRefundFeesReceipts = new TbHSPRRefundFeesReceipts();
                                        tbRefundFeesReceipts.ReceID = iReceID;
                                        DataTable Datatable = new VelneRo(strBurst_Charge).HSPR_RefundFeesReceipts_Filter(ref tbRefundFeesReceipts);
                                        if (Datatable.Rows.Count > 0)
                                        {
                                            DataRow R = Datatable.Rows[0];
                                            string iBillsSign = R["BillsSign"].ToString();//票据编号（like方式）
                                            string iBillTypeID = R["BillTypeID"].ToString();//票据类别ID
                                            // The usage rows searched belong to this community or
                                            // to CommID 0.
                                            string strSQLWhere2 = " and (CommID = " + vCommID + " or CommID = 0) ";
                                            strSQLWhere2 = strSQLWhere2 + " and BillTypeID = " + iBillTypeID.ToString() + " ";
                                            strSQLWhere2 = strSQLWhere2 + " and BillsSign = '" + iBillsSign + "' ";
                                            strSQLWhere2 = strSQLWhere2 + " and SourceType = 5";
                                            TbHSPRBillUse tbBillUse = new TbHSPRBillUse();
                                            tbBillUse.SQLEx = strSQLWhere2;
                                            DataTable Datatable2 = new VelneRo(strBurst_Charge).HSPR_BillUse_Base_Filter(ref tbBillUse);
                                            if (Datatable2.Rows.Count > 0)
                                            {
                                                DataRow R2 = Datatable2.Rows[0];
                                                int iiIsCheck = AppGlobal.StrToInt(R2["IsCheck"].ToString());
                                                string iiiID = R2["IID"].ToString();
                                                if (iiIsCheck == 1)
                                                {
                                                    _str += ",票据已审核,票据未恢复成功";
                                                }
                                                else
                                                {
                                                    if (AppGlobal.StrToLong(iiiID) != 0)
                                                    {
                                                        new VelneRo(strBurst_Charge).HSPR_BillUse_Base_Delete(AppGlobal.StrToLong(iiiID));
                                                        _str += ",票号已恢复";
                                                    }
                                                }
                                            }
                                            Datatable2.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        _str += ",票号未恢复";
                                    }
                                }
                                else
                                {
                                    _str = "false|审核失败";
                                }
                            }
                        }
                    }
                    break;
                case "cancel":
                    try
                    {
                        isAudit = 2;
                        IsRestore = 0;
                        new VelneRo(strBurst_Charge).HSPR_RefundFeesReceipts_UpdateAudit(iReceID, isAudit, iAccounterCode, iAccounterRoles, IsRestore);
                        _str = "true|审核成功";
                    }
                    catch
                    {
                        _str = "false|审核失败";
                    }
                    break;
                default:
                    _str = "false|审核失败";
                    break;
            }
            return _str;
        }
        #endregion

        #endregion

        #region 列表

        /// <summary>
        /// 票据列表(收费+预存+退款)
        /// </summary>
        private string RepealFeesReceiveReceiptsAllList(DataTable Data)
        {
            // Lists fee, pre-deposit and refund receipts together: a procedure first fills
            // Tb_HSPR_RepealFeesReceiveReceiptsAll for this community, user, roles and state
            // flags, then the rows with SearchUserCode equal to the login user are paged.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            string vCommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    vCommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }
            int iCommID = AppGlobal.StrToInt(vCommID);
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }
            // SelIsCancel and SelIsRestore default to -1 when absent or empty; SelIsAudit defaults
            // to -1 only when its column is absent. These flags go to the fill procedure, not into
            // the where fragment.
            string vSelIsCancel = "-1";
            if (Data.Columns.Contains("SelIsCancel"))
            {
                if (vRow["SelIsCancel"].ToString() != "") vSelIsCancel = vRow["SelIsCancel"].ToString();
            }
            string vSelIsAudit = "-1";
            if (Data.Columns.Contains("SelIsAudit"))
            {
                vSelIsAudit = vRow["SelIsAudit"].ToString();
            }
            string vSelIsRestore = "-1";
            if (Data.Columns.Contains("SelIsRestore"))
            {
                if (vRow["SelIsRestore"].ToString() != "") vSelIsRestore = vRow["SelIsRestore"].ToString();
            }
            string vBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                vBillsSign = vRow["BillsSign"].ToString();
            }
            long iCustID = AppGlobal.StrToLong(vCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(vRoomID.ToString());
            string strSearch = " and CommID = " + iCommID.ToString() + " ";
            // Rows are limited to the login user's SearchUserCode, matching the user passed to the
            // fill procedure.
            strSearch = strSearch + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";

            //调用需要刷新的存储过程
            new VelneRo(strBurst_Charge).HSPR_RepealFeesReceiveReceiptsAll_InsUpdate(iCommID, Bp.LoginUserCode, Bp.LoginRoles, AppGlobal.StrToInt(vSelIsCancel), AppGlobal.StrToInt(vSelIsAudit), AppGlobal.StrToInt(vSelIsRestore));

            // The fill procedure above must finish before this table is paged, since the list
            // reads the rows it wrote.
            string TableName = "Tb_HSPR_RepealFeesReceiveReceiptsAll";
            strSearch = strSearch + " and CommID = " + iCommID.ToString() + " ";
            if (iCustID != 0)
            {
                strSearch = strSearch + " and CustID = " + iCustID.ToString() + " ";
            }
            if (iRoomID != 0)
            {
                strSearch = strSearch + " and RoomID = " + iRoomID.ToString() + " ";
            }
            if (vBillsSign.ToString() != "")
            {
                strSearch = strSearch + " and BillsSign like '%" + AppGlobal.ChkStr(vBillsSign.ToString()) + "%' ";
            }
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "IID", 0, TableName, "IID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        /// 票据列表-作废收费
        /// </summary>
        private string RepealFeesReceiveReceiptsList(DataTable Data)
        {
            // Pages fee receipts with IsRefer 1 of the login community, filtered by void, audit
            // and restore states, customer, room and bill number, and limited by roles on
            // AuditType 6.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            string vCommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    vCommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }

            int iCommID = AppGlobal.StrToInt(vCommID);
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }
            string vSelIsCancel = "";
            if (Data.Columns.Contains("SelIsCancel"))
            {
                vSelIsCancel = vRow["SelIsCancel"].ToString();
            }
            string vSelIsAudit = "";
            if (Data.Columns.Contains("SelIsAudit"))
            {
                vSelIsAudit = vRow["SelIsAudit"].ToString();
            }
            string vSelIsRestore = "";
            if (Data.Columns.Contains("SelIsRestore"))
            {
                vSelIsRestore = vRow["SelIsRestore"].ToString();
            }
            string vBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                vBillsSign = vRow["BillsSign"].ToString();
            }
            long iCustID = AppGlobal.StrToLong(vCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(vRoomID.ToString());
            // The community here comes from Bp.LoginCommID even when FromIndex changes the
            // connection.
            string strSearch = "  and CommID = " + Bp.LoginCommID + " and IsRefer = 1 ";
            if (vSelIsCancel != "")
            {
                strSearch = strSearch + " and isnull(IsDelete,0) = " + AppGlobal.StrToInt(vSelIsCancel).ToString() + "   ";
            }
            if (vSelIsAudit != "")
            {
                // SelIsAudit "1" keeps decided receipts (IsAudit 1 or 2), "0" keeps undecided ones
                // with null counted as 0, and other values add no condition.
                if (vSelIsAudit == "1")
                {
                    strSearch += " and (IsAudit = 1 or IsAudit = 2) ";
                }
                if (vSelIsAudit == "0")
                {
                    strSearch += " and isnull(IsAudit,0) = 0  ";
                }
            }
            if (vSelIsRestore != "")
            {
                strSearch = strSearch + " and isnull(IsRestore,0) = " + AppGlobal.StrToInt(vSelIsRestore).ToString() + "  ";
            }
            if (iCustID != 0)
            {
                strSearch = strSearch + " and CustID = " + iCustID.ToString() + " ";
            }
            if (iRoomID != 0)
            {
                strSearch = strSearch + " and RoomID = " + iRoomID.ToString() + " ";
            }
            if (vBillsSign.ToString() != "")
            {
                strSearch = strSearch + " and BillsSign like '%" + AppGlobal.ChkStr(vBillsSign.ToString()) + "%' ";
            }

            //权限
            strSearch = strSearch + " and ( (ReceID in (" +
                                       " select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a " +
                                       " inner join PMS_Base..funGetSysRoleCode('" + Bp.LoginRoles.Replace("'", "") + "') as b " +
                                       " on a.RoleCode = b.value " +
                                       " where  (AuditType = 6) group by SourceID)" +
                                       ")" +
                                       "or (isnull(SourceID,0) = 0) " +
                                       ") ";
            // The role clause above keeps receipts whose ReceID has an AuditType 6 auditing row
            // for the login roles, or which have no SourceID.
            string TableName = "view_HSPR_FeesReceipts_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "ReceID", 1, TableName, "ReceID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        /// 票据列表-作废预存
        /// </summary>
        private string RepealPreCostsReceiptsList(DataTable Data, int AccountWay)
        {
            // Pages pre-deposit receipts with IsRefer 1 and the given AccountWay, with the same
            // state, customer, room and bill filters as the fee receipt list and no role clause.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            string vCommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    vCommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }


            int iCommID = AppGlobal.StrToInt(vCommID);
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }
            string vSelIsCancel = "";
            if (Data.Columns.Contains("SelIsCancel"))
            {
                vSelIsCancel = vRow["SelIsCancel"].ToString();
            }
            string vSelIsAudit = "";
            if (Data.Columns.Contains("SelIsAudit"))
            {
                vSelIsAudit = vRow["SelIsAudit"].ToString();
            }
            string vSelIsRestore = "";
            if (Data.Columns.Contains("SelIsRestore"))
            {
                vSelIsRestore = vRow["SelIsRestore"].ToString();
            }
            string vBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                vBillsSign = vRow["BillsSign"].ToString();
            }
            long iCustID = AppGlobal.StrToLong(vCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(vRoomID.ToString());
            string strSearch = "  and CommID = " + Bp.LoginCommID + " and IsRefer = 1 and AccountWay = " + AccountWay.ToString() + " ";
            if (vSelIsCancel != "")
            {
                strSearch = strSearch + " and isnull(IsDelete,0) = " + AppGlobal.StrToInt(vSelIsCancel).ToString() + "   ";
            }
            if (vSelIsAudit != "")
            {
                if (vSelIsAudit == "1")
                {
                    strSearch += " and (IsAudit = 1 or IsAudit = 2) ";
                }
                if (vSelIsAudit == "0")
                {
                    strSearch += " and isnull(IsAudit,0) = 0  ";
                }
            }
            if (vSelIsRestore != "")
            {
                strSearch = strSearch + " and isnull(IsRestore,0) = " + AppGlobal.StrToInt(vSelIsRestore).ToString() + "  ";
            }
            if (iCustID != 0)
            {
                strSearch = strSearch + " and CustID = " + iCustID.ToString() + " ";
            }
            if (iRoomID != 0)
            {
                strSearch = strSearch + " and RoomID = " + iRoomID.ToString() + " ";
            }
            if (vBillsSign.ToString() != "")
            {
                strSearch = strSearch + " and BillsSign like '%" + AppGlobal.ChkStr(vBillsSign.ToString()) + "%' ";
            }

            //不需要权限控制，因为收款的时候只有登记和收款权限。

            string TableName = "view_HSPR_PreCostsReceipts_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "ReceID", 1, TableName, "ReceID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        /// 票据列表-作废退款
        /// </summary>
        private string RepealRefundReceiptsList(DataTable Data)
        {
            // Pages refund receipts with IsRefer 1 from view_HSPR_RefundFeesReceipts_Audit_Filter;
            // the delete state comes from the hCkIsDelete column.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            string vCommID = Bp.LoginCommID;
            string strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
            if (vRow.Table.Columns.Contains("FromIndex"))
            {
                string _str = vRow["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(_str))
                {
                    vCommID = _str;
                    strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                }
            }
            int iCommID = AppGlobal.StrToInt(vCommID);
            string vCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                vCustID = vRow["CustID"].ToString();
            }
            string vRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                vRoomID = vRow["RoomID"].ToString();
            }

            //是否删除过滤
            string vIsDelete = "";
            if (Data.Columns.Contains("hCkIsDelete"))
            {
                vIsDelete = vRow["hCkIsDelete"].ToString();
            }

            string vBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                vBillsSign = vRow["BillsSign"].ToString();
            }
            string vSelIsAudit = "";
            if (Data.Columns.Contains("SelIsAudit"))
            {
                vSelIsAudit = vRow["SelIsAudit"].ToString();
            }
            string vSelIsRestore = "";
            if (Data.Columns.Contains("SelIsRestore"))
            {
                vSelIsRestore = vRow["SelIsRestore"].ToString();
            }
            long iCustID = AppGlobal.StrToLong(vCustID.ToString());
            long iRoomID = AppGlobal.StrToLong(vRoomID.ToString());
            string strSearch = "  and CommID = " + Bp.LoginCommID + " and IsRefer = 1 ";
            if (vIsDelete != "")
            {
                strSearch = strSearch + " and isnull(IsDelete,0) = " + AppGlobal.StrToInt(vIsDelete).ToString() + "   ";
            }
            if (vSelIsAudit != "")
            {
                if (vSelIsAudit == "1")
                {
                    strSearch += " and (IsAudit = 1 or IsAudit = 2) ";
                }
                if (vSelIsAudit == "0")
                {
                    strSearch += " and isnull(IsAudit,0) = 0  ";
                }
            }
            if (vSelIsRestore != "")
            {
                strSearch = strSearch + " and isnull(IsRestore,0) = " + AppGlobal.StrToInt(vSelIsRestore).ToString() + "  ";
            }
            if (iCustID != 0)
            {
                strSearch = strSearch + " and CustID = " + iCustID.ToString() + " ";
            }
            if (iRoomID != 0)
            {
                strSearch = strSearch + " and RoomID = " + iRoomID.ToString() + " ";
            }
            if (vBillsSign.ToString() != "")
            {
                strSearch = strSearch + " and BillsSign like '%" + AppGlobal.ChkStr(vBillsSign.ToString()) + "%' ";
            }

            //权限
            strSearch = strSearch + " and ( (ReceID in (" +
                                       " select SourceID from PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing as a " +
                                       " inner join PMS_Base..funGetSysRoleCode('" + Bp.LoginRoles.Replace("'", "") + "') as b " +
                                       " on a.RoleCode = b.value " +
                                       " where  (AuditType = 6 and AuditSecType = 5) group by SourceID)" +
                                       ")" +
                                       "or (isnull(SourceID,0) = 0) " +
                                       ") ";
            // The role clause above keeps refund receipts with an AuditType 6, AuditSecType 5
            // auditing row for the login roles, or with no SourceID.
            string TableName = "view_HSPR_RefundFeesReceipts_Audit_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(strBurst_Charge, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "ReceID", 1, TableName, "ReceID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }

        #endregion

        private int LoadFeesReceiptsIsRefer(long iReceID)
        {
            // Returns the IsRefer value of a fee receipt read from the main connection, or 0 when
            // no row matches.
            int _int = 0;
            TbHSPRFeesReceipts tbFeesReceipts = new TbHSPRFeesReceipts();
            tbFeesReceipts.ReceID = iReceID;
            DataTable Datatable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_Base_Filter(ref tbFeesReceipts);
            if (Datatable.Rows.Count > 0)
            {
                DataRow R = Datatable.Rows[0];
                _int = AppGlobal.StrToInt(R["IsRefer"].ToString());
            }
            Datatable.Dispose();
            return _int;
        }

        private int LoadRefundFeesReceiptsIsRefer(long iReceID)
        {
            // Returns the IsRefer value of a refund receipt read from the read connection, or 0
            // when no row matches.
            int _int = 0;
            TbHSPRRefundFeesReceipts tbRefundFeesReceipts = new TbHSPRRefundFeesReceipts();
            tbRefundFeesReceipts.ReceID = iReceID;
            DataTable Datatable = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_RefundFeesReceipts_Filter(ref tbRefundFeesReceipts);
            if (Datatable.Rows.Count > 0)
            {
                DataRow R = Datatable.Rows[0];
                _int = AppGlobal.StrToInt(R["IsRefer"].ToString());
            }
            Datatable.Dispose();
            return _int;
        }
        #endregion

        #region  租赁合同审核

        /// <summary>
        /// 租约审核
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string LeaseContractList(DataTable Data)
        {
            // Pages undeleted lease contracts of the login community on Bp.LoginSQLConnStr, with
            // contains searches on customer, phones, room signs and contract number, an optional
            // audit state, and role visibility.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            string vIsAuditCancal = "";
            if (Data.Columns.Contains("IsAuditCancal"))
            {
                vIsAuditCancal = vRow["IsAuditCancal"].ToString();
            }

            string vCustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                vCustName = vRow["CustName"].ToString();
            }
            string vFixedTel = "";
            if (Data.Columns.Contains("FixedTel"))
            {
                vFixedTel = vRow["FixedTel"].ToString();
            }
            string vMobilePhone = "";
            if (Data.Columns.Contains("MobilePhone"))
            {
                vMobilePhone = vRow["MobilePhone"].ToString();
            }
            string vRoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                vRoomSign = vRow["RoomSign"].ToString();
            }
            string vContSign = "";
            if (Data.Columns.Contains("ContSign"))
            {
                vContSign = vRow["ContSign"].ToString();
            }

            string vDrAudit = "";
            if (Data.Columns.Contains("DrAudit"))
            {
                vDrAudit = vRow["DrAudit"].ToString();
            }

            int iICommID = AppGlobal.StrToInt(Bp.LoginCommID);


            string strSearch = "  and CommID = " + iICommID.ToString() + " ";
            strSearch = strSearch + " and isnull(IsDelete,0) = 0 ";

            strSearch = strSearch + " And IsLeaseContract = 1 ";

            if (vCustName.ToString().Trim() != "")
            {
                strSearch = strSearch + " And CustName like '%" + AppGlobal.ChkStr(vCustName.ToString().Trim()) + "%'";
            }
            if (vFixedTel.ToString().Trim() != "")
            {
                strSearch = strSearch + " And FixedTel like '%" + AppGlobal.ChkStr(vFixedTel.ToString().Trim()) + "%'";
            }
            if (vMobilePhone.ToString().Trim() != "")
            {
                strSearch = strSearch + " And MobilePhone like '%" + AppGlobal.ChkStr(vMobilePhone.ToString().Trim()) + "%'";
            }
            if (vRoomSign.ToString().Trim() != "")
            {
                strSearch = strSearch + " And RoomSigns like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(vRoomSign.ToString().Trim())) + "%'";
            }
            if (vContSign.ToString().Trim() != "")
            {
                strSearch = strSearch + " And ContSign like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(vContSign.ToString().Trim())) + "%'";
            }
            if (vDrAudit != "")
            {
                strSearch = strSearch + " and isnull(IsAuditing,0) =" + AppGlobal.StrToInt(vDrAudit).ToString() + " ";
            }

            // A contract is visible when its SourceID has an auditing row in this community for
            // one of the login roles, or when its SourceID is null or empty.
            strSearch = strSearch + " and (SourceID " +
                                       " in (select SourceID from Tb_HSPR_AuditCorpCostItemLeaseContAuditing as a " +
                                       " inner join dbo.funGetSysRoleCode('" + Bp.LoginRoles.Replace("'", "") + "') as b " +
                                       " on a.RoleCode=b.[value] where CommID=" + iICommID.ToString() + " group by SourceID) " +
                                       " or isnull(SourceID,'') = '' " +
                                       ") ";

            string TableName = "view_HSPR_LeaseContract_Audit_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "ContID", 0, TableName, "ContID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        ///  1租赁审核-列表数据-费用
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>

        private string AuditingLeaseConFeesDetailList(DataTable Data)
        {
            // Pages the undeleted, not yet audited fee lines of one lease contract; null IsAudit
            // counts as 0.
            int pageCount, recordCount;

            DataRow vRow = Data.Rows[0];

            string vContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                vContID = vRow["ContID"].ToString();
            }

            #region 获取查询条件
            string strSearch = " and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " and IsDelete = 0  and isnull(IsAudit,0) = 0";
            long iContID = AppGlobal.StrToLong(vContID.ToString());

            strSearch = strSearch + "  And ContID = " + AppGlobal.ChkStr(iContID.ToString()) + " ";
            #endregion

            string TableName = "view_HSPR_AuditingLeaseConFeesDetail_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "IID", 0, TableName, "IID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        /// <summary>
        ///  1租赁合同列表-税费
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>

        private string LeaseConFeesDetailList(DataTable Data)
        {
            // Pages fees linked to one lease contract through LeaseContID; the table name carries
            // a WITH(NOLOCK) hint into the query text.
            string strSearch = "";
            int pageCount, recordCount;

            DataRow vRow = Data.Rows[0];

            string vContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                vContID = vRow["ContID"].ToString();
            }

            #region 获取查询条件

            long iContID = AppGlobal.StrToLong(vContID.ToString());

            strSearch = strSearch + " and CommID = " + Bp.LoginCommID + "  And LeaseContID = " + iContID.ToString() + " ";

            #endregion

            string TableName = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "FeesID", 0, TableName, "FeesID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }

        #endregion

        #region 入住管理-入住审核-列表
        /// <summary>
        ///  查询列表数据
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string ContractList(DataTable Data)
        {
            // Pages undeleted contracts of the login community filtered by contract type code,
            // room sign and audit state; a null IsAuditing counts as 0.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            #region 获取查询条件

            string strSearch = "  and CommID = " + AppGlobal.ChkStr(iCommID.ToString()) + " and IsDelete = 0 ";
            //客户类型
            string vContTypeCode = "";
            if (Data.Columns.Contains("ContTypeCode"))
            {
                vContTypeCode = vRow["ContTypeCode"].ToString();
            }
            //房屋
            string vRoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                vRoomSign = vRow["RoomSign"].ToString();
            }

            //判断
            string vDrAudit = "";
            if (Data.Columns.Contains("DrAudit"))
            {
                vDrAudit = vRow["DrAudit"].ToString();
            }

            if (vContTypeCode.ToString() != "")
            {
                strSearch = strSearch + " And ContTypeCode = '" + AppGlobal.ChkStr(vContTypeCode.ToString()) + "'  ";
            }
            if (vRoomSign.ToString().Trim() != "")
            {
                strSearch = strSearch + " And RoomSign like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(vRoomSign.ToString().Trim())) + "%'";
            }

            if (vDrAudit != "")
            {
                strSearch = strSearch + " and isnull(IsAuditing,0) =" + AppGlobal.StrToInt(vDrAudit).ToString() + " ";
            }

            #endregion
            string TableName = "view_HSPR_Contract_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "ContID", 0, TableName, "ContID");
            return JSONHelper.ToEasyUiGrid(dsList);

        }
        /// <summary>
        /// 入住 -  列表
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string ContractAuditList(DataTable Data)
        {
            // Pages Tb_HSPR_ContractAudit rows for one ContID; no community condition is added.
            string strSearch = "";
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            string vContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                vContID = vRow["ContID"].ToString();
            }

            #region 获取查询条件

            long iContID = AppGlobal.StrToLong(vContID.ToString());

            strSearch = strSearch + "  And ContID = " + iContID.ToString() + " ";

            #endregion

            string TableName = "Tb_HSPR_ContractAudit";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "IID", 0, TableName, "IID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }

        /// <summary>
        /// 入住 - 综合设定列表
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string ContractSettingList(DataTable Data)
        {
            // Returns all settings of one contract from HSPR_ContractSetting_Base_Filter as
            // unpaged grid JSON with the row count as total.
            DataRow RowTmp = Data.Rows[0];
            string iContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                iContID = RowTmp["ContID"].ToString();
            }
            long lContID = AppGlobal.StrToLong(iContID.ToString());
            TbHSPRContractSetting tbContractSetting = new TbHSPRContractSetting();
            tbContractSetting.SQLEx = " and ContID = " + lContID.ToString() + " ";
            DataTable vDataBase = new VelneRo(Bp.LoginSQLConnStr).HSPR_ContractSetting_Base_Filter(ref tbContractSetting);
            return JSONHelper.DataTableToEasyUiJson(vDataBase.Rows.Count, vDataBase);

        }
        /// <summary>
        /// 合同审核-费用事项-列表
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string AuditingConFeesDetailList(DataTable Data)
        {
            // Pages the undeleted, unaudited fee lines of one contract in the login community.
            string strSearch = " and CommID = " + Bp.LoginCommID + " and IsDelete = 0  and isnull(IsAudit,0) = 0";
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];

            string vContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                vContID = vRow["ContID"].ToString();
            }

            #region 获取查询条件
            long iContID = AppGlobal.StrToLong(vContID.ToString());
            strSearch = strSearch + "  And ContID = " + iContID.ToString() + " ";
            #endregion

            string TableName = "view_HSPR_AuditingConFeesDetail_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "IID", 0, TableName, "IID");
            return JSONHelper.ToEasyUiGrid(dsList);

        }
        /// <summary>
        ///  费用 - 列表
        /// </summary>
        /// <param name="Data">查询条件</param> 
        /// <returns></returns>
        private string ContractFeesList(DataTable Data)
        {
            // Pages fees of one contract by ContID from the fees search view, with the same
            // WITH(NOLOCK) hint in the table name.
            string strSearch = "";
            int pageCount, recordCount;

            DataRow vRow = Data.Rows[0];

            string vContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                vContID = vRow["ContID"].ToString();
            }

            #region 获取查询条件

            long iContID = AppGlobal.StrToLong(vContID.ToString());

            strSearch = strSearch + " And CommID =" + Bp.LoginCommID + "  And ContID = " + iContID.ToString() + " ";
            #endregion



            string TableName = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "FeesID", 0, TableName, "FeesID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        #endregion

        #region 导入费用录入审核管理

        private string AuditingInputFeesList(DataTable Data)
        {
            // Pages imported fee batches of the login community on the read connection, filtered
            // by creation day range and audit state.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            //生成日期（起始）
            string vStartBCreDate = "";
            if (Data.Columns.Contains("StartBCreDate"))
            {
                vStartBCreDate = vRow["StartBCreDate"].ToString();
            }
            //生成日期（结束）
            string vEndBCreDate = "";
            if (Data.Columns.Contains("EndBCreDate"))
            {
                vEndBCreDate = vRow["EndBCreDate"].ToString();
            }
            //选择审核
            string vIsAuditing = "";
            if (Data.Columns.Contains("IsAuditing"))
            {
                vIsAuditing = vRow["IsAuditing"].ToString();
            }

            #region 获取查询条件

            string strSearch = "  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + "  ";
            string sStartBCreDate = AppGlobal.StrDateToDate(vStartBCreDate.ToString());
            string sEndBCreDate = AppGlobal.StrDateToDate(vEndBCreDate.ToString());
            if (sStartBCreDate != "")
            {
                // The same datediff day tests as the fee batch list make both bounds inclusive.
                strSearch = strSearch + " and datediff(day,'" + AppGlobal.ChkStr(sStartBCreDate) + "',BCreDate) >= 0 ";
            }
            if (sEndBCreDate != "")
            {
                strSearch = strSearch + " and datediff(day,'" + AppGlobal.ChkStr(sEndBCreDate) + "',BCreDate) <= 0 ";
            }
            if (vIsAuditing != "")
            {
                strSearch = strSearch + " and IsAuditing = " + AppGlobal.ChkStr(vIsAuditing);
            }

            #endregion

            string TableName = "view_HSPR_AuditingInputFees_Audit_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "AuditID", 1, TableName, "AuditID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }

        public string GetAuditingData(DataTable Data)
        {
            // Builds the summary JSON for one imported fee batch: header fields from
            // view_HSPR_AuditingInputFees_Audit_Filter, the number of staged rows in
            // Tb_HSPR_TempExcel and the sum of their 应收金额 (amount due) column. Failures return an
            // object with empty fields.
            string json = "";
            DataRow RowTmp = Data.Rows[0];
            string AuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                AuditID = RowTmp["AuditID"].ToString();
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = RowTmp["CommID"].ToString();
            }
            try
            {
                #region 获取查询条件
                string strSearch = "  and CommID = " + AppGlobal.StrToLong(CommID).ToString() + "  and AuditID = " + AppGlobal.StrToLong(AuditID).ToString() + " ";
                #endregion
                using (System.Data.IDbConnection db = new SqlConnection(Bp.ContionString_Burst_Charge_Read))
                {
                    string cmdText = "select * from view_HSPR_AuditingInputFees_Audit_Filter where 1=1 " + strSearch;
                    DataTable DatatableFilter = db.ExecuteReader(cmdText).ToDataSet().Tables[0];
                    // The connection is closed and reopened so the staged row query starts on a
                    // freshly opened connection.
                    db.Close();
                    db.Open();
                    if (DatatableFilter.Rows.Count > 0)
                    {
                        int Counts = 0;
                        decimal Amounts = 0;

                        string cmdText_t = "SELECT * FROM Tb_HSPR_TempExcel WHERE 1=1 AND AuditID=" + AppGlobal.StrToLong(AuditID).ToString() + " ";
                        DataTable Datatable = db.ExecuteReader(cmdText_t).ToDataSet().Tables[0];
                        if (Datatable.Rows.Count > 0)
                        {
                            Counts = Datatable.Rows.Count;
                        }

                        // The sum casts each amount to decimal(18, 2) with null as 0 and runs
                        // through DbHelperSQLP on PubConstant.ContionString_Burst_Charge_Read.
                        string SumStr = "SELECT Sum(CAST(isnull(应收金额,0) as decimal(18, 2))) FROM Tb_HSPR_TempExcel WHERE 1=1 AND AuditID=" + AppGlobal.StrToLong(AuditID).ToString() + " ";

                        Amounts = AppGlobal.StrToDec(new DbHelperSQLP(PubConstant.ContionString_Burst_Charge_Read).GetSingle(SumStr).ToString());

                        DataRow _Row = DatatableFilter.Rows[0];


                        // FeesDate joins the start and end dates with a dash; FeesRoleCodes is the
                        // chain that AuditingInputFee later reads from the request.
                        json = "{\"FeesDate\":\"" + _Row["dFeesStartDate"].ToString() + "-" + _Row["dFeesEndDate"].ToString() + "\",\"CostName\":\"" + _Row["CostName"].ToString() + "\",\"BCreUserName\":\"" + _Row["BCreUserName"].ToString() +
                                "\",\"BCreDate\":\"" + _Row["BCreDate"].ToString() + "\",\"CreYear\":\"" + _Row["CreYear"].ToString() +
                                "\",\"CreMonth\":\"" + _Row["CreMonth"].ToString() + "\",\"IsAuditing\":\"" + _Row["IsAuditing"].ToString() +
                                "\",\"SumAmount\":\"" + Amounts.ToString() + "\",\"CountNum\":\"" + Counts.ToString() + "\",\"FeesRoleCodes\":\"" + _Row["FeesRoleCodes"].ToString() +
                                "\"}";
                    }
                    else
                    {
                        json = "{\"FeesDate\":\"\",\"CostName\":\"\",\"BCreUserName\":\"\"," +
                                "\"BCreDate\":\"\",\"CreYear\":\"\"," +
                                "\"CreMonth\":\"\",\"IsAuditing\":\"\"," +
                                "\"SumAmount\":\"\",\"CountNum\":\"\"" +
                                "}";
                    }
                }
            }
            catch
            {
                json = "{\"FeesDate\":\"\",\"CostName\":\"\",\"BCreUserName\":\"\"," +
                                "\"BCreDate\":\"\",\"CreYear\":\"\"," +
                                "\"CreMonth\":\"\",\"IsAuditing\":\"\"," +
                                "\"SumAmount\":\"\",\"CountNum\":\"\"" +
                                "}";
            }

            return json;
        }
        private string AuditingInputFeesDetaiList(DataTable Data)
        {
            // Pages staged import rows of one batch from Tb_HSPR_TempExcel by building name,
            // customer name and cost name, and stores the fragment in Bp.LoginExcelSQL for
            // AuditingInputFeesDetaiListSum.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            #region 获取查询条件
            string vAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                vAuditID = vRow["AuditID"].ToString();
            }
            //楼宇
            string vBuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                vBuildSNum = vRow["BuildSNum"].ToString();
            }
            string vhiCostName = "";
            if (Data.Columns.Contains("hiCostName"))
            {
                vhiCostName = vRow["hiCostName"].ToString();
            }
            string vhiCustName = "";
            if (Data.Columns.Contains("hiCustName"))
            {
                vhiCustName = vRow["hiCustName"].ToString();
            }
            string strSearch = "  and AuditID = " + AppGlobal.StrToLong(vAuditID).ToString() + " ";
            if (vBuildSNum.ToString() != "")
            {
                if (vBuildSNum.ToString() != AppGlobal.KeyAll)
                {
                    // BuildSNum is compared as quoted text with the 楼宇名称 (building name) column,
                    // not as a number.
                    strSearch = strSearch + " And 楼宇名称 = '" + AppGlobal.ChkStr(vBuildSNum.ToString()) + "' ";
                }
            }
            if (vhiCustName.ToString() != "")
            {
                strSearch = strSearch + " and 客户名称 = '" + AppGlobal.ChkStr(vhiCustName.ToString()) + "' ";
            }
            if (vhiCostName.ToString() != "")
            {
                strSearch = strSearch + " and 费用名称 = '" + AppGlobal.ChkStr(vhiCostName.ToString()) + "' ";
            }

            Bp.LoginExcelSQL = strSearch;
            #endregion

            string TableName = "Tb_HSPR_TempExcel";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "AuditID", 0, TableName, "AuditID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        private string AuditingInputFeesDetaiListSum()
        {
            // Returns the PrecAmount of AuditingInputFees_SumFilter run on the fragment last
            // stored in Bp.LoginExcelSQL; no row or any exception gives "0".
            try
            {
                string strWhere = Bp.LoginExcelSQL;
                DataTable Datatable = new VelneRo(Bp.ContionString_Burst_Charge_Read).AuditingInputFees_SumFilter(strWhere);
                if (Datatable.Rows.Count > 0)
                {
                    DataRow R = Datatable.Rows[0];
                    string strSum = R["PrecAmount"].ToString();
                    return strSum;
                }
                return "0";
            }
            catch
            {
                return "0";
            }
        }
        private string AuditingInputFee(DataTable Data)
        {
            // Checks the batch's FeesRoleCodes chain against the login roles, imports (approval
            // with a single code) or rejects, and stamps this role's AuditType 12 row. The stamp
            // runs after the step whether or not the step succeeded.
            DataRow vRow = Data.Rows[0];

            string iIsAuditing = "";
            if (Data.Columns.Contains("iIsAuditing"))
            {
                iIsAuditing = vRow["iIsAuditing"].ToString();
            }

            string strReturn = "";
            if (iIsAuditing != "")
            {
                if (!string.IsNullOrEmpty(vRow["FeesRoleCodes"].ToString()))
                {
                    string strBurst_Charge = "";
                    strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
                    if (vRow.Table.Columns.Contains("FromIndex"))
                    {
                        string _str = vRow["FromIndex"].ToString();
                        if (!string.IsNullOrEmpty(_str))
                        {
                            strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                        }
                    }
                    // The role check uses the first six characters of the first code before '|'.
                    string[] _audits = vRow["FeesRoleCodes"].ToString().Split('|');
                    if (Bp.LoginRoles.IndexOf(_audits[0].Substring(0, 6)) > -1)
                    {
                        if (iIsAuditing == "1")
                        {
                            if (_audits.Length == 1)
                            {
                                strReturn = AuditingInputFee_Yes(Data, strBurst_Charge);
                            }
                        }
                        else
                        {
                            strReturn = AuditingInputFee_No(Data, strBurst_Charge);
                        }

                        // The stamp runs on the resolved connection and matches the batch's
                        // AuditID, AuditType 12 and the six-character role code.
                        string strSQL = "update PMS_Base.dbo.Tb_HSPR_AuditCorpCostItemFeesAuditing set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='" + AppGlobal.ChkStr(iIsAuditing) + "' where SourceID='" + AppGlobal.StrToLong(vRow["AuditID"].ToString()).ToString() + "' and audittype='12' and rolecode='" + AppGlobal.ChkStr(_audits[0].Substring(0, 6)) + "' ";
                        new DbHelperSQLP(strBurst_Charge).ExecuteSql(strSQL);
                    }
                    else
                    {
                        return "false|审核失败,没有权限!";
                    }

                }
                return strReturn;
            }
            else
            {
                return "false|审核失败";
            }
        }

        private string AuditingInputFee_No(DataTable Data, string ContionString_Burst_Charge_Main)
        {
            // Rejects the import batch with decision 2 on the connection given by the caller.
            try
            {
                DataRow vRow = Data.Rows[0];

                string iAuditID = "";
                if (Data.Columns.Contains("AuditID"))
                {
                    iAuditID = vRow["AuditID"].ToString();
                }
                long iIID = AppGlobal.StrToLong(iAuditID.ToString());
                int iAudit = 2;

                new VelneRo(ContionString_Burst_Charge_Main).HSPR_AuditingInputFees_Audit(iIID, iAudit, Bp.LoginUserCode);

                return "true|审核成功";
            }
            catch
            {
                return "false|审核失败";
            }
        }

        private string AuditingInputFee_Yes(DataTable Data, string ContionString_Burst_Charge_Main)
        {
            #region 审核通过检查期间是否已经财务扎账
            // Imports the staged fee rows of a batch and then marks it approved. After the
            // closed-month check, each row from HSPR_AuditingInputFeesDetail_Filter is cleaned,
            // checked by HSPR_Fees_InputExcelCheck and inserted by HSPR_Fees_InputExcel only when
            // the check sets its out value to 1.
            DataRow vRow = Data.Rows[0];

            string iCreYear = "";
            if (Data.Columns.Contains("CreYear"))
            {
                iCreYear = vRow["CreYear"].ToString();
            }

            string iCreMonth = "";
            if (Data.Columns.Contains("CreMonth"))
            {
                iCreMonth = vRow["CreMonth"].ToString();
            }
            string iAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                iAuditID = vRow["AuditID"].ToString();
            }
            int sCreYear = AppGlobal.StrToInt(iCreYear.ToString());
            int sCreMonth = AppGlobal.StrToInt(iCreMonth.ToString());
            if (sCreYear != 0 && sCreMonth != 0)
            {
                int iICommID = AppGlobal.StrToInt(Bp.LoginCommID);
                // FromIndex replaces the community only when it converts to a non-zero integer;
                // the connection was already chosen by the caller.
                if (vRow.Table.Columns.Contains("FromIndex") && AppGlobal.StrToInt(vRow["FromIndex"].ToString()) != 0)
                {
                    iICommID = AppGlobal.StrToInt(vRow["FromIndex"].ToString());
                }
                string iBDate = AppGlobal.CheckDateTime(sCreYear.ToString(), sCreMonth.ToString(), "1", "0", "0", "0");
                string iEDate = AppGlobal.CheckDateTime(sCreYear.ToString(), sCreMonth.ToString(), "31", "23", "59", "59");
                // A true closed-period result stops the import before any row is read.
                bool blnCheck = new VelneRo(ContionString_Burst_Charge_Main).HSPR_RecknoFees_Check(iICommID, iBDate, iEDate);
                if (blnCheck == true)
                {
                    return "false|" + iBDate + "到" + iEDate + "期间内已经财务扎账！";
                }
                else
                {
                    try
                    {
                        long iIID = AppGlobal.StrToLong(iAuditID.ToString());
                        string FeesRoleCodes = "";
                        int iCAuditTypeID = 0;
                        string iCAuditTypeName = "";
                        string iCResume = "";
                        string iCNextDate = "";
                        string iCNextCostName = "";

                        string iCreYear1 = "";
                        string iCreMonth1 = "";
                        string iBCreRange = "";
                        string iBCreDate = "";
                        string iBCreUserCode = "";
                        string iBCreUserName = "";

                        string iBuildSNum = "";
                        string iBuildName = "";
                        string iCustTypeID = "";
                        string iCustTypeName = "";
                        string iCustName = "";
                        int iCostSNum = 0;
                        string iCostName = "";
                        string iFeesDate = "";
                        string FeesStartDate = "";
                        string FeesEndDate = "";
                        string FeesPaidDate = "";
                        string iParkSign = "";
                        decimal iDueAmount = 0.00M;
                        string iHint = "";
                        string iCustID = "";
                        string iCheckSign = "";
                        string sqlCommit = "";

                        DataTable Datatable = new VelneRo(ContionString_Burst_Charge_Main).HSPR_AuditingInputFeesDetail_Filter(" and AuditID = " + iIID.ToString() + " ");
                        foreach (DataRow R in Datatable.Rows)
                        {
                            // Per-row fields are reset at the top of each pass so no value carries
                            // over from the previous row.
                            iCreYear1 = "";
                            iBuildName = "";
                            iCustTypeName = "";
                            iCustName = "";
                            iCostName = "";

                            iBuildSNum = "";
                            iCustTypeID = "";
                            iCostSNum = 0;
                            // Each date is parsed, cut to yyyy-MM-dd and parsed again, which drops
                            // the time of day; a value that cannot be parsed throws and ends the
                            // import with the failure text.
                            iFeesDate = Convert.ToDateTime(Convert.ToDateTime(R["费用日期"].ToString()).ToString("yyyy-MM-dd")).ToString();
                            FeesStartDate = Convert.ToDateTime(Convert.ToDateTime(R["费用开始日期"].ToString()).ToString("yyyy-MM-dd")).ToString();
                            FeesEndDate = Convert.ToDateTime(Convert.ToDateTime(R["费用结束日期"].ToString()).ToString("yyyy-MM-dd")).ToString();
                            // Text cells pass through CutFirstChar, which drops one leading
                            // apostrophe.
                            iBuildName = CutFirstChar(R["楼宇名称"].ToString());
                            iParkSign = CutFirstChar(R["房屋编号"].ToString());
                            iCustTypeName = CutFirstChar(R["客户类别"].ToString());
                            iCustName = CutFirstChar(R["客户名称"].ToString());
                            iCostSNum = AppGlobal.StrToInt(R["费用序号"].ToString());
                            iCostName = R["费用名称"].ToString();
                            iDueAmount = AppGlobal.StrToDec(R["应收金额"].ToString());
                            iHint = AppGlobal.StrToStr(R["备注"].ToString());
                            FeesPaidDate = Convert.ToDateTime(Convert.ToDateTime(R["应收日期"].ToString()).ToString("yyyy-MM-dd")).ToString();
                            iCheckSign = AppGlobal.StrToStr(R["车位编号"].ToString());
                            iCAuditTypeName = AppGlobal.StrToStr(R["房屋状态"].ToString());
                            sqlCommit = CutFirstChar(R["生成方式"].ToString());

                            iCustID = AppGlobal.StrToStr(CutFirstChar(R["客户编号"].ToString()));

                            // Rows missing a customer name, customer type or fee date, or with an
                            // amount of 0 or less, are skipped without a message.
                            if (iCustName != "" && iCustTypeName != "" && iFeesDate != "")
                            {
                                if (iDueAmount > 0)
                                {
                                    int _out = 0;
                                    string oResult = new VelneRo(ContionString_Burst_Charge_Main).HSPR_Fees_InputExcelCheck(iICommID, iCustTypeName, iCustName, iBuildName, iParkSign, iCostSNum,
                                        iCostName, AppGlobal.StrToDate(iFeesDate), AppGlobal.StrToDate(FeesStartDate), AppGlobal.StrToDate(FeesEndDate), AppGlobal.StrToDate(FeesPaidDate),
                                        iCheckSign, iDueAmount, Bp.LoginUserCode, out _out);
                                    // Rows the check rejects are skipped without a message; the
                                    // insert takes the same values plus the remark.
                                    if (_out == 1)
                                    {
                                        new VelneRo(ContionString_Burst_Charge_Main).HSPR_Fees_InputExcel(iICommID, iCustTypeName, iCustName, iBuildName, iParkSign, iCostSNum,
                                       iCostName, AppGlobal.StrToDate(iFeesDate), AppGlobal.StrToDate(FeesStartDate), AppGlobal.StrToDate(FeesEndDate), AppGlobal.StrToDate(FeesPaidDate),
                                       iCheckSign, iDueAmount, Bp.LoginUserCode, iHint);
                                    }
                                }
                            }

                        }

                        int iAudit = 1;
                        // The batch is marked approved only after every row has been handled, so
                        // an exception leaves it unapproved while rows inserted before it remain.
                        new VelneRo(ContionString_Burst_Charge_Main).HSPR_AuditingInputFees_Audit(iIID, iAudit, Bp.LoginUserCode);
                        return "true|审核成功";
                    }
                    catch
                    {
                        return "false|审核失败";
                    }
                }
            }
            else
            {
                return "false|审核失败";
            }

            #endregion
        }
        private string CutFirstChar(string tmpStr)
        {
            // Removes a single leading apostrophe: "'00123" becomes "00123" and "''A" becomes
            // "'A"; empty input and text without a leading apostrophe are returned unchanged.
            string _str = tmpStr;
            if (_str != "")
            {
                string _s = _str.Substring(0, 1).ToLower();
                if (_s == "'")
                {
                    _str = _str.Substring(1);
                }
            }
            return _str;
        }
        private string AuditingInputPreCostsList(DataTable Data)
        {
            // Pages imported pre-deposit batches of the login community; the state "NoPass" lists
            // batches with IsAuditing 0 or 3, and any other non-empty value is matched exactly.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            //生成日期（起始）
            string vStartBCreDate = "";
            if (Data.Columns.Contains("StartBCreDate"))
            {
                vStartBCreDate = vRow["StartBCreDate"].ToString();
            }
            //生成日期（结束）
            string vEndBCreDate = "";
            if (Data.Columns.Contains("EndBCreDate"))
            {
                vEndBCreDate = vRow["EndBCreDate"].ToString();
            }
            //选择审核
            string vIsAuditing = "";
            if (Data.Columns.Contains("IsAuditing"))
            {
                vIsAuditing = vRow["IsAuditing"].ToString();
            }

            #region 获取查询条件

            string strSearch = "  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + "  ";
            string sStartBCreDate = AppGlobal.StrDateToDate(vStartBCreDate.ToString());
            string sEndBCreDate = AppGlobal.StrDateToDate(vEndBCreDate.ToString());
            if (sStartBCreDate != "")
            {
                strSearch = strSearch + " and datediff(day,'" + AppGlobal.ChkStr(sStartBCreDate) + "',BCreDate) >= 0 ";
            }
            if (sEndBCreDate != "")
            {
                strSearch = strSearch + " and datediff(day,'" + AppGlobal.ChkStr(sEndBCreDate) + "',BCreDate) <= 0 ";
            }
            if (vIsAuditing != "")
            {
                if (vIsAuditing == "NoPass")
                {
                    strSearch += " and IsAuditing in (0,3)";
                }
                else
                {
                    strSearch = strSearch + " and IsAuditing = " + AppGlobal.ChkStr(vIsAuditing);
                }

            }

            #endregion

            string TableName = "view_HSPR_AuditingInputPreCosts_Audit_Filter";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "AuditID", 1, TableName, "AuditID");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        private string AuditingInputPreCostsListDetail(DataTable Data)
        {
            // Returns every row of view_HSPR_AuditingInputPreCostsDeail_Filter for the given
            // community and batch as a Json.NET array; an empty CommID or AuditID drops that
            // condition, but both columns must be present.
            DataRow RowTmp = Data.Rows[0];
            string Sql = "SELECT *FROM view_HSPR_AuditingInputPreCostsDeail_Filter WHERE 1=1 ";
            if (RowTmp["CommID"].ToString() != "")
            {
                Sql = Sql + " and CommID=" + AppGlobal.StrToLong(RowTmp["CommID"].ToString()).ToString();
            }
            if (RowTmp["AuditID"].ToString() != "")
            {
                Sql = Sql + " and AuditID=" + AppGlobal.StrToLong(RowTmp["AuditID"].ToString()).ToString();
            }
            DataTable DtData = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(Sql).Tables[0];
            return JsonConvert.SerializeObject(DtData);
        }
        private string AuditingInputPreCostsDetaiList(DataTable Data)
        {
            // Pages staged pre-deposit rows from Tb_HSPR_PreTempExcel by batch, building name,
            // customer name, room number (房屋编号) and cost name, sorted on 预交日期 (prepayment date),
            // and stores the fragment for AuditingInputPreCostsDetaiListSum.
            int pageCount, recordCount;
            DataRow vRow = Data.Rows[0];
            #region 获取查询条件
            string vAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                vAuditID = vRow["AuditID"].ToString();
            }
            //楼宇
            string vBuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                vBuildSNum = vRow["BuildSNum"].ToString();
            }
            string vhiCostName = "";
            if (Data.Columns.Contains("hiCostName"))
            {
                vhiCostName = vRow["hiCostName"].ToString();
            }
            string vhiCustName = "";
            if (Data.Columns.Contains("hiCustName"))
            {
                vhiCustName = vRow["hiCustName"].ToString();
            }
            string vRoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                vRoomSign = vRow["RoomSign"].ToString();
            }
            string strSearch = "  and AuditID = " + AppGlobal.StrToLong(vAuditID).ToString() + " ";
            if (vBuildSNum.ToString() != "")
            {
                if (vBuildSNum.ToString() != AppGlobal.KeyAll)
                {
                    strSearch = strSearch + " And 楼宇名称 = '" + AppGlobal.ChkStr(vBuildSNum.ToString()) + "' ";
                }
            }
            if (vhiCustName.ToString() != "")
            {
                strSearch = strSearch + " and 客户名称 = '" + AppGlobal.ChkStr(vhiCustName.ToString()) + "' ";
            }
            if (vRoomSign.ToString() != "")
            {
                strSearch = strSearch + " and 房屋编号 = '" + AppGlobal.ChkStr(vRoomSign.ToString()) + "' ";
            }
            if (vhiCostName.ToString() != "")
            {
                strSearch = strSearch + " and 费用名称 = '" + AppGlobal.ChkStr(vhiCostName.ToString()) + "' ";
            }

            Bp.LoginExcelSQL = strSearch;
            #endregion

            string TableName = "Tb_HSPR_PreTempExcel";
            System.Data.DataSet dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(vRow["page"]), Convert.ToInt32(vRow["rows"].ToString()), "预交日期", 1, TableName, "预交日期");
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        private string AuditingInputPreCostsDetaiListSum()
        {
            // Same as the fee import sum, but through AuditingInputPreCosts_SumFilter on the
            // fragment stored by the pre-deposit detail list.
            try
            {
                string strWhere = Bp.LoginExcelSQL;
                DataTable Datatable = new VelneRo(Bp.ContionString_Burst_Charge_Read).AuditingInputPreCosts_SumFilter(strWhere);
                if (Datatable.Rows.Count > 0)
                {
                    DataRow R = Datatable.Rows[0];
                    string strSum = R["PrecAmount"].ToString();
                    return strSum;
                }
                return "0";
            }
            catch
            {
                return "0";
            }
        }
        private string AuditingInputPreCosts(DataTable Data)
        {
            // Role chain handling as in AuditingInputFee, with the stamp on AuditType 13 and
            // Bp.LoginSQLConnStr; an empty chain returns an empty string.
            DataRow vRow = Data.Rows[0];

            string iIsAuditing = "";
            if (Data.Columns.Contains("iIsAuditing"))
            {
                iIsAuditing = vRow["iIsAuditing"].ToString();
            }

            string strReturn = "";
            if (iIsAuditing != "")
            {
                if (!string.IsNullOrEmpty(vRow["FeesRoleCodes"].ToString()))
                {
                    string[] _audits = vRow["FeesRoleCodes"].ToString().Split('|');
                    // The first six characters of the first code before '|' must appear in the
                    // login roles.
                    if (Bp.LoginRoles.IndexOf(_audits[0].Substring(0, 6)) > -1)
                    {

                        if (iIsAuditing == "1")
                        {
                            if (_audits.Length == 1)
                            {
                                strReturn = AuditingInputPreCosts_Yes(Data);
                            }
                        }
                        else
                        {
                            strReturn = AuditingInputPreCosts_No(Data);
                        }

                        string strSQL = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='" + AppGlobal.ChkStr(iIsAuditing) + "' where SourceID='" + AppGlobal.StrToLong(vRow["AuditID"].ToString()).ToString() + "' and audittype='13' and rolecode='" + AppGlobal.ChkStr(_audits[0].Substring(0, 6)) + "' ";
                        new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQL);
                    }
                    else
                    {
                        return "false|审核失败,没有权限!";
                    }

                }
                return strReturn;
            }
            else
            {
                return "false|审核失败";
            }
        }
        private string AuditingInputPreCosts_No(DataTable Data)
        {
            // Rejects the pre-deposit import batch with decision 2 on the resolved connection.
            try
            {
                DataRow vRow = Data.Rows[0];

                string strBurst_Charge = "";
                strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
                if (vRow.Table.Columns.Contains("FromIndex"))
                {
                    string _str = vRow["FromIndex"].ToString();
                    if (!string.IsNullOrEmpty(_str))
                    {
                        strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                    }
                }

                string iAuditID = "";
                if (Data.Columns.Contains("AuditID"))
                {
                    iAuditID = vRow["AuditID"].ToString();
                }
                long iIID = AppGlobal.StrToLong(iAuditID.ToString());
                int iAudit = 2;

                new VelneRo(strBurst_Charge).HSPR_AuditingInputPreCosts_Audit(iIID, iAudit, Bp.LoginUserCode);

                return "true|审核成功";
            }
            catch
            {
                return "false|审核失败";
            }
        }
        private string AuditingInputPreCosts_Yes(DataTable Data)
        {
            // Approves an imported pre-deposit batch: the batch is marked approved first, then
            // each staged row with a customer name and a positive 预交金额 (prepaid amount) is checked
            // by HSPR_PreCosts_InputExcelCheck and inserted when the out value is 1. No
            // closed-period check runs here.
            DataRow vRow = Data.Rows[0];

            string iAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                iAuditID = vRow["AuditID"].ToString();
            }
            try
            {
                string strBurst_Charge = "";
                int iICommID = AppGlobal.StrToInt(Bp.LoginCommID);
                strBurst_Charge = Bp.ContionString_Burst_Charge_Main;
                if (vRow.Table.Columns.Contains("FromIndex"))
                {
                    string _str = vRow["FromIndex"].ToString();
                    if (!string.IsNullOrEmpty(_str))
                    {
                        iICommID = AppGlobal.StrToInt(_str);
                        strBurst_Charge = Bp.GetBurstConnection(_str, "Charge", "Main");
                    }
                }

                long iIID = AppGlobal.StrToLong(iAuditID.ToString());

                int iAudit = 1;
                // Because the approval is recorded before the import, an exception in the loop
                // returns failure with the batch already approved and earlier rows inserted.
                new VelneRo(strBurst_Charge).HSPR_AuditingInputPreCosts_Audit(iIID, iAudit, Bp.LoginUserCode);

                string iCreYear = "";
                string iCreMonth = "";
                string iCustTypeID = "";
                string iCustTypeName = "";
                string iCustName = "";
                int iCostSNum = 0;
                string iCostName = "";
                string iFeesDate = "";
                string iBuildSNum = "";
                string iBuildName = "";
                string iParkSign = "";
                string iDueAmount = "0";
                string vRoomSign = "";
                string iHint = "";
                string sqlCommit = "";
                string iCheckSign = "";
                decimal idueAmount = 0.0M;
                string iCustID = "";

                System.Text.StringBuilder HitTable = new System.Text.StringBuilder("");

                string strSQLWhere = " and AuditID = " + iIID.ToString() + " ";
                DataTable Datatable = new VelneRo(strBurst_Charge).HSPR_AuditingInputPreCostsDetail_Filter(strSQLWhere);
                foreach (DataRow R in Datatable.Rows)
                {
                    // Per-row fields are reset at the start of each pass so nothing carries over
                    // from the previous row.
                    iCreYear = "";
                    iBuildName = "";
                    iCustTypeName = "";
                    iCustName = "";
                    iCostName = "";

                    iBuildSNum = "";
                    iCustTypeID = "";
                    iCostSNum = 0;
                    iParkSign = "";
                    vRoomSign = "";
                    iCheckSign = "";
                    // 预交日期 is parsed and reduced to yyyy-MM-dd; an unparsable value throws and
                    // ends the loop.
                    iFeesDate = System.Convert.ToDateTime(R["预交日期"].ToString()).ToString("yyyy-MM-dd");
                    iBuildName = CutFirstChar(R["楼宇名称"].ToString());
                    iParkSign = CutFirstChar(R["房屋编号"].ToString());
                    iCustTypeName = CutFirstChar(R["客户类别"].ToString());
                    iCustName = CutFirstChar(R["客户名称"].ToString());
                    iCostSNum = AppGlobal.StrToInt(R["费用序号"].ToString());
                    iCostName = R["费用名称"].ToString();
                    iDueAmount = R["预交金额"].ToString();
                    idueAmount = AppGlobal.StrToDec(iDueAmount);
                    iHint = AppGlobal.StrToStr(R["备注"].ToString());

                    iCustID = AppGlobal.StrToStr(CutFirstChar(R["客户编号"].ToString()));
                    iCheckSign = R["车位编号"].ToString();
                    // iDueAmount is the raw text, so the empty test is on the text and the
                    // positive test is on its decimal value.
                    if (iCustName != "" && iDueAmount != "")
                    {
                        if (idueAmount > 0)
                        {
                            int _out = 0;
                            // The check and insert receive the community, parsed date, decimal
                            // amount, remark, customer number and parking number from the row.
                            string oResult = new VelneRo(strBurst_Charge).HSPR_PreCosts_InputExcelCheck(AppGlobal.StrToInt(iICommID.ToString()), iCustTypeName, iCustName, iBuildName, iParkSign, iCostSNum, iCostName,
                                                         AppGlobal.StrToDate(iFeesDate), idueAmount, iHint, iCustID, out _out, iCheckSign);
                            if (_out == 1)
                            {
                                new VelneRo(strBurst_Charge).HSPR_PreCosts_InputExcel(AppGlobal.StrToInt(iICommID.ToString()), iCustTypeName, iCustName, iBuildName, iParkSign, iCostSNum, iCostName,
                                                         AppGlobal.StrToDate(iFeesDate), idueAmount, iHint, iCustID, iCheckSign);
                            }
                        }
                    }

                }
                return "true|审核成功";
            }
            catch
            {
                return "false|审核失败";
            }
        }
        #endregion

        #region   进度展示代码块
        /// <summary>
        /// 读取列表信息
        /// </summary>
        /// <param name="Data">查询条件及分页Bean</param>
        /// <returns></returns>
        private string AuditProcess(DataTable Data)
        {
            // Returns the audit steps of one source record from
            // View_HSPR_AuditCorpCostItemFeesAuditing_Filter sorted by IID as a Json.NET array.
            // CommID and SourceID are required and add a condition only when non-empty;
            // AuditSecType and AuditType add conditions only when their columns exist.
            DataRow RowTmp = Data.Rows[0];
            string Sql = "SELECT *FROM View_HSPR_AuditCorpCostItemFeesAuditing_Filter WHERE 1=1 ";
            if (RowTmp["CommID"].ToString() != "")
            {
                Sql = Sql + " and CommID=" + AppGlobal.StrToLong(RowTmp["CommID"].ToString()).ToString();
            }
            if (RowTmp["SourceID"].ToString() != "")
            {
                Sql = Sql + " and SourceID=" + AppGlobal.StrToLong(RowTmp["SourceID"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditSecType"))
            {
                Sql += " and AuditSecType=" + AppGlobal.StrToLong(RowTmp["AuditSecType"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditType"))
            {
                Sql += " and AuditType=" + AppGlobal.StrToLong(RowTmp["AuditType"].ToString()).ToString();
            }
            Sql += " ORDER BY IID";
            DataTable DtData = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(Sql).Tables[0];
            return JsonConvert.SerializeObject(DtData);
        }

        /// <summary>
        /// 减免读取列表信息
        /// </summary>
        /// <param name="Data">查询条件及分页Bean</param>
        /// <returns></returns>
        private string AuditProcessWaiv(DataTable Data)
        {
            // Same as AuditProcess against View_HSPR_AuditWaivAuditing_Filter, except that
            // SourceID is compared as quoted text after ChkStr.
            DataRow RowTmp = Data.Rows[0];
            string Sql = "SELECT * FROM View_HSPR_AuditWaivAuditing_Filter WHERE 1=1 ";
            if (RowTmp["CommID"].ToString() != "")
            {
                Sql = Sql + " and CommID=" + AppGlobal.StrToLong(RowTmp["CommID"].ToString()).ToString();
            }
            if (RowTmp["SourceID"].ToString() != "")
            {
                Sql = Sql + "and SourceID='" + AppGlobal.ChkStr(RowTmp["SourceID"].ToString()) + "'";
            }
            if (Data.Columns.Contains("AuditSecType"))
            {
                Sql += " and AuditSecType=" + AppGlobal.StrToLong(RowTmp["AuditSecType"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditType"))
            {
                Sql += " and AuditType=" + AppGlobal.StrToLong(RowTmp["AuditType"].ToString()).ToString();
            }
            Sql += " ORDER BY IID";
            DataTable DtData = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(Sql).Tables[0];
            return JsonConvert.SerializeObject(DtData);
        }

        /// <summary>
        /// 核销审核
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WriteoffFeesReceiptsAuditProcess(DataTable Data)
        {
            // Same query as AuditProcess; the AuditType and AuditSecType conditions are added in
            // the other order, which gives the same rows.
            DataRow RowTmp = Data.Rows[0];
            string Sql = "SELECT *FROM View_HSPR_AuditCorpCostItemFeesAuditing_Filter WHERE 1=1 ";
            if (RowTmp["CommID"].ToString() != "")
            {
                Sql = Sql + " and CommID=" + AppGlobal.StrToLong(RowTmp["CommID"].ToString()).ToString();
            }
            if (RowTmp["SourceID"].ToString() != "")
            {
                Sql = Sql + " and SourceID=" + AppGlobal.StrToLong(RowTmp["SourceID"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditType"))
            {
                Sql += " and AuditType=" + AppGlobal.StrToLong(RowTmp["AuditType"].ToString()).ToString();
            }
            if (Data.Columns.Contains("AuditSecType"))
            {
                Sql += " and AuditSecType=" + AppGlobal.StrToLong(RowTmp["AuditSecType"].ToString()).ToString();
            }
            Sql += " ORDER BY IID";
            DataTable DtData = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(Sql).Tables[0];
            return JsonConvert.SerializeObject(DtData);
        }

        private string AuditProcessNew(DataTable Data)
        {
            // Returns refund audit steps from View_HSPR_RefundFeesAuditing_Filter for a community
            // and RefundID, sorted by IID; both columns are required.
            DataRow RowTmp = Data.Rows[0];
            string Sql = "SELECT * FROM View_HSPR_RefundFeesAuditing_Filter WHERE 1=1 ";
            if (RowTmp["CommID"].ToString() != "")
            {
                Sql = Sql + " and CommID=" + AppGlobal.StrToLong(RowTmp["CommID"].ToString()).ToString();
            }
            if (RowTmp["RefundID"].ToString() != "")
            {
                Sql = Sql + " and RefundID=" + AppGlobal.StrToLong(RowTmp["RefundID"].ToString()).ToString();
            }
            Sql += " ORDER BY IID";
            DataTable DtData = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(Sql).Tables[0];
            return JsonConvert.SerializeObject(DtData);
        }
        #endregion

        #region   减免审核代码块
        /// <summary>
        /// 查询减免档案数据
        /// </summary>
        /// <returns></returns>
        private string WaivAuditDetail(DataTable Data)
        {
            // Returns the waiver whose WaivID equals the AuditID column as a Json.NET array from
            // HSPR_WaiversFee_Base_Filter on the read connection; a missing or empty AuditID
            // returns an empty string.
            DataRow RowTmp = Data.Rows[0];
            string iAuditid = "";
            if (Data.Columns.Contains("AuditID"))
            {
                iAuditid = RowTmp["AuditID"].ToString();
            }

            string vCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                vCommID = RowTmp["CommID"].ToString();
            }

            if (string.IsNullOrEmpty(iAuditid))
            {
                return string.Empty;
            }
            long iWaivID = AppGlobal.StrToLong(iAuditid);
            TbHSPRWaiversFee cdvBase = new TbHSPRWaiversFee();

            cdvBase.SQLEx = " and WaivID = " + iWaivID.ToString();
            DataTable Data1 = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_WaiversFee_Base_Filter(ref cdvBase);

            return JsonConvert.SerializeObject(Data1);
        }
        #endregion

        /// <summary>
        /// Response shape pairing a Code text with a list of ListData batch summaries.
        /// </summary>
        public class JsonResult
        {
            public string Code { get; set; }
            public List<AuditManage.ListData> data { get; set; }
        }

        /// <summary>
        /// One import batch summary; the property names match the columns and keys GetAuditingData
        /// reads or writes, with SumAmount as float and CountNum as int.
        /// </summary>
        public class ListData
        {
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
    }
}
