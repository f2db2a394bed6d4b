/*
 * Each public method here runs one database operation, and most then call this.Dispose(). Three
 * patterns recur. Hand-built calls fill a DbParamters with a stored procedure name, a parameter
 * list and typed values, then run it through DAccess.Excute when nothing is read back, or
 * DAccess.DataTable when rows are returned. Entity methods put an entity on a RuleDataAchieve
 * helper, and that helper's SQLParamters builds the parameters for Insert, Update, Delete or
 * Filter. CutPage methods fix a source name, key and sort settings and pass them with the caller's
 * SQLEx to GetProcCutPages.
 */
using System;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region Hostel_FeesRefundSearch

       /// <summary>
        /// 修改查询记录是否已经处理过，如果处理过不能删除
        /// </summary>
        /// <param name="IID"></param>
        /// <param name="IsPay"></param>
        public void Hostel_FeesRefundSearch_UpdateIsPay(Int64 IID, int IsPay)
        {
            // Updates one search record, picked by its IID, by sending the new IsPay value to
            // Proc_Hostel_FeesRefundSearch_UpdateIsPay.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_Hostel_FeesRefundSearch_UpdateIsPay";
            param.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure's parameter names, comma-separated with the @
            // prefix. The Add calls below supply the same names without the prefix, in the same
            // order.
            param.ProcParamters = "@IID,@IsPay";
            param.Add("IID", IID, SqlDbType.BigInt);
            // IsPay is an int in C# but is declared SmallInt, so the procedure receives it as a
            // 16-bit value. It can only hold -32768 to 32767.
            param.Add("IsPay", IsPay, SqlDbType.SmallInt);
            // The update is issued through DAccess.DataTable, not Excute, and the method still
            // returns nothing to its caller.
            DataTable dt = DAccess.DataTable(param);
            // Dispose runs only after DAccess returns. If the database call throws, this line is
            // skipped and the exception reaches the caller.
            this.Dispose();
        }



        /// <summary>
        /// 修改查询记录是否已经处理过，SQLEx全部修改
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <param name="IsPay"></param>
        public void Hostel_FeesRefundSearch_UpdateAllIsPay(string SQLEx, int IsPay)
        {
            // This is the bulk form of UpdateIsPay. Instead of one IID, the caller's SQLEx text
            // goes to Proc_Hostel_FeesRefundSearch_UpdateAllIsPay, so which records get the new
            // IsPay is decided by that text, not by this method.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_Hostel_FeesRefundSearch_UpdateAllIsPay";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@SQLEx,@IsPay";
            // String parameters in this file use the Add overload that takes a number, here 1000,
            // in place of an SqlDbType. The exceptions are strings sent as DateTime, NText, Text
            // or UniqueIdentifier.
            param.Add("SQLEx", SQLEx, 1000);
            param.Add("IsPay", IsPay, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
        }



        /// <summary>
        /// 获取查询数据条件过滤数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Hostel_FeesRefundSearch_Filter(string SQLEx)
        {
            // Returns every row that Proc_Hostel_FeesRefundSearch_Filter yields for the SQLEx
            // condition. Unlike the CutPage method below, there is no paging, so the whole match
            // arrives in one table.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_Hostel_FeesRefundSearch_Filter";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@SQLEx";
            param.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(param);
            // The table is already held in dt, so it can still be returned after Dispose runs.
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// 删除查询记录
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        public void Hostel_FeesRefundSearch_Delete(int CommID, string SearchUserCode)
        {
            // Removes the search records for one CommID and SearchUserCode pair. It runs through
            // Excute because no rows are expected back.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_Hostel_FeesRefundSearch_Delete";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@SearchUserCode";
            param.Add("CommID", CommID, SqlDbType.Int);
            // SearchUserCode uses the numbered overload with 20. The InsUpdate and Delete calls
            // for the batch input below pass the same number for the same name.
            param.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 分页退款处理
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Hostel_FeesRefundSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // A CutPage method holds no query of its own. It fixes the source, columns, key and
            // sort settings and forwards them with SQLEx to GetProcCutPages, which also fills the
            // Counts and pageCount out values.
            DataTable dt = null;
            // Pages over the view view_Hostel_FeesRefundSearch_Filter rather than the base table.
            string ProceTableName = "view_Hostel_FeesRefundSearch_Filter";
            // "*" passes every column of the view through to the page.
            string strShowFields = "*";
            string KeyFieldName = "IID";
            // bSortTypek goes with the key field and bSortType with the default sort field. Both
            // are 0 here and passed unchanged.
            int bSortTypek = 0;
            // This empty start value is replaced a few lines down before it is ever used.
            string sCreaterEx = "";
            string DefaultSortFieldName = "IID";
            int bSortType = 0;
            // The condition always starts with one space and then SQLEx. For example, "and
            // CommID=3" becomes " and CommID=3". An empty or null SQLEx leaves just " ", because
            // appending null to a string adds nothing.
            sCreaterEx = " ";
            sCreaterEx += SQLEx;
            // The argument order differs from this method's own signature: Counts comes before
            // pageCount, and PageSize before PageNo. Keep that order when copying this call.
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);
            return dt;
        }

     #endregion

        #region HSPR_Room
        /// <summary>
        /// Runs Proc_HSPR_Room_Frozen for one room, with the community id sent as Int and the room
        /// id as BigInt. It goes through Excute and returns nothing.
        /// </summary>
        public void HSPR_Room_Frozen(int CommID, Int64 RoomID)
        {
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_Room_Frozen";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@RoomID";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("RoomID", RoomID, SqlDbType.BigInt);
            DAccess.Excute(param);
            this.Dispose();
        }

        #endregion

        #region HSPR_FeesBatchInput

        /// <summary>
        /// 分页费用明细资料
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesBatchInput_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over view_HSPR_FeesBatchInput_Filter, with IID as both the key field and the
            // default sort field.
            string ProceTableName = "view_HSPR_FeesBatchInput_Filter";
            string strShowFields = "*";
            string KeyFieldName = "IID";
            // This is the only CutPage method in the file that passes 1 for bSortTypek; every
            // other one passes 0. bSortType stays 0 here as elsewhere.
            int bSortTypek = 1;
            string sCreaterEx = "";
            string DefaultSortFieldName = "IID";
            int bSortType = 0;
            sCreaterEx = " ";
            // As in the other CutPage methods, SQLEx is appended after a single leading space; an
            // empty SQLEx sends only the space.
            sCreaterEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);
            return dt;
        }


        /// <summary>
        /// 插入或更新费用明细资料
        /// </summary>
        /// <param name="SearchUserCode"></param>
        /// <param name="CommID"></param>
        /// <param name="CostID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="FeesDueDate"></param>
        /// <param name="FeesStateDate"></param>
        /// <param name="FeesEndDate"></param>
        /// <param name="AccountsDueDate"></param>
        /// <param name="DueAmount"></param>
        /// <param name="CorpStanID"></param>
        /// <param name="StanID"></param>
        /// <param name="ErrorMsg"></param>
        /// <param name="FeesDetail"></param>
        public void HSPR_FeesBatchInput_InsUpdate(string SearchUserCode, int CommID, Int64 CostID, Int64 CustID, Int64 RoomID, string FeesDueDate, string FeesStateDate, string FeesEndDate, string AccountsDueDate, decimal DueAmount, Int64 CorpStanID, Int64 StanID, string ErrorMsg, string FeesDetail)
        {
            // Sends one fee row to Proc_HSPR_FeesBatchInput_InsUpdate through Excute. All fourteen
            // values come straight from the arguments, with no checks or defaults in this method.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesBatchInput_InsUpdate";
            param.CommandType = CommandType.StoredProcedure;
            // There are fourteen names here, matching the fourteen Add calls below one for one and
            // in the signature's order. Adding or removing a parameter means changing both places.
            param.ProcParamters = "@SearchUserCode,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@AccountsDueDate,@DueAmount,@CorpStanID,@StanID,@ErrorMsg,@FeesDetail";
            // SearchUserCode and CommID come first. The same pair is what
            // HSPR_FeesBatchInput_Delete takes to clear batch rows.
            param.Add("SearchUserCode", SearchUserCode, 20);
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("CostID", CostID, SqlDbType.BigInt);
            param.Add("CustID", CustID, SqlDbType.BigInt);
            param.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The four dates arrive as strings but are declared DateTime. This method never parses
            // them, so any conversion to a date happens after this point.
            param.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            param.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            param.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            param.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            // DueAmount is declared Decimal; this method sets no precision or scale.
            param.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            param.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);
            param.Add("StanID", StanID, SqlDbType.BigInt);
            // ErrorMsg is an input here, sent with the number 200 like the other plain strings,
            // and nothing is read back from it.
            param.Add("ErrorMsg", ErrorMsg, 200);
            // FeesDetail is declared NText, so unlike the numbered string parameters it carries no
            // length number.
            param.Add("FeesDetail", FeesDetail, SqlDbType.NText);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 批量删除费用明细资料
        /// </summary>
        /// <param name="SearchUserCode"></param>
        /// <param name="CommID"></param>
        public void HSPR_FeesBatchInput_Delete(string SearchUserCode,int CommID)
        {
            // Removes batch rows for the SearchUserCode and CommID pair, the same two values
            // InsUpdate writes on each row. It runs through Excute with no result.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesBatchInput_Delete";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@SearchUserCode,@CommID";
            param.Add("SearchUserCode", SearchUserCode, 20);
            param.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 批量过滤费用明细资料
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesBatchInput_Filter(string SQLEx)
        {
            // Returns all batch rows that Proc_HSPR_FeesBatchInput_Filter yields for SQLEx, in one
            // table with no paging.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_FeesBatchInput_Filter";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@Count,@SQLEx";
            // Only SQLEx gets an Add call in this method.
            param.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }


        #endregion

        #region System_Corp_Base

        /// <summary>
        /// 修改短信剩余量
        /// </summary>
        /// <param name="CorpID"></param>
        public void System_Corp_Base_UpdateMobileSnum(int CorpID)
        {
            // Runs Proc_System_Corp_Base_UpdateMobileSnum for one CorpID. The only input is the
            // id; no amount is passed from here.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_System_Corp_Base_UpdateMobileSnum";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@CorpID";
            // The int CorpID is declared BigInt, a 64-bit SQL type, so every int value fits
            // without loss.
            param.Add("CorpID", CorpID, SqlDbType.BigInt);
            DAccess.Excute(param);
            this.Dispose();
        }



        #endregion

        #region System_Province

        /// <summary>
        /// 插入省份资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_Province_Base_Insert(ref DBComTables.BackSys.TbSystemProvince Item)
        {
            // The insert works through the RDASystemProvince helper. The caller's Item goes on the
            // helper, and SQLParamters(Insert) builds the DbParamters, so this method names no
            // procedure or columns itself.
            RuleDataAchieve.BackSys.RDASystemProvince rDASystemProvince = new RuleDataAchieve.BackSys.RDASystemProvince();
            // Item is a ref parameter, but this method never assigns to it; only the helper's Item
            // property is set.
            rDASystemProvince.Item = Item;
            DbParamters param = rDASystemProvince.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 更新省份资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_Province_Base_Update(ref DBComTables.BackSys.TbSystemProvince Item)
        {
            // Same path as the insert; only the enum value Update tells the helper which command
            // to build.
            RuleDataAchieve.BackSys.RDASystemProvince rDASystemProvince = new RuleDataAchieve.BackSys.RDASystemProvince();
            rDASystemProvince.Item = Item;
            DbParamters param = rDASystemProvince.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除省份资料
        /// </summary>
        /// <param name="ProvinceID"></param>
        public void System_Province_Base_Delete(int ProvinceID)
        {
            // A delete needs only the key. ProvinceID is set on the helper's own Item instead of
            // taking an entity from the caller, and the helper then builds the Delete parameters.
            RuleDataAchieve.BackSys.RDASystemProvince rDASystemProvince = new RuleDataAchieve.BackSys.RDASystemProvince();
            rDASystemProvince.Item.ProvinceID = ProvinceID;
            DbParamters param = rDASystemProvince.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 过滤省份资料
        /// </summary>
        /// <param name="Item"></param>
        public DataTable System_Province_Base_Filter(ref DBComTables.BackSys.TbSystemProvince Item)
        {
            // For Filter, the field values on the caller's Item are what SQLParamters(Filter)
            // builds from. The matching rows are then read through DAccess.DataTable and returned.
            RuleDataAchieve.BackSys.RDASystemProvince rDASystemProvince = new RuleDataAchieve.BackSys.RDASystemProvince();
            rDASystemProvince.Item = Item;
            DbParamters param = rDASystemProvince.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 分页省份资料
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable System_Province_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over view_System_Province_Filter, with ProvinceID as both the key and the
            // default sort field.
            string ProceTableName = "view_System_Province_Filter";
            string strShowFields = "*";
            string KeyFieldName = "ProvinceID";
            int bSortTypek = 0;
            string sCreaterEx = "";
            string DefaultSortFieldName = "ProvinceID";
            int bSortType = 0;
            sCreaterEx = " ";
            // The caller's SQLEx is appended after a single space, for example "and ProvinceName
            // like '%a%'" becomes " and ProvinceName like '%a%'".
            sCreaterEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);
            return dt;
        }



        #endregion

        #region System_City

        /// <summary>
        /// 插入城市资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_City_Base_Insert(ref DBComTables.BackSys.TbSystemCity Item)
        {
            // The city insert follows the province pattern with the RDASystemCity helper: the
            // caller's Item goes on the helper, SQLParamters(Insert) builds the command, and
            // Excute runs it.
            RuleDataAchieve.BackSys.RDASystemCity rDASystemCity = new RuleDataAchieve.BackSys.RDASystemCity();
            rDASystemCity.Item = Item;
            DbParamters param = rDASystemCity.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();

        }

        /// <summary>
        /// 更新城市资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_City_Base_Update(ref DBComTables.BackSys.TbSystemCity Item)
        {
            // The city update runs the same steps as the insert, but asks the helper for the
            // Update parameters.
            RuleDataAchieve.BackSys.RDASystemCity rDASystemCity = new RuleDataAchieve.BackSys.RDASystemCity();
            rDASystemCity.Item = Item;
            DbParamters param = rDASystemCity.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }
        /// <summary>
        /// 删除城市资料
        /// </summary>
        /// <param name="CityID"></param>
        public void System_City_Base_Delete(int CityID)
        {
            RuleDataAchieve.BackSys.RDASystemCity rDASystemCity = new RuleDataAchieve.BackSys.RDASystemCity();
            // Only CityID is set on the helper's own Item; no other city fields are filled for the
            // delete.
            rDASystemCity.Item.CityID = CityID;
            DbParamters param = rDASystemCity.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }
        /// <summary>
        /// 过滤城市资料
        /// </summary>
        /// <param name="Item"></param>
        public DataTable System_City_Base_Filter(ref DBComTables.BackSys.TbSystemCity Item)
        {
            // The caller's city Item supplies the filter values, and the rows from
            // DAccess.DataTable are returned after Dispose.
            RuleDataAchieve.BackSys.RDASystemCity rDASystemCity = new RuleDataAchieve.BackSys.RDASystemCity();
            rDASystemCity.Item = Item;
            DbParamters param = rDASystemCity.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;

        }

        /// <summary>
        /// 分页城市资料
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable System_City_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over view_System_City_Filter, with CityID as the key and default sort field
            // and both sort values at 0.
            string ProceTableName = "view_System_City_Filter";
            string strShowFields = "*";
            string KeyFieldName = "CityID";
            int bSortTypek = 0;
            string sCreaterEx = "";
            string DefaultSortFieldName = "CityID";
            int bSortType = 0;
            sCreaterEx = " ";
            sCreaterEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);

            // The page from GetProcCutPages is returned unchanged; this method adds no rows and
            // does no checks of its own.
            return dt;
        }

        #endregion

        #region System_Borough

        /// <summary>
        /// 插入区县资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_Borough_Base_Insert(ref DBComTables.BackSys.TbSystemBorough Item)
        {
            // The borough insert uses the RDASystemBorough helper in the same way: Item on the
            // helper, SQLParamters(Insert), then Excute.
            RuleDataAchieve.BackSys.RDASystemBorough rDASystemBorough = new RuleDataAchieve.BackSys.RDASystemBorough();
            rDASystemBorough.Item = Item;
            DbParamters param = rDASystemBorough.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();
        }
        /// <summary>
        /// 修改区县资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_Borough_Base_Update(ref DBComTables.BackSys.TbSystemBorough Item)
        {
            // The borough update differs from the insert only in asking the helper for the Update
            // parameters.
            RuleDataAchieve.BackSys.RDASystemBorough rDASystemBorough = new RuleDataAchieve.BackSys.RDASystemBorough();
            rDASystemBorough.Item = Item;
            DbParamters param = rDASystemBorough.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除区县资料
        /// </summary>
        /// <param name="BoroughID"></param>
        public void System_Borough_Base_Delete(int BoroughID)
        {
            RuleDataAchieve.BackSys.RDASystemBorough rDASystemBorough = new RuleDataAchieve.BackSys.RDASystemBorough();
            // The delete is keyed by BoroughID alone, set on the helper's own Item before the
            // Delete parameters are built.
            rDASystemBorough.Item.BoroughID = BoroughID;

            DbParamters param = rDASystemBorough.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 过滤区县资料
        /// </summary>
        /// <param name="Item"></param>
        public DataTable System_Borough_Base_Filter(ref DBComTables.BackSys.TbSystemBorough Item)
        {
            // The field values on the caller's borough Item drive the helper's Filter parameters,
            // and the matching rows are returned.
            RuleDataAchieve.BackSys.RDASystemBorough rDASystemBorough = new RuleDataAchieve.BackSys.RDASystemBorough();
            rDASystemBorough.Item = Item;

            DbParamters param = rDASystemBorough.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// 分页区县资料
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable System_Borough_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over view_System_Borough_Filter, with BoroughID as the key and default sort
            // field.
            string ProceTableName = "view_System_Borough_Filter";
            string strShowFields = "*";
            string KeyFieldName = "BoroughID";
            int bSortTypek = 0;
            string sCreaterEx = "";
            string DefaultSortFieldName = "BoroughID";
            int bSortType = 0;
            sCreaterEx = " ";
            sCreaterEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);
            return dt;
        }

        #endregion

        #region System_Street

        /// <summary>
        /// 插入街道资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_Street_Base_Insert(ref DBComTables.BackSys.TbSystemStreet Item)
        {
            // The street insert follows the same pattern through the RDASystemStreet helper,
            // ending in Excute with no result.
            RuleDataAchieve.BackSys.RDASystemStreet rDASystemStreet = new RuleDataAchieve.BackSys.RDASystemStreet();
            rDASystemStreet.Item = Item;
            DbParamters param = rDASystemStreet.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 修改街道资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_Street_Base_Update(ref DBComTables.BackSys.TbSystemStreet Item)
        {
            // The street update asks the helper for the Update parameters and runs them through
            // Excute.
            RuleDataAchieve.BackSys.RDASystemStreet rDASystemStreet = new RuleDataAchieve.BackSys.RDASystemStreet();
            rDASystemStreet.Item = Item;
            DbParamters param = rDASystemStreet.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除街道资料
        /// </summary>
        /// <param name="StreetID"></param>
        public void System_Street_Base_Delete(int StreetID)
        {
            RuleDataAchieve.BackSys.RDASystemStreet rDASystemStreet = new RuleDataAchieve.BackSys.RDASystemStreet();
            // Only StreetID is set for the delete, on the helper's own Item.
            rDASystemStreet.Item.StreetID = StreetID;
            DbParamters param = rDASystemStreet.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 过滤街道资料
        /// </summary>
        /// <param name="Item"></param>
        public DataTable System_Street_Base_Filter(ref DBComTables.BackSys.TbSystemStreet Item)
        {
            RuleDataAchieve.BackSys.RDASystemStreet rDASystemStreet = new RuleDataAchieve.BackSys.RDASystemStreet();
            // The caller's street Item supplies the filter values, and the rows from
            // DAccess.DataTable are returned.
            rDASystemStreet.Item = Item;
            DbParamters param = rDASystemStreet.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// 分页街道资料
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable System_Street_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over view_System_Street_Filter, with StreetID as the key and default sort
            // field.
            string ProceTableName = "view_System_Street_Filter";
            string strShowFields = "*";
            string KeyFieldName = "StreetID";
            int bSortTypek = 0;
            string sCreaterEx = "";
            string DefaultSortFieldName = "StreetID";
            int bSortType = 0;
            sCreaterEx = " ";
            sCreaterEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);

            return dt;
        }
        #endregion

        #region System_Community

        /// <summary>
        /// 插入小区资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_Community_Base_Insert(ref DBComTables.BackSys.TbSystemCommunity Item)
        {
            // The community insert goes through the RDASystemCommunity helper with
            // SQLParamters(Insert), then Excute.
            RuleDataAchieve.BackSys.RDASystemCommunity rDASystemCommunity = new RuleDataAchieve.BackSys.RDASystemCommunity();
            rDASystemCommunity.Item = Item;
            DbParamters param = rDASystemCommunity.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 修改小区资料
        /// </summary>
        /// <param name="Item"></param>
        public void System_Community_Base_Update(ref DBComTables.BackSys.TbSystemCommunity Item)
        {
            // The community update asks the same helper for the Update parameters and runs them
            // through Excute.
            RuleDataAchieve.BackSys.RDASystemCommunity rDASystemCommunity = new RuleDataAchieve.BackSys.RDASystemCommunity();
            rDASystemCommunity.Item = Item;
            DbParamters param = rDASystemCommunity.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除小区资料
        /// </summary>
        /// <param name="CommCode"></param>
        public void System_Community_Base_Delete(string CommCode)
        {
            RuleDataAchieve.BackSys.RDASystemCommunity rDASystemCommunity = new RuleDataAchieve.BackSys.RDASystemCommunity();
            // Unlike the province, city, borough and street deletes, this one is keyed by the
            // string CommCode, not a numeric id.
            rDASystemCommunity.Item.CommCode = CommCode;
            DbParamters param = rDASystemCommunity.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 过滤小区资料
        /// </summary>
        /// <param name="Item"></param>
        public DataTable System_Community_Base_Filter(ref DBComTables.BackSys.TbSystemCommunity Item)
        {
            RuleDataAchieve.BackSys.RDASystemCommunity rDASystemCommunity = new RuleDataAchieve.BackSys.RDASystemCommunity();
            // The caller's community Item supplies the filter values, and the matching rows are
            // returned.
            rDASystemCommunity.Item = Item;
            DbParamters param = rDASystemCommunity.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 分页小区资料
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable System_Community_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over view_System_Community_Filter by CommID, while Delete and the check
            // methods below identify a community by CommCode.
            string ProceTableName = "view_System_Community_Filter";
            string strShowFields = "*";
            string KeyFieldName = "CommID";
            int bSortTypek = 0;
            string sCreaterEx = "";
            string DefaultSortFieldName = "CommID";
            int bSortType = 0;
            sCreaterEx = " ";
            sCreaterEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);
            return dt;
        }

        /// <summary>
        /// 检测小区代码是否存在
        /// </summary>
        /// <param name="CommCode"></param>
        /// <returns></returns>
        public bool System_Community_CheckUse(string CommCode)
        {
            // chk starts true and turns false when the procedure returns any row. For example, 0
            // rows returns true and 1 or more returns false, so true means the code was not found.
            bool chk = true;
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_System_Community_CheckUse";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommCode";
            // CommCode is a string argument but is declared UniqueIdentifier, so the procedure
            // receives it as a GUID value rather than as text.
            param.Add("CommCode", CommCode, SqlDbType.UniqueIdentifier);
            DataTable dt = this.DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                chk = false;
            }
            // Only the row count was needed, so the table is disposed here; it is never handed to
            // the caller.
            dt.Dispose();
            this.Dispose();
            return chk;
        }

        /// <summary>
        /// 检查登陆名是否唯一
        /// </summary>
        /// <param name="LoginCode"></param>
        /// <param name="CommCode"></param>
        public bool System_Community_CheckLoginCode(string LoginCode, string CommCode)
        {
            // This works the opposite way to CheckUse: chk becomes true when at least one row
            // comes back. For example, 0 rows returns false and 2 rows returns true.
            bool chk = false;
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_System_Community_CheckLoginCode";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@LoginCode,@CommCode";
            // LoginCode is sent with the number 20, and CommCode again as UniqueIdentifier, as in
            // CheckUse.
            param.Add("LoginCode", LoginCode, 20);
            param.Add("CommCode", CommCode, SqlDbType.UniqueIdentifier);
            DataTable dt = this.DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                chk = true;
            }
            else
            {
                // This branch sets the same false the variable started with, so the result depends
                // only on whether any row came back.
                chk = false;
            }
            // The table is disposed before returning, since only its row count is used.
            dt.Dispose();
            this.Dispose();
            return chk;

        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="CommCode"></param>
        /// <param name="LoginPassWD"></param>
        public void System_Community_ChanagePWD(string CommCode, string LoginPassWD)
        {
            // Runs Proc_System_Community_ChanagePWD for the community identified by CommCode.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_System_Community_ChanagePWD";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommCode,@LoginPassWD";
            param.Add("CommCode", CommCode, SqlDbType.UniqueIdentifier);
            // LoginPassWD is passed exactly as received, with the number 30; this method does no
            // hashing or checks.
            param.Add("LoginPassWD", LoginPassWD, 30);
            DAccess.Excute(param);
            this.Dispose();
        }




        #endregion

        #region  HSPR_CustomerRoomSigns

        /// <summary>
        /// 根据客户查询房间签约情况
        /// </summary>
        /// <param name="CustID"></param>
        /// <param name="IsDelLive"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerRoomSigns_Seach(Int64 CustID, int IsDelLive)
        {
            // Returns the rows Proc_HSPR_CustomerRoomSigns_Seach yields for one customer.
            // IsDelLive is passed as an Int with no local check of its value.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_CustomerRoomSigns_Seach";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CustID,@IsDelLive";
            param.Add("CustID", CustID, SqlDbType.BigInt);
            param.Add("IsDelLive", IsDelLive, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }
        #endregion

        #region HSPR_Customer
        /// <summary>
        /// 客户资料_清除客户的签约信息
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomSigns"></param>
        /// <param name="RoomCount"></param>
        public void HSPR_Customer_UpdateRoomSigns(int CommID, Int64 CustID, string RoomSigns, int RoomCount)
        {
            // Runs Proc_HSPR_Customer_UpdateRoomSigns for one customer in one community through
            // Excute, with no result returned.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_HSPR_Customer_UpdateRoomSigns";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@CommID,@CustID,@RoomSigns,@RoomCount";
            param.Add("CommID", CommID, SqlDbType.Int);
            param.Add("CustID", CustID, SqlDbType.BigInt);
            // RoomSigns is declared Text and RoomCount Int. Both are passed as given; the method
            // does not count entries in RoomSigns to work out RoomCount.
            param.Add("RoomSigns", RoomSigns, SqlDbType.Text);
            param.Add("RoomCount", RoomCount, SqlDbType.Int);
            DAccess.Excute(param);
            this.Dispose();

        }

        #endregion

        #region Corp_CompanyProductsInfo

        /// <summary>
        /// 插入集团下公司产品扩充资料
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_CompanyProductsInfo_Insert(ref DBComTables.Corp.TbCorpCompanyProductsInfo Item)
        {
            // The product info insert uses the RDACorpCompanyProductsInfo helper from the Corp
            // namespace, with SQLParamters(Insert) and then Excute.
            RuleDataAchieve.Corp.RDACorpCompanyProductsInfo rDACorpCompanyProductsInfo = new RuleDataAchieve.Corp.RDACorpCompanyProductsInfo();
            rDACorpCompanyProductsInfo.Item = Item;
            DbParamters param = rDACorpCompanyProductsInfo.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 修改集团下公司产品扩充资料
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_CompanyProductsInfo_Update(ref DBComTables.Corp.TbCorpCompanyProductsInfo Item)
        {
            // The product info update asks the same helper for the Update parameters.
            RuleDataAchieve.Corp.RDACorpCompanyProductsInfo rDACorpCompanyProductsInfo = new RuleDataAchieve.Corp.RDACorpCompanyProductsInfo();
            rDACorpCompanyProductsInfo.Item = Item;
            DbParamters param = rDACorpCompanyProductsInfo.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除集团下公司产品扩充资料
        /// </summary>
        /// <param name="CPID"></param>
        public void Corp_CompanyProductsInfo_Delete(Int64 CPID)
        {
            RuleDataAchieve.Corp.RDACorpCompanyProductsInfo rDACorpCompanyProductsInfo = new RuleDataAchieve.Corp.RDACorpCompanyProductsInfo();
            // The delete is keyed by CPID, an Int64, set on the helper's own Item.
            rDACorpCompanyProductsInfo.Item.CPID = CPID;
            DbParamters param = rDACorpCompanyProductsInfo.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 过滤集团下公司产品扩充资料
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Corp_CompanyProductsInfo_Filter(ref DBComTables.Corp.TbCorpCompanyProductsInfo Item)
        {
            RuleDataAchieve.Corp.RDACorpCompanyProductsInfo rDACorpCompanyProductsInfo = new RuleDataAchieve.Corp.RDACorpCompanyProductsInfo();
            // The caller's product info Item supplies the filter values, and the rows are returned
            // after Dispose.
            rDACorpCompanyProductsInfo.Item = Item;
            DbParamters param = rDACorpCompanyProductsInfo.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Pages with the caller's SQLEx; the source is named below.
        /// </summary>
        public DataTable Corp_CompanyProductsInfo_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The source is the table Tb_Corp_CompanyProductsInfo itself, not a filter view, so
            // SQLEx can only use that table's own columns.
            string ProceTableName = "Tb_Corp_CompanyProductsInfo";
            string strShowFields = "*";
            // CPID is both the key field and the default sort field, with both sort values at 0.
            string KeyFieldName = "CPID";
            int bSortTypek = 0;
            string sCreaterEx = "";
            string DefaultSortFieldName = "CPID";
            int bSortType = 0;
            sCreaterEx = " ";
            sCreaterEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);
            return dt;
        }
        #endregion

        #region Corp_CompanyProductsInfoElegantDemeanor

        /// <summary>
        /// 插入集团下公司邀约标签资料
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_CompanyProductsInfoElegantDemeanor_Insert(ref DBComTables.Corp.TbCorpCompanyProductsInfoElegantDemeanor Item)
        {
            // The elegant demeanor insert runs through the
            // RDACorpCompanyProductsInfoElegantDemeanor helper, using SQLParamters(Insert) and
            // Excute.
            RuleDataAchieve.Corp.RDACorpCompanyProductsInfoElegantDemeanor rDACorpElegantDemeanor = new RuleDataAchieve.Corp.RDACorpCompanyProductsInfoElegantDemeanor();
            rDACorpElegantDemeanor.Item = Item;
            DbParamters param = rDACorpElegantDemeanor.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 修改集团下公司邀约标签资料
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_CompanyProductsInfoElegantDemeanor_Update(ref DBComTables.Corp.TbCorpCompanyProductsInfoElegantDemeanor Item)
        {
            // The update takes the same route as the insert, with the Update enum value.
            RuleDataAchieve.Corp.RDACorpCompanyProductsInfoElegantDemeanor rDACorpElegantDemeanor = new RuleDataAchieve.Corp.RDACorpCompanyProductsInfoElegantDemeanor();
            rDACorpElegantDemeanor.Item = Item;
            DbParamters param = rDACorpElegantDemeanor.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 删除集团下公司邀约标签资料
        /// </summary>
        /// <param name="IID"></param>
        public void Corp_CompanyProductsInfoElegantDemeanor_Delete(Int64 IID)
        {
            RuleDataAchieve.Corp.RDACorpCompanyProductsInfoElegantDemeanor rDACorpElegantDemeanor = new RuleDataAchieve.Corp.RDACorpCompanyProductsInfoElegantDemeanor();
            // The delete is keyed by IID alone, an Int64, on the helper's own Item.
            rDACorpElegantDemeanor.Item.IID = IID;
            DbParamters param = rDACorpElegantDemeanor.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 过滤集团下公司邀约标签资料
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Corp_CompanyProductsInfoElegantDemeanor_Filter(ref DBComTables.Corp.TbCorpCompanyProductsInfoElegantDemeanor Item)
        {
            RuleDataAchieve.Corp.RDACorpCompanyProductsInfoElegantDemeanor rDACorpElegantDemeanor = new RuleDataAchieve.Corp.RDACorpCompanyProductsInfoElegantDemeanor();
            // The caller's Item supplies the filter values, and the matching rows are returned.
            rDACorpElegantDemeanor.Item = Item;
            DbParamters param = rDACorpElegantDemeanor.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }
        #endregion

        #region Corp_AllianceBusiness

        /// <summary>
        /// 插入某集团地产公司关联业态信息
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_AllianceBusiness_Insert(ref DBComTables.Corp.TbCorpAllianceBusiness Item)
        {
            // The alliance business insert goes through the RDACorpAllianceBusiness helper with
            // SQLParamters(Insert), then Excute.
            RuleDataAchieve.Corp.RDACorpAllianceBusiness rDACorpAllianceBusiness = new RuleDataAchieve.Corp.RDACorpAllianceBusiness();
            rDACorpAllianceBusiness.Item = Item;
            DbParamters param = rDACorpAllianceBusiness.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 修改某集团地产公司关联业态信息
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_AllianceBusiness_Update(ref DBComTables.Corp.TbCorpAllianceBusiness Item)
        {
            // The alliance business update asks the same helper for the Update parameters.
            RuleDataAchieve.Corp.RDACorpAllianceBusiness rDACorpAllianceBusiness = new RuleDataAchieve.Corp.RDACorpAllianceBusiness();
            rDACorpAllianceBusiness.Item = Item;
            DbParamters param = rDACorpAllianceBusiness.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }


        /// <summary>
        /// 删除某集团地产公司关联业态信息
        /// </summary>
        /// <param name="ABID"></param>
        public void Corp_AllianceBusiness_Delete(Int64 ABID)
        {
            RuleDataAchieve.Corp.RDACorpAllianceBusiness rDACorpAllianceBusiness = new RuleDataAchieve.Corp.RDACorpAllianceBusiness();
            // The delete is keyed by ABID, an Int64, set on the helper's own Item.
            rDACorpAllianceBusiness.Item.ABID = ABID;
            DbParamters param = rDACorpAllianceBusiness.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// 过滤某集团地产公司关联业态信息
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Corp_AllianceBusiness_Filter(ref DBComTables.Corp.TbCorpAllianceBusiness Item)
        {
            RuleDataAchieve.Corp.RDACorpAllianceBusiness rDACorpAllianceBusiness = new RuleDataAchieve.Corp.RDACorpAllianceBusiness();
            // The caller's alliance business Item supplies the filter values, and the rows from
            // DAccess.DataTable are returned.
            rDACorpAllianceBusiness.Item = Item;
            DbParamters param = rDACorpAllianceBusiness.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// Pages over a table with the caller's SQLEx appended after a single space, like the other
        /// CutPage methods.
        /// </summary>
        public DataTable Corp_AllianceBusiness_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The source is the table Tb_Corp_AllianceBusiness directly, so SQLEx conditions refer
            // to its columns, with ABID as the key and default sort field.
            string ProceTableName = "Tb_Corp_AllianceBusiness";
            string strShowFields = "*";
            string KeyFieldName = "ABID";
            int bSortTypek = 0;
            string sCreaterEx = "";
            string DefaultSortFieldName = "ABID";
            int bSortType = 0;
            sCreaterEx = " ";
            sCreaterEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ProceTableName, strShowFields, PageSize, PageNo, KeyFieldName, bSortTypek, sCreaterEx, DefaultSortFieldName, bSortType);
            return dt;
        }

        #endregion

        #region 系统函数
        /// <summary>
        ///分割固话表达式
        /// </summary>
        /// <param name="Phone"></param>
        /// <returns></returns>
        public DataTable Sys_SplitTel(string Phone)
        {
            // Sends Phone, with the number 4000, to Proc_Sys_SplitTel and returns the resulting
            // rows.
            DbParamters param = new DbParamters();
            param.CommandText = "Proc_Sys_SplitTel";
            param.CommandType = CommandType.StoredProcedure;
            param.ProcParamters = "@Phone";
            param.Add("Phone", Phone, 4000);
            // The table is returned straight from DAccess.DataTable, and this method does not call
            // Dispose.
            return DAccess.DataTable(param);
        }
        #endregion

        #region System_CallAccount

        /// <summary>
        /// Inserts a call account through the RDASystemCallAccount helper: Item on the helper,
        /// SQLParamters(Insert), then Excute and Dispose.
        /// </summary>
        public void System_CallAccount_Base_Insert(ref DBComTables.BackSys.TbSystemCallAccount Item)
        {
            RuleDataAchieve.BackSys.RDASystemCallAccount rdaAccount = new RuleDataAchieve.BackSys.RDASystemCallAccount();
            rdaAccount.Item = Item;
            DbParamters param = rdaAccount.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// Updates a call account by the same route as the insert, but with the Update enum value.
        /// </summary>
        public void System_CallAccount_Base_Update(ref DBComTables.BackSys.TbSystemCallAccount Item)
        {
            RuleDataAchieve.BackSys.RDASystemCallAccount rdaAccount = new RuleDataAchieve.BackSys.RDASystemCallAccount();
            rdaAccount.Item = Item;
            DbParamters param = rdaAccount.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(param);
            this.Dispose();
        }

        /// <summary>
        /// Deletes a call account keyed by a long IID, set on the helper's own Item before the
        /// Delete parameters are built.
        /// </summary>
        public void System_CallAccount_Base_Delete(long IID)
        {
            RuleDataAchieve.BackSys.RDASystemCallAccount rdaAccount = new RuleDataAchieve.BackSys.RDASystemCallAccount();
            rdaAccount.Item.IID = IID;
            DbParamters param = rdaAccount.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(param);
            this.Dispose();
        }




        #endregion
       
    }
}
