/*
 * Answers grid requests for the receipt-printing screens. Operate reads a command name and hands
 * the parameter table to one of five query builders: ordinary receipts, prepaid deposits, refunds,
 * prepaid refunds or advance receipts. Each builder follows the same path. It pulls optional
 * filter values from the first row, turns the non-empty ones into an SQL condition string that
 * starts with "and", and escapes quoted text through SqlStr. It then asks BaseGetData.GetList for
 * one page of a database view and returns the page as EasyUI grid JSON built by JSONHelper. The
 * builders share no state beyond the login community and read connection string taken from Bp.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Transactions;

namespace Libraries
{
   /// <summary>
   /// Operate is the only public entry point. The query builders are private and read filter values
   /// only from the table passed in, so a caller controls the result entirely through column names
   /// and the first row.
   /// </summary>
   public class BillsReceiptsPrint : PubInfo
    {
       /// <summary>
       /// 操作处理(返回Easyui控件的结果结构)
       /// </summary>
       /// <param name="OpType">操作命令</param>
       /// <param name="Data">数据表</param>
       /// <returns>返回json</returns>
       public override string Operate(string OpType, DataTable Data)
       {

           // Stays empty for an unrecognised command, so an unknown OpType produces an empty
           // response string rather than an exception.
           var xret = "";
           var et = new EasyUiTree();
           var Ds = new DataSet();
           // Indexing row 0 throws before the switch when the table has no rows, so callers must
           // always send at least one row, even for the default case.
           var Dr = Data.Rows[0];
           var vbuf = new StringBuilder();
           // The switch matches command names case-sensitively. Each case passes the whole table
           // to one builder, which again reads only its first row.
           switch (OpType)
           {
               case "Receipts":                            //   收据       
                   {
                       xret = Receipts(Data);
                       break;
                   }
               case "PrecReceipts":                      //   收据【预存款】        
                   {
                       xret = PrecReceipts(Data);
                       break;
                   }

               case "RefundReceipts":                      //   收据【退款】        
                   {
                       xret = RefundReceipts(Data);
                       break;
                   }

               case "PrecRefundReceipts":                   //   收据【预存款退款】        
                   {
                       xret = PrecRefundReceipts(Data);
                       break;
                   }
               case "AdvanceReceipts":                    //   收据【预收款】        
                   {
                       xret = AdvanceReceipts(Data);
                       break;
                   }
               // Any other command falls through here, and Operate returns the empty string set
               // above.
               default:
                   {
                       break;
                   }
           }
           return xret;
       }

       /// <summary>
       /// 转义SQL字符串中的单引号
       /// </summary>
       private static string SqlStr(string value)
       {
           // Doubling each single quote lets a value sit inside a quoted SQL literal: "A'B"
           // becomes "A''B", and null becomes the empty string. Only quoted text passes through
           // here; numeric values are added through AppGlobal.StrToInt instead.
           return (value ?? "").Replace("'", "''");
       }

       /// <summary>
       /// Builds the condition for ordinary fee receipts against view_HSPR_FeesReceipts_Filter and
       /// returns one page as grid JSON. It is the only builder that also narrows by building and
       /// region, and its date range applies to BillsDate.
       /// </summary>
       private string Receipts(DataTable Data)
       {
           var r = Data.Rows[0];
           string xret = "";
           int pageCount;            //总页数
           int recordCount;          //总行数
           string strBeginDate = "";
           string strEndDate = "";
           string cRoomID = "";   //房产编码              单笔查询用
           // Each optional column is read only if the table declares it, so a caller can omit any
           // filter. A missing column leaves its value as the empty string, which the empty-string
           // checks below treat as no filter.
           if (Data.Columns.Contains("RoomID"))
           {
               cRoomID = r["RoomID"].ToString();
           }
           string cCustID = "";   //住户编码              单笔查询用
           if (Data.Columns.Contains("CustID"))
           {
               cCustID = r["CustID"].ToString();
           }
           if (Data.Columns.Contains("EditBeginDate"))
           {
               strBeginDate = r["EditBeginDate"].ToString();      //时间查询条件开始时间            单笔或批量查询
           }
           if (Data.Columns.Contains("EditEndDate"))
           {
               strEndDate = r["EditEndDate"].ToString();      //时间查询条件结束时间            单笔或批量查询
           }
           string xBuildSNum = "";
           if (Data.Columns.Contains("BuildSNum"))
           {
               xBuildSNum = r["BuildSNum"].ToString();                //楼宇编码              批量查询用
           }
           string xRegionSNum = "";
           if (Data.Columns.Contains("RegionSNum"))
           {
               xRegionSNum = r["RegionSNum"].ToString();              //小区费用分区标识   批量查询用 
           }
           string strUserCode = "";
           if (Data.Columns.Contains("UserCode"))
           {
               strUserCode = r["UserCode"].ToString();              //所属用户编号              列出户名
           }
           string strChargeMode = "";
           if (Data.Columns.Contains("ChargeMode"))
           {
               strChargeMode = r["ChargeMode"].ToString();              //计费模式                  列出计费模式名称
           }

           string xStartBillsSign = "";
           if (Data.Columns.Contains("StartBillsSign"))
           {
               xStartBillsSign = r["StartBillsSign"].ToString();              //开始单据标识                  
           }
           string xEndBillsSign = "";
           if (Data.Columns.Contains("EndBillsSign"))
           {
               xEndBillsSign = r["EndBillsSign"].ToString();              //结束单据标识                 
           }

           // The community ID comes from the login context, not from the request, so results are
           // limited to the logged-in community whatever the caller sends.
           int xInt_CommID = AppGlobal.StrToInt(Bp.LoginCommID);
           // The base condition keeps rows whose IsDelete is 0 or NULL, since isnull maps NULL to
           // 0. Every fragment starts with "and", so the string is shaped to follow an existing
           // condition, and fragments can be appended in any order.
           xret = "  and CommID = " + xInt_CommID + " and isnull(IsDelete,0) = 0 ";
           // The building value is added only when AppGlobal.StrToInt gives a non-zero result for
           // it. It is then compared as quoted text, escaped by SqlStr.
           if (AppGlobal.StrToInt(xBuildSNum.ToString()) != 0)
           {
               xret = xret + " And BuildSNum  = '" + SqlStr(xBuildSNum.ToString()) + "' ";
           }
           // Unlike the building, the region is written without quotes as the integer from
           // AppGlobal.StrToInt, so only its numeric form reaches the SQL.
           if (AppGlobal.StrToInt(xRegionSNum.ToString()) != 0)
           {
               xret = xret + " and RegionSNum = " + AppGlobal.StrToInt(xRegionSNum.ToString()) + " ";
           }
           // Room and customer filters are exact matches. With RoomID "A1" and CustID "C2", the
           // clause gains " And RoomID = 'A1'  And CustID = 'C2' ".
           if (cRoomID.ToString() != "")
           {
               xret = xret + " And RoomID = '" + SqlStr(cRoomID.ToString()) + "' ";
           }
           if (cCustID.ToString() != "")
           {
               xret = xret + " And CustID = '" + SqlStr(cCustID.ToString()) + "' ";
           }

           var sdBeginDate = strBeginDate;
           var sdEnd = strEndDate;

           // The date range is applied only when both ends are given; a start with no end, or the
           // reverse, drops the date filter entirely. BETWEEN includes both ends, and the raw
           // strings are passed as literals for the database to convert.
           if (sdBeginDate != "" && sdEnd != "")
           {
               xret = xret + " And BillsDate between '" + SqlStr(sdBeginDate) + "' and '" + SqlStr(sdEnd) + "' ";
           }
           var sStrUserCode = strUserCode.ToString();
           var sStrChargeMode = strChargeMode;

           // Only a value equal to AppGlobal.KeyAll skips the user filter. Any other value becomes
           // an exact-match condition on UserCode.
           if (sStrUserCode != AppGlobal.KeyAll)
           {
               xret = xret + " And UserCode = '" + SqlStr(sStrUserCode) + "' ";
           }
           // Charge mode follows the same rule as the user code: KeyAll means no filter, and
           // anything else is an exact match on ChargeMode.
           if (sStrChargeMode != AppGlobal.KeyAll)
           {
               xret = xret + " And ChargeMode = '" + SqlStr(sStrChargeMode) + "' ";
           }
           // 按单据标识查询
           var xStrBillsSignBegin = xStartBillsSign.ToString().Trim();
           var xStrBillsSignEnd = xEndBillsSign.ToString().Trim();
           // The two bill-sign bounds work independently, so either can be given alone for an
           // open-ended range. They compare as text: with bounds "B100" and "B200", a sign such as
           // "B1500" also falls inside, because it sorts between them character by character.
           if (xStrBillsSignBegin != "")
           {
               xret = xret + " And BillsSign >= '" + SqlStr(xStrBillsSignBegin) + "' ";
           }
           if (xStrBillsSignEnd != "")
           {
               xret = xret + " And BillsSign <= '" + SqlStr(xStrBillsSignEnd) + "' ";
           }
           // Names the database view that GetList pages over for ordinary receipts.
           var cField = "view_HSPR_FeesReceipts_Filter";
           // The page and rows columns are required: Convert.ToInt32 throws if either is missing
           // or holds non-numeric text, unlike the optional filters above. Rows are ordered by
           // BillsDate with 1 as the following argument, where the prepaid and refund builders
           // pass 0.
           var dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, xret.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "BillsDate", 1, cField, "ReceID");

           // Only the data set is serialised. The pageCount and recordCount values filled by
           // GetList are not passed to JSONHelper.
           return JSONHelper.ToEasyUiGrid(dsList);
       }


       /// <summary>
       /// Builds the condition for prepaid-deposit receipts against
       /// view_HSPR_PreCostsDetail_Filter, with dates on PrecDate. It reads the same optional
       /// columns as Receipts, but its condition does not narrow by building or region.
       /// </summary>
       private string PrecReceipts(DataTable Data)
       {
           var r = Data.Rows[0];
           string xret = "";
           int pageCount;            //总页数
           int recordCount;          //总行数
           string strBeginDate = "";
           string strEndDate = "";
           string cRoomID = "";   //房产编码              单笔查询用
           if (Data.Columns.Contains("RoomID"))
           {
               cRoomID = r["RoomID"].ToString();
           }
           string cCustID = "";   //住户编码              单笔查询用
           if (Data.Columns.Contains("CustID"))
           {
               cCustID = r["CustID"].ToString();
           }
           if (Data.Columns.Contains("EditBeginDate"))
           {
               strBeginDate = r["EditBeginDate"].ToString();      //时间查询条件开始时间            单笔或批量查询
           }
           if (Data.Columns.Contains("EditEndDate"))
           {
               strEndDate = r["EditEndDate"].ToString();      //时间查询条件结束时间            单笔或批量查询
           }
           string xBuildSNum = "";
           if (Data.Columns.Contains("BuildSNum"))
           {
               xBuildSNum = r["BuildSNum"].ToString();                //楼宇编码              批量查询用
           }
           string xRegionSNum = "";
           if (Data.Columns.Contains("RegionSNum"))
           {
               xRegionSNum = r["RegionSNum"].ToString();              //小区费用分区标识   批量查询用 
           }
           string strUserCode = "";
           if (Data.Columns.Contains("UserCode"))
           {
               strUserCode = r["UserCode"].ToString();              //所属用户编号              列出户名
           }
           string strChargeMode = "";
           if (Data.Columns.Contains("ChargeMode"))
           {
               strChargeMode = r["ChargeMode"].ToString();              //计费模式                  列出计费模式名称
           }

           string xStartBillsSign = "";
           if (Data.Columns.Contains("StartBillsSign"))
           {
               xStartBillsSign = r["StartBillsSign"].ToString();              //开始单据标识                  
           }
           string xEndBillsSign = "";
           if (Data.Columns.Contains("EndBillsSign"))
           {
               xEndBillsSign = r["EndBillsSign"].ToString();              //结束单据标识                 
           }


           int xInt_CommID = AppGlobal.StrToInt(Bp.LoginCommID);
           // Besides community and deletion, rows must have AccountWay equal to the text of
           // TypeRule.TWAccountWay.PreCosts and a SourceType other than 1. A NULL SourceType
           // counts as 0 and is kept.
           xret = "  and CommID = " + xInt_CommID + " and isnull(IsDelete,0) = 0  and AccountWay = " + TypeRule.TWAccountWay.PreCosts.ToString() + " and isnull(SourceType,0) <> 1 ";
          
           if (cRoomID.ToString() != "")
           {
               xret = xret + " And RoomID = '" + SqlStr(cRoomID.ToString()) + "' ";
           }
           if (cCustID.ToString() != "")
           {
               xret = xret + " And CustID = '" + SqlStr(cCustID.ToString()) + "' ";
           }

           var sdBeginDate = strBeginDate;
           var sdEnd = strEndDate;

           // As in Receipts, both dates are needed before the filter applies, here on PrecDate and
           // inclusive at both ends.
           if (sdBeginDate != "" && sdEnd != "")
           {
               xret = xret + " And PrecDate between '" + SqlStr(sdBeginDate) + "' and '" + SqlStr(sdEnd) + "' ";
           }
           var sStrUserCode = strUserCode.ToString();
           var sStrChargeMode = strChargeMode;
         
           if (sStrUserCode != AppGlobal.KeyAll)
           {
               xret = xret + " And UserCode = '" + SqlStr(sStrUserCode) + "' ";
           }
           if (sStrChargeMode != AppGlobal.KeyAll)
           {
               xret = xret + " And ChargeMode = '" + SqlStr(sStrChargeMode) + "' ";
           }
           var xStrBillsSignBegin = xStartBillsSign.ToString().Trim();
           var xStrBillsSignEnd = xEndBillsSign.ToString().Trim();
           // Bill-sign bounds apply to BillsSign, compare as text and are each optional on their
           // own.
           if (xStrBillsSignBegin != "")
           {
               xret = xret + " And BillsSign >= '" + SqlStr(xStrBillsSignBegin) + "' ";
           }
           if (xStrBillsSignEnd != "")
           {
               xret = xret + " And BillsSign <= '" + SqlStr(xStrBillsSignEnd) + "' ";
           }
           var cField = "view_HSPR_PreCostsDetail_Filter";
           // Sorted by BillsSign then PrecDate, with 0 as the following argument. RecdID is passed
           // as the last argument in place of the ReceID used by the receipt views.
           var dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, xret.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "BillsSign,PrecDate", 0, cField, "RecdID");

           return JSONHelper.ToEasyUiGrid(dsList);
       }


       /// <summary>
       /// 退款收据
       /// </summary>
       private string RefundReceipts(DataTable Data)
       {
           // Builds the condition for refund receipts against
           // view_HSPR_RefundFeesReceipts_All_Filter. It takes the same request columns as the
           // other builders but maps them to refund columns: dates to RefundDate, charge mode to
           // RefundMode and bill signs to RefundBillSNum.
           var r = Data.Rows[0];
           string xret = "";
           int pageCount;            //总页数
           int recordCount;          //总行数
           string strBeginDate = "";
           string strEndDate = "";
           string cRoomID = "";   //房产编码              单笔查询用
           if (Data.Columns.Contains("RoomID"))
           {
               cRoomID = r["RoomID"].ToString();
           }
           string cCustID = "";   //住户编码              单笔查询用
           if (Data.Columns.Contains("CustID"))
           {
               cCustID = r["CustID"].ToString();
           }
           if (Data.Columns.Contains("EditBeginDate"))
           {
               strBeginDate = r["EditBeginDate"].ToString();      //时间查询条件开始时间            单笔或批量查询
           }
           if (Data.Columns.Contains("EditEndDate"))
           {
               strEndDate = r["EditEndDate"].ToString();      //时间查询条件结束时间            单笔或批量查询
           }
           string xBuildSNum = "";
           if (Data.Columns.Contains("BuildSNum"))
           {
               xBuildSNum = r["BuildSNum"].ToString();                //楼宇编码              批量查询用
           }
           string xRegionSNum = "";
           if (Data.Columns.Contains("RegionSNum"))
           {
               xRegionSNum = r["RegionSNum"].ToString();              //小区费用分区标识   批量查询用 
           }
           string strUserCode = "";
           if (Data.Columns.Contains("UserCode"))
           {
               strUserCode = r["UserCode"].ToString();              //所属用户编号              列出户名
           }
           string strChargeMode = "";
           if (Data.Columns.Contains("ChargeMode"))
           {
               strChargeMode = r["ChargeMode"].ToString();              //计费模式                  列出计费模式名称
           }

           string xStartBillsSign = "";
           if (Data.Columns.Contains("StartBillsSign"))
           {
               xStartBillsSign = r["StartBillsSign"].ToString();              //开始单据标识                  
           }
           string xEndBillsSign = "";
           if (Data.Columns.Contains("EndBillsSign"))
           {
               xEndBillsSign = r["EndBillsSign"].ToString();              //结束单据标识                 
           }
           int xInt_CommID = AppGlobal.StrToInt(Bp.LoginCommID);
           // Only community and deletion form the base here. No AccountWay condition is added, so
           // refunds of every account way in the view are included.
           xret = "  and CommID = " + xInt_CommID + " and isnull(IsDelete,0) = 0 ";
           
           if (cRoomID.ToString() != "")
           {
               xret = xret + " And RoomID = '" + SqlStr(cRoomID.ToString()) + "' ";
           }
           if (cCustID.ToString() != "")
           {
               xret = xret + " And CustID = '" + SqlStr(cCustID.ToString()) + "' ";
           }

           var sdBeginDate = strBeginDate;
           var sdEnd = strEndDate;

           if (sdBeginDate != "" && sdEnd != "")
           {
               // The date range uses RefundDate and, as elsewhere, needs both ends before it is
               // applied.
               xret = xret + " And RefundDate between '" + SqlStr(sdBeginDate) + "' and '" + SqlStr(sdEnd) + "' ";
           }
           var sStrUserCode = strUserCode.ToString();
           var sStrChargeMode = strChargeMode;
          
           if (sStrUserCode != AppGlobal.KeyAll)
           {
               xret = xret + " And UserCode = '" + SqlStr(sStrUserCode) + "' ";
           }
           if (sStrChargeMode != AppGlobal.KeyAll)
           {
               // The request's ChargeMode value is matched against RefundMode, so the caller sends
               // the same column name for refunds as for receipts.
               xret = xret + " And RefundMode = '" + SqlStr(sStrChargeMode) + "' ";
           }
           var xStrBillsSignBegin = xStartBillsSign.ToString().Trim();
           var xStrBillsSignEnd = xEndBillsSign.ToString().Trim();
           if (xStrBillsSignBegin != "")
           {
               // The bill-sign bounds compare against RefundBillSNum as text, so a caller's
               // StartBillsSign and EndBillsSign address refund bill numbers in this view.
               xret = xret + " And RefundBillSNum >= '" + SqlStr(xStrBillsSignBegin) + "' ";
           }
           if (xStrBillsSignEnd != "")
           {
               xret = xret + " And RefundBillSNum <= '" + SqlStr(xStrBillsSignEnd) + "' ";
           }
           var cField = "view_HSPR_RefundFeesReceipts_All_Filter";
           // Sorted by RefundBillSNum then RefundDate, with 0 as the following argument and ReceID
           // as the last argument.
           var dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, xret.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "RefundBillSNum,RefundDate", 0, cField, "ReceID");

           return JSONHelper.ToEasyUiGrid(dsList);
       }

       /// <summary>
       /// 退款收据【预存款】
       /// </summary>
       private string PrecRefundReceipts(DataTable Data)
       {
           // Uses the same view and sort as PrecReceipts. The only differences are the account way
           // and the absence of a SourceType condition, so changes to the shared columns usually
           // need to be made in both methods.
           var r = Data.Rows[0];
           string xret = "";
           int pageCount;            //总页数
           int recordCount;          //总行数
           string strBeginDate = "";
           string strEndDate = "";
           string cRoomID = "";   //房产编码              单笔查询用
           if (Data.Columns.Contains("RoomID"))
           {
               cRoomID = r["RoomID"].ToString();
           }
           string cCustID = "";   //住户编码              单笔查询用
           if (Data.Columns.Contains("CustID"))
           {
               cCustID = r["CustID"].ToString();
           }
           if (Data.Columns.Contains("EditBeginDate"))
           {
               strBeginDate = r["EditBeginDate"].ToString();      //时间查询条件开始时间            单笔或批量查询
           }
           if (Data.Columns.Contains("EditEndDate"))
           {
               strEndDate = r["EditEndDate"].ToString();      //时间查询条件结束时间            单笔或批量查询
           }
           string xBuildSNum = "";
           if (Data.Columns.Contains("BuildSNum"))
           {
               xBuildSNum = r["BuildSNum"].ToString();                //楼宇编码              批量查询用
           }
           string xRegionSNum = "";
           if (Data.Columns.Contains("RegionSNum"))
           {
               xRegionSNum = r["RegionSNum"].ToString();              //小区费用分区标识   批量查询用 
           }
           string strUserCode = "";
           if (Data.Columns.Contains("UserCode"))
           {
               strUserCode = r["UserCode"].ToString();              //所属用户编号              列出户名
           }
           string strChargeMode = "";
           if (Data.Columns.Contains("ChargeMode"))
           {
               strChargeMode = r["ChargeMode"].ToString();              //计费模式                  列出计费模式名称
           }

           string xStartBillsSign = "";
           if (Data.Columns.Contains("StartBillsSign"))
           {
               xStartBillsSign = r["StartBillsSign"].ToString();              //开始单据标识                  
           }
           string xEndBillsSign = "";
           if (Data.Columns.Contains("EndBillsSign"))
           {
               xEndBillsSign = r["EndBillsSign"].ToString();              //结束单据标识                 
           }

           int xInt_CommID = AppGlobal.StrToInt(Bp.LoginCommID);
           // AccountWay must equal the text of TypeRule.TWAccountWay.PreRefund, which separates
           // prepaid refunds from the deposits PrecReceipts lists out of the same view.
           xret = "  and CommID = " + xInt_CommID + " and isnull(IsDelete,0) = 0  and AccountWay = " + TypeRule.TWAccountWay.PreRefund.ToString() + " ";

           if (cRoomID.ToString() != "")
           {
               xret = xret + " And RoomID = '" + SqlStr(cRoomID.ToString()) + "' ";
           }
           if (cCustID.ToString() != "")
           {
               xret = xret + " And CustID = '" + SqlStr(cCustID.ToString()) + "' ";
           }

           var sdBeginDate = strBeginDate;
           var sdEnd = strEndDate;

           if (sdBeginDate != "" && sdEnd != "")
           {
               // In this view, prepaid refunds are dated by PrecDate, not RefundDate, and both
               // ends are required.
               xret = xret + " And PrecDate between '" + SqlStr(sdBeginDate) + "' and '" + SqlStr(sdEnd) + "' ";
           }
           var sStrUserCode = strUserCode.ToString();
           var sStrChargeMode = strChargeMode;

           if (sStrUserCode != AppGlobal.KeyAll)
           {
               xret = xret + " And UserCode = '" + SqlStr(sStrUserCode) + "' ";
           }
           if (sStrChargeMode != AppGlobal.KeyAll)
           {
               xret = xret + " And ChargeMode = '" + SqlStr(sStrChargeMode) + "' ";
           }
          
           var xStrBillsSignBegin = xStartBillsSign.ToString().Trim();
           var xStrBillsSignEnd = xEndBillsSign.ToString().Trim();
           if (xStrBillsSignBegin != "")
           {
               xret = xret + " And BillsSign >= '" + SqlStr(xStrBillsSignBegin) + "' ";
           }
           if (xStrBillsSignEnd != "")
           {
               xret = xret + " And BillsSign <= '" + SqlStr(xStrBillsSignEnd) + "' ";
           }
           var cField = "view_HSPR_PreCostsDetail_Filter";
           // Uses the same view, sort columns, argument 0 and RecdID as PrecReceipts, so the two
           // grids page and order identically.
           var dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, xret.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "BillsSign,PrecDate", 0, cField, "RecdID");

           return JSONHelper.ToEasyUiGrid(dsList);
       }
       /// <summary>
       /// 收据【预收款】
       /// </summary>
       private string AdvanceReceipts(DataTable Data)
       {
           // Builds the condition for advance receipts against
           // view_HSPR_AdvanceFeesReceipts_Filter. Its filters are those of Receipts without
           // building and region.
           var r = Data.Rows[0];
           string xret = "";
           int pageCount;            //总页数
           int recordCount;          //总行数
           string strBeginDate = "";
           string strEndDate = "";
           string cRoomID = "";   //房产编码              单笔查询用
           if (Data.Columns.Contains("RoomID"))
           {
               cRoomID = r["RoomID"].ToString();
           }
           string cCustID = "";   //住户编码              单笔查询用
           if (Data.Columns.Contains("CustID"))
           {
               cCustID = r["CustID"].ToString();
           }
           if (Data.Columns.Contains("EditBeginDate"))
           {
               strBeginDate = r["EditBeginDate"].ToString();      //时间查询条件开始时间            单笔或批量查询
           }
           if (Data.Columns.Contains("EditEndDate"))
           {
               strEndDate = r["EditEndDate"].ToString();      //时间查询条件结束时间            单笔或批量查询
           }
           string xBuildSNum = "";
           if (Data.Columns.Contains("BuildSNum"))
           {
               xBuildSNum = r["BuildSNum"].ToString();                //楼宇编码              批量查询用
           }
           string xRegionSNum = "";
           if (Data.Columns.Contains("RegionSNum"))
           {
               xRegionSNum = r["RegionSNum"].ToString();              //小区费用分区标识   批量查询用 
           }
           string strUserCode = "";
           if (Data.Columns.Contains("UserCode"))
           {
               strUserCode = r["UserCode"].ToString();              //所属用户编号              列出户名
           }
           string strChargeMode = "";
           if (Data.Columns.Contains("ChargeMode"))
           {
               strChargeMode = r["ChargeMode"].ToString();              //计费模式                  列出计费模式名称
           }

           string xStartBillsSign = "";
           if (Data.Columns.Contains("StartBillsSign"))
           {
               xStartBillsSign = r["StartBillsSign"].ToString();              //开始单据标识                  
           }
           string xEndBillsSign = "";
           if (Data.Columns.Contains("EndBillsSign"))
           {
               xEndBillsSign = r["EndBillsSign"].ToString();              //结束单据标识                 
           }
           int xInt_CommID = AppGlobal.StrToInt(Bp.LoginCommID);
           // No account-way or source-type condition is added here; only community and deletion
           // form the base.
           xret = "  and CommID = " + xInt_CommID + " and isnull(IsDelete,0) = 0 ";

           if (cRoomID.ToString() != "")
           {
               xret = xret + " And RoomID = '" + SqlStr(cRoomID.ToString()) + "' ";
           }
           if (cCustID.ToString() != "")
           {
               xret = xret + " And CustID = '" + SqlStr(cCustID.ToString()) + "' ";
           }

           var sdBeginDate = strBeginDate;
           var sdEnd = strEndDate;

           if (sdBeginDate != "" && sdEnd != "")
           {
               // Dates apply to BillsDate, as for ordinary receipts, and only when both ends are
               // given.
               xret = xret + " And BillsDate between '" + SqlStr(sdBeginDate) + "' and '" + SqlStr(sdEnd) + "' ";
           }
           var sStrUserCode = strUserCode.ToString();
           var sStrChargeMode = strChargeMode;

           if (sStrUserCode != AppGlobal.KeyAll)
           {
               xret = xret + " And UserCode = '" + SqlStr(sStrUserCode) + "' ";
           }
           if (sStrChargeMode != AppGlobal.KeyAll)
           {
               xret = xret + " And ChargeMode = '" + SqlStr(sStrChargeMode) + "' ";
           }
          
           var xStrBillsSignBegin = xStartBillsSign.ToString().Trim();
           var xStrBillsSignEnd = xEndBillsSign.ToString().Trim();
           if (xStrBillsSignBegin != "")
           {
               xret = xret + " And BillsSign >= '" + SqlStr(xStrBillsSignBegin) + "' ";
           }
           if (xStrBillsSignEnd != "")
           {
               xret = xret + " And BillsSign <= '" + SqlStr(xStrBillsSignEnd) + "' ";
           }
           var cField = "view_HSPR_AdvanceFeesReceipts_Filter";
           // Orders by BillsDate with 1 as the following argument and ReceID last, matching
           // Receipts rather than the prepaid builders.
           var dsList = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, xret.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "BillsDate", 1, cField, "ReceID");

           // The string from JSONHelper.ToEasyUiGrid goes back through Operate unchanged to the
           // caller.
           return JSONHelper.ToEasyUiGrid(dsList);
       }
    }
}
