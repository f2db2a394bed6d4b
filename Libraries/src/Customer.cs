/*
 * Answers customer-management requests that arrive at Operate as an operation name plus a
 * DataTable whose first row carries the arguments. One switch handles each request inline or hands
 * it to a private handler, and the reply is a string: grid or row JSON, "true"/"false", a card Id
 * or a validation message. Most search branches build a where fragment from whichever optional
 * columns are present and non-empty. They pass it with the page and rows values, a view, a sort
 * column and a key column to BaseGetData.GetList, then serialize the DataSet. Other branches read
 * single records through QueryTable, save, audit or soft-delete access cards, change customer
 * types row by row through VelneRo, check card-state changes, and delete a household member along
 * with the file named in its record. ToIdList and ToSqlNumber turn comma lists and area bounds
 * into numeric text before it is concatenated, and an unknown operation name yields an empty
 * string.
 */
#region 业主管理引用库
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Text;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using BusinessRule;
using System.IO;
using System.Drawing.Imaging;
using System.Globalization;

using System.Security.Cryptography;
using System.Runtime.CompilerServices;

using ELBELIA.Common;
using System.Linq;

using DBComTables;

using Newtonsoft.Json;
using Dapper;
using DapperExtensions;
using RuleDataAchieve;
#endregion

namespace Libraries
{
    /// <summary>
    /// Subclass of PubInfo whose public entry points here are the Operate override and
    /// SearchCustIDByRoomID; every other method is a private helper reached from the Operate
    /// switch. Session values such as Bp.LoginCommID, Bp.LoginUserCode and the connection strings
    /// are read from Bp, which this class does not define. The class declares no fields of its own,
    /// so nothing is carried between calls.
    /// </summary>
    public class Customer : PubInfo
    {
        #region 业主管理操作处理方法
        /// <summary>
        /// 业主Json数据变化处理
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">传来的数据</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Reply string returned at the end. It stays empty when OpType matches no case,
            // because the default branch only breaks, so a misspelled operation name gives an
            // empty reply rather than an exception.
            string retval = "";
            DataSet DS = new DataSet();
            // Only the first row of Data is read, and every branch takes its arguments from it. An
            // empty table makes Rows[0] throw IndexOutOfRangeException before any branch runs, so
            // callers must send at least one row even when they set no filters.
            DataRow dr = Data.Rows[0];
            // Shared builder for the where fragment. Most search branches replace it with a fresh
            // StringBuilder, but searchroomcontain appends to this instance directly; that works
            // only because a switch runs exactly one case, so the builder is still empty when that
            // case starts.
            StringBuilder strwhere = new StringBuilder("");
            
            // Filled through out parameters by each GetList call. No branch reads them afterwards;
            // they exist because GetList requires the out arguments.
            int pageCount, recordCount;
            string StrSqlTable = "";
            // Locals declared inside case sections share the scope of the whole switch block.
            // GetModelByIDRenoKeys assigns strSql and objTable, which are declared in the
            // GetModelByIDHouseHold case above it, so removing or reordering that earlier case
            // stops the later one from compiling.
            switch (OpType)
            {
                case "searchchangeLog":
                    #region 查询业主日志
                    strwhere = new StringBuilder("");
                    // Each fragment begins with ' and ', so the conditions chain in any order into
                    // one conjunction. Bp.LoginCommID is inserted without quotes, which keeps the
                    // log search to the current login's CommID.
                    strwhere.Append("  and CommID = " + Bp.LoginCommID + "");
                    // Filter pattern used throughout: the column must exist and its text must be
                    // non-empty. A DataRow cell holds DBNull rather than null for a missing value,
                    // and DBNull converts to an empty string, so a DBNull cell is skipped just
                    // like an absent column; the null comparison itself never matches.
                    if (Data.Columns.Contains("LogType") && dr["LogType"] != null && dr["LogType"].ToString() != "")
                    {
                        // Substring match on LogType. The value goes through AppGlobal.ChkStr
                        // before it is placed between the quotes and the % wildcards.
                        strwhere.Append(" and LogType  like '%" + AppGlobal.ChkStr(dr["LogType"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("LogMemo") && dr["LogMemo"] != null && dr["LogMemo"].ToString() != "")
                    {
                        strwhere.Append(" and LogMemo  like '%" + AppGlobal.ChkStr(dr["LogMemo"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("CustomerStartDate") && dr["CustomerStartDate"] != null && dr["CustomerStartDate"].ToString() != "")
                    {
                        // Start and end bounds are independent: either one alone gives an open
                        // range, and both together give an inclusive range on LogTime. The date
                        // text is compared as sent, after ChkStr, so it must be in a form the
                        // database can compare with LogTime.
                        strwhere.Append(" and LogTime>='" + AppGlobal.ChkStr(dr["CustomerStartDate"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("CustomerEndDate") && dr["CustomerEndDate"] != null && dr["CustomerEndDate"].ToString() != "")
                    {
                        strwhere.Append(" and LogTime<='" + AppGlobal.ChkStr(dr["CustomerEndDate"].ToString()) + "'");

                    }

                    StrSqlTable = "View_HSPR_Customer_Log";
                    // GetList receives, in order, the connection string, the two out counters, the
                    // where fragment, the page number, the page size, the sort column, a 0/1 flag,
                    // the view name and the key column. page and rows have no Contains check: a
                    // request without them throws ArgumentException from the DataRow indexer, and
                    // non-numeric text throws from Convert.ToInt32. This branch reads through
                    // Bp.ContionString_Burst_Charge_Read.
                    DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()), "LogTime", 1
                         , StrSqlTable, "IID");
                    // JSONHelper.ToEasyUiGrid serializes the DataSet, and that string is the whole
                    // reply for the operation.
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion

                    break;
                case "searchchangename":
                    #region 查询业主更名日志
                    strwhere = new StringBuilder("");
                    strwhere.Append("  and CommID = " + Bp.LoginCommID + "");
                    if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
                    {
                        // The single CustName value is tested against both CustName and
                        // NewCustName. The OR pair is wrapped in parentheses so it cannot escape
                        // the surrounding AND chain. Sending 'Li' returns change records whose old
                        // or new name contains Li, still limited to the current CommID.
                        strwhere.Append(" and (CustName  like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'"
                            + " or NewCustName like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%')"
                            );
                    }

                    StrSqlTable = "view_HSPR_CustomerChangeName_Filter";
                    DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()), "ChangeID", 1
                         , StrSqlTable, "ChangeID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion

                    break;
                case "searchchangename1":
                    #region 查询业主更名日志
                    strwhere = new StringBuilder("");
                    // This variant has no CommID condition and reads through Bp.LoginSQLConnStr.
                    // CustID goes through AppGlobal.StrToLong and is inserted unquoted. When
                    // CustID is missing or empty the fragment stays empty, so GetList receives no
                    // condition from this branch.
                    if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
                    {
                        strwhere.Append(" and CustID  ="
                            + AppGlobal.StrToLong(dr["CustID"].ToString())
                            );
                    }

                    StrSqlTable = "view_HSPR_CustomerChangeName_Filter";
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()), "ChangeID", 1
                         , StrSqlTable, "ChangeID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion

                    break;
                case "searchcustomer":
                    #region 查询业主信息
                    strwhere = new StringBuilder("");
                    // Only non-deleted customers of the current CommID whose LiveType1 equals the
                    // text of TypeRule.TWLiveType.Owner are listed. The optional filters below can
                    // only narrow this set.
                    strwhere.Append("  and CommID = " + Bp.LoginCommID + "" + " and IsDelete = 0 ");
                    strwhere.Append("  and LiveType1 = " + TypeRule.TWLiveType.Owner.ToString() + "");
                    if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
                    {
                        strwhere.Append(" and CustName  like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("RoomSigns") && dr["RoomSigns"] != null && dr["RoomSigns"].ToString() != "")
                    {
                        // Room and phone filters go through AppGlobal.ToWildcard, while name and
                        // supplier filters go through AppGlobal.ChkStr. The helper is chosen field
                        // by field, not uniformly.
                        strwhere.Append(" and RoomSigns like '%" + AppGlobal.ToWildcard(dr["RoomSigns"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("RoomNames") && dr["RoomNames"] != null && dr["RoomNames"].ToString() != "")
                    {
                        strwhere.Append(" and NewRoomNames like '%" + AppGlobal.ToWildcard(dr["RoomNames"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("MobilePhone") && dr["MobilePhone"] != null && dr["MobilePhone"].ToString() != "")
                    {
                        strwhere.Append(" and MobilePhone like '%" + AppGlobal.ToWildcard(dr["MobilePhone"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("PaperCode") && dr["PaperCode"] != null && dr["PaperCode"].ToString() != "")
                    {
                        // PaperCode has no leading %, so it matches only as a prefix: 'AB12' finds
                        // 'AB1234' but not 'XAB12'. The other text filters in this branch match
                        // anywhere in the value.
                        strwhere.Append(" and PaperCode like '" + AppGlobal.ToWildcard(dr["PaperCode"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("SupplierType") && dr["SupplierType"] != null && dr["SupplierType"].ToString() != "")
                    {
                        // SupplierType is an exact, quoted comparison rather than a LIKE.
                        strwhere.Append(" and SupplierType ='" + AppGlobal.ChkStr(dr["SupplierType"].ToString()) + "' ");
                    }
                    StrSqlTable = "view_HSPR_Customer_LiveFilter";
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()), "CustID", 0
                         , StrSqlTable, "CustID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion

                    break;
                case "searchcustomerlivefilter":
                    #region 业主登记选人查询
                    // Delegated to SearchCustomerLiveFilter, which builds its own fragment from
                    // the same first row and returns grid JSON.
                    retval = SearchCustomerLiveFilter(Data);
                    #endregion
                    break;
                case "SaveCustType":
                    #region 批量调整客户类型
                    // SaveCustType and SaveCustTypeByRoom reply with the literal text 'true' or
                    // 'false' rather than JSON.
                    retval = SaveCustType(Data);
                    #endregion
                    break;
                case "SaveCustTypeByRoom":
                    #region 批量调整客户类型
                    retval = SaveCustTypeByRoom(Data);
                    #endregion
                    break;
                case "searchcustomerlive":
                    #region 查询业主房屋登记信息
                    strwhere = new StringBuilder("");
                    // CustID is read without a Contains check, so this operation throws
                    // ArgumentException when the column is absent. Only live records with
                    // IsDelLive = 0 and the Owner live type are included, and no CommID condition
                    // is added here.
                    strwhere.Append(" and IsDelLive = 0 and CustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()) + " and LiveType = " + TypeRule.TWLiveType.Owner.ToString() + " ");
                    if (Data.Columns.Contains("RoomSign") && dr["RoomSign"] != null && dr["RoomSign"].ToString() != "")
                    {
                        strwhere.Append(" and RoomSign like '%" + AppGlobal.ToWildcard(dr["RoomSign"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("RoomName") && dr["RoomName"] != null && dr["RoomName"].ToString() != "")
                    {
                        strwhere.Append(" and RoomName like '%" + AppGlobal.ToWildcard(dr["RoomName"].ToString()) + "%'");
                    }
                    StrSqlTable = "view_HSPR_CustomerLive_Filter";
                    // The sort argument names two columns, CustID then RoomID, while the key
                    // column is LiveID rather than CustID.
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                         "CustID,RoomID", 0, StrSqlTable, "LiveID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion
                    break;
                case "searchcustomerlive1":
                    #region 日常管理查询界面
                    strwhere = new StringBuilder("");
                    strwhere.Append("  and CommID = " + Bp.LoginCommID + "" + " and IsDelete = 0 ");
                    // Any non-empty ChkIsUsual value, even '0', selects IsUsual = 1. Without it,
                    // isnull(IsUsual,0) = 0 keeps both 0 and NULL rows, so records that were never
                    // flagged count as not usual.
                    if (Data.Columns.Contains("ChkIsUsual") && dr["ChkIsUsual"] != null && dr["ChkIsUsual"].ToString() != "")
                    {
                        strwhere.Append(" and IsUsual = 1 ");
                    }
                    else
                    {
                        strwhere.Append(" and isnull(IsUsual,0) = 0 ");
                    }

                    if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
                    {
                        strwhere.Append(" and CustName  like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("RoomSigns") && dr["RoomSigns"] != null && dr["RoomSigns"].ToString() != "")
                    {
                        strwhere.Append(" and RoomSigns  like '%" + AppGlobal.ToWildcard(dr["RoomSigns"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("UnCustID") && dr["UnCustID"] != null && dr["UnCustID"].ToString() != "")
                    {
                        // Convert(nvarchar(50), UnCustID) lets the LIKE pattern run against the
                        // column's text form. The value is trimmed first, then passed through
                        // ChkStr and ToWildcard, in that order.
                        strwhere.Append(" And Convert(nvarchar(50),UnCustID) like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["UnCustID"].ToString().Trim())) + "%'");
                    }
                    if (Data.Columns.Contains("InquireAccount") && dr["InquireAccount"] != null && dr["InquireAccount"].ToString() != "")
                    {
                        strwhere.Append(" And InquireAccount like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["InquireAccount"].ToString().Trim())) + "%'");
                    }
                    // The same fragment is assigned to LoginExcelSQL on a newly created BasePage
                    // before the query runs. searchhousehold and searchsupliercustomer assign
                    // Bp.LoginExcelSQL instead.
                    new BasePage().LoginExcelSQL = strwhere.ToString();

                    StrSqlTable = "view_HSPR_Customer_LiveFilter";
                    DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()), "CustID", 0
                         , StrSqlTable, "CustID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion

                    break;
                case "searchcustomerliveroom":
                    #region 查询业主房屋
                    // This branch does not use GetList. It puts an SQLEx fragment on a
                    // TbHSPRCustomerLive model, passes the model by ref to
                    // VelneRo.HSPR_CustomerLive_Base_Filter, and serializes the whole returned
                    // table with DataTableToEasyUiJson; page and rows are not read. CustID must be
                    // present.
                    VelneRo db = new VelneRo(Bp.LoginSQLConnStr);
                    DBComTables.House.TbHSPRCustomerLive parentModel = new DBComTables.House.TbHSPRCustomerLive();
                    parentModel.SQLEx = " and CustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()) + " ";
                    DataTable dtx = db.HSPR_CustomerLive_Base_Filter(ref parentModel);
                    retval = JSONHelper.DataTableToEasyUiJson(dtx);
                    #endregion

                    break;
                case "GetModelByIDHouseHold":
                    #region 查询业主家庭明细
                    System.Text.StringBuilder strSql = new StringBuilder();
                    strSql.Append("select * from view_HSPR_Household_Filter where HoldID=@ID");
                    // QueryTable passes the ID as a Dapper parameter instead of splicing it into
                    // the text. ToJsonRow serializes only the first row, and Rows[0] throws
                    // IndexOutOfRangeException when no household matches the ID.
                    DataTable objTable = QueryTable(Bp.LoginSQLConnStr, strSql.ToString(), new { ID = dr["ID"].ToString() });
                    retval = JSONHelper.ToJsonRow(objTable.Rows[0]);
                    #endregion

                    break;
                case "GetModelByIDRenoKeys":
                    #region 查询家庭钥匙明细
                    // strSql and objTable are reused from the previous case, which is legal
                    // because all switch sections share one scope. The same empty-result rule
                    // applies to the KeyId lookup.
                    strSql = new StringBuilder();
                    strSql.Append("select * from View_Tb_HSPR_RenoKeys_Filter where KeyId=@ID");
                    objTable = QueryTable(Bp.LoginSQLConnStr, strSql.ToString(), new { ID = dr["ID"].ToString() });
                    retval = JSONHelper.ToJsonRow(objTable.Rows[0]);
                    #endregion

                    break;
                case "searchhousehold":
                    #region 查询家庭资料
                    strwhere = new StringBuilder("");
                    // A household counts as live only when DeleteReasons and DeleteUser are both
                    // empty or NULL and IsDelete is 0 or NULL; all three conditions are checked.
                    strwhere.Append("  and CommID = " + Bp.LoginCommID + " and  isnull(DeleteReasons,'') = '' and isnull(DeleteUser,'')='' and isnull(IsDelete,0)=0 ");
                    if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
                    {
                        strwhere.Append(" and CustName like '%" + AppGlobal.ToWildcard(dr["CustName"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("yzRoomSign") && dr["yzRoomSign"] != null && dr["yzRoomSign"].ToString() != "")
                    {
                        strwhere.Append(" and yzRoomSign like '%" + AppGlobal.ToWildcard(dr["yzRoomSign"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("MemberName") && dr["MemberName"] != null && dr["MemberName"].ToString() != "")
                    {
                        strwhere.Append(" and MemberName like '%" + AppGlobal.ToWildcard(dr["MemberName"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("CPaperCode") && dr["CPaperCode"] != null && dr["CPaperCode"].ToString() != "")
                    {
                        strwhere.Append(" and PaperCode like '%" + AppGlobal.ToWildcard(dr["CPaperCode"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("IsCardIssuing") && dr["IsCardIssuing"] != null && dr["IsCardIssuing"].ToString() != "")
                    {
                        // Card filters test membership through a subquery on Tb_HSPR_CustCard.
                        // Each card filter is a separate IN clause, so when IsCardIssuing,
                        // CardState and CardNum are all sent, each condition may be met by a
                        // different card row of the same HoldID.
                        strwhere.Append(" and HoldID IN(SELECT HoldID FROM Tb_HSPR_CustCard WHERE IsCardIssuing='" + AppGlobal.ChkStr(dr["IsCardIssuing"].ToString()) + "')");
                    }
                    if (Data.Columns.Contains("CardState") && dr["CardState"] != null && dr["CardState"].ToString() != "")
                    {
                        strwhere.Append(" and HoldID IN(SELECT HoldID FROM Tb_HSPR_CustCard WHERE CardState='" + AppGlobal.ChkStr(dr["CardState"].ToString()) + "')");
                    }
                    if (Data.Columns.Contains("CardNum") && dr["CardNum"] != null && dr["CardNum"].ToString() != "")
                    {
                        strwhere.Append(" and HoldID IN(SELECT HoldID FROM Tb_HSPR_CustCard WHERE CardNum='" + AppGlobal.ChkStr(dr["CardNum"].ToString()) + "')");
                    }
                    if (Data.Columns.Contains("SearchIsLock") && dr["SearchIsLock"] != null && dr["SearchIsLock"].ToString() != "")
                    {
                        // SearchIsLock '0' also matches a NULL IsLock, and '1' needs IsLock = 1.
                        // Any other non-empty value adds no condition.
                        if (dr["SearchIsLock"].ToString() == "0")
                        {
                            strwhere.Append(" and (IsLock=0 or IsLock is null)");
                        }
                        else if (dr["SearchIsLock"].ToString() == "1")
                        {
                            strwhere.Append(" and IsLock=1 ");
                        }
                    }
                    if (Data.Columns.Contains("RegionSNum") && dr["RegionSNum"] != null && dr["RegionSNum"].ToString() != "")
                    {
                        // Region and building numbers go through AppGlobal.StrToInt and are
                        // inserted unquoted, so they compare as numbers.
                        strwhere.Append(" and RegionSNum=" + AppGlobal.StrToInt(dr["RegionSNum"].ToString()) + "");
                    }
                    if (Data.Columns.Contains("BuildSNum") && dr["BuildSNum"] != null && dr["BuildSNum"].ToString() != "")
                    {
                        strwhere.Append(" and BuildSNum=" + AppGlobal.StrToInt(dr["BuildSNum"].ToString()) + "");
                    }

                    // Bp.LoginExcelSQL receives this household fragment before the query runs.
                    Bp.LoginExcelSQL = strwhere.ToString();
                    StrSqlTable = "view_HSPR_Household_Filter";
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()), "CyRoomSign", 0
                         , StrSqlTable, "HoldID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion

                    break;
                case "deletehousehold":
                    #region 家庭成员登记删除功能
                    VelneRo rule = new VelneRo(Bp.LoginSQLConnStr);
                    // Deletion goes through VelneRo.HSPR_Household_Base_Delete with the id,
                    // reason, back time and back user. HoldID and all three Delete* columns must
                    // be present, or the indexer throws while the arguments are evaluated, before
                    // anything is deleted.
                    rule.HSPR_Household_Base_Delete(AppGlobal.StrToLong(dr["HoldID"].ToString()), dr["DeleteHouseHoldReasons"].ToString(), dr["DeleteHouseHoldBackTime"].ToString(), dr["DeleteHouseHoldBackUser"].ToString());
                    // The household row is read by HoldID after the delete call, to get the file
                    // path stored in Household_Head. If the view no longer returns the row, the
                    // file step is skipped.
                    DataTable dtHouseHold = QueryTable(Bp.LoginSQLConnStr, "SELECT * FROM view_HSPR_Household_Filter WHERE HoldID=@HoldID", new { HoldID = dr["HoldID"].ToString() });
                    // The log entry is written only when the request has both a MemberName and a
                    // CustID column. SaveCustomerLog swallows its own errors, so a failed log
                    // insert does not stop the delete.
                    if (dr.Table.Columns.Contains("MemberName") && dr.Table.Columns.Contains("CustID"))
                        SaveCustomerLog("家庭成员登记", "删除　[" + dr["MemberName"].ToString() + "]　家庭成员信息,删除原因:[" + dr["DeleteHouseHoldReasons"].ToString() + "]", dr["CustID"].ToString());

                    if (dtHouseHold.Rows.Count > 0)
                    {
                        // Building the path and deleting the file are wrapped in try, so a short
                        // Household_Head value, a bad path or a locked file does not throw out of
                        // Operate.
                        try
                        {
                            // Substring(2) drops the first two characters, which the trailing
                            // comment expects to be '..'. Forward slashes become backslashes, the
                            // result is appended to the mapped application root, and the whole
                            // path is URL-decoded. For example '../Upload/a.jpg' becomes
                            // '\Upload\a.jpg' under that root. A value shorter than two characters
                            // throws and is caught below.
                            string newFileName = HttpContext.Current.Server.UrlDecode(HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + dtHouseHold.Rows[0]["Household_Head"].ToString().Substring(2).Replace("/", @"\"));//去掉头部默认的'..'
                            // File.Exists guards the delete, so a file that is already gone is not
                            // an error.
                            if (File.Exists(newFileName))
                            {
                                File.Delete(newFileName);
                            }
                        }
                        catch
                        {
                            retval = "false";
                        }
                    }
                    retval = "true";
                    #endregion

                    break;
                case "searchtempcustomer":
                    #region 查询业主信息
                    strwhere = new StringBuilder("");
                    // Temporary customers: not deleted, in the current CommID, with LiveType3
                    // equal to the text of TWLiveType.OTher, which is appended after the name and
                    // paper-code filters without changing the result.
                    strwhere.Append(" and IsDelete = 0 and CommID = " + Bp.LoginCommID + "");
                    if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
                    {
                        strwhere.Append(" and CustName  like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("PaperCode") && dr["PaperCode"] != null && dr["PaperCode"].ToString() != "")
                    {
                        strwhere.Append(" and PaperCode  like '" + AppGlobal.ChkStr(dr["PaperCode"].ToString()) + "%'");
                    }
                    strwhere.Append(" and LiveType3 = " + AppGlobal.ChkStr(TypeRule.TWLiveType.OTher.ToString()) + " ");
                    if (Data.Columns.Contains("OldCustName") && dr["OldCustName"] != null && dr["OldCustName"].ToString() != "")
                    {
                        // OldCustName searches former names. The subquery collects CustIDs from
                        // Tb_HSPR_CustomerChangeName whose recorded CustName contains the text, so
                        // a customer renamed from 'Alpha' is found by 'Alpha' even though its
                        // current name differs.
                        strwhere.Append(" AND CustID IN (" +
                            "SELECT CustID FROM Tb_HSPR_CustomerChangeName WHERE CustName LIKE '%" + AppGlobal.ChkStr(dr["OldCustName"].ToString()) + "%')");
                    }

                    if (Data.Columns.Contains("SupplierType") && dr["SupplierType"] != null && dr["SupplierType"].ToString() != "")
                    {
                        strwhere.Append(" and SupplierType ='" + AppGlobal.ChkStr(dr["SupplierType"].ToString()) + "' ");
                    }
                    StrSqlTable = "view_HSPR_Customer_Filter";
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()),
                         "CreateDate", 1, StrSqlTable, "CustID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion

                    break;
                case "searchsupliercustomer":
                    #region 供销客户登记
                    strwhere = new StringBuilder("");
                    // Supplier customers are not limited to Bp.LoginCommID here; scope comes only
                    // from the organisation and CommIDs conditions below.
                    strwhere.Append(" and IsDelete = 0 and IsSupplier=1");
                    //非总公司操作公司氛围时

                    if (Bp.LoginOrganCode != "01" && Bp.LoginCommID == "0" && (Data.Columns.Contains("CommIDs") && dr["CommIDs"].ToString() == ""))
                    {
                        // This restriction applies when Bp.LoginOrganCode is not '01',
                        // Bp.LoginCommID is '0' and a CommIDs column is sent empty. The search is
                        // then limited to communities whose OrganCode equals the login's. If the
                        // CommIDs column is absent entirely, the restriction is not applied,
                        // because the Contains check fails first.
                        strwhere.Append(" and CommID in (select CommID from Tb_HSPR_Community where OrganCode='" + Bp.LoginOrganCode + "')");
                    }
                    if (Data.Columns.Contains("CommIDs") && dr["CommIDs"].ToString() != "")
                    {
                        // ToIdList turns the comma list into numbers before splicing, so the text
                        // 12, '15' becomes 12,15 and the IN list carries no quoted text. The cell
                        // is read only after Contains succeeds, through short-circuit &&.
                        strwhere.Append(" and CommID in (" + ToIdList(dr["CommIDs"].ToString()) + ")");
                    }
                    if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
                    {
                        strwhere.Append(" and CustName  like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("PaperCode") && dr["PaperCode"] != null && dr["PaperCode"].ToString() != "")
                    {
                        strwhere.Append(" and PaperCode  like '" + AppGlobal.ChkStr(dr["PaperCode"].ToString()) + "%'");
                    }

                    strwhere.Append(" and LiveType3 = " + AppGlobal.ChkStr(TypeRule.TWLiveType.OTher.ToString()) + " ");
                    if (Data.Columns.Contains("OldCustName") && dr["OldCustName"] != null && dr["OldCustName"].ToString() != "")
                    {
                        strwhere.Append(" AND CustID IN (" +
                            "SELECT CustID FROM Tb_HSPR_CustomerChangeName WHERE CustName LIKE '%" + AppGlobal.ChkStr(dr["OldCustName"].ToString()) + "%')");
                    }
                    // The CreateDate range applies only when both StartDate and EndDate are
                    // non-empty, and a single bound is ignored. The log search above accepts
                    // either bound alone.
                    if ((Data.Columns.Contains("StartDate") && dr["StartDate"].ToString() != "") && (Data.Columns.Contains("EndDate") && dr["EndDate"].ToString() != ""))
                    {
                        strwhere.Append(" and (CreateDate>='" + AppGlobal.ChkStr(dr["StartDate"].ToString()) + "' and CreateDate<='" + AppGlobal.ChkStr(dr["EndDate"].ToString()) + "')");
                    }
                    // ResultType '-1' means no IsUnit filter. Any other value, once the column
                    // exists, goes through AppGlobal.StrToInt and is compared with IsUnit.
                    if (Data.Columns.Contains("ResultType") && dr["ResultType"].ToString() != "-1")
                    {
                        strwhere.Append(" and IsUnit=" + AppGlobal.StrToInt(dr["ResultType"].ToString()) + "");
                    }

                    if (Data.Columns.Contains("SupplierType") && dr["SupplierType"] != null && dr["SupplierType"].ToString() != "")
                    {
                        strwhere.Append(" and SupplierType ='" + AppGlobal.ChkStr(dr["SupplierType"].ToString()) + "' ");
                    }
                    Bp.LoginExcelSQL = strwhere.ToString();
                    StrSqlTable = "view_HSPR_Customer_Filter";
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()),
                         "CreateDate", 1, StrSqlTable, "CustID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion
                    break;
                case "searchcustomercontain":
                    #region 业主登记查询界面
                    //业主名称 旧 业主类型 房屋编号 身份证号码 电话 出生日期 客户编号 房号名称 房屋编号  固定电话 手机 居住人 客户类型
                    int commid = 0;
                    // commid keeps the requested CommID so the OldCustName subquery can be limited
                    // to the same community. It stays 0 when CommID is absent, empty or '0'.
                    strwhere = new StringBuilder("");
                    if (Data.Columns.Contains("CommID") && dr["CommID"] != null && dr["CommID"].ToString() != "" && dr["CommID"].ToString() != "0")
                    {
                        // CommID may be a comma list, turned by ToIdList into an IN clause. commid
                        // takes AppGlobal.StrToInt of the same whole text.
                        strwhere.Append(" and CommID in( " + ToIdList(dr["CommID"].ToString()) + " )");
                        commid = AppGlobal.StrToInt(dr["CommID"].ToString());
                    }
                    else
                    {
                        // With no usable CommID, SType '1' selects rows whose CommID is 0. Any
                        // other SType adds no CommID condition at all.
                        if (Data.Columns.Contains("SType") && dr["SType"] != null && dr["SType"].ToString() != "" && dr["SType"].ToString() == "1")
                        {
                            strwhere.Append(" and CommID = 0 ");
                        }
                    }
                    if (Data.Columns.Contains("CustTypeID") && dr["CustTypeID"] != null && dr["CustTypeID"].ToString() != "")
                    {
                        // CustTypeID is matched as quoted text against CustTypeSign, not against a
                        // numeric id column.
                        strwhere.Append(" and CustTypeSign = '" + AppGlobal.ChkStr(dr["CustTypeID"].ToString()) + "' ");
                    }
                    if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
                    {
                        strwhere.Append(" and CustName like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("OldCustName") && dr["OldCustName"] != null && dr["OldCustName"].ToString() != "")
                    {
                        // The change-name subquery adds 'CommID = n and' only when commid is
                        // non-zero. Without a community it searches former names in all
                        // communities.
                        strwhere.Append(" and CustID in (select CustID from Tb_HSPR_CustomerChangeName where "
                            + (commid != 0 ? "CommID = " + commid.ToString() + " and " : "") + " CustName like '%" + AppGlobal.ChkStr(dr["OldCustName"].ToString()) + "%') ");
                    }
                    if (Data.Columns.Contains("RoomSign") && dr["RoomSign"] != null && dr["RoomSign"].ToString() != "")
                    {
                        strwhere.Append(" and RoomSigns like '%" + AppGlobal.ToWildcard(dr["RoomSign"].ToString()) + "%' ");
                    }

                    if (Data.Columns.Contains("RoomNames") && dr["RoomNames"] != null && dr["RoomNames"].ToString() != "")
                    {
                        strwhere.Append(" and NewRoomNames like '%" + AppGlobal.ToWildcard(dr["RoomNames"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("PaperCode") && dr["PaperCode"] != null && dr["PaperCode"].ToString() != "")
                    {
                        strwhere.Append(" and PaperCode like '%" + AppGlobal.ChkStr(dr["PaperCode"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("FixedTel") && dr["FixedTel"] != null && dr["FixedTel"].ToString() != "")
                    {
                        strwhere.Append(" and FixedTel like '%" + AppGlobal.ChkStr(dr["FixedTel"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("MobilePhone") && dr["MobilePhone"] != null && dr["MobilePhone"].ToString() != "")
                    {
                        strwhere.Append(" and MobilePhone like '%" + AppGlobal.ChkStr(dr["MobilePhone"].ToString()) + "%' ");
                    }
                    if (Data.Columns.Contains("DrJob") && dr["DrJob"] != null && dr["DrJob"].ToString() != "")
                    {
                        strwhere.Append(" and Job = '" + AppGlobal.ChkStr(dr["DrJob"].ToString()) + "' ");
                    }
                    if (Data.Columns.Contains("intrest") && dr["intrest"] != null && dr["intrest"].ToString() != "")
                    {
                        // Several comma-separated interests become an OR group. For 'a,b' the loop
                        // builds ' and ( CustInterests in ('a') or  CustInterests in ('b') or '.
                        // The Substring call, starting at index 1 with length LastIndexOf of or
                        // minus 1, drops the leading space and everything from the last or. Then '
                        // ) ' closes the group. A single interest takes the else branch with one
                        // IN test.
                        if (dr["intrest"].ToString().Contains(","))
                        {
                            string[] attrs = dr["intrest"].ToString().Split(',');
                            string sqlWhere = " and (";
                            foreach (string att in attrs)
                            {
                                sqlWhere += " CustInterests in ('" + AppGlobal.ChkStr(att) + "') or ";
                            }
                            sqlWhere = sqlWhere.Substring(1, (sqlWhere.LastIndexOf("or") - 1));
                            sqlWhere += " ) ";
                            strwhere.Append(sqlWhere);
                        }
                        else
                        {
                            strwhere.Append(" and CustInterests in ('" + AppGlobal.ChkStr(dr["intrest"].ToString()) + "') ");
                        }
                    }
                    // '全部' or an empty value adds nothing. '1', '2' and '3' each test a different
                    // column (LiveType1, LiveType2 or LiveType3) against the same text, and any
                    // other value adds no condition.
                    if (Data.Columns.Contains("LiveType") && dr["LiveType"] != null && dr["LiveType"].ToString() != ""
                        && dr["LiveType"].ToString() != "全部")
                    {
                        if (dr["LiveType"].ToString() == "1")
                        {
                            //业主
                            strwhere.Append(" and LiveType1 = '" + dr["LiveType"].ToString() + "' ");
                        }
                        if (dr["LiveType"].ToString() == "2")
                        {
                            //租户
                            strwhere.Append(" and LiveType2 = '" + dr["LiveType"].ToString() + "' ");
                        }
                        if (dr["LiveType"].ToString() == "3")
                        {
                            //供销客户
                            strwhere.Append(" and LiveType3 = '" + dr["LiveType"].ToString() + "' ");
                        }
                    }
                    // Deleted customers are included unless IsDelete is sent. Its text is compared
                    // quoted, so the sent value selects live or deleted rows.
                    if (Data.Columns.Contains("IsDelete") && dr["IsDelete"] != null && dr["IsDelete"].ToString() != "")
                    {
                        //假删除
                        strwhere.Append(" and IsDelete = '" + AppGlobal.ChkStr(dr["IsDelete"].ToString()) + "' ");
                    }
                    if (Data.Columns.Contains("SearchIsLock") && dr["SearchIsLock"] != null && dr["SearchIsLock"].ToString() != "")
                    {
                        if (dr["SearchIsLock"].ToString() == "0")
                        {
                            strwhere.Append(" and (IsLock=0 or IsLock is null)");
                        }
                        else if (dr["SearchIsLock"].ToString() == "1")
                        {
                            strwhere.Append(" and IsLock=1 ");
                        }
                    }
                    if (Data.Columns.Contains("SupplierType") && dr["SupplierType"] != null && dr["SupplierType"].ToString() != "")
                    {
                        strwhere.Append(" and SupplierType ='" + AppGlobal.ChkStr(dr["SupplierType"].ToString()) + "' ");
                    }

                    new BasePage().LoginExcelSQL = strwhere.ToString();
                    StrSqlTable = "view_HSPR_Customer_Filter";

                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()), "CustID", 0
                         , StrSqlTable, "CustID");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion
                    break;
                case "searchroomcontain":
                    #region 房间信息
                    // Appends to the builder created at the top of Operate, which is still empty
                    // because no other case ran. Only non-deleted rooms are listed.
                    strwhere.Append("  and IsDelete = 0 ");
                    // SplitUnit defaults to '有效' when the request has no IsSplitUnite column, so
                    // by default rooms with IsSplitUnite 1 or 3 are hidden. Any other sent value,
                    // including an empty one, shows them.
                    string SplitUnit = "有效";
                    // Each filter value starts as an empty string and is overwritten only when the
                    // request has that column, so the later checks can test for non-empty text
                    // without repeating Contains.
                    string SType = "", BuildType = "",
                        PropertyRights = ""
                        , PropertyUses = "", UsesState = "", PropertyStartArea = ""
                        , PropertyEndArea = "", BuildStartArea = "", BuildEndArea = ""
                        , InteriorStartArea = "", InteriorEndArea = "", PayState = "", RoomType = ""
                        , ContSubStartDate = "", ContSubEndDate = "", TakeOverStartDate = ""
                        , TakeOverEndDate = "", GetHouseStartDate = "", GetHouseEndDate = "", ActualSubStartDate = ""
                        , ActualSubEndDate = "", FittingStartTime = "", FittingEndTime = "",
                        StayStartTime = "", StayEndTime = "", StartPayBeginDate = "", EndPayBeginDate = ""
                        , RoomState = "", RoomSign = "", BuildSNum = "", CustName = "";
                    string CustName2 = "";
                    int commID = 0;

                    if (Data.Columns.Contains("IsSplitUnite"))
                    {
                        SplitUnit = dr["IsSplitUnite"].ToString();
                    }
                    if (SplitUnit == "有效")
                    {
                        //状态为 已经合并不显示
                        strwhere.Append(" and IsSplitUnite <> 1 and IsSplitUnite <> 3 ");
                    }

                    if (Data.Columns.Contains("SType"))
                    {
                        SType = dr["SType"].ToString();
                    }
                    if (Data.Columns.Contains("BuildType"))
                    {
                        BuildType = dr["BuildType"].ToString();
                    }
                    if (Data.Columns.Contains("PropertyRights"))
                    {
                        PropertyRights = dr["PropertyRights"].ToString();
                    }


                    if (Data.Columns.Contains("PropertyUses"))
                    {
                        PropertyUses = dr["PropertyUses"].ToString();
                    }
                    if (Data.Columns.Contains("UsesState"))
                    {
                        UsesState = dr["UsesState"].ToString();
                    }
                    if (Data.Columns.Contains("PropertyStartArea"))
                    {
                        PropertyStartArea = dr["PropertyStartArea"].ToString();
                    }
                    if (Data.Columns.Contains("PropertyEndArea"))
                    {
                        PropertyEndArea = dr["PropertyEndArea"].ToString();
                    }
                    if (Data.Columns.Contains("BuildStartArea"))
                    {
                        BuildStartArea = dr["BuildStartArea"].ToString();
                    }
                    if (Data.Columns.Contains("BuildEndArea"))
                    {
                        BuildEndArea = dr["BuildEndArea"].ToString();
                    }
                    if (Data.Columns.Contains("InteriorStartArea"))
                    {
                        InteriorStartArea = dr["InteriorStartArea"].ToString();
                    }
                    if (Data.Columns.Contains("InteriorEndArea"))
                    {
                        InteriorEndArea = dr["InteriorEndArea"].ToString();
                    }
                    if (Data.Columns.Contains("PayState"))
                    {
                        PayState = dr["PayState"].ToString();
                    }
                    if (Data.Columns.Contains("RoomType"))
                    {
                        RoomType = dr["RoomType"].ToString();
                    }
                    if (Data.Columns.Contains("ContSubStartDate"))
                    {
                        ContSubStartDate = dr["ContSubStartDate"].ToString();
                    }
                    if (Data.Columns.Contains("ContSubEndDate"))
                    {
                        ContSubEndDate = dr["ContSubEndDate"].ToString();
                    }
                    if (Data.Columns.Contains("TakeOverStartDate"))
                    {
                        TakeOverStartDate = dr["TakeOverStartDate"].ToString();
                    }
                    if (Data.Columns.Contains("TakeOverEndDate"))
                    {
                        TakeOverEndDate = dr["TakeOverEndDate"].ToString();
                    }
                    if (Data.Columns.Contains("GetHouseStartDate"))
                    {
                        GetHouseStartDate = dr["GetHouseStartDate"].ToString();
                    }
                    if (Data.Columns.Contains("GetHouseEndDate"))
                    {
                        GetHouseEndDate = dr["GetHouseEndDate"].ToString();
                    }
                    if (Data.Columns.Contains("ActualSubStartDate"))
                    {
                        ActualSubStartDate = dr["ActualSubStartDate"].ToString();
                    }
                    if (Data.Columns.Contains("ActualSubEndDate"))
                    {
                        ActualSubEndDate = dr["ActualSubEndDate"].ToString();
                    }
                    if (Data.Columns.Contains("FittingStartTime"))
                    {
                        FittingStartTime = dr["FittingStartTime"].ToString();
                    }
                    if (Data.Columns.Contains("FittingEndTime"))
                    {
                        FittingEndTime = dr["FittingEndTime"].ToString();
                    }
                    if (Data.Columns.Contains("StayStartTime"))
                    {
                        StayStartTime = dr["StayStartTime"].ToString();
                    }
                    if (Data.Columns.Contains("StayEndTime"))
                    {
                        StayEndTime = dr["StayEndTime"].ToString();
                    }
                    if (Data.Columns.Contains("StartPayBeginDate"))
                    {
                        StartPayBeginDate = dr["StartPayBeginDate"].ToString();
                    }
                    if (Data.Columns.Contains("EndPayBeginDate"))
                    {
                        EndPayBeginDate = dr["EndPayBeginDate"].ToString();
                    }

                    if (Data.Columns.Contains("CustName"))
                    {
                        CustName = dr["CustName"].ToString();
                    }
                    if (Data.Columns.Contains("CustName2"))
                    {
                        CustName2 = dr["CustName2"].ToString();
                    }
                    if (Data.Columns.Contains("CommID") && dr["CommID"] != null && dr["CommID"].ToString() != "" && dr["CommID"].ToString() != "0")
                    {
                        commID = AppGlobal.StrToInt(dr["CommID"].ToString());
                    }
                    // commID stays 0 unless CommID is present and not '0'. A non-zero value
                    // filters to that one community; otherwise SType '1' selects CommID 0, and any
                    // other SType leaves all communities.
                    if (commID.ToString() != "0")
                    {
                        strwhere.Append(" and CommID = " + commID.ToString() + " ");
                    }
                    else
                    {
                        if (SType == "1")
                        {
                            strwhere.Append(" and CommID = 0 ");
                        }
                    }
                    if (BuildType != "")
                    {
                        strwhere.Append(" and BuildType = '" + AppGlobal.ChkStr(BuildType) + "'");
                    }
                    string RegionSNum = "";
                    if (Data.Columns.Contains("RegionSNum"))
                    {
                        RegionSNum = dr["RegionSNum"].ToString();
                    }

                    if (RegionSNum != "")
                    {
                        // RegionSNum, BuildSNum and the other code fields are compared here as
                        // quoted text after ChkStr. searchhousehold inserts region and building
                        // numbers unquoted instead.
                        strwhere.Append(" and RegionSNum = '" + AppGlobal.ChkStr(RegionSNum) + "'");
                    }

                    if (PropertyRights != "")
                    {
                        strwhere.Append(" and PropertyRights = '" + AppGlobal.ChkStr(PropertyRights) + "'");
                    }

                    if (PropertyUses != "")
                    {
                        strwhere.Append(" and PropertyUses = '" + AppGlobal.ChkStr(PropertyUses) + "'");
                    }
                    if (UsesState != "")
                    {
                        strwhere.Append(" and UsesState = '" + AppGlobal.ChkStr(UsesState) + "'");
                    }
                    if (Data.Columns.Contains("RoomState"))
                    {
                        RoomState = dr["RoomState"].ToString();
                    }

                    if (RoomState != "")
                    {
                        strwhere.Append(" and RoomState = '" + AppGlobal.ChkStr(RoomState) + "'");
                    }
                    if (Data.Columns.Contains("BuildSNum"))
                    {
                        BuildSNum = dr["BuildSNum"].ToString();
                    }
                    if (BuildSNum != "")
                    {
                        strwhere.Append("  and  BuildSNum = '" + AppGlobal.ChkStr(BuildSNum) + "'");
                    }
                    if (Data.Columns.Contains("RoomSign"))
                    {
                        RoomSign = dr["RoomSign"].ToString();
                    }
                    if (RoomSign != "")
                    {
                        strwhere.Append(" and RoomSign like '%" + AppGlobal.ToWildcard(RoomSign) + "%' ");
                    }
                    // Area bounds go through ToSqlNumber, so ' 85.50 ' is inserted as 85.50 and
                    // '1,200' as 1200. Text that is not a number throws FormatException from
                    // decimal.Parse; nothing here catches it, so the exception escapes Operate.
                    if (PropertyStartArea != "")
                    {
                        strwhere.Append(" and PropertyArea > = " + ToSqlNumber(PropertyStartArea) + " ");
                    }
                    if (PropertyEndArea != "")
                    {
                        strwhere.Append(" and  PropertyArea < = " + ToSqlNumber(PropertyEndArea) + " ");
                    }

                    if (BuildStartArea != "")
                    {
                        strwhere.Append(" and BuildArea >= " + ToSqlNumber(BuildStartArea) + " ");
                    }
                    if (BuildEndArea != "")
                    {
                        strwhere.Append(" and BuildArea <= " + ToSqlNumber(BuildEndArea) + " ");
                    }

                    if (InteriorStartArea != "")
                    {
                        strwhere.Append(" and InteriorArea >= " + ToSqlNumber(InteriorStartArea) + " ");
                    }
                    if (InteriorEndArea != "")
                    {
                        strwhere.Append(" and InteriorArea <= " + ToSqlNumber(InteriorEndArea) + " ");
                    }
                    if (PayState != "")
                    {
                        strwhere.Append("and PayState = '" + AppGlobal.ChkStr(PayState) + "'");
                    }
                    if (RoomType != "")
                    {
                        strwhere.Append(" and RoomType = '" + AppGlobal.ChkStr(RoomType) + "'");
                    }

                    // Date bounds are converted with AppGlobal.StrDateToDate and the result is
                    // quoted into the text. Start bounds use >= and end bounds use <=, so both
                    // ends are inclusive.
                    if (ContSubStartDate != "")
                    {
                        strwhere.Append(" and ContSubDate >= '" + AppGlobal.StrDateToDate(ContSubStartDate) + "' ");
                    }
                    if (ContSubEndDate != "")
                    {
                        strwhere.Append("  and ContSubDate <= '" + AppGlobal.StrDateToDate(ContSubEndDate) + "' ");
                    }

                    if (TakeOverStartDate != "")
                    {
                        strwhere.Append(" and TakeOverDate >= '" + AppGlobal.StrDateToDate(TakeOverStartDate) + "' ");
                    }
                    if (TakeOverEndDate != "")
                    {
                        strwhere.Append(" and TakeOverDate <= '" + AppGlobal.StrDateToDate(TakeOverEndDate) + "' ");
                    }

                    // The hand-over range is tested on two columns. A start bound S matches when
                    // either getHouseStartDate or getHouseEndDate is on or after S, and an end
                    // bound E matches when either is on or before E, so each bound may be met by a
                    // different one of the two dates.
                    if (GetHouseStartDate != "")
                    {
                        strwhere.Append(" and (getHouseStartDate >= '" + AppGlobal.StrDateToDate(GetHouseStartDate) + "' or getHouseEndDate >= '" + AppGlobal.StrDateToDate(GetHouseStartDate) + "') ");
                    }
                    if (GetHouseEndDate != "")
                    {
                        strwhere.Append(" and (getHouseStartDate <= '" + AppGlobal.StrDateToDate(GetHouseEndDate) + "' or getHouseEndDate <= '" + AppGlobal.StrDateToDate(GetHouseEndDate) + "') ");
                    }

                    if (ActualSubStartDate != "")
                    {
                        strwhere.Append(" and ActualSubDate >= '" + AppGlobal.StrDateToDate(ActualSubStartDate) + "' ");
                    }
                    if (ActualSubEndDate != "")
                    {
                        strwhere.Append(" and ActualSubDate <= '" + AppGlobal.StrDateToDate(ActualSubEndDate) + "' ");
                    }

                    if (FittingStartTime != "")
                    {
                        strwhere.Append(" and FittingTime >= '" + AppGlobal.StrDateToDate(FittingStartTime) + "' ");
                    }
                    if (FittingEndTime != "")
                    {
                        strwhere.Append(" and FittingTime <= '" + AppGlobal.StrDateToDate(FittingEndTime) + "' ");
                    }
                    if (StayStartTime != "")
                    {
                        strwhere.Append(" and StayTime >= '" + AppGlobal.StrDateToDate(StayStartTime) + "' ");
                    }
                    if (StayEndTime != "")
                    {
                        strwhere.Append(" and StayTime <= '" + AppGlobal.StrDateToDate(StayEndTime) + "' ");
                    }
                    if (StartPayBeginDate != "")
                    {
                        strwhere.Append(" and PayBeginDate >= '" + AppGlobal.StrDateToDate(StartPayBeginDate) + "' ");
                    }
                    if (EndPayBeginDate != "")
                    {
                        strwhere.Append(" and PayBeginDate <= '" + AppGlobal.StrDateToDate(EndPayBeginDate) + "' ");
                    }
                    if (CustName != "")
                    {
                        strwhere.Append(" and CustName like '%" + AppGlobal.ChkStr(CustName) + "%' ");
                    }
                    // CustName2 is a separate LIKE on the CustName2 column and combines with
                    // CustName by AND.
                    if (CustName2 != "")
                    {
                        strwhere.Append(" and CustName2 like '%" + AppGlobal.ChkStr(CustName2) + "%' ");
                    }
                    if (Data.Columns.Contains("SupplierType") && dr["SupplierType"] != null && dr["SupplierType"].ToString() != "")
                    {
                        strwhere.Append(" and SupplierType ='" + AppGlobal.ChkStr(dr["SupplierType"].ToString()) + "' ");
                    }
                    new BasePage().LoginExcelSQL = strwhere.ToString();
                    StrSqlTable = "view_HSPR_Room_Filter";
                    // Rooms are sorted on RoomSign and RoomSign is also the key column.
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                         out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                         "RoomSign", 0, StrSqlTable, "RoomSign");
                    retval = JSONHelper.ToEasyUiGrid(DS);
                    #endregion
                    break;
                #region 业主资料查询
                // The LoadXxx cases each return one part of a single customer's records: rooms,
                // parking, family, incidents, fees, fee history or prepayments. Some are paged
                // through GetList and others return the whole table.
                case "LoadRoomInfo":
                    retval = LoadRoomInfo(Data);
                    break;
                case "LoadParkInfo":
                    retval = LoadParkInfo(Data);
                    break;
                case "LoadFamilyInfo":
                    retval = LoadFamilyInfo(Data);
                    break;
                case "LoadIncidentInfo":
                    retval = LoadIncidentInfo(Data);
                    break;
                case "LoadFeeInfo":
                    retval = LoadFeeInfo(Data);
                    break;
                case "LoadFeeInfoHistory":
                    retval = LoadFeeInfoHistory(Data);
                    break;
                case "LoadPreInfo":
                    retval = LoadPreInfo(Data);
                    break;
                #endregion
                #region 查询历史信息
                // These cases only delegate; each handler builds its own where fragment from Data
                // and returns grid JSON.
                case "SearchCustomerLiveHis":
                    #region 业主登记查询界面
                    retval = SearchCustomerLiveHis(Data);
                    #endregion
                    break;
                case "SearchTempCustomerLiveFilter":
                    #region 临时客户登记查询界面
                    retval = SearchTempCustomerLiveFilter(Data);
                    #endregion
                    break;
                case "SearchCustomerUsualLive":
                    #region 日常管理查询界面
                    retval = SearchCustomerUsualLive(Data);
                    #endregion
                    break;
                case "SearchHousehold":
                    #region 日常管理查询界面
                    retval = SearchHousehold(Data);
                    #endregion
                    break;
                case "CustTypeHisList":
                    #region 客户类型调整信息
                    retval = CustTypeHisList(Data);
                    #endregion
                    break;
                #endregion
                case "GetCustomerInterests":
                    #region 获取客户兴趣
                    // CustID is read without a Contains check, so the column must be present. The
                    // handler sends it to the query as a Dapper parameter.
                    retval = GetCustomerInterests(dr["CustID"].ToString());
                    #endregion
                    break;
                #region 门禁卡操作

                #region 门禁卡操作

                // The card cases split into searches returning grid JSON, SaveCustCard and
                // SaveCustCardSYLABEX returning the card Id, DeleteCustCard returning the Id it
                // marked, and GetLastCardNum returning a card as JSON or an empty string.
                case "SearchAccessCardList":
                    #region 业主查询门禁卡
                    retval = SearchAccessCardList(Data);
                    #endregion
                    break;
                case "SearchAccessCardListAll":
                    #region 业主查询门禁卡
                    retval = SearchAccessCardListAll(Data);
                    #endregion
                    break;

                case "SaveCustCard":
                    #region 保存门禁卡
                    retval = SaveCustCard(Data);
                    #endregion
                    break;
                case "SaveCustCardSYLABEX":
                    #region 保存门禁卡
                    retval = SaveCustCardSYLABEX(Data);
                    #endregion
                    break;
                case "DeleteCustCard":
                    #region 删除门禁
                    retval = DeleteCustCard(Data);
                    #endregion
                    break;
                case "GetLastCardNum":
                    #region 获取上一次门禁编号
                    retval = GetLastCardNum(Data);
                    #endregion
                    break;
                #endregion

                case "SearchCustAccessCardListAll":
                    #region 业主查询门禁卡
                    retval = SearchCustAccessCardListAll(Data);
                    #endregion
                    break;
                #endregion
                #region 装修管控--家庭处

                case "SearchRenovationListAll":
                    #region 查询家庭装修信息
                    retval = SearchRenovationListAll(Data);
                    #endregion
                    break;
                #endregion

                // ValidateChangeIsRight replies 'true' when a card state change passes its checks
                // and otherwise replies with a message; it only reads.
                case "ValidateChangeIsRight":
                    retval = ValidateChangeIsRight(Data);
                    break;
                default: break;
            }
            return retval;
        }
        #endregion
        #region 切换查询装装修信息
        /// <summary>
        /// 切换查询装装修信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchRenovationListAll(DataTable Data)
        {
            string retval = "";
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder strwhere = new StringBuilder("");
            // Renovation records of one customer in the current CommID, with CustId compared as
            // quoted text after ChkStr. Reads through Bp.ContionString_Burst_Charge_Main, sorted
            // and keyed on RenoID.
            strwhere.Append("  AND CommID = " + Bp.LoginCommID + " AND CustId='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "'");
            string StrSqlTable = "view_HSPR_RenoCust_Filter";
            DataSet DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                 "RenoID", 0, StrSqlTable, "RenoID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 获取上一次卡信息
        /// <summary>
        /// 获取上一次卡信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetLastCardNum(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Dapper's Query opens this closed connection itself for the duration of the call.
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Looks for the latest other card with the same HoldID, CardType and CardStyle.
            // Id<>@Id excludes the card being edited, deleted cards are skipped, and ORDER BY
            // CardDate DESC puts the newest first so FirstOrDefault picks it.
            string sql = "SELECT * FROM Tb_HSPR_CustCard WHERE HoldID=@HoldID AND CardType=@CardType AND CardStyle=@CardStyle AND ISNULL(IsDelete,0)=0 AND Id<>@Id ORDER BY CardDate DESC";
            var result = conn.Query<ELBELIA.Model.HSPR.Tb_HSPR_CustCard>(sql, new { HoldID = dr["HoldID"].ToString(), CardType = dr["CardType"].ToString(), CardStyle = dr["CardStyle"].ToString(), Id = dr["Id"].ToString() }).FirstOrDefault();

            // No match gives an empty string rather than JSON null, so callers test for empty
            // text.
            if (result != null)
            {
                // FromObject serializes the whole Tb_HSPR_CustCard model of that earlier card.
                return JSONHelper.FromObject(result);
            }
            else
            {
                return "";
            }
        }
        #endregion
        #region 删除卡信息
        /// <summary>
        /// 删除卡信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DeleteCustCard(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            ELBELIA.Model.HSPR.Tb_HSPR_CustCard model1 = new ELBELIA.Model.HSPR.Tb_HSPR_CustCard();
            model1.Id = dr["Id"].ToString();

            // Deletion is a soft delete: the row stays, with IsDelete = 1, which the card searches
            // and GetLastCardNum exclude through ISNULL(IsDelete,0) = 0. The Id is returned
            // whether or not any row was updated.
            string sql = "UPDATE Tb_HSPR_CustCard SET IsDelete=1 WHERE Id=@Id";
            conn.Execute(sql, new { Id = model1.Id.ToString() });
            return model1.Id.ToString();
        }
        #endregion
        #region 保存卡信息
        /// <summary>
        /// 保存卡信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveCustCard(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.HSPR.Tb_HSPR_CustCard model1 = new ELBELIA.Model.HSPR.Tb_HSPR_CustCard();
            // AppGlobal.FillModel is given the request row and the empty model first. CommID is
            // then overwritten from Bp.LoginCommID, so the saved card takes the login's community
            // whatever FillModel put there.
            AppGlobal.FillModel(dr, model1);
            int rownum = 0;
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);

            model1.CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            string sql = "Proc_Tb_HSPR_CustCard_Insert";
            // OpType must be present. 'Edit' updates the existing card through
            // Proc_Tb_HSPR_CustCard_Update, and any other value inserts a new one through
            // Proc_Tb_HSPR_CustCard_Insert. For Edit, the card is read from
            // View_HSPR_CustCard_Filter before and after the update so the two versions can be
            // compared.
            if (dr["OpType"].ToString() == "Edit")
            {
                //修改
                DataTable dtDataOld = QueryTable(Bp.LoginSQLConnStr, "SELECT * FROM View_HSPR_CustCard_Filter WHERE Id=@Id", new { Id = model1.Id + "" });
                sql = "Proc_Tb_HSPR_CustCard_Update";
                // Help.GetParameter builds the procedure parameters from the model. rownum
                // receives the out count but is not checked.
                new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure(sql, Help.GetParameter(model1), out rownum);
                DataTable dtDataNew = QueryTable(Bp.LoginSQLConnStr, "SELECT * FROM View_HSPR_CustCard_Filter WHERE Id=@Id", new { Id = model1.Id + "" });

                // The audit record is touched only when CardState or AuditingState differs between
                // the before and after reads. Both reads index Rows[0], so an Id with no row in
                // the view throws IndexOutOfRangeException.
                if (dtDataOld.Rows[0]["CardState"].ToString() != dtDataNew.Rows[0]["CardState"].ToString() || dtDataOld.Rows[0]["AuditingState"].ToString() != dtDataNew.Rows[0]["AuditingState"].ToString())
                {
                    //更改办卡状态后对更改日志进行处理，如果状态为为审核通过，则驳回
                    if (!string.IsNullOrWhiteSpace(model1.AuditingState) && model1.AuditingState != "0001")
                    {
                        //如果办卡状态不为已申请，则更改审核状态和日志
                        string AuditingSql = "UPDATE Tb_Comprehensive_Auditing SET [State] =@State,Reason=@Reason,AuditingUser=@AuditingUser,AuditingDate=GETDATE(),AuditingUserName=@AuditingUserName WHERE AuditingID=@Id and [State]='审核中' ";
                        // The audit row whose AuditingID equals the card Id is changed only while
                        // its State is still '审核中'. It receives the AuditingStateName from the
                        // re-read view row, the reason and the login user. A blank AuditingState
                        // or '0001' leaves the audit untouched.
                        conn.Execute(AuditingSql, new { State = dtDataNew.Rows[0]["AuditingStateName"].ToString(), Reason = model1.Reason + "", AuditingUser = Bp.LoginUserCode + "", AuditingUserName = Bp.LoginUserName + "", Id = model1.Id + "" });
                    }
                }
            }
            else
            {
                //新增
                model1.IsDelete = 0;
                // A new card gets a fresh Guid string as Id, IsDelete 0 and AuditingState '0001',
                // overriding whatever FillModel set for these fields.
                model1.Id = Guid.NewGuid().ToString();
                model1.AuditingState = "0001";
                new DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure(sql, Help.GetParameter(model1), out rownum);
            }
            // The card number is written as PassSign on the household row for HoldId, and also on
            // the customer row when RelationshipsName is '本人'. Appending an empty string turns
            // null model values into empty text before Dapper binds them.
            var passParam = new { CardNum = model1.CardNum + "", CustId = model1.CustId + "", HoldId = model1.HoldId + "" };
            string strUpdateCust = "";
            // RelationshipsName is read without a Contains check, so the request must carry that
            // column even for members other than '本人'.
            if (dr["RelationshipsName"].ToString() == "本人")
            {
                //业主进门卡号
                strUpdateCust = "UPDATE Tb_HSPR_Customer SET PassSign=@CardNum WHERE CustID=@CustId ";
                conn.Execute(strUpdateCust, passParam);
            }
            strUpdateCust += "UPDATE Tb_HSPR_Household SET PassSign=@CardNum WHERE HoldID=@HoldId";
            //家庭成员进门卡号
            conn.Execute(strUpdateCust, passParam);
            return model1.Id.ToString();
        }
        #endregion
        #region 审核家庭办卡信息
        /// <summary>
        /// 审核家庭办卡信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveCustCardSYLABEX(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.HSPR.Tb_HSPR_CustCard model1 = new ELBELIA.Model.HSPR.Tb_HSPR_CustCard();
            AppGlobal.FillModel(dr, model1);
            string strUpdateCust = "UPDATE Tb_HSPR_CustCard SET AuditingState=@AuditingState,Reason=@Reason,ReasonType=@ReasonType,AuditingUser=@AuditingUser,AuditingDate=GETDATE() WHERE Id=@Id ";
            // Only '0002' maps to the audit text '审核通过'. Every other AuditingState, including an
            // empty one, is recorded as '驳回'.
            string isState = model1.AuditingState == "0002" ? "审核通过" : "驳回";
            // Both UPDATE statements run as one batch in a single Execute and share @Id. The card
            // row is matched by Id, and the audit row by AuditingID equal to the same Id while its
            // State is '审核中', so an audit that already has a result is not overwritten.
            strUpdateCust += "UPDATE Tb_Comprehensive_Auditing SET [State] =@State,Reason=@Reason"
                            + ",AuditingUser=@AuditingUser,AuditingDate=GETDATE(),AuditingUserName=@AuditingUserName"
                            + " WHERE AuditingID=@Id and [State]='审核中' ";
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // AuditingDate comes from GETDATE() on the server in both tables. The user code and
            // name come from Bp.LoginUserCode and Bp.LoginUserName.
            conn.Execute(strUpdateCust, new { AuditingState = model1.AuditingState + "", Reason = model1.Reason + "", ReasonType = model1.ReasonType + "", AuditingUser = Bp.LoginUserCode + "", AuditingUserName = Bp.LoginUserName + "", State = isState, Id = model1.Id + "" });
            return model1.Id.ToString();
        }
        #endregion
        #region 查询门禁卡信息
        /// <summary>
        /// 查询门禁卡信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchAccessCardListAll(DataTable Data)
        {
            string retval = "";
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder strwhere = new StringBuilder("");

            // Lists every non-deleted card in the current CommID, and each optional filter narrows
            // the list. Reads through Bp.ContionString_Burst_Charge_Read.
            strwhere.Append("  and CommID = " + Bp.LoginCommID + " and ISNULL(IsDelete,0) = 0 ");

            if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
            {
                strwhere.Append(" and CustName like '%" + AppGlobal.ToWildcard(dr["CustName"].ToString()) + "%'");
            }

            if (Data.Columns.Contains("MemberName") && dr["MemberName"] != null && dr["MemberName"].ToString() != "")
            {
                strwhere.Append(" and MemberName like '%" + AppGlobal.ToWildcard(dr["MemberName"].ToString()) + "%'");
            }

            if (Data.Columns.Contains("CyRoomSign") && dr["CyRoomSign"] != null && dr["CyRoomSign"].ToString() != "")
            {
                strwhere.Append(" and CyRoomSign like '%" + AppGlobal.ToWildcard(dr["CyRoomSign"].ToString()) + "%'");
            }

            if (Data.Columns.Contains("CardType") && dr["CardType"] != null && dr["CardType"].ToString() != "")
            {
                strwhere.Append(" and CardType like '%" + AppGlobal.ToWildcard(dr["CardType"].ToString()) + "%'");
            }

            if (Data.Columns.Contains("CardStyle") && dr["CardStyle"] != null && dr["CardStyle"].ToString() != "")
            {
                strwhere.Append(" and CardStyle like '%" + AppGlobal.ToWildcard(dr["CardStyle"].ToString()) + "%'");
            }

            if (Data.Columns.Contains("CardStartDate") && dr["CardStartDate"] != null && dr["CardStartDate"].ToString() != "")
            {
                // CardStartDate and CardEndDate bound CardDate independently and inclusively,
                // compared as the text sent after ChkStr.
                strwhere.Append(" and CardDate>='" + AppGlobal.ChkStr(dr["CardStartDate"].ToString()) + "'");
            }

            if (Data.Columns.Contains("CardEndDate") && dr["CardEndDate"] != null && dr["CardEndDate"].ToString() != "")
            {
                strwhere.Append(" and CardDate<='" + AppGlobal.ChkStr(dr["CardEndDate"].ToString()) + "'");

            }

            if (Data.Columns.Contains("CardState") && dr["CardState"] != null && dr["CardState"].ToString() != "")
            {
                // CardState is matched with LIKE after ChkStr, whereas the other text fields here
                // go through ToWildcard.
                strwhere.Append(" and CardState LIKE '%" + AppGlobal.ChkStr(dr["CardState"].ToString()) + "%'");
            }

            if (Data.Columns.Contains("CardNum") && dr["CardNum"] != null && dr["CardNum"].ToString() != "")
            {
                strwhere.Append(" and CardNum like '%" + AppGlobal.ToWildcard(dr["CardNum"].ToString()) + "%'");
            }

            string StrSqlTable = "View_HSPR_CustCard_Filter";
            DataSet DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "CardDate", 1
                 , StrSqlTable, "Id");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 查询门禁卡信息
        /// <summary>
        /// 查询门禁卡信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchAccessCardList(DataTable Data)
        {
            string retval = "";
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder strwhere = new StringBuilder("");

            // CustID and HoldID are both required columns and limit the list to one member's
            // cards, on top of CommID and the soft-delete condition.
            strwhere.Append("  and CommID = " + Bp.LoginCommID + " AND CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "' AND HoldID='" + AppGlobal.ChkStr(dr["HoldID"].ToString()) + "' and ISNULL(IsDelete,0) = 0 ");

            if (Data.Columns.Contains("CardNum") && dr["CardNum"] != null && dr["CardNum"].ToString() != "")
            {
                strwhere.Append(" and CardNum like '%" + AppGlobal.ToWildcard(dr["CardNum"].ToString()) + "%'");
            }
            // Help.QuerySplitSql receives the row and a one-entry array pairing AddCompany with
            // '=', and the text it returns is appended to the fragment.
            strwhere.Append(Help.QuerySplitSql(dr, new[,] { { "AddCompany", "=" } }));
            new BasePage().LoginExcelSQL = strwhere.ToString();
            string StrSqlTable = "View_HSPR_CustCard_Filter";
            // Reads through Bp.ContionString_Burst_Charge_Main, while SearchAccessCardListAll uses
            // the read connection string.
            DataSet DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "CreateDate", 1
                 , StrSqlTable, "Id");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 切换查询门禁卡信息
        /// <summary>
        /// 切换查询门禁卡信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchCustAccessCardListAll(DataTable Data)
        {
            string retval = "";
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder strwhere = new StringBuilder("");

            // All non-deleted cards of one customer in the current CommID, with no other filters,
            // sorted and keyed on Id.
            strwhere.Append("  AND CommID = " + Bp.LoginCommID + " AND CustId='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "' AND ISNULL(IsDelete,0) = 0 ");

            string StrSqlTable = "View_HSPR_CustCard_Filter";
            DataSet DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                 "Id", 0, StrSqlTable, "Id");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 业主兴趣获取
        /// <summary>
        /// 业主兴趣获取
        /// </summary>
        /// <param name="CustID"></param>
        /// <returns></returns>
        private string GetCustomerInterests(string CustID)
        {
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            string sql = "SELECT * FROM Tb_HSPR_CustomerInterests WHERE CustID=@CustID";
            // Dapper maps each Tb_HSPR_CustomerInterests row to TbHSPRCustomerInterests. An
            // unknown CustID gives an empty list, which EntityToJson still serializes.
            var result = conn.Query<DBComTables.House.TbHSPRCustomerInterests>(sql, new { CustID = CustID }).ToList();
            return JSONHelper.EntityToJson(result);
        }
        #endregion
        #region 按条件查询业主
        /// <summary>
        /// 查询业主房屋登记
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadRoomInfo(DataTable Data)
        {
            string IsHis = "";
            DataRow dr = Data.Rows[0];
            StringBuilder strwhere = new StringBuilder();
            // Without a CustID the SQLEx fragment is empty, so the VelneRo filter gets no customer
            // condition from this method.
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strwhere.Append(" and CustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()) + " ");
            }
            if (Data.Columns.Contains("IsHis") && dr["IsHis"] != null && dr["IsHis"].ToString() != "")
            {
                IsHis = dr["IsHis"].ToString();
            }
            DBComTables.House.TbHSPRCustomerLive parentModel = new DBComTables.House.TbHSPRCustomerLive();
            parentModel.SQLEx = strwhere.ToString();

            DataTable dt = null;
            // Only IsHis '0' reads current records through HSPR_CustomerLive_Base_Filter. Any
            // other value, and a missing IsHis column, selects HSPR_CustomerLive_Base_HisFilter,
            // so current rooms need an explicit '0'.
            if (IsHis == "0")
            {
                dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_CustomerLive_Base_Filter(ref parentModel);
            }
            else
            {
                dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_CustomerLive_Base_HisFilter(ref parentModel);
            }
            return JSONHelper.DataTableToEasyUiJson(dt);
        }
        /// <summary>
        /// 查询业主车辆
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadParkInfo(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder strwhere = new StringBuilder();

            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                // Parking records are matched on NCustID rather than CustID, with no CommID
                // condition. The fragment goes to VelneRo as a plain string through
                // Bp.ContionString_Burst_Charge_Main, not on a model.
                strwhere.Append(" and NCustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()) + " ");
            }

            DataTable dt = null;
            dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_ParkingSel_Base_Filter(strwhere.ToString());
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 查询家庭成员
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadFamilyInfo(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder strwhere = new StringBuilder();
            // Family members of the current CommID with Isdelete = 0, narrowed to one customer
            // when CustID is sent.
            strwhere.Append(" and CommID=" + Bp.LoginCommID + " and Isdelete = 0 ");
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strwhere.Append(" and CustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()) + " ");
            }
            DBComTables.House.TbHSPRHousehold parentModel = new DBComTables.House.TbHSPRHousehold();
            parentModel.SQLEx = strwhere.ToString();

            DataTable dt = null;
            // HSPR_Household_Base_Filter takes the model by ref and returns the whole table, not a
            // page.
            dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Household_Base_Filter(ref parentModel);
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 查询报事信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadIncidentInfo(DataTable Data)
        {
            string retval = "";

            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder();
            DataRow dr = Data.Rows[0];

            // Incidents of the current CommID with IsDelete = 0, paged through GetList, sorted on
            // IncidentDate and keyed by IncidentID.
            strwhere.Append(" and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ");

            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strwhere.Append(" and CustID = " + AppGlobal.StrToLong(dr["CustID"].ToString()) + " ");
            }

            string StrSqlTable = "view_HSPR_TorroTix_Search_Filter";
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "IncidentDate", 1
                 , StrSqlTable, "IncidentID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        /// <summary>
        /// 预交费用与余额
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadPreInfo(DataTable Data)
        {
            string retval = "";

            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder();
            DataRow dr = Data.Rows[0];

            // Only prepayment rows with a positive PrecAmount are listed. There is no CommID
            // condition, and CustID is compared as quoted text.
            strwhere.Append(" and PrecAmount > 0 ");

            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strwhere.Append(" and CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "'");
            }

            string StrSqlTable = "view_HSPR_PreCosts_Filter";
            DataSet DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "PrecID", 0
                 , StrSqlTable, "PrecID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        /// <summary>
        /// 查询财务信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadFeeInfo(DataTable Data)
        {
            string retval = "";

            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder();
            DataRow dr = Data.Rows[0];

            // Only rows with IsCharge = 0 are listed, for the current CommID and, when sent, one
            // CustID.
            strwhere.Append(" and CommID = " + Bp.LoginCommID + " and IsCharge = 0 ");

            if (Data.Columns.Contains("CustID") && dr["CustID"] != null && dr["CustID"].ToString() != "")
            {
                strwhere.Append(" and CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "'");
            }

            // The table argument carries a WITH(NOLOCK) hint after the view name, so GetList
            // receives more than a bare view name. The sort argument names FeesDueDate then
            // CostID, and FeesID is the key.
            string StrSqlTable = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";
            DataSet DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "FeesDueDate,CostID", 0
                 , StrSqlTable, "FeesID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }

        /// <summary>
        /// 加载办卡历史费用信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadFeeInfoHistory(DataTable Data)
        {
            string retval = "";

            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder();
            DataRow dr = Data.Rows[0];

            strwhere.Append(" and CommID = " + Bp.LoginCommID + "");

            // These checks stop at the null test, which a DataRow cell never fails. A present but
            // empty CustID therefore still adds CustID = '', and a present but empty HoldID adds a
            // subquery for HoldID = ''; only an absent column skips the condition.
            if (Data.Columns.Contains("CustID") && dr["CustID"] != null)
            {
                strwhere.Append(" and CustID='" + AppGlobal.ChkStr(dr["CustID"].ToString()) + "'");
            }
            if (Data.Columns.Contains("HoldID") && dr["HoldID"] != null)
            {
                // With HoldID, only fees whose FeesID appears in View_HSPR_CustCardFees_Filter for
                // that HoldID are returned.
                strwhere.Append(" and FeesID  IN (SELECT FeesID FROM View_HSPR_CustCardFees_Filter WHERE HoldID='" + AppGlobal.ChkStr(dr["HoldID"].ToString()) + "')");
            }

            string StrSqlTable = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";
            DataSet DS = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "FeesDueDate,CostID", 0
                 , StrSqlTable, "FeesID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 客户类型调整日志查询
        /// <summary>
        /// 客户类型调整日志查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CustTypeHisList(DataTable Data)
        {
            string retval = "";

            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder();
            DataRow dr = Data.Rows[0];

            strwhere.Append(" and CommID = " + Bp.LoginCommID + "  ");

            string startDate = "";
            string endDate = "";
            string custName = "";
            // The three filters are read into locals that default to empty, and each condition is
            // added only when its local is non-empty. Both date bounds on ChangeDate are
            // inclusive.
            if (Data.Columns.Contains("BeginChangeDate"))
            {
                startDate = dr["BeginChangeDate"].ToString();
            }
            if (Data.Columns.Contains("EndChangeDate"))
            {
                endDate = dr["EndChangeDate"].ToString();
            }
            if (Data.Columns.Contains("CustName"))
            {
                custName = dr["CustName"].ToString();
            }
            if (startDate != "")
            {
                strwhere.Append(" and ChangeDate >= '" + AppGlobal.ChkStr(startDate) + "'  ");

            }
            if (endDate != "")
            {
                strwhere.Append(" and ChangeDate <= '" + AppGlobal.ChkStr(endDate) + "'  ");
            }
            if (custName != "")
            {
                strwhere.Append(" and CustName like '%" + AppGlobal.ChkStr(custName) + "%'  ");

            }
            string StrSqlTable = "View_HSPR_CustTypeChange_Filter";
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "ChangeDate", 1
                 , StrSqlTable, "ChangeID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 业主查询界面
        /// <summary>
        /// 业主查询界面
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchCustomerLiveFilter(DataTable Data)
        {

            string retval = "";

            DataSet DS = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder("");
            string StrSqlTable = "";
            //业主名称，业主类型，房屋编号，身份证号码，电话，出生日期，客户编号
            strwhere.Append("  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ");
            // Limited to owners: LiveType1 must equal the text of TypeRule.TWLiveType.Owner, and
            // only non-deleted customers of the current CommID are listed.
            strwhere.Append("  and LiveType1 = " + TypeRule.TWLiveType.Owner.ToString() + "");
            // CustTypeID goes through AppGlobal.StrToLong and is compared unquoted.
            // searchcustomercontain instead compares CustTypeSign as text.
            if (Data.Columns.Contains("CustTypeID") && dr["CustTypeID"] != null && dr["CustTypeID"].ToString() != "")
            {
                //业主类型
                strwhere.Append(" and CustTypeID = " + AppGlobal.StrToLong(dr["CustTypeID"].ToString()) + " ");
            }
            if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
            {
                strwhere.Append(" and CustName like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("RoomSign") && dr["RoomSign"] != null && dr["RoomSign"].ToString() != "")
            {
                strwhere.Append(" and RoomSigns like '%" + AppGlobal.ToWildcard(dr["RoomSign"].ToString()) + "%'");
            }

            if (Data.Columns.Contains("PaperCode") && dr["PaperCode"] != null && dr["PaperCode"].ToString() != "")
            {
                strwhere.Append(" and PaperCode like '%" + AppGlobal.ChkStr(dr["PaperCode"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("FixedTel") && dr["FixedTel"] != null && dr["FixedTel"].ToString() != "")
            {
                strwhere.Append(" and FixedTel like '%" + AppGlobal.ChkStr(dr["FixedTel"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("MobilePhone") && dr["MobilePhone"] != null && dr["MobilePhone"].ToString() != "")
            {
                strwhere.Append(" and MobilePhone like '%" + AppGlobal.ChkStr(dr["MobilePhone"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("DrJob") && dr["DrJob"] != null && dr["DrJob"].ToString() != "")
            {
                strwhere.Append(" and Job = '" + AppGlobal.ChkStr(dr["DrJob"].ToString()) + "' ");
            }
            if (Data.Columns.Contains("intrest") && dr["intrest"] != null && dr["intrest"].ToString() != "")
            {
                // Here intrest is one LIKE over CustInterests, so 'a,b' is searched as that
                // literal text rather than split as in searchcustomercontain.
                strwhere.Append(" and CustInterests like '%" + AppGlobal.ChkStr(dr["intrest"].ToString()) + "%' ");
            }
            new BasePage().LoginExcelSQL = strwhere.ToString();
            StrSqlTable = "view_HSPR_Customer_LiveFilter";

            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "CustID", 0
                 , StrSqlTable, "CustID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 业主查询界面
        /// <summary>
        /// 业主查询界面
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchCustomerLiveHis(DataTable Data)
        {

            string retval = "";

            DataSet DS = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder("");
            string StrSqlTable = "";
            //业主名称，业主类型，房屋编号，身份证号码，电话，出生日期，客户编号
            strwhere.Append(" and CommID = " + Bp.LoginCommID);
            // This history search adds no IsDelete condition, so deleted customers in
            // view_HSPR_Customer_LiveHisFilter are included; only CustName can narrow it.
            strwhere.Append(" and LiveType1 = " + AppGlobal.ChkStr(TypeRule.TWLiveType.Owner.ToString()) + " ");
            if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
            {
                strwhere.Append(" and CustName  like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%'");
            }
            StrSqlTable = "view_HSPR_Customer_LiveHisFilter";
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "CustID", 0
                 , StrSqlTable, "CustID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 临时客户查询界面
        /// <summary>
        /// 临时客户查询界面
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchTempCustomerLiveFilter(DataTable Data)
        {

            string retval = "";

            DataSet DS = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder("");
            string StrSqlTable = "";
            //业主名称，业主类型，房屋编号，身份证号码，电话，出生日期，客户编号

            strwhere.Append("  and CommID = " + Bp.LoginCommID + " ");
            strwhere.Append("  and LiveType3 = " + TypeRule.TWLiveType.OTher.ToString() + "");

            // Ishis '1' lists deleted temporary customers and any other value lists live ones.
            // Without the column no IsDelete condition is added, so both kinds appear.
            if (Data.Columns.Contains("Ishis"))
            {
                if (dr["Ishis"].ToString() == "1")
                {
                    strwhere.Append(" and IsDelete = 1 ");
                }
                else
                {
                    strwhere.Append(" and IsDelete = 0 ");
                }
            }

            if (Data.Columns.Contains("CustTypeID") && dr["CustTypeID"] != null && dr["CustTypeID"].ToString() != "")
            {
                //业主类型
                strwhere.Append(" and CustTypeID = " + AppGlobal.StrToLong(dr["CustTypeID"].ToString()) + " ");
            }
            if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
            {
                strwhere.Append(" and CustName like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("PaperCode") && dr["PaperCode"] != null && dr["PaperCode"].ToString() != "")
            {
                strwhere.Append(" and PaperCode like '%" + AppGlobal.ChkStr(dr["PaperCode"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("FixedTel") && dr["FixedTel"] != null && dr["FixedTel"].ToString() != "")
            {
                strwhere.Append(" and FixedTel like '%" + AppGlobal.ChkStr(dr["FixedTel"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("MobilePhone") && dr["MobilePhone"] != null && dr["MobilePhone"].ToString() != "")
            {
                strwhere.Append(" and MobilePhone like '%" + AppGlobal.ChkStr(dr["MobilePhone"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("DrJob") && dr["DrJob"] != null && dr["DrJob"].ToString() != "")
            {
                strwhere.Append(" and Job = '" + AppGlobal.ChkStr(dr["DrJob"].ToString()) + "' ");
            }
            if (Data.Columns.Contains("intrest") && dr["intrest"] != null && dr["intrest"].ToString() != "")
            {
                strwhere.Append(" and CustInterests like '%" + AppGlobal.ChkStr(dr["intrest"].ToString()) + "%' ");
            }
            new BasePage().LoginExcelSQL = strwhere.ToString();
            StrSqlTable = "view_HSPR_Customer_Filter";

            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "CustID", 0
                 , StrSqlTable, "CustID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 日常管理查询界面
        /// <summary>
        /// 日常管理查询界面
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchCustomerUsualLive(DataTable Data)
        {

            string retval = "";

            DataSet DS = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder("");
            string StrSqlTable = "";
            //业主名称，业主类型，房屋编号，身份证号码，电话，出生日期，客户编号

            strwhere.Append("  and IsDelete = 0  and CommID = " + Bp.LoginCommID + " ");
            // LiveType2 is fixed at 2 instead of coming from TypeRule, and the view is
            // view_HSPR_Customer_UsualLiveFilter.
            strwhere.Append("  and LiveType2 =2 ");
            if (Data.Columns.Contains("CustTypeID") && dr["CustTypeID"] != null && dr["CustTypeID"].ToString() != "")
            {
                //业主类型
                strwhere.Append(" and CustTypeID = " + AppGlobal.StrToLong(dr["CustTypeID"].ToString()) + " ");
            }
            if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
            {
                strwhere.Append(" and CustName like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%' ");
            }

            if (Data.Columns.Contains("RoomSign") && dr["RoomSign"] != null && dr["RoomSign"].ToString() != "")
            {
                strwhere.Append(" and RoomSigns like '%" + AppGlobal.ToWildcard(dr["RoomSign"].ToString()) + "%'");
            }
            if (Data.Columns.Contains("PaperCode") && dr["PaperCode"] != null && dr["PaperCode"].ToString() != "")
            {
                strwhere.Append(" and PaperCode like '%" + AppGlobal.ChkStr(dr["PaperCode"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("FixedTel") && dr["FixedTel"] != null && dr["FixedTel"].ToString() != "")
            {
                strwhere.Append(" and FixedTel like '%" + AppGlobal.ChkStr(dr["FixedTel"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("MobilePhone") && dr["MobilePhone"] != null && dr["MobilePhone"].ToString() != "")
            {
                strwhere.Append(" and MobilePhone like '%" + AppGlobal.ChkStr(dr["MobilePhone"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("DrJob") && dr["DrJob"] != null && dr["DrJob"].ToString() != "")
            {
                strwhere.Append(" and Job = '" + AppGlobal.ChkStr(dr["DrJob"].ToString()) + "' ");
            }
            if (Data.Columns.Contains("intrest") && dr["intrest"] != null && dr["intrest"].ToString() != "")
            {
                strwhere.Append(" and CustInterests like '%" + AppGlobal.ChkStr(dr["intrest"].ToString()) + "%' ");
            }
            new BasePage().LoginExcelSQL = strwhere.ToString();
            StrSqlTable = "view_HSPR_Customer_UsualLiveFilter";

            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "CustID", 0
                 , StrSqlTable, "CustID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion

        #region 保存客户类型
        /// <summary>
        /// 保存客户类型
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveCustType(DataTable Data)
        {
            try
            {
                DataRow dr = Data.Rows[0];
                // CustTypeID2 is the target type applied to every selected customer. Each row's
                // own CustTypeID is its previous type and goes into the change log.
                Int64 CustTypeID = AppGlobal.StrToLong(dr["CustTypeID2"].ToString());
                // AllData is a JSON array turned into a DataTable. Each row must carry CustID and
                // CustTypeID columns, or the indexer throws and the method returns 'false'.
                DataTable dt = JSONHelper.JsonToDataTable(dr["AllData"].ToString());
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow ob in dt.Rows)
                    {
                        Int64 CustID = AppGlobal.StrToLong(ob["CustID"].ToString());
                        // The update and the log entry are two separate VelneRo calls per
                        // customer, each on a new VelneRo instance. This method wraps no
                        // transaction around the loop, so when a later row throws, earlier
                        // customers keep their new type and log rows.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_Customer_UpdateCustType(AppGlobal.StrToInt(Bp.LoginCommID), CustID, CustTypeID);
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_CustTypeChange_Ins(AppGlobal.StrToInt(Bp.LoginCommID), CustID, AppGlobal.StrToLong(ob["CustTypeID"].ToString()),
                            CustTypeID, Bp.LoginUserCode);
                    }
                }
                return "true";
            }
            catch
            {
                // Any exception, from JSON parsing or from a database call, is reported only as
                // 'false', and the exception itself is discarded.
                return "false";
            }
        }
        /// <summary>
        /// 保存客户类型
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveCustTypeByRoom(DataTable Data)
        {
            try
            {
                DataRow dr = Data.Rows[0];
                Int64 CustTypeID = AppGlobal.StrToLong(dr["CustTypeID2"].ToString());//需要变更的客户类型
                // CustObjType is tested with Contains, so a value holding both '1' and '2', such
                // as '1,2', runs both blocks in turn. A value with neither digit updates nothing
                // and still returns 'true'.
                string ObjType = dr["CustObjType"].ToString();//用于判断是按房屋还是按房间来变更客户类型
                if (ObjType.Contains("1"))
                {
                    //根据房屋进行更改
                    DataTable dt = JSONHelper.JsonToDataTable(dr["AllData1"].ToString());
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow ob in dt.Rows)
                        {
                            // Rows of AllData1 carry the customer id as CustID1, while rows of
                            // AllData2 use CustID2; both use CustTypeID for the previous type.
                            Int64 CustID = AppGlobal.StrToLong(ob["CustID1"].ToString());
                            new VelneRo(Bp.LoginSQLConnStr).HSPR_Customer_UpdateCustType(AppGlobal.StrToInt(Bp.LoginCommID), CustID, CustTypeID);
                            new VelneRo(Bp.LoginSQLConnStr).HSPR_CustTypeChange_Ins(AppGlobal.StrToInt(Bp.LoginCommID), CustID, AppGlobal.StrToLong(ob["CustTypeID"].ToString()),
                                CustTypeID, Bp.LoginUserCode);
                        }
                    }
                }
                if (ObjType.Contains("2"))
                {
                    //根据房间进行更改
                    DataTable dt = JSONHelper.JsonToDataTable(dr["AllData2"].ToString());
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow ob in dt.Rows)
                        {
                            Int64 CustID = AppGlobal.StrToLong(ob["CustID2"].ToString());
                            new VelneRo(Bp.LoginSQLConnStr).HSPR_Customer_UpdateCustType(AppGlobal.StrToInt(Bp.LoginCommID), CustID, CustTypeID);
                            new VelneRo(Bp.LoginSQLConnStr).HSPR_CustTypeChange_Ins(AppGlobal.StrToInt(Bp.LoginCommID), CustID, AppGlobal.StrToLong(ob["CustTypeID"].ToString()),
                                CustTypeID, Bp.LoginUserCode);
                        }
                    }
                }

                return "true";
            }
            catch
            {
                return "false";
            }
        }
        #endregion
        #region 查询家庭
        /// <summary>
        /// 查询家庭界面
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchHousehold(DataTable Data)
        {

            string retval = "";

            DataSet DS = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;
            StringBuilder strwhere = new StringBuilder("");
            string StrSqlTable = "";

            // Only households with ISNULL(IsActive,0) = 1 are ever listed.
            strwhere.Append(" AND ISNULL(IsActive,0)=1 ");
            // When Bp.LoginCommID is '0' and the request names communities, the search spans that
            // ToIdList list and adds no IsDelete condition. In every other case it uses the
            // login's CommID with IsDelete = 0.
            if (Bp.LoginCommID == "0" && Data.Columns.Contains("CommID") && dr["CommID"] != null && dr["CommID"].ToString() != "" && dr["CommID"].ToString() != "0")
            {
                strwhere.Append(" and CommID in( " + ToIdList(dr["CommID"].ToString()) + " )");
            }
            else
            {
                strwhere.Append("  and CommID = " + Bp.LoginCommID + "  and IsDelete = 0  ");
            }
            if (Data.Columns.Contains("MobilePhone") && dr["MobilePhone"] != null && dr["MobilePhone"].ToString() != "")
            {
                strwhere.Append(" and MobilePhone like '%" + AppGlobal.ToWildcard(dr["MobilePhone"].ToString()) + "%'");
            }
            if (Data.Columns.Contains("CustName") && dr["CustName"] != null && dr["CustName"].ToString() != "")
            {
                strwhere.Append(" and CustName like '%" + AppGlobal.ChkStr(dr["CustName"].ToString()) + "%' ");
            }

            if (Data.Columns.Contains("RoomSign") && dr["RoomSign"] != null && dr["RoomSign"].ToString() != "")
            {
                strwhere.Append(" and RoomSign like '%" + AppGlobal.ToWildcard(dr["RoomSign"].ToString()) + "%'");
            }
            if (Data.Columns.Contains("yzRoomSign") && dr["yzRoomSign"] != null && dr["yzRoomSign"].ToString() != "")
            {
                strwhere.Append(" and yzRoomSign like '%" + AppGlobal.ToWildcard(dr["yzRoomSign"].ToString()) + "%'");
            }

            if (Data.Columns.Contains("MemberName") && dr["MemberName"] != null && dr["MemberName"].ToString() != "")
            {
                strwhere.Append(" and MemberName like '%" + AppGlobal.ChkStr(dr["MemberName"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("PaperCode") && dr["PaperCode"] != null && dr["PaperCode"].ToString() != "")
            {
                strwhere.Append(" and PaperCode like '%" + AppGlobal.ChkStr(dr["PaperCode"].ToString()) + "%' ");
            }
            if (Data.Columns.Contains("DrJob") && dr["DrJob"] != null && dr["DrJob"].ToString() != "")
            {
                strwhere.Append(" and Job = '" + AppGlobal.ChkStr(dr["DrJob"].ToString()) + "' ");
            }
            if (Data.Columns.Contains("intrest") && dr["intrest"] != null && dr["intrest"].ToString() != "")
            {
                // Several interests build the same OR group as in searchcustomercontain, against
                // HoldIDInterests, with an exact IN test for each entry. A single interest uses
                // LIKE instead, so 'a' also matches 'ab'.
                if (dr["intrest"].ToString().Contains(","))
                {
                    string[] attrs = dr["intrest"].ToString().Split(',');
                    string sqlWhere = " and (";
                    foreach (string att in attrs)
                    {
                        sqlWhere += " HoldIDInterests in ('" + AppGlobal.ChkStr(att) + "') or ";
                    }
                    sqlWhere = sqlWhere.Substring(1, (sqlWhere.LastIndexOf("or") - 1));
                    sqlWhere += " ) ";
                    strwhere.Append(sqlWhere);
                }
                else
                {
                    strwhere.Append(" and HoldIDInterests like '%" + AppGlobal.ChkStr(dr["intrest"].ToString()) + "%' ");
                }
            }

            // The card subqueries are the same as in searchhousehold, each an independent IN over
            // Tb_HSPR_CustCard.
            if (Data.Columns.Contains("IsCardIssuing") && dr["IsCardIssuing"] != null && dr["IsCardIssuing"].ToString() != "")
            {
                strwhere.Append(" and HoldID IN(SELECT HoldID FROM Tb_HSPR_CustCard WHERE IsCardIssuing='" + AppGlobal.ChkStr(dr["IsCardIssuing"].ToString()) + "')");
            }
            if (Data.Columns.Contains("CardState") && dr["CardState"] != null && dr["CardState"].ToString() != "")
            {
                strwhere.Append(" and HoldID IN(SELECT HoldID FROM Tb_HSPR_CustCard WHERE CardState='" + AppGlobal.ChkStr(dr["CardState"].ToString()) + "')");
            }
            if (Data.Columns.Contains("CardNum") && dr["CardNum"] != null && dr["CardNum"].ToString() != "")
            {
                strwhere.Append(" and HoldID IN(SELECT HoldID FROM Tb_HSPR_CustCard WHERE CardNum='" + AppGlobal.ChkStr(dr["CardNum"].ToString()) + "')");
            }


            new BasePage().LoginExcelSQL = strwhere.ToString();
            StrSqlTable = "view_HSPR_Household_Filter";

            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount,
                 out recordCount, strwhere.ToString(), Convert.ToInt32(dr["page"]),
                 Convert.ToInt32(dr["rows"].ToString()), "CyRoomSign", 0
                 , StrSqlTable, "HoldID");
            retval = JSONHelper.ToEasyUiGrid(DS);
            return retval;
        }
        #endregion
        #region 根据房屋编号获得业主信息
        /// <summary>
        /// 根据房屋编号获得业主信息
        /// </summary>
        /// <param name="StrRoomID"></param>
        /// <returns></returns>
        public string SearchCustIDByRoomID(string StrRoomID)
        {
            string CustID = "";
            // Returns the CustID of the first row that HSPR_Customer_SearchCustIDByRoomID finds
            // for the room in the current CommID, or an empty string when there is none. RoomID
            // goes through AppGlobal.StrToLong and is inserted unquoted.
            Int64 RoomID = AppGlobal.StrToLong(StrRoomID);

            //业主名称，业主类型，房屋编号，身份证号码，电话，出生日期，客户编号
            string strSQL = " and RoomID=" + RoomID + " and CommID=" + Bp.LoginCommID;

            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Customer_SearchCustIDByRoomID(strSQL);
            if (dt.Rows.Count > 0)
            {
                CustID = dt.Rows[0]["CustID"].ToString();
            }
            return CustID;

        }
        #endregion

        /// <summary>
        /// 当出入卡办理进行修改状态时，需要验证 必须先完成费用后再修改状态
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ValidateChangeIsRight(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // OpType is required. For 'Edit' the rules compare the old and new AuditingState; for
            // any other OpType only the new state is checked. Cards whose CardType is '业主卡', and
            // requests without a CardType column, skip every check and get 'true'.
            if (dr["OpType"].ToString() == "Edit")
            {
                if (Data.Columns.Contains("CardType") && dr["CardType"].ToString() != "业主卡")
                {
                    // From OldAuditingState '0001', only '0002' or '0006' are accepted. For
                    // example, old '0001' with new '0003' returns this message at once and the
                    // charge check below never runs.
                    if (Data.Columns.Contains("OldAuditingState") && dr["OldAuditingState"].ToString() == "0001" && dr["AuditingState"].ToString() != "0002" && dr["AuditingState"].ToString() != "0006")
                    {
                        return "办卡状态不允许在未审核通过的时候修改为其他状态.";
                    }
                    //当办卡状态为 新申请 或 不需办卡 时办卡状态必须为完成，才能修改为 已完成
                    if (Data.Columns.Contains("OldAuditingState") && (dr["OldAuditingState"].ToString() == "0001" || dr["OldAuditingState"].ToString() == "0006") && dr["AuditingState"].ToString() == "0002")
                    {
                        // Moving from '0001' or '0006' to '0002' needs at least one row in
                        // View_Hspr_GetCustCardIsCharge for this card with IsCharge = 1 or IsPrec
                        // = 1. The lookup uses PubConstant.PrivateConnectionString rather than
                        // Bp.LoginSQLConnStr and passes the Id as a parameter.
                        string sql = "select * from View_Hspr_GetCustCardIsCharge t where t.CustCardID=@CustCardID and (t.IsCharge=1 or t.IsPrec=1) ";
                        DataTable dtNew = QueryTable(PubConstant.PrivateConnectionString, sql, new { CustCardID = dr["Id"].ToString() });
                        if (dtNew.Rows.Count == 0)
                        {
                            return "当前办卡没有完成费用的办理，请先缴清费用后再修改办卡状态.";
                        }

                    }
                }
            }
            else
            {
                if (Data.Columns.Contains("CardType") && dr["CardType"].ToString() != "业主卡")
                {
                    // A new card that is not '业主卡' may carry an empty AuditingState or '0001'; any
                    // other state returns this message.
                    if (Data.Columns.Contains("AuditingState") && dr["AuditingState"].ToString() != "" && dr["AuditingState"].ToString() != "0001")
                    {
                        return "新增出入卡办理，请缴费后再修改办卡状态.";
                    }
                }

            }

            // 'true' is the success marker, and every failing path returns a message instead, so
            // callers compare against this exact text.
            return "true";
        }

        /// <summary>
        /// Inserts one TB_HSPR_Customer_Log row with a database-generated id, the server time, the
        /// current CommID and user, and the given type, memo and customer id, through
        /// PubConstant.PrivateConnectionString.
        /// </summary>
        private void SaveCustomerLog(string LogType, string LogMemo, string CustID)
        {
            try
            {
                string sql = @" insert into TB_HSPR_Customer_Log 
                                                                (IID,LogType,CommID,LogTime,LogUserCode,LogMemo,CustID)
                                                                values
                                                                (newid(),@LogType,@CommID,getdate(),@LogUserCode,@LogMemo,@CustID)";

                IDbConnection conn = new SqlConnection(PubConstant.PrivateConnectionString);
                // Appending an empty string turns null arguments into empty text before Dapper
                // binds them. Any exception is swallowed by the empty catch, so logging never
                // interrupts the caller and a failed insert is not reported.
                int rownum = conn.Execute(sql, new { LogType = LogType + "", CommID = Bp.LoginCommID + "", LogUserCode = Bp.LoginUserCode + "", LogMemo = LogMemo + "", CustID = CustID + "" });
            }
            catch
            {
            }

        }

        /// <summary>
        /// 按参数查询数据表
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="sql">查询语句</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        private DataTable QueryTable(string connString, string sql, object param)
        {
            // Opens a new SqlConnection for each call and disposes it and the reader afterwards.
            // Dapper's ExecuteReader opens the connection itself, and the properties of the param
            // object become @-parameters, so ID and HoldID in the callers bind to @ID and @HoldID.
            using (IDbConnection conn = new SqlConnection(connString))
            {
                DataTable dt = new DataTable();
                using (IDataReader reader = conn.ExecuteReader(sql, param))
                {
                    // DataTable.Load reads every row and takes its columns from the result schema.
                    // A query with no matches gives an empty table with columns, and Rows[0] on it
                    // throws.
                    dt.Load(reader);
                }
                return dt;
            }
        }

        /// <summary>
        /// 将逗号分隔的编号转换为数字列表
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Splits on commas, trims spaces and then single quotes from each part, and passes it
            // through AppGlobal.StrToLong, so only the numeric results reach the IN list: the text
            // 3, '7' yields 3,7.
            return string.Join(",", ids.Split(',').Select(s => AppGlobal.StrToLong(s.Trim().Trim('\'')).ToString()));
        }

        /// <summary>
        /// 将数值文本转换为SQL数值
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            // Parses with NumberStyles.Number in the invariant culture and prints in the invariant
            // culture, so the SQL always uses '.' as the decimal separator: ' 1,250.5 ' becomes
            // 1250.5. Leading or trailing signs and thousands separators are accepted; letters or
            // an exponent throw FormatException.
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

    }
}
