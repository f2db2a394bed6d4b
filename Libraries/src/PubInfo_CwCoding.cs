/*
 * Back-end handlers for the finance auxiliary-accounting lookup lists: house types, suppliers,
 * realty projects, tax rate types, tax rates, account subjects, bank accounts and bank types. Each
 * is a PubInfo subclass whose Operate reads its arguments from the first row of a DataTable and
 * dispatches on an operation string. Operate first picks the database and stores it in the
 * ContionString field, and for the first five classes the CommID field too. It then runs 'List',
 * 'delete', 'add' or, in the last three classes, 'Grant'. List reads those fields, so it gives
 * correct results only after Operate has set them on the same instance. Writes and transfers go
 * through VelneRo on the chosen connection, lists go through BaseGetData.GetList on a filter view,
 * and other results are 'true'/'false' strings, sometimes with a message after '|'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Configuration.Provider;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
using System.Transactions;

using Newtonsoft.Json;
using ELBELIA.DBUtility;
using Common;
using Model;
using BusinessRule;

namespace Libraries
{
    /// <summary> 
    /// 【财务:辅助核算】- 房屋类型
    /// </summary> 
    public class RALLETORHouseType : PubInfo {

        /// <summary>
        /// Source of the login context used throughout this handler: the fallback project
        /// (LoginCommID), the corporation for the project connection lookup, the organisation code
        /// for writes and filters, and the default main charge connection.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Set by Operate before any database work and then read by List, so List must only run
        /// through Operate; the value lingers on the instance between calls.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// The effective project is the request value, or else the login project. It is 0 when both
        /// give 0, and that value both keeps the main connection and makes List show only rows
        /// stored with CommID = 0.
        /// </summary>
        private int CommID =0;

        /// <summary>
        /// Precondition: Data has at least one row, because Rows[0] is read before anything else
        /// and an empty table throws there. The switch is case-sensitive, and any unmatched OpType
        /// (for example 'Delete' or 'list') returns the initial empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // 从前台获取信息
            string tmp_CommID = "";
            // A missing CommID column is handled like an empty value, which leads to the login
            // fallback below.
            if (Data.Columns.Contains("CommID")) { tmp_CommID = row["CommID"].ToString(); }
            CommID = AppGlobal.StrToInt(tmp_CommID);

            // Example: with no CommID in the request and a login CommID of "105", CommID becomes
            // 105. If the request carries "7", the login value is never consulted.
            if (CommID == 0)
            { CommID = AppGlobal.StrToInt(Bp.LoginCommID); }

            // The main charge connection is only the default. It survives only when CommID is
            // still 0 after the fallback.
            ContionString = Bp.ContionString_Burst_Charge_Main;

            // 获取项目SQL连接
            if (CommID != 0)
            {
                // A nonzero CommID switches every later operation, including list, delete and add,
                // to the connection returned for that project within the login corporation. If
                // this lookup throws, Operate throws before the switch whatever the OpType.
                ContionString = 核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID); 
            }

            string tmp_IID = "";
            if (Data.Columns.Contains("IID")) { tmp_IID = row["IID"].ToString(); }
            // IID is the record key. Delete checks it, and add forwards it unchanged to the
            // insert.
            long IID = AppGlobal.StrToLong(tmp_IID);

            switch (OpType)
            {
                case "List": result = List(Data); break;
                // Only IID > 0 is checked before deleting. The delete call has no try block around
                // it, so an exception from VelneRo reaches the caller instead of becoming a
                // 'false' result.
                case "delete":
                    if (IID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_HouseType_Delete(IID);
                        result = "true|删除成功";
                    }
                    else { result = "false|没有要删除的数据!"; }; break;
                case "add":
                { 
                    // Any exception in this block, whether from reading the row or from the
                    // insert, is swallowed and reported as a bare 'false' with no message part.
                    try
                    {
                        // The organisation code always comes from the login. The request cannot
                        // choose it.
                        string OrganCode = Bp.LoginOrganCorp;
                        string HouseTypeCode = "";
                        if (Data.Columns.Contains("HouseTypeCode")) { HouseTypeCode = row["HouseTypeCode"].ToString(); }
                        string HouseTypeName = "";
                        if (Data.Columns.Contains("HouseTypeName")) { HouseTypeName = row["HouseTypeName"].ToString(); }
                        // CommID is the field resolved at the top of Operate, so the new record is
                        // tagged with the request's project, the login's project, or 0.
                        new VelneRo(ContionString).RALLETORVoucher_HouseType_Insert(IID, OrganCode, CommID, HouseTypeCode, HouseTypeName);
                        result = "true";
                    }
                    catch { result = "false"; }
                }; break;
            }
            return result;
        }
         
        /// <summary>
        /// Builds a where fragment from the stored CommID, the login organisation and optional code
        /// and name filters. It asks BaseGetData.GetList for one page of
        /// view_RALLETORVoucher_HouseType_Filter, with IID given for both key arguments, and
        /// returns the page as grid JSON.
        /// </summary>
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];

            string tmp_HouseTypeCode = "";
            if (Data.Columns.Contains("HouseTypeCode")) { tmp_HouseTypeCode = row["HouseTypeCode"].ToString(); }
            string tmp_HouseTypeName = "";
            if (Data.Columns.Contains("HouseTypeName")) { tmp_HouseTypeName = row["HouseTypeName"].ToString(); } 
			
			//初始化分页
			 string sqlWhere = " ";            

            // 只显示当前登录单位的数据
            string OrganCode = Bp.LoginOrganCorp;
            //增加本项目的限定
            int curCommID = this.CommID;
            // Example: CommID 105 with organisation "01" appends " and isnull(CommID,0) = 105 and
            // isnull(OrganCode,'') = '01' ". With CommID 0 the test is a plain CommID = 0, which
            // rows with a NULL CommID fail, unlike the isnull form.
            if (curCommID > 0)
                sqlWhere += " and isnull(CommID,0) = " + curCommID + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            else
                sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
			
			
			// A filter is added only when the trimmed input is not blank. ToWildcard runs first
			// and single quotes are doubled after it. If ToWildcard leaves A'B unchanged, the
			// clause becomes like '%A''B%', a contains-match.
			if (tmp_HouseTypeCode.ToString().Trim() != "") { sqlWhere = sqlWhere + " And HouseTypeCode like '%" + AppGlobal.ToWildcard(tmp_HouseTypeCode.ToString().Trim()).Replace("'", "''") + "%'"; }
			if (tmp_HouseTypeName.ToString().Trim() != "") { sqlWhere = sqlWhere + " And HouseTypeName like '%" + AppGlobal.ToWildcard(tmp_HouseTypeName.ToString().Trim()).Replace("'", "''") + "%'"; }

            // The page and rows columns are read without a Contains check, so both must be present
            // and convertible to int, or the indexer or Convert throws. Unlike the filters, they
            // are required.
            DataSet listData = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_HouseType_Filter", "IID");



            // The returned string is the grid JSON built from the page DataSet, not a
            // 'true'/'false' status.
            string result = JSONHelper.ToEasyUiGrid(listData);
            return result;
        }
    }
    /// <summary>
    /// 【财务:辅助核算】-【往来核算】-  供应商
    /// </summary> 
    public class RALLETORSupplier : PubInfo
    {

        /// <summary>
        /// This handler keeps its own BasePage for the same login fallbacks and organisation
        /// scoping that the house type handler uses.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Written by Operate and read by List, so the connection List uses is the one chosen in
        /// the same Operate call.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Read by the add branch and by List's scope test, so it must be resolved before either
        /// runs.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Same flow as the house type handler, with only the VelneRo supplier calls and the
        /// SupplierCode/SupplierName columns differing. Nothing is shared between the classes, so a
        /// change to connection selection has to be repeated in each.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // 从前台获取信息
            string tmp_CommID = "";
            if (Data.Columns.Contains("CommID")) { tmp_CommID = row["CommID"].ToString(); }
            CommID = AppGlobal.StrToInt(tmp_CommID);

            if (CommID == 0)
            { CommID = AppGlobal.StrToInt(Bp.LoginCommID); }

            ContionString = Bp.ContionString_Burst_Charge_Main;

            // 获取项目SQL连接
            if (CommID != 0)
            {
                // The project connection is fetched on every call, including 'delete' with a bad
                // IID, before the operation is even known.
                ContionString = 核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }

            string tmp_IID = "";
            if (Data.Columns.Contains("IID")) { tmp_IID = row["IID"].ToString(); }
            long IID = AppGlobal.StrToLong(tmp_IID);

            switch (OpType)
            {
                case "List": result = List(Data); break;
                case "delete":
                    // A non-positive IID returns the 'nothing to delete' message without any
                    // database call.
                    if (IID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_Supplier_Delete(IID);
                        result = "true|删除成功";
                    }
                    else { result = "false|没有要删除的数据!"; }; break;
                case "add":
                    {
                        // Success here is a plain 'true' without the '|message' suffix that delete
                        // returns, so callers have to accept both shapes.
                        try
                        {
                            string OrganCode = Bp.LoginOrganCorp;
                            string SupplierCode = "";
                            if (Data.Columns.Contains("SupplierCode")) { SupplierCode = row["SupplierCode"].ToString(); }
                            string SupplierName = "";
                            if (Data.Columns.Contains("SupplierName")) { SupplierName = row["SupplierName"].ToString(); }
                            // Supplier code and name default to empty strings when their columns
                            // are absent. They are passed as read, untrimmed, unlike the list
                            // filters.
                            new VelneRo(ContionString).RALLETORVoucher_Supplier_Insert(IID, OrganCode, CommID, SupplierCode, SupplierName);
                            result = "true";
                        }
                        catch { result = "false"; }
                    }; break;
            }
            return result;
        }

        /// <summary>
        /// Same paging and scoping as the house type list, over
        /// view_RALLETORVoucher_Supplier_Filter, with optional code and name filters.
        /// </summary>
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string tmp_SupplierCode = "";
            if (Data.Columns.Contains("SupplierCode")) { tmp_SupplierCode = row["SupplierCode"].ToString(); }
            string tmp_SupplierName = "";
            if (Data.Columns.Contains("SupplierName")) { tmp_SupplierName = row["SupplierName"].ToString(); } 
			
			/*
			 * 下面是根据从页面获取的条件查询的过程,如需增加条件则在此进行增加 
			*/			
			//初始化分页
			 string sqlWhere = " ";            

            // 只显示当前登录单位的数据
            string OrganCode = Bp.LoginOrganCorp;
            //增加本项目的限定
            int curCommID = this.CommID;
            // The branch tests > 0 rather than != 0, so a negative CommID lists the CommID = 0
            // rows, even though Operate has already switched to that project's connection.
            if (curCommID > 0)
                sqlWhere += " and isnull(CommID,0) = " + curCommID + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            else
                sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
			
			
			// The two filters are joined with And. Supplying both code and name returns only rows
			// that contain both substrings.
			if (tmp_SupplierCode.ToString().Trim() != "") { sqlWhere = sqlWhere + " And SupplierCode like '%" + AppGlobal.ToWildcard(tmp_SupplierCode.ToString().Trim()).Replace("'", "''") + "%'"; }
			if (tmp_SupplierName.ToString().Trim() != "") { sqlWhere = sqlWhere + " And SupplierName like '%" + AppGlobal.ToWildcard(tmp_SupplierName.ToString().Trim()).Replace("'", "''") + "%'"; }

            // The where fragment, page number and page size are the only request-driven inputs to
            // GetList. The view and key column are fixed for this handler.
            DataSet listData = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_Supplier_Filter", "IID");



            // Returned as-is to Operate, which passes it straight back as the 'List' result.
            string result = JSONHelper.ToEasyUiGrid(listData);
            return result;
        }
    }
    /// <summary>
    /// 【财务:辅助核算】-【往来核算】-客户
    /// </summary> 
    public class RALLETORRealtyProject : PubInfo
    {

        /// <summary>
        /// Login context for this handler's project fallback, corporation lookup and organisation
        /// scoping.
        /// </summary>
        private BasePage Bp = new BasePage();
        private string ContionString = "";
        private int CommID = 0;

        /// <summary>
        /// Same resolution and dispatch as the other project-level handlers. Here the insert
        /// carries a RealtyProjectID beside the code and name.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataSet ds = new DataSet();

            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // 从前台获取信息
            string tmp_CommID = "";
            if (Data.Columns.Contains("CommID")) { tmp_CommID = row["CommID"].ToString(); }
            CommID = AppGlobal.StrToInt(tmp_CommID);

            if (CommID == 0)
            { CommID = AppGlobal.StrToInt(Bp.LoginCommID); }

            ContionString = Bp.ContionString_Burst_Charge_Main;

            // 获取项目SQL连接
            if (CommID != 0)
            {
                // From here on every operation uses the project's database when CommID is nonzero.
                ContionString = 核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }

            string tmp_IID = "";
            if (Data.Columns.Contains("IID")) { tmp_IID = row["IID"].ToString(); }
            long IID = AppGlobal.StrToLong(tmp_IID);

            switch (OpType)
            {
                case "List": result = List(Data); break;
                case "delete":
                    if (IID > 0)
                    {
                        // Deletes by IID only. Project and organisation are not rechecked here,
                        // only the connection limits which database is touched.
                        new VelneRo(ContionString).RALLETORVoucher_RealtyProject_Delete(IID);
                        result = "true|删除成功";
                    }
                    else { result = "false|没有要删除的数据!"; }; break;
                case "add":
                    {
                        try
                        {
                            string OrganCode = Bp.LoginOrganCorp;
                            string RealtyProjectCode = "";
                            if (Data.Columns.Contains("RealtyProjectCode")) { RealtyProjectCode = row["RealtyProjectCode"].ToString(); }
                            string RealtyProjectName = "";
                            if (Data.Columns.Contains("RealtyProjectName")) { RealtyProjectName = row["RealtyProjectName"].ToString(); }
                            // RealtyProjectID is forwarded as the raw string, with no numeric
                            // conversion or validation at this level.
                            string RealtyProjectID = "";
                            if (Data.Columns.Contains("RealtyProjectID")) { RealtyProjectID = row["RealtyProjectID"].ToString(); }
                            new VelneRo(ContionString).RALLETORVoucher_RealtyProject_Insert(IID, OrganCode, CommID, RealtyProjectCode, RealtyProjectName, RealtyProjectID);
                            result = "true";
                        }
                        catch { result = "false"; }
                    }; break;
            }
            return result;
        }

        /// <summary>
        /// The list filters by name only. A RealtyProjectCode in the request is ignored here even
        /// though add stores it.
        /// </summary>
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string tmp_RealtyProjectName = "";
            if (Data.Columns.Contains("RealtyProjectName")) { tmp_RealtyProjectName = row["RealtyProjectName"].ToString(); }

            /*
			 * 下面是根据从页面获取的条件查询的过程,如需增加条件则在此进行增加 
			*/
            //初始化分页
            string sqlWhere = " ";

            // 只显示当前登录单位的数据
            string OrganCode = Bp.LoginOrganCorp;
            //增加本项目的限定
            int curCommID = this.CommID;
            // Scope example: CommID 0 and organisation "01" give " and CommID = 0 and
            // isnull(OrganCode,'') = '01' ".
            if (curCommID > 0)
                sqlWhere += " and isnull(CommID,0) = " + curCommID + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            else
                sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
			
			// Blank or whitespace-only names add no clause, so the page then holds every row in
			// scope.
			if (tmp_RealtyProjectName.ToString().Trim() != "") { sqlWhere = sqlWhere + " And RealtyProjectName like '%" + AppGlobal.ToWildcard(tmp_RealtyProjectName.ToString().Trim()).Replace("'", "''") + "%'"; }

            // Reads view_RALLETORVoucher_RealtyProject_Filter. The page and rows columns must be
            // present and numeric.
            DataSet listData = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_RealtyProject_Filter", "IID");



            string result = JSONHelper.ToEasyUiGrid(listData);
            return result;
        }
    }
    /// <summary>
    /// 【财务:辅助核算】-税率类型档案
    /// </summary> 
    public class RALLETORTaxRateType : PubInfo
    {

        /// <summary>
        /// Login context for the fallback project, corporation lookup and organisation code.
        /// </summary>
        private BasePage Bp = new BasePage();
        private string ContionString = "";
        private int CommID = 0;

        /// <summary>
        /// Same dispatch shape as the other project-level handlers, using the tax rate type VelneRo
        /// calls and an extra TaxRateTypeID on insert.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataSet ds = new DataSet();

            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // 从前台获取信息
            string tmp_CommID = "";
            if (Data.Columns.Contains("CommID")) { tmp_CommID = row["CommID"].ToString(); }
            CommID = AppGlobal.StrToInt(tmp_CommID);

            // The login project fills in only when the request's CommID converts to exactly 0.
            if (CommID == 0)
            { CommID = AppGlobal.StrToInt(Bp.LoginCommID); }

            ContionString = Bp.ContionString_Burst_Charge_Main;

            // 获取项目SQL连接
            if (CommID != 0)
            {
                // The connection lookup uses the CommID as a string together with the login
                // corporation.
                ContionString = 核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }

            string tmp_IID = "";
            if (Data.Columns.Contains("IID")) { tmp_IID = row["IID"].ToString(); }
            long IID = AppGlobal.StrToLong(tmp_IID);

            switch (OpType)
            {
                case "List": result = List(Data); break;
                case "delete":
                    if (IID > 0)
                    {
                        // Reached only for a positive IID. A failure inside this call propagates
                        // rather than returning 'false'.
                        new VelneRo(ContionString).RALLETORVoucher_TaxRateType_Delete(IID);
                        result = "true|删除成功";
                    }
                    else { result = "false|没有要删除的数据!"; }; break;
                case "add":
                    {
                        try
                        {
                            string OrganCode = Bp.LoginOrganCorp;
                            string TaxRateTypeCode = "";
                            if (Data.Columns.Contains("TaxRateTypeCode")) { TaxRateTypeCode = row["TaxRateTypeCode"].ToString(); }
                            string TaxRateTypeName = "";
                            if (Data.Columns.Contains("TaxRateTypeName")) { TaxRateTypeName = row["TaxRateTypeName"].ToString(); }
                            // TaxRateTypeID defaults to an empty string when the column is absent
                            // and is passed through unchanged.
                            string TaxRateTypeID = "";
                            if (Data.Columns.Contains("TaxRateTypeID")) { TaxRateTypeID = row["TaxRateTypeID"].ToString(); }
                            new VelneRo(ContionString).RALLETORVoucher_TaxRateType_Insert(IID, OrganCode, CommID, TaxRateTypeCode, TaxRateTypeName, TaxRateTypeID);
                            result = "true";
                        }
                        catch { result = "false"; }
                    }; break;
            }
            return result;
        }

        /// <summary>
        /// Name-only filter over view_RALLETORVoucher_TaxRateType_Filter, within the same project
        /// and organisation scope as the other lists.
        /// </summary>
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string tmp_TaxRateTypeName = "";
            if (Data.Columns.Contains("TaxRateTypeName")) { tmp_TaxRateTypeName = row["TaxRateTypeName"].ToString(); }

            /*
			 * 下面是根据从页面获取的条件查询的过程,如需增加条件则在此进行增加 
			*/
            //初始化分页
            string sqlWhere = " ";

            // 只显示当前登录单位的数据
            string OrganCode = Bp.LoginOrganCorp;
            //增加本项目的限定
            int curCommID = this.CommID;
            // For a positive CommID, isnull maps NULL CommID and OrganCode to 0 and '' before
            // comparing, so rows with NULLs there never match a real project or organisation.
            if (curCommID > 0)
                sqlWhere += " and isnull(CommID,0) = " + curCommID + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            else
                sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
			
			// Contains-match on the trimmed name after ToWildcard, with single quotes doubled.
			if (tmp_TaxRateTypeName.ToString().Trim() != "") { sqlWhere = sqlWhere + " And TaxRateTypeName like '%" + AppGlobal.ToWildcard(tmp_TaxRateTypeName.ToString().Trim()).Replace("'", "''") + "%'"; }

            // One page is requested, sized by rows and positioned by page from the request row.
            DataSet listData = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_TaxRateType_Filter", "IID");



            string result = JSONHelper.ToEasyUiGrid(listData);
            return result;
        }
    }
    /// <summary>
    /// 【财务:辅助核算】-税率档案
    /// </summary> 
    public class RALLETORTax : PubInfo
    {

        /// <summary>
        /// Login context for the fallback project, corporation lookup and organisation code.
        /// </summary>
        private BasePage Bp = new BasePage();
        private string ContionString = "";
        private int CommID = 0;

        /// <summary>
        /// Same flow as the tax rate type handler, over the tax VelneRo calls, with TaxCode,
        /// TaxName and TaxID on insert.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataSet ds = new DataSet();

            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // 从前台获取信息
            string tmp_CommID = "";
            if (Data.Columns.Contains("CommID")) { tmp_CommID = row["CommID"].ToString(); }
            CommID = AppGlobal.StrToInt(tmp_CommID);

            if (CommID == 0)
            { CommID = AppGlobal.StrToInt(Bp.LoginCommID); }

            ContionString = Bp.ContionString_Burst_Charge_Main;

            // 获取项目SQL连接
            if (CommID != 0)
            {
                ContionString = 核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }

            string tmp_IID = "";
            if (Data.Columns.Contains("IID")) { tmp_IID = row["IID"].ToString(); }
            // The same IID drives both delete and insert. It is never generated here.
            long IID = AppGlobal.StrToLong(tmp_IID);

            switch (OpType)
            {
                case "List": result = List(Data); break;
                case "delete":
                    if (IID > 0)
                    {
                        // A positive IID is the only precondition checked before the delete call.
                        new VelneRo(ContionString).RALLETORVoucher_Tax_Delete(IID);
                        result = "true|删除成功";
                    }
                    else { result = "false|没有要删除的数据!"; }; break;
                case "add":
                    {
                        try
                        {
                            string OrganCode = Bp.LoginOrganCorp;
                            string TaxCode = "";
                            if (Data.Columns.Contains("TaxCode")) { TaxCode = row["TaxCode"].ToString(); }
                            string TaxName = "";
                            if (Data.Columns.Contains("TaxName")) { TaxName = row["TaxName"].ToString(); }
                            // All three tax values are strings taken as read. Missing columns
                            // become empty strings rather than causing an error.
                            string TaxID = "";
                            if (Data.Columns.Contains("TaxID")) { TaxID = row["TaxID"].ToString(); }
                            new VelneRo(ContionString).RALLETORVoucher_Tax_Insert(IID, OrganCode, CommID, TaxCode, TaxName, TaxID);
                            result = "true";
                        }
                        catch { result = "false"; }
                    }; break;
            }
            return result;
        }

        /// <summary>
        /// Name-only filter over view_RALLETORVoucher_Tax_Filter, using the CommID and connection
        /// that Operate set.
        /// </summary>
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string tmp_TaxName = "";
            if (Data.Columns.Contains("TaxName")) { tmp_TaxName = row["TaxName"].ToString(); }

            /*
			 * 下面是根据从页面获取的条件查询的过程,如需增加条件则在此进行增加 
			*/
            //初始化分页
            string sqlWhere = " ";

            // 只显示当前登录单位的数据
            string OrganCode = Bp.LoginOrganCorp;
            //增加本项目的限定
            int curCommID = this.CommID;
            // The organisation clause is always present, so a list never spans organisations.
            if (curCommID > 0)
                sqlWhere += " and isnull(CommID,0) = " + curCommID + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            else
                sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
			
			// A TaxName of "  x " is trimmed to "x" before the contains-match is built.
			if (tmp_TaxName.ToString().Trim() != "") { sqlWhere = sqlWhere + " And TaxName like '%" + AppGlobal.ToWildcard(tmp_TaxName.ToString().Trim()).Replace("'", "''") + "%'"; }

            // GetList receives IID for both key arguments, the same as every list in these
            // handlers.
            DataSet listData = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_Tax_Filter", "IID");



            string result = JSONHelper.ToEasyUiGrid(listData);
            return result;
        }
    }
    /// <summary>
    /// 【财务:辅助核算】-会计科目档案-总部向项目传递
    /// </summary> 
    public class RALLETORAccSubjCorp : PubInfo
    {

        /// <summary>
        /// Always set by Operate to the login's SQL connection. These handlers work on a single
        /// headquarters data set, with no per-project routing.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Never assigned in this class, so it stays 0. Add therefore always stores CommID 0, and
        /// List always takes the CommID = 0 branch.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Unlike the project-level handlers, no CommID is read from the request. The extra 'Grant'
        /// operation passes the headquarters records on to projects through a stored procedure.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // 总部数据，不需要单独区分项目连接与ID，都是操作的一套数据 
            ContionString = Bp.LoginSQLConnStr;

            string tmp_IID = "";
            if (Data.Columns.Contains("IID")) { tmp_IID = row["IID"].ToString(); }
            long IID = AppGlobal.StrToLong(tmp_IID);

            switch (OpType)
            {
                case "List": result = List(Data); break;
                // Grant receives the row itself and reaches its columns through Row.Table.
                case "Grant": result = Grant(row); break;
                case "delete":
                    if (IID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_AccSubj_Delete(IID);
                        result = "true|删除成功";
                    }
                    else { result = "false|没有要删除的数据!"; }; break;
                case "add":
                    {
                        try
                        {
                            string OrganCode = Bp.LoginOrganCorp;
                            string SubjCode = "";
                            if (Data.Columns.Contains("SubjCode")) { SubjCode = row["SubjCode"].ToString(); }
                            string SubjName = "";
                            if (Data.Columns.Contains("SubjName")) { SubjName = row["SubjName"].ToString(); }
                            string DispName = "";
                            if (Data.Columns.Contains("DispName")) { DispName = row["DispName"].ToString(); }
                            string SubjType = "";
                            if (Data.Columns.Contains("SubjType")) { SubjType = row["SubjType"].ToString(); }
                            // CommID here is always 0, so the new subject is stored at the
                            // headquarters level. DispName and SubjType are forwarded as strings
                            // with empty defaults.
                            new VelneRo(ContionString).RALLETORVoucher_AccSubj_Insert(IID, OrganCode, CommID, SubjCode, SubjName, DispName, SubjType);
                            result = "true";
                        }
                        catch { result = "false"; }
                    }; break;
            }
            return result;
        }

        /// <summary>
        /// Lists account subjects from view_RALLETORVoucher_AccSubj_Filter on the login connection,
        /// filtered by optional code and name.
        /// </summary>
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string tmp_SubjCode = "";
            if (Data.Columns.Contains("SubjCode")) { tmp_SubjCode = row["SubjCode"].ToString(); }
            string tmp_SubjName = "";
            if (Data.Columns.Contains("SubjName")) { tmp_SubjName = row["SubjName"].ToString(); }

            /*
			 * 下面是根据从页面获取的条件查询的过程,如需增加条件则在此进行增加 
			*/
            //初始化分页
            string sqlWhere = " ";

            // 只显示当前登录单位的数据
            string OrganCode = Bp.LoginOrganCorp;
            //增加本项目的限定
            int curCommID = this.CommID;
            // Because CommID is always 0 here, the scope is always " and CommID = 0 and
            // isnull(OrganCode,'') = ... ", and rows with a NULL CommID are not listed.
            if (curCommID > 0)
                sqlWhere += " and isnull(CommID,0) = " + curCommID + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            else
                sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
			
			if (tmp_SubjCode.ToString().Trim() != "") { sqlWhere = sqlWhere + " And SubjCode like '%" + AppGlobal.ToWildcard(tmp_SubjCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (tmp_SubjName.ToString().Trim() != "") { sqlWhere = sqlWhere + " And SubjName like '%" + AppGlobal.ToWildcard(tmp_SubjName.ToString().Trim()).Replace("'", "''") + "%'"; }


            DataSet listData = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_AccSubj_Filter", "IID");



            string result = JSONHelper.ToEasyUiGrid(listData);
            return result;
        }
        /// <summary>
        /// 向多个项目传递数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Grant(System.Data.DataRow Row)
        {
            // Any exception, from reading the row or from the procedure, becomes a bare 'false'
            // with no detail.
            try
            {
                string CommIDs = string.Empty;
                // A missing column, a DBNull value (whose ToString is empty) and an empty string
                // all leave CommIDs as string.Empty, and that value is still passed to the
                // transfer.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    CommIDs = Row["CommIDs"].ToString();
                }
                // The CommIDs text goes to Proc_RALLETORVoucher_AccSubj_Transfer exactly as
                // received, without parsing or splitting here.
                new VelneRo(ContionString).Proc_RALLETORVoucher_AccSubj_Transfer(CommIDs);
                return "true";
            }
            catch (Exception)
            {

                return "false";
            }
           
        }
    }
    /// <summary>
    /// 【财务:辅助核算】-往来单位-银行账户档案-总部向项目传递
    /// </summary> 
    public class RALLETORBankAccountCorp : PubInfo
    {

        /// <summary>
        /// Always the login's SQL connection. Every bank account operation works on the
        /// headquarters data.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Stays 0 throughout, so inserts are tagged CommID 0 and List shows only CommID = 0 rows.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Same shape as the account subject handler, with bank account calls and a 'Grant' that
        /// pushes bank accounts to projects.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // 总部数据，不需要单独区分项目连接与ID，都是操作的一套数据 
            ContionString = Bp.LoginSQLConnStr;

            string tmp_IID = "";
            if (Data.Columns.Contains("IID")) { tmp_IID = row["IID"].ToString(); }
            long IID = AppGlobal.StrToLong(tmp_IID);

            switch (OpType)
            {
                case "List": result = List(Data); break;
                // 'Grant' returns only 'true' or 'false', with no message part.
                case "Grant": result = Grant(row); break;
                case "delete":
                    if (IID > 0)
                    {
                        // A positive IID deletes on the headquarters connection, and errors
                        // propagate to the caller.
                        new VelneRo(ContionString).RALLETORVoucher_BankAccount_Delete(IID);
                        result = "true|删除成功";
                    }
                    else { result = "false|没有要删除的数据!"; }; break;
                case "add":
                    {
                        try
                        {
                            string OrganCode = Bp.LoginOrganCorp;
                            string BankAccountID = "";
                            if (Data.Columns.Contains("BankAccountID")) { BankAccountID = row["BankAccountID"].ToString(); }
                            string BankAccountCode = "";
                            if (Data.Columns.Contains("BankAccountCode")) { BankAccountCode = row["BankAccountCode"].ToString(); }
                            string BankAccountName = "";
                            if (Data.Columns.Contains("BankAccountName")) { BankAccountName = row["BankAccountName"].ToString(); }
                            string BankAccountNum = "";
                            if (Data.Columns.Contains("BankAccountNum")) { BankAccountNum = row["BankAccountNum"].ToString(); }
                            // BankAccountNum and the other bank fields are forwarded as untrimmed
                            // strings, each empty when its column is missing.
                            new VelneRo(ContionString).RALLETORVoucher_BankAccount_Insert(IID, OrganCode, CommID, BankAccountID, BankAccountCode, BankAccountName, BankAccountNum);
                            result = "true";
                        }
                        catch { result = "false"; }
                    }; break;
            }
            return result;
        }

        /// <summary>
        /// Lists headquarters bank accounts from view_RALLETORVoucher_BankAccount_Filter, filtered
        /// by optional code and name.
        /// </summary>
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string tmp_BankAccountCode = "";
            if (Data.Columns.Contains("BankAccountCode")) { tmp_BankAccountCode = row["BankAccountCode"].ToString(); }
            string tmp_BankAccountName = "";
            if (Data.Columns.Contains("BankAccountName")) { tmp_BankAccountName = row["BankAccountName"].ToString(); }

            /*
			 * 下面是根据从页面获取的条件查询的过程,如需增加条件则在此进行增加 
			*/
            //初始化分页
            string sqlWhere = " ";

            // 只显示当前登录单位的数据
            string OrganCode = Bp.LoginOrganCorp;
            //增加本项目的限定
            int curCommID = this.CommID;
            // The fixed CommID of 0 always selects the second branch.
            if (curCommID > 0)
                sqlWhere += " and isnull(CommID,0) = " + curCommID + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            else
                sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
			
			if (tmp_BankAccountCode.ToString().Trim() != "") { sqlWhere = sqlWhere + " And BankAccountCode like '%" + AppGlobal.ToWildcard(tmp_BankAccountCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            // The name filter is appended after the code filter, so both must match when both are
            // given.
            if (tmp_BankAccountName.ToString().Trim() != "") { sqlWhere = sqlWhere + " And BankAccountName like '%" + AppGlobal.ToWildcard(tmp_BankAccountName.ToString().Trim()).Replace("'", "''") + "%'"; }


            // The page and rows columns are mandatory here, the same as in every list.
            DataSet listData = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_BankAccount_Filter", "IID");



            string result = JSONHelper.ToEasyUiGrid(listData);
            return result;
        }
        /// <summary>
        /// 向多个项目传递数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Grant(System.Data.DataRow Row)
        {
            try
            {
                string CommIDs = string.Empty;
                // An empty or missing CommIDs value still leads to a transfer call with
                // string.Empty.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    CommIDs = Row["CommIDs"].ToString();
                }
                // Runs the bank account transfer procedure on the login connection. Success is
                // reported only when it returns without throwing.
                new VelneRo(ContionString).Proc_RALLETORVoucher_BankAccount_Transfer(CommIDs);
                return "true";
            }
            catch (Exception)
            {
                return "false";
            }
        }
    }
    /// <summary>
    /// 【财务:辅助核算】-往来单位-开户行档案-总部向项目传递
    /// </summary> 
    public class RALLETORBankTypeCorp : PubInfo
    {

        /// <summary>
        /// Always the login's SQL connection, so bank types live in one headquarters data set.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Never assigned, so stored and listed bank types all carry CommID 0.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Same shape as the other headquarters handlers, over the bank type calls, with BankTypeID
        /// included on insert.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // 总部数据，不需要单独区分项目连接与ID，都是操作的一套数据 
            ContionString = Bp.LoginSQLConnStr;

            string tmp_IID = "";
            if (Data.Columns.Contains("IID")) { tmp_IID = row["IID"].ToString(); }
            long IID = AppGlobal.StrToLong(tmp_IID);

            switch (OpType)
            {
                case "List": result = List(Data); break;
                // Grant is dispatched before the IID is used, so it does not depend on an IID
                // column.
                case "Grant": result = Grant(row); break;
                case "delete":
                    if (IID > 0)
                    {
                        // Reached only for a positive IID. An exception here is not caught.
                        new VelneRo(ContionString).RALLETORVoucher_BankType_Delete(IID);
                        result = "true|删除成功";
                    }
                    else { result = "false|没有要删除的数据!"; }; break;
                case "add":
                    {
                        try
                        {
                            string OrganCode = Bp.LoginOrganCorp;
                            string BankTypeCode = "";
                            if (Data.Columns.Contains("BankTypeCode")) { BankTypeCode = row["BankTypeCode"].ToString(); }
                            string BankTypeName = "";
                            if (Data.Columns.Contains("BankTypeName")) { BankTypeName = row["BankTypeName"].ToString(); }
                            string BankTypeID = "";
                            if (Data.Columns.Contains("BankTypeID")) { BankTypeID = row["BankTypeID"].ToString(); }
                            // The organisation code comes from the login, CommID is 0, and the
                            // three bank type strings are passed as read.
                            new VelneRo(ContionString).RALLETORVoucher_BankType_Insert(IID, OrganCode, CommID, BankTypeCode, BankTypeName, BankTypeID);
                            result = "true";
                        }
                        catch { result = "false"; }
                    }; break;
            }
            return result;
        }

        /// <summary>
        /// Lists bank types from view_RALLETORVoucher_BankType_Filter, filtered by optional code
        /// and name.
        /// </summary>
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string tmp_BankTypeCode = "";
            if (Data.Columns.Contains("BankTypeCode")) { tmp_BankTypeCode = row["BankTypeCode"].ToString(); }
            string tmp_BankTypeName = "";
            if (Data.Columns.Contains("BankTypeName")) { tmp_BankTypeName = row["BankTypeName"].ToString(); }

            /*
			 * 下面是根据从页面获取的条件查询的过程,如需增加条件则在此进行增加 
			*/
            //初始化分页
            string sqlWhere = " ";

            // 只显示当前登录单位的数据
            string OrganCode = Bp.LoginOrganCorp;
            //增加本项目的限定
            int curCommID = this.CommID;
            // Scope is always CommID = 0 plus the login organisation.
            if (curCommID > 0)
                sqlWhere += " and isnull(CommID,0) = " + curCommID + " and isnull(OrganCode,'') = '" + OrganCode + "' ";
            else
                sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' ";
			
			// Code filter: ToWildcard first, then single quotes doubled, wrapped as a
			// contains-match.
			if (tmp_BankTypeCode.ToString().Trim() != "") { sqlWhere = sqlWhere + " And BankTypeCode like '%" + AppGlobal.ToWildcard(tmp_BankTypeCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (tmp_BankTypeName.ToString().Trim() != "") { sqlWhere = sqlWhere + " And BankTypeName like '%" + AppGlobal.ToWildcard(tmp_BankTypeName.ToString().Trim()).Replace("'", "''") + "%'"; }


            // Returns one page according to the request's page and rows values.
            DataSet listData = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(),
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_BankType_Filter", "IID");



            string result = JSONHelper.ToEasyUiGrid(listData);
            return result;
        }
        /// <summary>
        /// 向多个项目传递数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Grant(System.Data.DataRow Row)
        {
            try
            {
                string CommIDs = string.Empty;
                // A DBNull or absent CommIDs becomes string.Empty before the transfer call.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    CommIDs = Row["CommIDs"].ToString();
                }
                // Runs the bank type transfer procedure on the login connection. Any exception is
                // reported as 'false'.
                new VelneRo(ContionString).Proc_RALLETORVoucher_BankType_Transfer(CommIDs);
                return "true";
            }
            catch (Exception)
            {

                return "false";
            }
        }
    }
}
