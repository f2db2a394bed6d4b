/*
 * Runs the database commands for parking cancellations and leasing, parking bank details,
 * advertising regions, advertisements, their contract links, handling records and cancellations,
 * and desktop info records. Each method builds a KernelDev DbParamters in one of two ways: by
 * hand, with a stored procedure name, an @-list in ProcParamters and typed values, or by setting
 * an entity on an RDA rule object and asking it for Insert, Update, Delete, Filter or GetMaxNum
 * parameters. The command then runs through DAccess, and public methods other than the paged
 * listings end with Dispose(). Inserts for regions, advertisements and handling records first call
 * a private GetMaxNum helper and write its value into the key field. Paged listings go through
 * GetProcCutPages against a view, with a fixed order and group field.
 */
using System;
using DBComTables;
using RuleDataAchieve;
using System.Data.SqlClient;
using System.Data;
using DBComTables.Sys;
namespace BusinessRule
{
   public partial class VelneRo
    {
       #region 1.TbHSPRSerialNum
       /// <summary>
       /// Returns the first cell of the first row from Proc_HSPR_SerialNum_GetMaxNum as a string
       /// for the given CommID, Type and Head. If the procedure returns no rows, the result is "".
       /// A DBNull cell also comes back as "", because DBNull.ToString() yields an empty string.
       /// </summary>
       public string HSPR_SerialNum_GetMaxNum(int CommID, int Type, string Head) 
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();
           sQLParamters.CommandText = "Proc_HSPR_SerialNum_GetMaxNum";
           sQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
           // ProcParamters names the procedure's parameters in order, and each Add call below
           // supplies the value for one of these names without the @ sign. A name added here must
           // also be added below, and the reverse.
           sQLParamters.ProcParamters = "@CommID,@Type,@Head";

           sQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
           sQLParamters.Add("Type", Type, System.Data.SqlDbType.Int);
           sQLParamters.Add("Head", Head, System.Data.SqlDbType.NVarChar);

           // DataTable is used rather than Excute because the value is read from the returned
           // rows.
           System.Data.DataTable dt = DAccess.DataTable(sQLParamters);
           string rval = "";
           if (dt.Rows.Count > 0)
           {
               rval = dt.Rows[0][0].ToString();
           }

           Dispose();
           return rval;
       }
       #endregion
       #region  TbHSPRParkingCancel

       /// <summary>
       /// The caller fills Item, and RDAHSPRParkingCancel turns it into insert parameters. The
       /// command runs through DataTable, and its rows are not read.
       /// </summary>
       public void HSPR_ParkingCancel_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRParkingCancel Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRParkingCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRParkingCancel();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }

       /// <summary>
       /// Follows the same rule-object insert path as the cancellation insert above, but for a lend
       /// cancellation, using RDAHSPRParkingLendCancel.
       /// </summary>
       public void HSPR_ParkingLendCancel_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRParkingLendCancel Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRParkingLendCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRParkingLendCancel();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       public void HSPR_ParkingCancel_Base_Update(ref DBComTables.TELTEVIA.TbHSPRParkingCancel Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRParkingCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRParkingCancel();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       /// <summary>
       /// Sets only IID on the rule object's own Item before building the Delete parameters, so the
       /// delete is driven by that single key.
       /// </summary>
       public void HSPR_ParkingCancel_Base_Delete(long IID)
       {
           RuleDataAchieve.HSPR.RDAHSPRParkingCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRParkingCancel();
           RuleObj.Item.IID = IID;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       /// <summary>
       /// The Filter parameters come from whatever fields the caller set on Item. The returned
       /// table is read before Dispose() runs and is handed back to the caller.
       /// </summary>
       public System.Data.DataTable HSPR_ParkingCancel_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRParkingCancel Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRParkingCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRParkingCancel();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
           return dt;
       }

       /// <summary>
       /// Returns one page of view_HSPR_ParkingCancel_Filter, ordered and grouped by IID with
       /// OrderType 1 and no distinct. GetProcCutPages fills the total row count into Counts and
       /// the number of pages into pageCount. This method does not call Dispose().
       /// </summary>
       public System.Data.DataTable HSPR_ParkingCancel_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
       {
           System.Data.DataTable dt = null;
           string PrimaryTBName = "view_HSPR_ParkingCancel_Filter";
           string FldsList = "*";
           string OrderFldName = "IID";
           int OrderType = 1;
           string SQLExted = "";
           string GroupbyStr = "IID";
           int intDistinct = 0;

           // SQLEx is appended after a single space, so a caller's condition such as "and
           // CommID=3" reaches GetProcCutPages as " and CommID=3". An empty SQLEx leaves just the
           // space.
           SQLExted = " ";
           SQLExted += SQLEx;
           // The out arguments are passed to GetProcCutPages as Counts first, then pageCount. This
           // order is the reverse of this method's own signature, so keep it if either signature
           // changes.
           dt = GetProcCutPages(out Counts, out pageCount, PrimaryTBName, FldsList, PageSize, PageNo, OrderFldName, OrderType, SQLExted, GroupbyStr, intDistinct);
           int dtCount = dt.Rows.Count;


           return dt;
       }
       #endregion
       #region 1.HSPR_Customer_ParkingDebt_Filter

       /// <summary>
       /// Reads rows from Proc_HSPR_Customer_ParkingDebt_Filter for one community, customer, room
       /// and handling record. CommID is sent as Int and the three ids as BigInt.
       /// </summary>
       public DataTable HSPR_Customer_ParkingDebt_Filter(int CommID, long CustID,long RoomID,long HandID)
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_Customer_ParkingDebt_Filter";
           sQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@CommID,@CustID,@RoomID,@HandID";
           sQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
           sQLParamters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
           sQLParamters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
           sQLParamters.Add("HandID", HandID, System.Data.SqlDbType.BigInt);
           DataTable dt = DAccess.DataTable(sQLParamters);
           Dispose();

           return dt;

       }
       #endregion
       #region TbHSPRParkingHand
       /// <summary>
       /// Sends new park start and end dates for one handling record through Excute, which returns
       /// nothing to read. Both dates are sent as SQL DateTime.
       /// </summary>
       public void HSPR_ParkingHand_Update_Date(int CommID, DateTime ParkStartDate, DateTime ParkEndDate, long HandID)
       {

           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_ParkingHand_Update_Date";
           sQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@CommID,@ParkStartDate,@ParkEndDate,@HandID\t";
           sQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
           sQLParamters.Add("ParkStartDate", ParkStartDate, System.Data.SqlDbType.DateTime);
           sQLParamters.Add("ParkEndDate", ParkEndDate, System.Data.SqlDbType.DateTime);
           sQLParamters.Add("HandID", HandID, System.Data.SqlDbType.BigInt);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       /// <summary>
       /// Writes the bank fields of one parking handling record through
       /// Proc_HSPR_ParkingHand_UpdateBank. HandID is BigInt, and every other argument is a string
       /// passed unchanged.
       /// </summary>
       public void HSPR_ParkingHand_UpdateBank(long HandID, string BankName, string BankCode,
    string BankProvince, string BankCity, string DelegateUnitCode, string DateSigning, string BusinessTypes
    , string BankNo, string BankInfo, string BankIDs, string BankAgreement, string BankAccount
    , string BankPaperName, string BankPaperCode, string BankMobilePhone, string BankCustCode)
       {

           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = @"Proc_HSPR_ParkingHand_UpdateBank";
           sQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@HandID,@BankName,@BankCode,@BankProvince,@BankCity,@DelegateUnitCode,@DateSigning,@BusinessTypes,@BankNo,@BankInfo,@BankIDs,@BankAgreement,@BankAccount,@BankPaperName,@BankPaperCode,@BankMobilePhone,@BankCustCode";
           sQLParamters.Add("HandID", HandID, SqlDbType.BigInt);
           // The string fields use the Add overload that takes the number 50 instead of an
           // SqlDbType. The same number is repeated for each bank field down to BankCustCode.
           sQLParamters.Add("BankName", BankName, 50);
           sQLParamters.Add("BankCode", BankCode, 50);
           sQLParamters.Add("BankProvince", BankProvince, 50);
           sQLParamters.Add("BankCity", BankCity, 50);
           sQLParamters.Add("DelegateUnitCode", DelegateUnitCode, 50);
           sQLParamters.Add("DateSigning", DateSigning, 50);
           sQLParamters.Add("BusinessTypes", BusinessTypes, 50);
           sQLParamters.Add("BankNo", BankNo, 50);
           sQLParamters.Add("BankInfo", BankInfo, 50);
           sQLParamters.Add("BankIDs", BankIDs, 50);
           sQLParamters.Add("BankAgreement", BankAgreement, 50);
           sQLParamters.Add("BankAccount", BankAccount, 50);
           sQLParamters.Add("BankPaperName", BankPaperName, 50);
           sQLParamters.Add("BankPaperCode", BankPaperCode, 50);
           sQLParamters.Add("BankMobilePhone", BankMobilePhone, 50);
           sQLParamters.Add("BankCustCode", BankCustCode, 50);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       #endregion
       #region 9.车辆租赁方法

       /// <summary>
       /// Passes one row of imported lease data to Proc_HSPR_ParkLend_InputExcel, identified by
       /// names and signs rather than ids: customer, parking name, new customer, room sign, phone,
       /// login user, period and car details. Apart from CommID and the two dates, every value is
       /// sent as NVarChar.
       /// </summary>
       public void HSPR_ParkLend_InputExcel(int CommID, string CustName, string parkName, string NCustName, string NRoomSign, string Phone,
          string LoginUserName, DateTime ParkStartDate, DateTime ParkEndDate, string ParkingCarSign, string CarSign, string CarType,
          string FacBrands, string CarColor, string CarEmission)
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_ParkLend_InputExcel";
           sQLParamters.CommandType = CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@CommID,@CustName,@parkName,@NCustName,@NRoomSign,@Phone,@LoginUserName,@ParkStartDate,@ParkEndDate,@ParkingCarSign,@CarSign,@CarType,@FacBrands,@CarColor,@CarEmission";
           sQLParamters.Add("CommID", CommID, SqlDbType.Int);
           sQLParamters.Add("CustName", CustName, SqlDbType.NVarChar);
           sQLParamters.Add("parkName", parkName, SqlDbType.NVarChar);
           sQLParamters.Add("NCustName", NCustName, SqlDbType.NVarChar);
           sQLParamters.Add("NRoomSign", NRoomSign, SqlDbType.NVarChar);
           sQLParamters.Add("Phone", Phone, SqlDbType.NVarChar);
           sQLParamters.Add("LoginUserName", LoginUserName, SqlDbType.NVarChar);
           sQLParamters.Add("ParkStartDate", ParkStartDate, SqlDbType.DateTime);
           sQLParamters.Add("ParkEndDate", ParkEndDate, SqlDbType.DateTime);
           sQLParamters.Add("ParkingCarSign", ParkingCarSign, SqlDbType.NVarChar);
           sQLParamters.Add("CarSign", CarSign, SqlDbType.NVarChar);
           sQLParamters.Add("CarType", CarType, SqlDbType.NVarChar);
           sQLParamters.Add("FacBrands", FacBrands, SqlDbType.NVarChar);
           sQLParamters.Add("CarColor", CarColor, SqlDbType.NVarChar);
           sQLParamters.Add("CarEmission", CarEmission, SqlDbType.NVarChar);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       /// <summary>
       /// Takes the same fifteen values as HSPR_ParkLend_InputExcel plus a ParkID sent as BigInt,
       /// and calls Proc_HSPR_NewParkLend_InputExcel instead.
       /// </summary>
       public void HSPR_NewParkLend_InputExcel(int CommID, string CustName, string parkName, string NCustName, string NRoomSign, string Phone,
string LoginUserName, DateTime ParkStartDate, DateTime ParkEndDate, string ParkingCarSign, string CarSign, string CarType,
string FacBrands, string CarColor, string CarEmission, long ParkID)
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_NewParkLend_InputExcel";
           sQLParamters.CommandType = CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@CommID,@CustName,@parkName,@NCustName,@NRoomSign,@Phone,@LoginUserName,@ParkStartDate,@ParkEndDate,@ParkingCarSign,@CarSign,@CarType,@FacBrands,@CarColor,@CarEmission,@ParkID";
           sQLParamters.Add("CommID", CommID, SqlDbType.Int);
           sQLParamters.Add("CustName", CustName, SqlDbType.NVarChar);
           sQLParamters.Add("parkName", parkName, SqlDbType.NVarChar);
           sQLParamters.Add("NCustName", NCustName, SqlDbType.NVarChar);
           sQLParamters.Add("NRoomSign", NRoomSign, SqlDbType.NVarChar);
           sQLParamters.Add("Phone", Phone, SqlDbType.NVarChar);
           sQLParamters.Add("LoginUserName", LoginUserName, SqlDbType.NVarChar);
           sQLParamters.Add("ParkStartDate", ParkStartDate, SqlDbType.DateTime);
           sQLParamters.Add("ParkEndDate", ParkEndDate, SqlDbType.DateTime);
           sQLParamters.Add("ParkingCarSign", ParkingCarSign, SqlDbType.NVarChar);
           sQLParamters.Add("CarSign", CarSign, SqlDbType.NVarChar);
           sQLParamters.Add("CarType", CarType, SqlDbType.NVarChar);
           sQLParamters.Add("FacBrands", FacBrands, SqlDbType.NVarChar);
           sQLParamters.Add("CarColor", CarColor, SqlDbType.NVarChar);
           sQLParamters.Add("CarEmission", CarEmission, SqlDbType.NVarChar);
           sQLParamters.Add("ParkID", ParkID, SqlDbType.BigInt);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       /// <summary>
       /// Links a parking space to a charge standard with a pay type through
       /// Proc_HSPR_ParkingCostSetting. Both ids are sent as BigInt and PayType as Int.
       /// </summary>
       public void HSPR_ParkingCostSetting(long ParkID, long StanID, int PayType)
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_ParkingCostSetting";
           sQLParamters.CommandType = CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@ParkID,@StanID,@PayType";
           sQLParamters.Add("ParkID", ParkID, SqlDbType.BigInt);
           sQLParamters.Add("StanID", StanID, SqlDbType.BigInt);
           sQLParamters.Add("PayType", PayType, SqlDbType.Int);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       /// <summary>
       /// Has the same three parameters and types as HSPR_ParkingCostSetting, but calls
       /// Proc_HSPR_ParkingCostSettingLend.
       /// </summary>
       public void HSPR_ParkingCostSettingLend(long ParkID, long StanID, int PayType)
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_ParkingCostSettingLend";
           sQLParamters.CommandType = CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@ParkID,@StanID,@PayType";
           sQLParamters.Add("ParkID", ParkID, SqlDbType.BigInt);
           sQLParamters.Add("StanID", StanID, SqlDbType.BigInt);
           sQLParamters.Add("PayType", PayType, SqlDbType.Int);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       /// <summary>
       /// Returns the first cell of Proc_HSPR_ParkCategory_GetParkNameNum for a community as a
       /// string. The result is "" when there are no rows or the cell is DBNull.
       /// </summary>
       public string HSPR_ParkNameSNum(int CommID)
       {
           string strparkNameSNum = "";
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_ParkCategory_GetParkNameNum";
           sQLParamters.CommandType = CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@CommID";
           sQLParamters.Add("CommID", CommID, SqlDbType.Int);
           DataTable dt = DAccess.DataTable(sQLParamters);
           if (dt.Rows.Count > 0)
           {
               strparkNameSNum = dt.Rows[0][0].ToString();

           }
           // The table is disposed here because only the extracted string leaves the method.
           dt.Dispose();
           Dispose();
           return strparkNameSNum;
       }
       /// <summary>
       /// Sets the reside type of one parking space.
       /// </summary>
       public void HSPR_Parking_UpdateResideType(long ParkID, int ResideType)
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_Parking_UpdateResideType";
           sQLParamters.CommandType = CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@ParkID,@ResideType";
           sQLParamters.Add("ParkID", ParkID, SqlDbType.BigInt);
           // ResideType is an int in C# but is sent as SmallInt, so the value has to fit in -32768
           // to 32767.
           sQLParamters.Add("ResideType", ResideType, SqlDbType.SmallInt);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       #endregion
       #region 1.TbHSPRAdvertisingRegional
       /// <summary>
       /// Inserts an advertising region whose RegionalID comes from the GetMaxNum helper for the
       /// same CommID. The helper gets an empty extra condition.
       /// </summary>
       public long HSPR_AdvertisingRegional_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRAdvertisingRegional Item)
       {
           //获取最大流水
           int SNum = HSPR_AdvertisingRegional_Base_GetMaxNum(Item.CommID, "");
           // The value is written into the caller's Item before the insert. Because Item is passed
           // by ref, the caller sees the assigned RegionalID after the call returns.
           Item.RegionalID =SNum;
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
           // Returns the id taken before the insert, not a value read back from the insert
           // command. If the helper fell back to 0, this method returns 0.
           return SNum;        
       }
       public void HSPR_AdvertisingRegional_Base_Update(ref DBComTables.TELTEVIA.TbHSPRAdvertisingRegional Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       /// <summary>
       /// Only RegionalID is set on the rule object's Item, so the Delete parameters carry that
       /// single key.
       /// </summary>
       public void HSPR_AdvertisingRegional_Base_Delete(long RegionalID)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional();
           RuleObj.Item.RegionalID = RegionalID;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       public System.Data.DataTable HSPR_AdvertisingRegional_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRAdvertisingRegional Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
           return dt;
       }
       /// <summary>
       /// Asks the region rule object for its GetMaxNum command, with CommID and SQLEx set on the
       /// rule object's Item, and reads the first cell as an int. Without rows, or when the cell
       /// does not parse, the result is 0. This helper does not call Dispose(); the calling Insert
       /// calls it once after both commands have run.
       /// </summary>
       private int HSPR_AdvertisingRegional_Base_GetMaxNum(int CommID, string strSQL)
       {
           int rval = 0;
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingRegional();
           RuleObj.Item.CommID = CommID;
           RuleObj.Item.SQLEx = strSQL;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           if (dt.Rows.Count > 0) 
           {
               // Parse failures are swallowed. A DBNull cell becomes "", and Convert.ToInt32("")
               // throws FormatException, which leaves rval at 0. A value above 2147483647 throws
               // OverflowException and also gives 0.
               try
               {
                   rval = Convert.ToInt32(dt.Rows[0][0].ToString());
               }
               catch
               { }
           }
           // Only the local table is released here. The result has already been copied into rval.
           dt.Dispose();
           return rval;
       }

       #endregion
       #region 2.TbHSPRAdvertising
       /// <summary>
       /// Works like the region insert, with AdvertisingID taken from the long-valued helper. Item
       /// is passed by ref, so the caller reads the new id from Item.AdvertisingID, since this
       /// method returns nothing.
       /// </summary>
       public void HSPR_Advertising_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRAdvertising Item)
       {
           long SNum = HSPR_Advertising_Base_GetMaxNum(Item.CommID, "");
           Item.AdvertisingID = SNum;

           RuleDataAchieve.HSPR.RDAHSPRAdvertising RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertising();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       public void HSPR_Advertising_Base_Update(ref DBComTables.TELTEVIA.TbHSPRAdvertising Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertising RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertising();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       /// <summary>
       /// Builds the Delete parameters from the rule object with only AdvertisingID set.
       /// </summary>
       public void HSPR_Advertising_Base_Delete(long AdvertisingID)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertising RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertising();
           RuleObj.Item.AdvertisingID = AdvertisingID;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       public System.Data.DataTable HSPR_Advertising_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRAdvertising Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertising RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertising();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
           return dt;
       }
       /// <summary>
       /// Works like the region helper, but parses with Convert.ToInt64 and returns long. An empty
       /// result or a cell that does not parse yields 0, and Dispose() is left to the caller.
       /// </summary>
       private long HSPR_Advertising_Base_GetMaxNum(int CommID, string strSQL)
       {
           long rval = 0;
           RuleDataAchieve.HSPR.RDAHSPRAdvertising RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertising();
           RuleObj.Item.CommID = CommID;
           RuleObj.Item.SQLEx = strSQL;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           if (dt.Rows.Count > 0)
           {
               try
               {
                   // With Int64 parsing, values up to 9223372036854775807 are accepted. Anything
                   // that does not parse falls through to the empty catch and leaves rval at 0.
                   rval = Convert.ToInt64(dt.Rows[0][0].ToString());
               }
               catch
               { }
           }
           dt.Dispose();
           return rval;
       }
       /// <summary>
       /// Pages through view_HSPR_Advertising_Filter, ordered and grouped by AdvertisingID. As in
       /// the other paged listings, SQLEx is prefixed with one space, Counts and pageCount come
       /// from GetProcCutPages, and no Dispose() is called.
       /// </summary>
       public System.Data.DataTable HSPR_Advertising_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
       {
           System.Data.DataTable dt = null;
           string PrimaryTBName = "view_HSPR_Advertising_Filter";
           string FldsList = "*";
           string OrderFldName = "AdvertisingID";
           int OrderType = 1;
           string SQLExted = "";
           string GroupbyStr = "AdvertisingID";
           int intDistinct = 0;

           SQLExted = " ";
           SQLExted += SQLEx;
           dt = GetProcCutPages(out Counts, out pageCount, PrimaryTBName, FldsList, PageSize, PageNo, OrderFldName, OrderType, SQLExted, GroupbyStr, intDistinct);
           int dtCount = dt.Rows.Count;

           return dt;
       }
       #endregion
       #region 3.TbHSPRAdvertisingCont
       /// <summary>
       /// Links an advertisement to a contract through Proc_HSPR_AdvertisingCont_Insert, with
       /// CommID as Int and both ids as BigInt.
       /// </summary>
       public void HSPR_AdvertisingCont_Insert(int CommID, long ContID, long AdvertisingID)
       {

           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_AdvertisingCont_Insert";
           sQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
           // The @-list orders AdvertisingID before ContID, while the signature takes ContID
           // first. The Add calls below are matched by name, so the two orders do not have to
           // agree.
           sQLParamters.ProcParamters = "@CommID,@AdvertisingID,@ContID";
           sQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
           sQLParamters.Add("AdvertisingID", AdvertisingID, System.Data.SqlDbType.BigInt);
           sQLParamters.Add("ContID", ContID, System.Data.SqlDbType.BigInt);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       /// <summary>
       /// Calls Proc_HSPR_AdvertisingCont_DelMain for one contract, keyed by CommID and ContID,
       /// with no advertisement id.
       /// </summary>
       public void HSPR_AdvertisingCont_DelMain(int CommID, long ContID)
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_AdvertisingCont_DelMain";
           sQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@CommID,@ContID";
           sQLParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
           sQLParamters.Add("ContID", ContID, System.Data.SqlDbType.BigInt);
           DAccess.Excute(sQLParamters);
           Dispose();
       }
       /// <summary>
       /// Passes the caller's SQLEx text to Proc_HSPR_AdvertisingCont_Filter through the Add
       /// overload with the number 1000, and returns the resulting rows.
       /// </summary>
       public System.Data.DataTable HSPR_AdvertisingCont_Filter(string SQLEx)
       {
           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();

           sQLParamters.CommandText = "Proc_HSPR_AdvertisingCont_Filter";
           sQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
           sQLParamters.ProcParamters = "@SQLEx";
           sQLParamters.Add("SQLEx", SQLEx, 1000);
           System.Data.DataTable dt = DAccess.DataTable(sQLParamters);
           Dispose();

           return dt;
       }
       #endregion
       #region 4.TbHSPRAdvertisingHand
       /// <summary>
       /// Inserts a handling record whose HandID comes from HSPR_AdvertisingHand_Base_GetMaxNum for
       /// Item.CommID. Because Item is passed by ref, the caller sees the new HandID on Item.
       /// </summary>
       public void HSPR_AdvertisingHand_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRAdvertisingHand Item)
       {
           //获取最大流水
           long SNum = HSPR_AdvertisingHand_Base_GetMaxNum(Item.CommID, "");
           Item.HandID = SNum;
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
           System.Data.DataTable dt = DAccess.DataTable(sq);

           Dispose();
       }
       public void HSPR_AdvertisingHand_Base_Update(ref DBComTables.TELTEVIA.TbHSPRAdvertisingHand Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       /// <summary>
       /// Unlike the other deletes here, this sets three fields on the rule object's Item: HandID,
       /// CommID and AdvertisingID. All three are available to the Delete parameters it builds.
       /// </summary>
       public void HSPR_AdvertisingHand_Base_Delete(long HandID, int CommID, long AdvertisingID)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand();
           RuleObj.Item.HandID = HandID;
           RuleObj.Item.CommID = CommID;
           RuleObj.Item.AdvertisingID = AdvertisingID;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       public System.Data.DataTable HSPR_AdvertisingHand_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRAdvertisingHand Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
           return dt;
       }
       /// <summary>
       /// Follows the same pattern as the advertisement helper, but with RDAHSPRAdvertisingHand.
       /// The result is 0 when there are no rows or the first cell does not parse as Int64.
       /// </summary>
       private long HSPR_AdvertisingHand_Base_GetMaxNum(int CommID, string strSQL)
       {
           long rval = 0;
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingHand();
           RuleObj.Item.CommID = CommID;
           RuleObj.Item.SQLEx = strSQL;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           if (dt.Rows.Count > 0)
           {
               try
               {
                   rval = Convert.ToInt64(dt.Rows[0][0].ToString());
               }
               catch
               { }
           }
           dt.Dispose();
           return rval;
       }
       public System.Data.DataTable HSPR_AdvertisingSel_Filter(string strSQL)
       {

           KernelDev.DataAccess.DbParamters sQLParamters = new KernelDev.DataAccess.DbParamters();
           sQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
           sQLParamters.CommandText = "Proc_HSPR_AdvertisingSelPrint_Filter";
           sQLParamters.ProcParamters = "@SQLEx";
           sQLParamters.Add("SQLEx", strSQL, 1000);
           System.Data.DataTable dt = DAccess.DataTable(sQLParamters);
           Dispose();
           return dt;
       }
       /// <summary>
       /// Pages through view_HSPR_AdvertisingSel_Filter, ordered and grouped by AdvertisingID.
       /// SQLEx is prefixed with one space, and Counts and pageCount are filled by GetProcCutPages.
       /// </summary>
       public System.Data.DataTable HSPR_AdvertisingSel_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
       {
           System.Data.DataTable dt = null;
           string PrimaryTBName = "view_HSPR_AdvertisingSel_Filter";
           string FldsList = "*";
           string OrderFldName = "AdvertisingID";
           int OrderType = 1;
           string SQLExted = "";
           string GroupbyStr = "AdvertisingID";
           int intDistinct = 0;

           SQLExted = " ";
           SQLExted += SQLEx;
           dt = GetProcCutPages(out Counts, out pageCount, PrimaryTBName, FldsList, PageSize, PageNo, OrderFldName, OrderType, SQLExted, GroupbyStr, intDistinct);
           int dtCount = dt.Rows.Count;


           return dt;
       }
       #endregion
       #region 5.TbHSPRAdvertisingCancel
       /// <summary>
       /// Inserts an advertising cancellation through RDAHSPRAdvertisingCancel. No GetMaxNum step
       /// runs here, so any key the record needs must already be on Item.
       /// </summary>
       public void HSPR_AdvertisingCancel_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRAdvertisingCancel Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingCancel();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       public void HSPR_AdvertisingCancel_Base_Update(ref DBComTables.TELTEVIA.TbHSPRAdvertisingCancel Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingCancel();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       /// <summary>
       /// Only IID is set on the rule object's Item before the Delete parameters are built.
       /// </summary>
       public void HSPR_AdvertisingCancel_Base_Delete(long IID)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingCancel();
           RuleObj.Item.IID = IID;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       public System.Data.DataTable HSPR_AdvertisingCancel_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRAdvertisingCancel Item)
       {
           RuleDataAchieve.HSPR.RDAHSPRAdvertisingCancel RuleObj = new RuleDataAchieve.HSPR.RDAHSPRAdvertisingCancel();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
           return dt;
       }
       /// <summary>
       /// Pages through view_HSPR_AdvertisingCancel_Filter, ordered and grouped by IID with
       /// OrderType 1. The leading space is added to SQLEx here as well.
       /// </summary>
       public System.Data.DataTable HSPR_AdvertisingCancel_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
       {
           System.Data.DataTable dt = null;
           string PrimaryTBName = "view_HSPR_AdvertisingCancel_Filter";
           string FldsList = "*";
           string OrderFldName = "IID";
           int OrderType = 1;
           string SQLExted = "";
           string GroupbyStr = "IID";
           int intDistinct = 0;

           SQLExted = " ";
           SQLExted += SQLEx;
           dt = GetProcCutPages(out Counts, out pageCount, PrimaryTBName, FldsList, PageSize, PageNo, OrderFldName, OrderType, SQLExted, GroupbyStr, intDistinct);
           int dtCount = dt.Rows.Count;
           return dt;
       }

       #endregion

       #region 21.TbSysInfoDesktop
       /// <summary>
       /// Inserts a desktop info record through RDASysInfoDesktop from the Sys namespace. The
       /// fields come from the caller's Item without any id assignment.
       /// </summary>
       public void Sys_InfoDesktop_Base_Insert(ref DBComTables.Sys.TbSysInfoDesktop Item)
       {
           RuleDataAchieve.Sys.RDASysInfoDesktop RuleObj = new RuleDataAchieve.Sys.RDASysInfoDesktop();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       public void Sys_InfoDesktop_Base_Update(ref DBComTables.Sys.TbSysInfoDesktop Item)
       {
           RuleDataAchieve.Sys.RDASysInfoDesktop RuleObj = new RuleDataAchieve.Sys.RDASysInfoDesktop();
           RuleObj.Item = Item;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }
       /// <summary>
       /// Builds the Delete parameters from the rule object with only InfoID set.
       /// </summary>
       public void Sys_InfoDesktop_Base_Delete(long InfoID)
       {
           RuleDataAchieve.Sys.RDASysInfoDesktop RuleObj = new RuleDataAchieve.Sys.RDASysInfoDesktop();
           RuleObj.Item.InfoID = InfoID;
           KernelDev.DataAccess.DbParamters sq = RuleObj.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
           System.Data.DataTable dt = DAccess.DataTable(sq);
           Dispose();
       }

       #endregion
    }
}
