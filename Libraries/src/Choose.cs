/*
 * Serves the lookup and picker dialogs of a web front end. Operate takes an operation code and a
 * one-row DataTable of request fields, works out one community ID, and hands off to a single
 * private query method whose JSON string it returns. It returns an empty string when the code
 * matches no case. Most methods follow one pattern: read optional columns from row 0, append " and
 * ..." SQL fragments to a where string, page a view through BaseGetData.GetList using the row's
 * page and rows values, and wrap the DataSet with JSONHelper.ToEasyUiGrid. Tree pickers instead
 * load a flat table and pass it to EasyUiTree with a code column, a name column and a parent-code
 * column, so the tree shape comes entirely from those codes. Receipt multi-selection spans several
 * calls: MultiFeesReceiptSearch with type 1, or AddBillUseSelRece, clears and refills a temporary
 * selection table keyed by community, user and SelCode, and GetListBillUseSelRece later pages that
 * table back.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Text;
using System.Collections.Generic;
using Dapper;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// Derives from PubInfo and overrides Operate as the one entry point; the other methods are
    /// reached from its switch. The public helpers SearchWareHouse and GetWareHouseList are called
    /// from SelWareHouse and getLastWarehouse, and SelSignContract and AddBillUseSelRece are public
    /// as well, so they can also be called directly with a request row.
    /// </summary>
    public class Choose : PubInfo
    {
        /// <summary>
        /// Row 0 of Data is read before the switch, so an empty table throws here for every OpType.
        /// An OpType that matches no case leaves strJson empty, and the caller receives "". Each
        /// case assigns strJson exactly once and breaks, so the result is always the output of a
        /// single handler.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strJson = "";
            EasyUiTree eut = new EasyUiTree();

            System.Data.DataSet DS = new System.Data.DataSet();
            DataRow iDr = Data.Rows[0];

            StringBuilder sbWhere = new StringBuilder();
            string hiCommID = "";
            // Both the hiCommID and CommID columns are accepted as the community field. CommID is
            // read second, so when both columns exist CommID wins even if its cell is empty. For
            // example, hiCommID "5001" with CommID "" leaves hiCommID empty, and the login
            // community below is used if that parses to 0.
            if (Data.Columns.Contains("hiCommID"))
            {
                hiCommID = iDr["hiCommID"].ToString();
            }

            if (Data.Columns.Contains("CommID"))
            {
                hiCommID = iDr["CommID"].ToString();
            }

            int iCommID = AppGlobal.StrToInt(hiCommID);
            // A value of 0 means no usable community arrived with the request. The login community
            // then becomes the scope passed to every handler that takes iCommID, so those handlers
            // never filter on CommID = 0 unless the login community itself is 0.
            if (iCommID == 0)
            {
                iCommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            }

            // Only the handlers that take iCommID use the scope resolved above. The others either
            // ignore community, read their own CommID column, or use Bp.LoginCommID directly, so
            // the same request field can carry different meanings from case to case.
            switch (OpType)
            {
                //部门树
                case "SelDepartment":
                    strJson = SelDepartMent(Data);
                    break;
                //只选择单个部门
                case "SelDepartmentSingle":
                    strJson = SelDepartmentSingle(Data);
                    break;
                //只选择单个部门
                case "SelDepartmentSingle_Cost":
                    strJson = SelDepartmentSingle_Cost(Data);
                    break;
                //查询可查看此小区的岗位
                case "GetCommRoleList":
                    strJson = GetCommRoleList(Data);
                    break;
                case "SelLastDepart":
                    strJson = SelLastDepart(Data);
                    break;
                //业态，楼栋 选择
                case "SelCustType":
                    strJson = SelCustType(iCommID, Data);
                    break;
                case "SelCustSuperType":
                    strJson = SelCustSuperType(Data);
                    break;
                //业客户户树
                case "SelCust":
                    strJson = SelCust(iCommID, Data);
                    break;
                //所有客户
                case "SelAllCust":
                    strJson = SelAllCust(iCommID, Data);
                    break;
                //房屋
                case "CustRoomSigns":
                    strJson = CustRoomSigns(Data);
                    break;
                //楼栋
                case "GetBuilding":
                    strJson = GetBuilding(Data);
                    break;
                //通用费用
                case "SelCorpCost":
                    strJson = SelCorpCost(Data);
                    break;
                //通用收费标准
                case "SelCorpStan":
                    strJson = SelCorpStan(Data);
                    break;
                //通用费用项目   
                case "CorpCostItemGetCommNodes":
                    strJson = CorpCostItemGetCommNodes(iCommID, Data);
                    break;
                //收费标准
                case "CostStandard":
                    strJson = CostStandard(Data);
                    break;
                case "CostStanTree":
                    strJson = CostStanTree(iCommID, Data);
                    break;

                case "SelKnowledgeType":
                    strJson = SelKnowledgeType(Data);
                    break;
                case "ChooseParkingHand":
                    strJson = ChooseParkingHand(iCommID, Data);
                    break;
                case "ChargeModes":
                    strJson = GetChargeModes(Data);
                    break;
                case "BillUse":
                    strJson = GetBillUse(iCommID, Data);
                    break;
                case "FeesReceipts":
                    strJson = GetFeesReceipts(iCommID, Data);
                    break;
                case "PreCostsReceipts":
                    strJson = GetPreCostsReceipts(iCommID, Data);
                    break;
                case "RoomStateComm":
                    strJson = GetRoomStateComm(iCommID, Data);
                    break;

                case "IncidentDealMan":
                    strJson = GetIncidentDealMan(iCommID, Data);
                    break;
                case "IncidentTypeAssignedPostUser":
                    strJson = GetIncidentTypeAssignedPostUser(iCommID, Data);
                    break;

                case "CustomerMeter":
                    strJson = GetCustomerMeter(iCommID, Data);
                    break;
                case "CarParkTree":
                    strJson = GetCarParkTree(iCommID);
                    break;
                case "Parking":
                    strJson = GetParking(iCommID, Data);
                    break;
                case "IncidentContent":
                    strJson = GetIncidentContent(iCommID, Data);
                    break;
                // 临时汇款单位选择
                case "SearchRemitterUnit":
                    strJson = SearchRemitterUnit(iCommID, Data);
                    break;
                //显示物资类型
                case "SelLastMaterialType":
                    strJson = SelLastMaterialType(Data);
                    break;
                //选择物资类型
                case "MaterialTypeList":
                    strJson = MaterialTypeList(Data);
                    break;
                case "MaterialList":
                    strJson = MaterialList(Data);
                    break;
                case "MaterialList_New":
                    strJson = MaterialList_New(Data);
                    break;
                case "MaterialListForWarehouse":
                    strJson = MaterialListForWarehouse(Data);
                    break;
                case "AllocationMaterialList":
                    strJson = AllocationMaterialList(Data);
                    break;
                //选择仓库
                case "SelWareHouse":
                    strJson = SelWareHouse(Data);
                    break;
                case "getCarpark":
                    strJson = getCarpark(iCommID, Data);
                    break;
                case "getParking":
                    strJson = getParking(iCommID, Data);
                    break;
                case "getLastWarehouse":
                    strJson = getLastWarehouse(Data);
                    break;
                case "getUserByCurrentCommID":
                    strJson = getUserByCurrentCommID(iCommID, Data);
                    break;

                //机构树
                case "SelOrganTree":
                    strJson = SelOrganTree(Data);
                    break;
                //供应商树
                case "SelSupplier":
                    strJson = SelSupplier(Data);
                    break;
                case "AdvanceFeesReceiptsList":
                    strJson = AdvanceFeesReceiptsList(Data);
                    break;
                case "CustomerLiveList":
                    strJson = CustomerLiveList(Data);
                    break;
                //用户
                case "SelUser":
                    strJson = SelUser(Data);
                    break;
                case "SelBillBuy":
                    strJson = SelBillBuy(Data);
                    break;
                //供应商选择
                case "SelectSupplier":
                    strJson = SelectSupplier(Data);
                    break;
                case "LeaseContractList":
                    strJson = LeaseContractList(Data);
                    break;
                case "ReportPaymentConfig":
                    strJson = ReportPaymentConfig(Data);
                    break;
                case "ContractUserList":
                    strJson = ContractUserList(Data);
                    break;
                case "ContractCostList":
                    strJson = ContractCostList(Data);
                    break;
                //一对多费项查询
                case "SearchCostItem":
                    strJson = SearchCostItem(Data);
                    break;
                case "MultiFeesReceiptSearch":
                    strJson = MultiFeesReceiptSearch(Data);
                    break;
                // Runs the same receipt search as MultiFeesReceiptSearch, but with type 1. Instead
                // of returning a grid, it copies every matching receipt into the temporary
                // selection table and answers "true" or "false".
                case "AddBillUseSelReceAll":
                    strJson = MultiFeesReceiptSearch(Data, 1);
                    break;
                case "AddBillUseSelRece":
                    strJson = AddBillUseSelRece(Data);
                    break;
                case "GetListBillUseSelRece":
                    strJson = GetListBillUseSelRece(Data);
                    break;
                //添加收费对象
                case "HouseKeeper":
                    strJson = HouseKeeper(Data);
                    break;
                //委托单位选择
                case "SelectBasicInfoCom":
                    strJson = SelectBasicInfoCom(Data);
                    break;
                //广告费
                case "Advertising":
                    strJson = GetAdvertising(iCommID, Data);
                    break;
                //物业管理公司
                case "BaseCompanyList":
                    strJson = BaseCompanyList(Data);
                    break;
                case "SelSignContract":
                    strJson = SelSignContract(Data);
                    break;
                //查询收款人的用户
                case "SelPayeeData":
                    strJson = SelPayeeData(iCommID, Data);
                    break;
                //查询收款人用户组织
                case "SelPayeeDataGroup":
                    strJson = SelPayeeDataGroup(iCommID, Data);
                    break;
            }

            return strJson;
        }
        /// <summary>
        /// Uses the same filter text as SelPayeeData but sends it to Sys_User_RoleDataGroup_Filter,
        /// the group-level listing. The UserName column is read without a Contains check, so the
        /// request row must carry it. A name such as "abc" produces "  AND CommID = 12  AND
        /// UserName LIKE '%abc%'" when iCommID is 12.
        /// </summary>
        private string SelPayeeDataGroup(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            string sqlWhere = string.Format("  AND CommID = {0} ", iCommID);
            if (!string.IsNullOrEmpty(iDr["UserName"].ToString()))
            {

                // Single quotes in the name are doubled so the value stays inside the SQL string
                // literal. The surrounding % makes it a substring match rather than a prefix
                // match.
                sqlWhere += " AND UserName LIKE '%" + iDr["UserName"].ToString().Replace("'", "''") + "%'";
            }
            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dt = pVelneRo.Sys_User_RoleDataGroup_Filter(sqlWhere);
            string strJson = JSONHelper.DataTableToEasyUiJson(dt);
            return strJson;
        }

        /// <summary>
        /// Returns the users with role data in the resolved community as an EasyUI JSON table, not
        /// a paged grid, so page and rows are not read. An empty UserName leaves only the community
        /// condition.
        /// </summary>
        private string SelPayeeData(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            string sqlWhere = string.Format("  AND CommID = {0} ", iCommID);
            if (!string.IsNullOrEmpty(iDr["UserName"].ToString()))
            {

                sqlWhere += " AND UserName LIKE '%" + iDr["UserName"].ToString().Replace("'", "''") + "%'";
            }
            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dt = pVelneRo.Sys_User_RoleData_Filter(sqlWhere);
            string strJson = JSONHelper.DataTableToEasyUiJson(dt);
            return strJson;
        }

        /// <summary>
        /// Pages contract rows by contract name (HTMC) and number (HTBH). It reads from a view
        /// reached with its own connection string, not the login database. Both filter columns are
        /// optional, and page and rows must be present and numeric because Convert.ToInt32 throws
        /// on bad text.
        /// </summary>
        public string SelSignContract(DataTable Data)
        {
            DataRow iDr = Data.Rows[0];


            int pageCount = 0, sumCount = 0;

            string sqlWhere = "";

            DataSet ds = new DataSet();

            string htmc = "";
            string htbh = "";

            if (iDr.Table.Columns.Contains("htmc") && !string.IsNullOrEmpty(iDr["htmc"].ToString()))
            {
                // Each term is trimmed, quote-doubled and wrapped in % so it matches anywhere in
                // the field. When both names are given, the two LIKE conditions are ANDed, so a
                // row must match both.
                sqlWhere = string.Format("{0} and HTMC like '%{1}%'", sqlWhere, iDr["htmc"].ToString().Trim().Replace("'", "''"));
                htmc = iDr["htmc"].ToString();
            }
            if (iDr.Table.Columns.Contains("htbh") && !string.IsNullOrEmpty(iDr["htbh"].ToString()))
            {
                sqlWhere = string.Format("{0} and HTBH like '%{1}%'", sqlWhere, iDr["htbh"].ToString().Trim().Replace("'", "''"));
                htbh = iDr["htbh"].ToString();
            }

            //登录数据库地址
            string viewTbl = "[ORACLE]..[ECOLOGY99].[VIEW_HTGL]"; //视图的查询语句
            // The connection string comes from a separate app setting, and the view is written as
            // a four-part name, so the query runs against whatever server that setting points to.
            // Results are sorted and keyed by HTMC.
            string connStr = ELBELIA.DBUtility.PubConstant.AppWebSettings("LoginSQLConnStr_Oracle").ToString();
            ds = BaseGetData.GetList(connStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "HTMC", 0, viewTbl, "HTMC");

            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 高级选择库存物品
        /// </summary>
        /// <param name="Data">当前页面的数据源</param>
        /// <returns></returns>
        private string MaterialListForWarehouse(DataTable Data)
        {
            // Lists non-deleted materials available in warehouses. The Name, SortCode and
            // WareHouseId columns are read unconditionally and must exist in the request row. An
            // empty value for any of them simply skips that condition.
            DataRow iDr = Data.Rows[0];

            string sqlWhere = "  AND  ISNULL(IsDelete,0)=0 ";
            if (iDr["Name"].ToString() != "")
            {
                sqlWhere = sqlWhere + " AND Name LIKE '%" + iDr["Name"].ToString().Replace("'", "''") + "%'";
            }
            if (iDr["SortCode"].ToString() != "")
            {
                // SortCode is a prefix match with no leading %, so "01" returns codes 01, 0102,
                // 010305 and so on. That selects a whole branch of the material-type hierarchy.
                sqlWhere = sqlWhere + " AND SortCode LIKE '" + iDr["SortCode"].ToString().Replace("'", "''") + "%'";
            }
            if (iDr["WareHouseId"].ToString() != "")
            {
                sqlWhere = sqlWhere + " AND WareHouseId = '" + iDr["WareHouseId"].ToString().Replace("'", "''") + "'";
            }

            //获取满足条件的符合线性DataTable

            int pageCount, sumCount;
            // Paged by Id from View_Tb_Mt_MaterialForWareHouse with sort flag 0. Total counts go
            // into pageCount and sumCount but are not returned; ToEasyUiGrid works only from the
            // DataSet.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "Id", 0, "View_Tb_Mt_MaterialForWareHouse", "Id");

            //转换成json
            string strJson = JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }


        /// <summary>
        /// 高级选择供应商
        /// </summary>
        /// <param name="Data">当前页面的数据源</param>
        /// <returns></returns>
        private string SelectSupplier(DataTable Data)
        {
            // Pages suppliers visible to the logged-in roles and filters them by name. The name is
            // passed through AppGlobal.ChkStr before being placed in the LIKE pattern.
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];

            string sqlWhere = "";

            // An empty DataRow cell holds DBNull rather than null, so this branch also runs for a
            // blank name. That produces LIKE '%%', which matches any non-null supplier name.
            if (iDr["SupplierName"] != null)
            {
                sqlWhere = sqlWhere + " AND SupplierName  LIKE '%" + AppGlobal.ChkStr(iDr["SupplierName"].ToString()) + "%'";
            }
            // Restricts suppliers to those linked to a warehouse on which one of the login roles
            // has permission. Bp.LoginRoles is placed inside IN (...) as it is, so it must already
            // be a quoted comma list. SelWareHouse strips quotes from the same value, which shows
            // that it carries them.
            sqlWhere = sqlWhere + " AND Id IN(SELECT SupplierId FROM Tb_Mt_SupplierWareHouse WHERE WareHouseId  IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + ")))";
            //获取满足条件的符合线性DataTable
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "SupplierName", 0, "View_Tb_Mt_SupplierInfoList_Filter", "Id");

            //转换成json
            string strJson = JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }

        /// <summary>
        /// Supplier grid with many optional filters. Each filter runs only when its column exists
        /// and is non-empty. Text fields use substring LIKE, while CreateDate, Capital and the
        /// cooperation dates compare the raw text for equality, so the client must send them in the
        /// format stored in the view.
        /// </summary>
        private string SelSupplier(DataTable dt)
        {
            StringBuilder sqlWhere = new StringBuilder();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier bllMs = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier();
            ELBELIA.Model.Mt.Tb_Mt_Supplier ModelMs = new ELBELIA.Model.Mt.Tb_Mt_Supplier();

            sqlWhere.Append(" and ISNULL(IsDelete,0)=0 ");
            DataRow iDr = dt.Rows[0];
            if (dt.Columns["OrganCode"] != null && iDr["OrganCode"].ToString() != "")
            {
                sqlWhere.Append(" and OrganCodeName like '%" + iDr["OrganCode"].ToString().Replace("'", "''") + "%'");
            }
            if (dt.Columns["SupplierType"] != null && iDr["SupplierType"].ToString() != "")
            {
                sqlWhere.Append(" and SupplierTypeName like '%" + iDr["SupplierType"].ToString().Replace("'", "''") + "%'");
            }
            if (dt.Columns["CooperationLevel"] != null && iDr["CooperationLevel"].ToString() != "")
            {
                sqlWhere.Append(" and CooperationLevelName like '%" + iDr["CooperationLevel"].ToString().Replace("'", "''") + "%'");
            }
            if (dt.Columns["SupplierName"] != null && iDr["SupplierName"].ToString() != "")
            {
                sqlWhere.Append(" and SupplierName like '%" + iDr["SupplierName"].ToString().Replace("'", "''") + "%'");
            }
            if (dt.Columns["CreateDate"] != null && iDr["CreateDate"].ToString() != "")
            {
                sqlWhere.Append(" and CreateDate = '" + iDr["CreateDate"].ToString().Replace("'", "''") + "'");
            }
            if (dt.Columns["Address"] != null && iDr["Address"].ToString() != "")
            {
                sqlWhere.Append(" and Address like '%" + iDr["Address"].ToString().Replace("'", "''") + "%'");
            }
            if (dt.Columns["WorkAddress"] != null && iDr["WorkAddress"].ToString() != "")
            {
                sqlWhere.Append(" and WorkAddress like '%" + iDr["WorkAddress"].ToString().Replace("'", "''") + "%'");
            }
            if (dt.Columns["Contacts"] != null && iDr["Contacts"].ToString() != "")
            {
                sqlWhere.Append(" and Contacts like '%" + iDr["Contacts"].ToString().Replace("'", "''") + "%'");
            }
            if (dt.Columns["ContactTel"] != null && iDr["ContactTel"].ToString() != "")
            {
                sqlWhere.Append(" and ContactTel like '%" + iDr["ContactTel"].ToString().Replace("'", "''") + "%'");
            }
            if (dt.Columns["Capital"] != null && iDr["Capital"].ToString() != "")
            {
                sqlWhere.Append(" and Capital = '" + iDr["Capital"].ToString().Replace("'", "''") + "'");
            }
            if (dt.Columns["SupplierNum"] != null && iDr["SupplierNum"].ToString() != "")
            {
                sqlWhere.Append(" and SupplierNum like '%" + iDr["SupplierNum"].ToString().Replace("'", "''") + "%'");
            }
            // State is reduced to two values. "0" selects State='0', and any other non-empty text,
            // for example "2", selects State='1'.
            if (dt.Columns["State"] != null && iDr["State"].ToString() != "")
            {
                if (iDr["State"].ToString() == "0")
                {
                    sqlWhere.Append(" and State='0' ");
                }
                else
                {
                    sqlWhere.Append(" and State='1' ");
                }
            }
            if (dt.Columns["CooperateStartDate"] != null && iDr["CooperateStartDate"].ToString() != "")
            {
                sqlWhere.Append(" and CooperateStartDate = '" + iDr["CooperateStartDate"].ToString().Replace("'", "''") + "'");
            }
            if (dt.Columns["CooperateEndDate"] != null && iDr["CooperateEndDate"].ToString() != "")
            {
                sqlWhere.Append(" and CooperateEndDate = '" + iDr["CooperateEndDate"].ToString().Replace("'", "''") + "'");
            }
            // Always applies and limits suppliers to those linked to the given warehouse.
            // WareHouseId is read without a Contains check, so the column must exist; an empty
            // value produces WareHouseId=''.
            sqlWhere.Append(" AND Id IN(SELECT SupplierId FROM Tb_Mt_SupplierWareHouse WHERE WareHouseId='" + iDr["WareHouseId"].ToString().Replace("'", "''") + "')");


            int pageCount, sumCount;
            // Paged from View_SupplierInfoList and ordered by Id. The non-deleted condition
            // appended first means removed suppliers never appear, whatever the other filters say.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "Id", 0, "View_SupplierInfoList", "Id");

            //转换成json
            string strJson = JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }
        /// <summary>
        /// 获得库存信息根据仓库id和物资id
        /// </summary>
        /// <param name="warehouseId">仓库id</param>
        /// <param name="materialId">物资id</param>
        /// <returns>最近日期的库存</returns>
        public ELBELIA.Model.Mt.Tb_Mt_StorageDetail GetNearInWarehouse(string warehouseId,string materialId)
        {
            // Picks one stock detail row that still has quantity left (CheckOut > 0) for the
            // warehouse and material pair. It takes the row whose parent receipt has the earliest
            // ReceiptDate, because the order is ascending with top (1). Null arguments become
            // empty strings before the quotes are doubled.
            string sql = "select  top (1) d.* from Tb_Mt_StorageDetail as d left join Tb_Mt_Storage as s on d.StorageId = s.Id where s.WareHouseId = '" + (warehouseId ?? "").Replace("'", "''") + "' and d.MaterialId = '" + (materialId ?? "").Replace("'", "''") + "'  and  CheckOut> 0  order by s.ReceiptDate asc";
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql.ToString());
            // When the query returns no table or no rows, the method returns null, so callers must
            // check for null. Otherwise only the first row is mapped onto Tb_Mt_StorageDetail
            // through BaseModel.ToModel.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {//有值
                return BaseModel<ELBELIA.Model.Mt.Tb_Mt_StorageDetail>.ToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Material picker for stock allocation. Which view it reads and which stock conditions it
        /// adds depend on the global check-out mode and on whether a warehouse was supplied.
        /// </summary>
        private string AllocationMaterialList(DataTable Data)
        {
            DataRow iDr = Data.Rows[0];

            // The mode is read once, before any filtering, because it chooses both the view name
            // and the extra conditions in the switch below. The default view name set next is used
            // whenever no warehouse is given or the mode matches no case.
            string CheckOutModel=Mt_Common.CheckOutModel();
            StringBuilder sqlWhere = new StringBuilder();
            sqlWhere.Append(" AND 1=1");
            string viewName = "View_Tb_Mt_MaterialCheckOut1000_Filter";
            if (iDr["Name"].ToString() != "")
            {
                sqlWhere.Append(" AND Name LIKE '%" + iDr["Name"].ToString().Replace("'", "''") + "%'");
            }
            //判断是否含有仓库id
            if (Data.Columns.Contains("WarehouseId") && iDr["WareHouseId"].ToString().Trim() != "" && iDr["WareHouseId"].ToString().Trim() != "''")
            {
                string wId=iDr["WareHouseId"].ToString().Trim();
                if (wId.IndexOf("'") > -1)
                {
                    wId = wId.Replace("'","");
                }
                  // Inside the warehouse branch, SortCode filters through TypeCode. The material's
                  // type must be a type whose SortCode starts with the given prefix, because the
                  // warehouse views are not matched on SortCode directly.
                  if (iDr["SortCode"].ToString() != "")
                {
                    sqlWhere.Append("  and TypeCode IN (SELECT Id FROM Tb_Mt_MaterialType WHERE SortCode like '" + iDr["SortCode"].ToString().Trim().Replace("'", "''") + "%') ");
                }
                sqlWhere.Append(" and WarehouseId='"+wId.Trim()+"' ");
                // Modes 1000 and 1001 both read View_Mt_MaterialAllocationCheckOut1001_Filter and
                // require a positive quantity and State '已审核'. Mode 1002 reads its own view and
                // requires only a positive quantity. Any other mode keeps the default view with no
                // stock condition.
                switch (CheckOutModel)
                {
                    case "1000":
                        viewName = "View_Mt_MaterialAllocationCheckOut1001_Filter";
                         sqlWhere.Append(" AND ISNULL(Quantity,0)>0 AND State='已审核' ");
                        break;
                    case "1001":
                        viewName = "View_Mt_MaterialAllocationCheckOut1001_Filter";
                        sqlWhere.Append(" AND ISNULL(Quantity,0)>0 AND State='已审核' ");
                        break;
                    case "1002":
                        viewName = "View_Tb_Mt_MaterialCheckOut1002_Filter";
                        sqlWhere.Append(" AND ISNULL(Quantity,0)>0 ");
                        break;
                }
            }
            else
            {
                // Without a warehouse, SortCode is matched directly as a prefix on the default
                // view. No quantity or state condition is added, so items with no stock are listed
                // too.
                if (iDr["SortCode"].ToString() != "")
                {
                    sqlWhere.Append(" AND SortCode LIKE '" + iDr["SortCode"].ToString().Replace("'", "''") + "%'");
                }
            }

            //获取满足条件的符合线性DataTable

            int pageCount, sumCount;
            // Whichever view was chosen, the list is paged by Id with sort flag 0. The leading "
            // AND 1=1" lets every later fragment start with AND safely.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "Id", 0, viewName, "Id");
            //转换成json
            string strJson = JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }

        /// <summary>
        /// 高级选择物品
        /// </summary>
        /// <param name="Data">当前页面的数据源</param>
        /// <returns></returns>
        private string MaterialList(DataTable Data)
        {
            // Plain material picker over View_Tb_Mt_Material_Filter. Name, SortCode and Num are
            // required columns; Name and Num match substrings, and SortCode matches a prefix that
            // selects a type subtree.
            DataRow iDr = Data.Rows[0];

            string sqlWhere = " AND  ISNULL(IsDelete,0)=0 ";
            if (iDr["Name"].ToString() != "")
            {
                sqlWhere = sqlWhere + " AND Name LIKE '%" + iDr["Name"].ToString().Replace("'", "''") + "%'";
            }
            if (iDr["SortCode"].ToString() != "")
            {
                sqlWhere = sqlWhere + " AND SortCode LIKE '" + iDr["SortCode"].ToString().Replace("'", "''") + "%'";
            }
            if (iDr["Num"].ToString() != "")
            {
                sqlWhere = sqlWhere + " AND Num LIKE '%" + iDr["Num"].ToString().Replace("'", "''") + "%'";
            }
            //获取满足条件的符合线性DataTable
            int pageCount, sumCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "Id", 0, "View_Tb_Mt_Material_Filter", "Id");

            //转换成json
            string strJson = JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }
        /// <summary>
        /// Extended material picker. Name and Num are optional here, but SortCode is still read
        /// unconditionally. It adds a combined search field, hiNumOrMaterialName, that matches
        /// either Name or Num.
        /// </summary>
        private string MaterialList_New(DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            string where = "";

            string sqlWhere = " AND  ISNULL(IsDelete,0)=0 ";
            if (Data.Columns.Contains("Name") && !string.IsNullOrEmpty(iDr["Name"].ToString()))
            {
                sqlWhere = sqlWhere + " AND Name LIKE '%" + iDr["Name"].ToString().Replace("'", "''") + "%'";
            }
            if (iDr["SortCode"].ToString() != "")
            {
                sqlWhere = sqlWhere + " AND SortCode LIKE '" + iDr["SortCode"].ToString().Replace("'", "''") + "%'";
            }
            if (Data.Columns.Contains("Num") && !string.IsNullOrEmpty(iDr["Num"].ToString()))
            {
                sqlWhere = sqlWhere + " AND Num LIKE '%" + iDr["Num"].ToString().Replace("'", "''") + "%'";
            }
            if (Data.Columns.Contains("hiNumOrMaterialName") && !string.IsNullOrEmpty(iDr["hiNumOrMaterialName"].ToString()))
            {
                where = iDr["hiNumOrMaterialName"].ToString().Trim();
                // When the text contains "|" after its first character, it is split and each
                // non-empty part adds its own condition, ANDed together. "bolt|M8" therefore
                // requires a row to match "bolt" and also "M8", each in Name or Num. Text that
                // starts with "|" has IndexOf 0 and is matched as one whole term.
                if (where.IndexOf("|") > 0)
                {
                    foreach (string s in where.Split('|'))
                    {
                        if (s != "")
                        {
                            // Each term goes through AppGlobal.ChkStr before being placed in both
                            // LIKE patterns. Empty parts, such as the one produced by a trailing
                            // "|", are skipped by the check above.
                            sqlWhere = sqlWhere + " and ( Name like '%" + AppGlobal.ChkStr(s) + "%' or  Num like '%" + AppGlobal.ChkStr(s) + "%')";
                        }
                    }
                }
                else
                {
                    sqlWhere = sqlWhere + " and ( Name like '%" + AppGlobal.ChkStr(where) + "%' or  Num like '%" + AppGlobal.ChkStr(where) + "%')";
                }

            }
            //获取满足条件的符合线性DataTable
            int pageCount, sumCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "Id", 0, "View_Tb_Mt_Material_Filter", "Id");

            //转换成json
            string strJson = JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }
        /// <summary>
        /// 物资类型树
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string MaterialTypeList(DataTable Data)
        {
            // Loads every non-deleted material type and builds a tree keyed on SortCode with
            // ParentSortCode as the parent link. Only Id, SortCode, Sort and Name are carried as
            // extra attributes on each node.
            ELBELIA.BLL.Mt.Bll_Tb_Mt_MaterialType bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_MaterialType();
            DataTable dt = bll.GetList(" ISNULL(IsDelete,0)=0 ").Tables[0];
            EasyUiTree eut = new EasyUiTree();
            // FilterJson then removes fields from the tree JSON, keeping only those the tree grid
            // needs. It must run after GetTreeJsonByTable because it works on that method's output
            // string.
            string strJson = eut.GetTreeJsonByTable(dt, "SortCode", "Name", "ParentSortCode", "", "Id,SortCode,Sort,Name");
            //过滤云转化的json中后台不需要的字段,只留用于datagrid树转换的几个字段
            strJson = Libraries.JSONHelper.FilterJson(strJson);
            return strJson;
        }

        private string SelWareHouse(DataTable Data)
        {
            // Builds the warehouse tree the login roles may see. The rows come from the stored
            // procedure behind SearchWareHouse, not from the where string prepared above.
            DataRow iDr = Data.Rows[0];
            //获取仓库树
            ELBELIA.BLL.Mt.Bll_Tb_Mt_WareHouse bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_WareHouse();
            string sqlWhere = " ISNULL(IsDelete,0)=0";
            sqlWhere = sqlWhere + " AND Id IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";
            // Quotes are stripped from the role list before it goes to the procedure. For example,
            // "'R1','R2'" becomes "R1,R2", because the parameter is bound as a plain varchar
            // rather than inlined into SQL.
            DataTable dt = SearchWareHouse(Bp.LoginSQLConnStr, Bp.LoginRoles.Replace("'","").ToString()).Tables[0];


            EasyUiTree eut = new EasyUiTree();
            // Nodes carry purchase limits, memo, deletion flag and the IsRight column from the
            // procedure, so the page can act on permission and limit without another request.
            string strJson = eut.GetTreeJsonByTable(dt, "SortCode", "Name", "ParentSortCode", "", "Id,SortCode,Sort,Name,CommID,PurchaseLimit,Memo,IsDelete,IsRight");

            return strJson;
        }
        /// <summary>
        /// 查询仓库
        /// </summary>
        /// <returns></returns>
        public DataSet SearchWareHouse(string LoginSQLConnStr,string LoginRoles)
        {
            // Runs Proc_Mt_SelWareHouse on PubConstant.PrivateConnectionString with the role list
            // as its only parameter. The result table is named RetDataSet, and callers read
            // Tables[0].
            SqlParameter[] parameters = {
                    new SqlParameter("@LoginRoles", SqlDbType.VarChar)
			};
            parameters[0].Value = LoginRoles;
            ELBELIA.DBUtility.DbHelperSQLP p = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            string sql = "Proc_Mt_SelWareHouse";
            return p.RunProcedure(sql, parameters, "RetDataSet");
        }

        private string getLastWarehouse(DataTable Row)
        {
            // Builds a warehouse tree that leaves out one subtree. When LastWarehouseCode is
            // given, every warehouse whose SortCode starts with it is excluded, so "0102" removes
            // 0102 and 010203 but keeps 0103.
            string where = "1=1";
            if (Row.Columns.Contains("LastWarehouseCode") && Row.Rows[0]["LastWarehouseCode"].ToString().Trim() != "")
            {
                where += " AND SortCode NOT LIKE '" + Row.Rows[0]["LastWarehouseCode"].ToString().Replace("'", "''") + "%'";
            }
            where += " AND ISNULL(IsDelete,0)=0 Order by SortCode ASC";
            // The ORDER BY is appended to the where text because GetWareHouseList places the text
            // straight after " where ". The rows therefore arrive sorted by SortCode, which is the
            // order EasyUiTree receives them in.
            DataTable dt = GetWareHouseList(where).Tables[0];
            EasyUiTree t = new EasyUiTree();
            return t.GetTreeJsonByTable(dt, "SortCode", "Name", "ParentSortCode", "", "Id,SortCode,ParentSortCode,Name");
        }

        /// <summary>
        /// Selects all columns from View_Tb_Mt_WareHouse_Filter. Any text in strWhere is appended
        /// after WHERE without checks, and blank text returns the whole view. Callers may append
        /// clauses such as ORDER BY to it.
        /// </summary>
        public DataSet GetWareHouseList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM View_Tb_Mt_WareHouse_Filter ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql.ToString());
        }
        // 临时汇款单位选择
        private string SearchRemitterUnit(int iCommID,DataTable Data)
        {
            // Looks up remitter units for a customer, optionally narrowed by room, unit text and
            // source type. CustID, RoomID, RemitterUnit and SourceType are all read
            // unconditionally and must be columns of the request.
            DataRow iDr = Data.Rows[0];

            long custId = AppGlobal.StrToLong(iDr["CustID"].ToString());
            long roomId = AppGlobal.StrToLong(iDr["RoomID"].ToString());
            string remitterUnit = iDr["RemitterUnit"].ToString() ;
            int SourceType = AppGlobal.StrToInt(iDr["SourceType"].ToString());
            // A customer ID that parses to 0 returns an empty string, not an empty JSON array, so
            // the client must treat "" as no data.
            if (custId == 0)
                return "";
           
            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dt = pVelneRo.HSPR_FeesReceipts_GetRemitterUnit(iCommID, custId, roomId, remitterUnit, SourceType);
            string strJson = Libraries.JSONHelper.DataTableToEasyUiJson(dt);
            return strJson;
        }

        /// <summary>
        /// 通用费用收费标准
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelCorpStan(DataTable Data)
        {
            // Pages corporate charge standards. These are not scoped to a community, so only the
            // deletion flag and the two search columns filter them.
            DataRow iDr = Data.Rows[0];

            string sqlWhere = "  and isnull(IsDelete,0) = 0 ";  //共通费用不用区分小区

            //名称
            string[,] colsCouple = { { "StanName", "string" }, { "CorpCostID", "string" } };
            // BaseFun.ConvertSearchSql turns the listed column and type pairs into extra
            // conditions read from the same row, here StanName and CorpCostID treated as strings.
            sqlWhere += BaseFun.ConvertSearchSql(iDr, colsCouple);


            int pageCount, sumCount;
            // Sorted by CostCode, then StanSign, then CorpStanID, and keyed by CorpStanID, so
            // standards under the same cost stay together across pages.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "CostCode,StanSign,CorpStanID", 0, "view_HSPR_CorpCostStandard_Filter", "CorpStanID");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        private string SelLastDepart(DataTable Data)
        {
            EasyUiTree eut = new EasyUiTree();
            DataRow iDr = Data.Rows[0];

            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            // Returns the department tree without the subtree rooted at SortDepCode, for choosing
            // a new parent. For example, "0102" excludes 0102 and every code that starts with it.
            // The caller must send the SortDepCode column.
            DataTable dt = bll.GetList("SortDepCode NOT LIKE '" + iDr["SortDepCode"].ToString().Replace("'", "''") + "%' AND ISNULL(IsDelete,0)=0 Order by SortDepCode ASC").Tables[0]; ;

            // The extra arguments "DepCode", "" and "true" match those SelDepartMent passes, so
            // this tree is built the same way as the full department tree.
            string strJson = eut.GetTreeJsonByTable(dt, "SortDepCode", "DepName", "ParentDepCode", "", "DepCode", "", "true");

            return strJson;
        }

        private string SelLastMaterialType(DataTable Data)
        {
            EasyUiTree eut = new EasyUiTree();
            DataRow iDr = Data.Rows[0];

            ELBELIA.BLL.Mt.Bll_Tb_Mt_MaterialType bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_MaterialType();
            // The material-type code to exclude arrives in a column named SortDepCode but is
            // compared against SortCode. A request must therefore use that column name even though
            // it carries a type code.
            DataTable dt = bll.GetList("SortCode NOT LIKE '" + iDr["SortDepCode"].ToString().Replace("'", "''") + "%' AND ISNULL(IsDelete,0)=0 Order by SortCode ASC").Tables[0];

            string strJson = eut.GetTreeJsonByTable(dt, "SortCode", "Name", "ParentSortCode", "", "SortCode", "", "true");

            return strJson;
        }

        private string SelOrganTree(DataTable Data)
        {
            EasyUiTree eut = new EasyUiTree();

            ////供应商
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier();
            DataRow iDr = Data.Rows[0];
            DataSet ds = null; ;
            StringBuilder where = new StringBuilder();
            where.Append("  and ISNULL(IsDelete,0)=0");
            // Optional organisation filters. OrganCode, OrganName and ParentOrganCode match
            // substrings, while IsComp and Num must match exactly. Each runs only when its column
            // exists and is non-empty.
            if (Data != null && Data.Rows.Count > 0)
            {
                if (Data.Columns["OrganCode"] != null && Data.Rows[0]["OrganCode"].ToString() != string.Empty)
                {
                    where.Append(" and  OrganCode like '%" + Data.Rows[0]["OrganCode"].ToString().Replace("'", "''") + "%'");
                }
                if (Data.Columns["OrganName"] != null && Data.Rows[0]["OrganName"].ToString() != string.Empty)
                {
                    where.Append(" and OrganName like '%" + Data.Rows[0]["OrganName"].ToString().Replace("'", "''") + "%'");
                }
                if (Data.Columns["IsComp"] != null && Data.Rows[0]["IsComp"].ToString() != string.Empty)
                {
                    where.Append(" and IsComp='" + Data.Rows[0]["IsComp"].ToString().Replace("'", "''") + "'");

                }
                if (Data.Columns["Num"] != null && Data.Rows[0]["Num"].ToString() != string.Empty)
                {
                    where.Append(" and Num='" + Data.Rows[0]["Num"].ToString().Replace("'", "''") + "'");

                }
                if (Data.Columns["ParentOrganCode"] != null && Data.Rows[0]["ParentOrganCode"].ToString() != string.Empty)
                {
                    where.Append(" and ParentOrganCode like '%" + Data.Rows[0]["ParentOrganCode"].ToString().Replace("'", "''") + "%'");
                }

            }
            // GetOrganTree on the supplier BLL receives the where fragments. The tree is then
            // keyed on OrganCode with ParentOrganCode as the parent link.
            ds = bll.GetOrganTree(where.ToString());
            string strJson = eut.GetTreeJsonByTable(ds.Tables[0], "OrganCode", "OrganName", "ParentOrganCode", "", "OrganCode,OrganName,IsComp,Num,ParentOrganCode");

            return strJson;
        }
        private string GetCommRoleList(DataTable Data)
        {

            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];

            // Lists only roles with no department code, which are the roles not tied to a
            // department. RoleName is read unconditionally, so the column must exist; an empty
            // value gives LIKE '%%'.
            string sqlWhere = " and isnull(DepCode,'') = ''";
            sqlWhere = sqlWhere + " And RoleName like '%" + iDr["RoleName"].ToString().Trim().Replace("'", "''") + "%'";

            //获取满足条件的符合线性DataTable
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "RoleCode", 0, "view_Sys_Role_Filter", "RoleCode");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        private string SelDepartMent(DataTable Data)
        {

            ////部门树
            EasyUiTree eut = new EasyUiTree();

            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            // Full non-deleted department tree sorted by SortDepCode. The trailing "", "true"
            // arguments to GetTreeJsonByTable are what distinguish this call from
            // SelDepartmentSingle, which omits them.
            DataTable dt = bll.GetList("ISNULL(IsDelete,0)=0 Order by SortDepCode ASC").Tables[0];
            string strJson = eut.GetTreeJsonByTable(dt, "SortDepCode", "DepName", "ParentDepCode", "", "DepCode", "", "true");
            return strJson;
        }

        private string SelCorpCost(DataTable Data)
        {

            //通用费用树
            EasyUiTree eut = new EasyUiTree();

            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            // Builds the corporate charge item tree from HSPR_CorpCostItem_GetAllNodes. The parent
            // column is named PrentCostCode in that result, and the tree depends on that exact
            // spelling.
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_GetAllNodes();
            string strJson = eut.GetTreeJsonByTable(dt, "CostCode", "CostName", "PrentCostCode", "", "CorpCostID,IsTreeRoot");
            return strJson;
        }

        private string SelDepartmentSingle(DataTable Data)
        {

            ////部门树
            EasyUiTree eut = new EasyUiTree();

            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            // Same query as SelDepartMent, but GetTreeJsonByTable is called without the last two
            // arguments. The resulting JSON therefore differs only in whatever those arguments
            // control.
            DataTable dt = bll.GetList("ISNULL(IsDelete,0)=0 Order by SortDepCode ASC").Tables[0];
            string strJson = eut.GetTreeJsonByTable(dt, "SortDepCode", "DepName", "ParentDepCode", "", "DepCode");
            return strJson;
        }

        private string SelDepartmentSingle_Cost(DataTable Data)
        {

            ////部门树
            EasyUiTree eut = new EasyUiTree();
            // Departments are kept when one of the login roles is granted them in
            // Tb_Sys_DepartmentRolePope, or when they have no DepCode. Ordering by SortDepCode
            // length first places shallower codes before deeper ones, then by Sort and code.
            string sqlWhere = " ISNULL(IsDelete,0)=0  AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='') ORDER BY len(SortDepCode),Sort,SortDepCode";
            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            DataTable dt = bll.GetList(sqlWhere).Tables[0];
            // Uses GetTreeJsonByTable_Cost rather than the plain builder, and each node carries
            // both DepCode and SortDepCode.
            string strJson = eut.GetTreeJsonByTable_Cost(dt, "SortDepCode", "DepName", "ParentDepCode", "", "DepCode,SortDepCode");
            return strJson;
        }

        private string SelCustType(int iCommID, DataTable Data)
        {
            string hiIsHis = "";

            //读取此收费小区所有业态及楼栋包括历史

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            // The property-type and building tree comes from HSPR_CustomerLive_TreeFilter for the
            // resolved community. It is built from iCommID alone, with an empty second argument
            // and hiIsHis passed through StrToInt.
            DataTable dt = pVelneRo.HSPR_CustomerLive_TreeFilter(iCommID, "", AppGlobal.StrToInt(hiIsHis));


            EasyUiTree eut = new EasyUiTree();

            // Nodes link BuildTreeCode to PrentBuildTreeCode and carry LiveType plus URL and image
            // fields, so the page can open a target for each node.
            string strJson = eut.GetTreeJsonByTable(dt, "BuildTreeCode", "BuildTreeName", "PrentBuildTreeCode", "", "BuildTreeName,LiveType,URLPage,BackTitleImg,URLTarget,URLDate");



            return strJson;
        }

        private string SelCustSuperType(DataTable Data)
        {
            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            // Loads all organisation nodes with two empty filters. Each node keeps InPopedom, so
            // the client can tell which organisations fall within the user's scope.
            DataTable dt = pVelneRo.Sys_Organ_GetAllNodes("","");


            EasyUiTree eut = new EasyUiTree();

            string strJson = eut.GetTreeJsonByTable(dt, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,OrganName,InPopedom");

            return strJson;
        }

        /// <summary>
        /// Paged customer picker. It starts from the resolved community, adds optional history,
        /// live-type, name, room and mobile filters, and chooses the current or history view to
        /// match.
        /// </summary>
        private string SelCust(int iCommID, DataTable Data)
        {
            string hiIsHis = "";
            string lblLiveType = "";
            string txtCustName = "";
            string txtRoomSign = "";
            string MobilePhone = "";
            int pageType = 0;

            DataRow iDr = Data.Rows[0];
            string sqlWhere = "  and CommID = " + iCommID.ToString() + " ";
            // Operate already falls back to the login community, so 0 arrives here only when that
            // is 0 too. In that case organisation code "01" drops the community condition
            // entirely, and any other organisation code limits by OrganCode.
            if (iCommID == 0)
            {
                if (Bp.LoginOrganCode == "01")
                {
                    sqlWhere = "";
                }
                else
                {
                    sqlWhere = "  and OrganCode = " + Bp.LoginOrganCode.ToString() + " ";
                }
            }


            if (Data.Columns.Contains("IsHis"))
            {
                hiIsHis = iDr["IsHis"].ToString();
            }

            // IsHis "1" lists deleted customers (IsDelete = 1) and, further down, the history
            // view. Any other value, including a missing column, lists active ones.
            if (hiIsHis.ToString() == "1")
            {
                sqlWhere += " and IsDelete = 1 ";
            }
            else
            {
                sqlWhere += " and IsDelete = 0 ";
            }

            if (Data.Columns.Contains("LiveType"))
            {
                lblLiveType = iDr["LiveType"].ToString();
            }

            int iLiveTypeID = AppGlobal.StrToInt(lblLiveType.ToString());
            // A live type of N adds the condition "LiveTypeN = N". For example, 2 gives " and
            // LiveType2 = 2", so the view must expose a column for each live-type number
            // requested.
            if (iLiveTypeID != 0)
                sqlWhere = sqlWhere + " and LiveType" + iLiveTypeID.ToString() + " = " + iLiveTypeID.ToString() + " ";

            // Live type 3 switches the paging sort flag from 0 to 1 for GetList, the same rule
            // CustomerLiveList applies.
            if (iLiveTypeID == 3)
                pageType = 1;

            if (Data.Columns.Contains("CustName"))
            {
                txtCustName = iDr["CustName"].ToString();
            }
            if (Data.Columns.Contains("RoomSign"))
            {
                txtRoomSign = iDr["RoomSign"].ToString();
            }
            if (Data.Columns.Contains("MobilePhone"))
            {
                MobilePhone = iDr["MobilePhone"].ToString();
            }
            if (txtCustName.ToString().Trim() != "")
            {
                // Name, room and mobile terms go through AppGlobal.ToWildcard and are then wrapped
                // in %. Room is matched against RoomSigns, the plural column.
                sqlWhere = sqlWhere + " And CustName like '%" + AppGlobal.ToWildcard(txtCustName.ToString().Trim()) + "%'";
            }
            if (txtRoomSign.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And RoomSigns like '%" + AppGlobal.ToWildcard(txtRoomSign.Trim()) + "%'";
            }
            if (MobilePhone.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And MobilePhone like '%" + AppGlobal.ToWildcard(MobilePhone.ToString().Trim()) + "%'";
            }

            int pageCount, sumCount;
            string viewName = "";
            if (hiIsHis.ToString() == "1")
            {
                viewName = "view_HSPR_Customer_LiveHisFilter";
            }
            else
            {
                viewName = "view_HSPR_Customer_LiveFilter";
            }
            // Sorted and keyed by CustID, using the pageType chosen by live type.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "CustID", pageType, viewName, "CustID");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        /// <summary>
        /// Same customer filters as SelCust minus mobile phone and the organisation fallback. The
        /// community condition always applies here, even when iCommID is 0.
        /// </summary>
        private string SelAllCust(int iCommID, DataTable Data)
        {
            string hiIsHis = "";
            string lblLiveType = "";
            string txtCustName = "";
            string txtRoomSign = "";

            DataRow iDr = Data.Rows[0];
            string sqlWhere = "  and CommID = " + iCommID.ToString() + " ";

            if (Data.Columns.Contains("IsHis"))
            {
                hiIsHis = iDr["IsHis"].ToString();
            }

            if (hiIsHis.ToString() == "1")
            {
                sqlWhere += " and IsDelete = 1 ";
            }
            else
            {
                sqlWhere += " and IsDelete = 0 ";
            }

            if (Data.Columns.Contains("LiveType"))
            {
                lblLiveType = iDr["LiveType"].ToString();
            }

            int iLiveTypeID = AppGlobal.StrToInt(lblLiveType.ToString());
            if (iLiveTypeID != 0)
                sqlWhere = sqlWhere + " and LiveType" + iLiveTypeID.ToString() + " = " + iLiveTypeID.ToString() + " ";

            if (Data.Columns.Contains("CustName"))
            {
                txtCustName = iDr["CustName"].ToString();
            }
            if (Data.Columns.Contains("RoomSign"))
            {
                txtRoomSign = iDr["RoomSign"].ToString();
            }
            if (txtRoomSign.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And RoomSigns like '%" + AppGlobal.ToWildcard(txtRoomSign.Trim()) + "%'";
            }
            if (txtCustName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And CustName like '%" + AppGlobal.ToWildcard(txtCustName.ToString().Trim()) + "%'";
            }

            // The filter text rides in SQLEx on a TbHSPRCustomer object passed by ref to VelneRo.
            // The whole match set is returned as one EasyUI table without paging, so page and rows
            // are not read.
            DBComTables.House.TbHSPRCustomer pTbHSPRCustomer = new DBComTables.House.TbHSPRCustomer();
            pTbHSPRCustomer.SQLEx = sqlWhere;

            DataTable dt = new DataTable();
            if (hiIsHis.ToString() == "1")
            {
                dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Customer_LiveHis_Filter(ref pTbHSPRCustomer);
            }
            else
            {
                dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Customer_LiveFilter(ref pTbHSPRCustomer);
            }

            //转换成json
            string strJson = Libraries.JSONHelper.DataTableToEasyUiJson(dt);
            return strJson;
        }

        private string CustRoomSigns(DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            string CustIDs = iDr["CustID"].ToString();
            string strJson = "";
            // An empty CustID returns "". Otherwise the ID is parsed to a long and written back as
            // text, so only a number ever reaches the SQL.
            if (CustIDs.ToString() != "")
            {
                string sqlWhere = " and IsDelete = 0 and CustID = " + AppGlobal.StrToLong(CustIDs).ToString() + " ";

                DBComTables.House.TbHSPRCustomerLive pTbHSPRCustomerLive = new DBComTables.House.TbHSPRCustomerLive();
                pTbHSPRCustomerLive.SQLEx = sqlWhere;

                DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_CustomerLive_Base_AllFilter(ref pTbHSPRCustomerLive);
                // FromDataTable is used rather than the EasyUI wrappers, so the client receives a
                // plain serialised table of the customer's active live records.
                strJson = Libraries.JSONHelper.FromDataTable(dt);

            }

            return strJson;
        }

        private string GetBuilding(DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            // Reads its own CommID column instead of the scope resolved in Operate, and that
            // column must exist. An empty value returns "", while any other text is parsed to an
            // int before use.
            string hiCommID = iDr["CommID"].ToString();
            string strJson = "";
            if (hiCommID.ToString() != "")
            {
                string sqlWhere = "  and IsDelete = 0 and CommID = " + AppGlobal.StrToInt(hiCommID).ToString() + " ";

                DBComTables.House.TbHSPRBuilding pTbHSPRBuilding = new DBComTables.House.TbHSPRBuilding();
                pTbHSPRBuilding.SQLEx = sqlWhere;

                DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Building_Base_Filter(ref pTbHSPRBuilding);
                strJson = Libraries.JSONHelper.FromDataTable(dt);

            }
            return strJson;
        }

        /// <summary>
        /// Builds the community charge item tree, narrowed to one system cost kind picked from
        /// whichever request flags are present. Nodes are emitted in the closed state so the client
        /// loads them collapsed.
        /// </summary>
        private string CorpCostItemGetCommNodes(int iCommID, DataTable Data)
        {
            string hiCostName = "";
            string lblIncidentID = "";
            string lblIsParking = "";
            string lblMeterTypes = "";
            string hiIsHis = "";
            string lblCostGeneType = "";
            string lblRenoID = "";
            string lblCustCardID = "";
            int Available = 0;

            DataRow iDr = Data.Rows[0];

            if (Data.Columns.Contains("CostName"))
            {
                hiCostName = iDr["CostName"].ToString();
            }

            // CostName is trimmed before it goes to the procedure. An absent or blank column
            // therefore sends an empty name, which the procedure receives as-is.
            string CostName = hiCostName.ToString().Trim();
            string CostSysSign = "";

            if (Data.Columns.Contains("CostGeneType"))
            {
                lblCostGeneType = iDr["CostGeneType"].ToString();
            }

            int iCostGeneType = AppGlobal.StrToInt(lblCostGeneType.ToString());

            if (Data.Columns.Contains("IncidentID"))
            {
                lblIncidentID = iDr["IncidentID"].ToString();
            }
            if (Data.Columns.Contains("RenoID"))
            {
                lblRenoID = iDr["RenoID"].ToString();
            }
            if (Data.Columns.Contains("CustCardID"))
            {
                lblCustCardID = iDr["CustCardID"].ToString();
            }

            // Flags are checked in a fixed order and each later match replaces CostSysSign. With
            // both IncidentID and MeterTypes "g1", the result is WaterPublic, not IncidentFee.
            // Parking also overrides incident, and meter type overrides both.
            if (lblIncidentID != "")
            {
                CostSysSign = TypeRule.TWSysCost.IncidentFee;
            }

            if (Data.Columns.Contains("IsParking"))
            {
                lblIsParking = iDr["IsParking"].ToString();
            }
            if (Data.Columns.Contains("MeterTypes"))
            {
                lblMeterTypes = iDr["MeterTypes"].ToString();
            }
            // Any non-empty CustCardID sets Available to 3, which goes to
            // HSPR_CorpCostItem_GetCommNodes as its last argument. Without it, 0 is sent.
            if (lblCustCardID != "")
            {
                Available = 3;
            }
            if (lblIsParking != "")
            {
                // "parktax" in any letter case selects the car fee together with the
                // property-right tax fee as a comma list. Any other non-empty IsParking value
                // selects the car fee alone.
                if (lblIsParking.ToLower() == "parktax")
                {
                    CostSysSign = TypeRule.TWSysCost.CarFee + "," + TypeRule.TWSysCost.PropertyRightTaxFee;
                }
                else
                {
                    CostSysSign = TypeRule.TWSysCost.CarFee;
                }
            }
            //公共水电气
            if (lblMeterTypes != "")
            {
                // Meter types are upper-cased first, so "g1" and "G1" both pick the public water
                // cost. The G codes map to public water, electricity, gas and heating, and the S
                // codes to the private ones; an unknown code leaves the earlier choice in place.
                switch (lblMeterTypes.ToUpper())
                {
                    case "G1":
                        CostSysSign = TypeRule.TWSysCost.WaterPublic;
                        break;
                    case "G2":
                        CostSysSign = TypeRule.TWSysCost.ElectPublic;
                        break;
                    case "G3":
                        CostSysSign = TypeRule.TWSysCost.GasPublic;
                        break;
                    case "G4":
                        CostSysSign = TypeRule.TWSysCost.WarmPublic;
                        break;
                    case "S1":
                        CostSysSign = TypeRule.TWSysCost.Water;
                        break;
                    case "S2":
                        CostSysSign = TypeRule.TWSysCost.Eletricity;
                        break;
                    case "S3":
                        CostSysSign = TypeRule.TWSysCost.Gas;
                        break;
                    case "S4":
                        CostSysSign = TypeRule.TWSysCost.Heating;
                        break;
                }
            }


            if (Data.Columns.Contains("hiIsHis"))
            {
                hiIsHis = iDr["hiIsHis"].ToString();
            }
            // The history flag comes from a column named hiIsHis here, while other methods use
            // IsHis. A request that sends only IsHis gets the parsed value of an empty string.
            int iIsHis = AppGlobal.StrToInt(hiIsHis);

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);


            DataTable dt = pVelneRo.HSPR_CorpCostItem_GetCommNodes(iCommID, CostName, CostSysSign, iCostGeneType, iIsHis, Available);


            EasyUiTree eut = new EasyUiTree();

            // GetStateTreeJsonByTable adds a node state, given as "closed", on top of the usual
            // code, name and parent columns.
            string strJson = eut.GetStateTreeJsonByTable(dt, "CostCode", "CostName", "PrentCostCode", "", "CorpCostID,CostCode,CostSNum,CostName,CostType,IsTreeRoot,PrentCostCode,CostID,SysCostSign,IsSealed", "closed");
            return strJson;
        }

        private string CostStandard(DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            // Uses the request's own CommID column, which must exist, rather than Operate's scope.
            // The parsed integer is inlined, so a non-numeric CommID becomes whatever StrToInt
            // returns.
            int iCommID = AppGlobal.StrToInt(iDr["CommID"].ToString());
            string sqlWhere = "   and CommID = " + iCommID.ToString() + " ";

            string hiIsHis = "";
            string hiCostIDs = "";

            if (Data.Columns.Contains("CostIDs"))
            {
                hiCostIDs = iDr["CostIDs"].ToString();
                // Every character that is not a digit or a comma is removed before the list goes
                // into IN (...). For example, "12a,3'4" becomes "12,34".
                hiCostIDs = new string(hiCostIDs.Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
            }
            if (Data.Columns.Contains("IsHis"))
            {
                hiIsHis = iDr["IsHis"].ToString();
            }

            // With IsHis "1", the grid lists standards that are deleted or outside their date
            // window; otherwise only active ones currently in force. The window runs from
            // StanStartDate, with missing dates treated as 1900-1-1, up to but not including
            // StanEndDate, with missing dates treated as 2900-12-31.
            if (hiIsHis == "1")
            {
                sqlWhere += " and ( isnull(IsDelete,0) = 1 or not (datediff(day,isnull(StanStartDate,'1900-1-1'),getdate()) >= 0 and datediff(day,isnull(StanEndDate,'2900-12-31'),getdate()) < 0) ) ";
            }
            else
            {
                sqlWhere += " and isnull(IsDelete,0) = 0 ";
                sqlWhere += " and (datediff(day,isnull(StanStartDate,'1900-1-1'),getdate()) >= 0 and datediff(day,isnull(StanEndDate,'2900-12-31'),getdate()) < 0) ";
            }

            string hiCostID = "";

            if (Data.Columns.Contains("CostID"))
            {
                hiCostID = iDr["CostID"].ToString();
                hiCostID = new string(hiCostID.Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
            }

            // Cost selection follows a fixed priority: a CostID list wins, then a CostCode prefix,
            // then the CostIDs list. With none of these, CostID = 0 is added, so an unfiltered
            // request returns no standards rather than all of them.
            if (hiCostID.ToString() != "")
            {
                sqlWhere = sqlWhere + " And CostID in (" + hiCostID.ToString() + ") ";
            }
            else
            {
                string CostCode = "";

                if (Data.Columns.Contains("CostCode"))
                {
                    CostCode = iDr["CostCode"].ToString();
                }
                if (CostCode.ToString() != "")
                {
                    sqlWhere = sqlWhere + " And CostCode like '" + CostCode.ToString().Replace("'", "''") + "%' ";
                }
                else
                {
                    if (hiCostIDs.ToString() != "")
                        sqlWhere = sqlWhere + " And CostID in (" + hiCostIDs.ToString() + ") ";
                    else
                        sqlWhere += " And CostID = 0 ";
                }
            }

            string StanName = "";

            if (Data.Columns.Contains("StanName"))
            {
                StanName = iDr["StanName"].ToString();
            }

            if (StanName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And StanName like '%" + StanName.ToString().Trim().Replace("'", "''") + "%'";
            }

            int pageCount, sumCount;

            string viewName = "view_HSPR_CostStandard_Filter";
            // Paged from view_HSPR_CostStandard_Filter, sorted by StanSign and keyed by StanID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "StanSign", 0, viewName, "StanID");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        private string CostStanTree(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            string hiIsParent = "";
            string CostName = "";
            string lblIncidentID = "";
            string lblIsParking = "";
            string lblMeterTypes = "";
            string CostSysSign = "";
            string lblCostGeneType = "";
            string lblIsHis = "";
            string lblRenoID = "";
            //父子关系
            if (Data.Columns.Contains("CostName"))
            {
                hiIsParent = "0";
                CostName = iDr["CostName"].ToString();
            }
            if (Data.Columns.Contains("CostGeneType"))
            {
                hiIsParent = "0";
                lblCostGeneType = iDr["CostGeneType"].ToString();
            }
            if (Data.Columns.Contains("IsHis"))
            {
                hiIsParent = "0";
                lblIsHis = iDr["IsHis"].ToString();
            }
            if (Data.Columns.Contains("IncidentID"))
            {
                hiIsParent = "0";
                lblIncidentID = iDr["IncidentID"].ToString();

                if (lblIncidentID != "")
                {
                    CostSysSign = TypeRule.TWSysCost.IncidentFee;
                }
            }


            // The parking codes here add the property fee to the car fee, unlike
            // CorpCostItemGetCommNodes. "parktax" gives car, property-right tax and property fee;
            // any other value gives car and property fee. These assignments override an incident
            // choice made above.
            if (Data.Columns.Contains("IsParking"))
            {
                hiIsParent = "0";
                lblIsParking = iDr["IsParking"].ToString();
                if (lblIsParking != "")
                {
                    if (lblIsParking.ToLower() == "parktax")
                    {
                        CostSysSign = TypeRule.TWSysCost.CarFee + "," + TypeRule.TWSysCost.PropertyRightTaxFee + "," + TypeRule.TWSysCost.PropFee;
                    }
                    else
                    {
                        CostSysSign = TypeRule.TWSysCost.CarFee + "," + TypeRule.TWSysCost.PropFee;
                    }
                }
            }

            //公共水电气
            if (Data.Columns.Contains("MeterTypes"))
            {
                hiIsParent = "0";
                lblMeterTypes = iDr["MeterTypes"].ToString();
                if (lblMeterTypes != "")
                {
                    // Same meter-code mapping as CorpCostItemGetCommNodes. It runs last, so a
                    // meter code overrides both the incident and the parking choice.
                    switch (lblMeterTypes.ToUpper())
                    {
                        case "G1":
                            CostSysSign = TypeRule.TWSysCost.WaterPublic;
                            break;
                        case "G2":
                            CostSysSign = TypeRule.TWSysCost.ElectPublic;
                            break;
                        case "G3":
                            CostSysSign = TypeRule.TWSysCost.GasPublic;
                            break;
                        case "G4":
                            CostSysSign = TypeRule.TWSysCost.WarmPublic;
                            break;
                        case "S1":
                            CostSysSign = TypeRule.TWSysCost.Water;
                            break;
                        case "S2":
                            CostSysSign = TypeRule.TWSysCost.Eletricity;
                            break;
                        case "S3":
                            CostSysSign = TypeRule.TWSysCost.Gas;
                            break;
                        case "S4":
                            CostSysSign = TypeRule.TWSysCost.Heating;
                            break;
                    }
                }
            }


            // The overload below returns the standards tree rows. The string history flag goes to
            // it unchanged, not parsed to an int.
            DataTable pDataTable = this.CostStanTree(iCommID, CostName, CostSysSign, lblCostGeneType, lblIsHis);

            EasyUiTree eut = new EasyUiTree();

            string strTreeJson = eut.GetTreeJsonByTable(pDataTable, "CostCode", "CostName", "PrentCostCode", hiIsParent, "CorpCostID,CostCode,CostSNum,CostName,CostType,IsTreeRoot,PrentCostCode,CostID,StanID,StanFormulaName,StanName,StanAmount,ChargeCycle,DelinRates,StanExplain,StanEndHit,SysCostSign,StanFormula,ParentCostName");
            // The tree JSON is wrapped with the table's row count into the tree-grid response, so
            // the total reflects every returned row, not only top-level nodes.
            string strJson = Libraries.JSONHelper.TreeGridStrToEasyUiJson(pDataTable.Rows.Count, strTreeJson);
            return strJson;
        }

        /// <summary>
        /// Runs Proc_HSPR_CostStanTree_Filter on the private connection string with all five values
        /// bound as parameters, so nothing is concatenated into SQL here. Only the first result
        /// table is returned.
        /// </summary>
        private DataTable CostStanTree(int CommID, string CostName, string SysCostSign, string CostGeneType, string IsHis)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@CommID", SqlDbType.Int),
                    new SqlParameter("@CostName", SqlDbType.NVarChar),
                    new SqlParameter("@SysCostSign", SqlDbType.NVarChar),
                    new SqlParameter("@CostGeneType", SqlDbType.NVarChar),
                    new SqlParameter("@IsHis", SqlDbType.NVarChar)};
            parameters[0].Value = CommID;
            parameters[1].Value = CostName;
            parameters[2].Value = SysCostSign;
            parameters[3].Value = CostGeneType;
            parameters[4].Value = IsHis;
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_HSPR_CostStanTree_Filter", parameters, "ds");
            return ds.Tables[0];
        }

        private string SelKnowledgeType(DataTable Data)
        {


            EasyUiTree eut = new EasyUiTree();

            DBComTables.Sys.TbSysKnowledgeType pTbSysKnowledgeType = new DBComTables.Sys.TbSysKnowledgeType();

            // With a TypeCode, only knowledge types whose TypeCode equals that text are loaded;
            // isnull maps a missing code to 0 before comparing. Without it, SQLEx keeps its
            // default and all types are listed.
            if (Data.Columns.Contains("TypeCode") && Data.Rows[0]["TypeCode"].ToString() != "")
            {
                pTbSysKnowledgeType.SQLEx = " And isnull(TypeCode,0) = '" + Data.Rows[0]["TypeCode"].ToString().Replace("'", "''") + "'";
            }



            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dt = pVelneRo.Sys_KnowledgeType_Base_ListFilter(ref pTbSysKnowledgeType);
            // Uses GetTreeJsonByTableNew, keyed on KnowTypeCode with PrentKnowTypeCode as the
            // parent link.
            string strJson = eut.GetTreeJsonByTableNew(dt, "KnowTypeCode", "KnowTypeName", "PrentKnowTypeCode", "", "KnowTypeCode,KnowTypeName");
            return strJson;
        }

        private string ChooseParkingHand(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            string sqlWhere = "";

            string lblCustIDs = "";
            if (Data.Columns.Contains("CustID"))
            {
                lblCustIDs = iDr["CustID"].ToString();
            }

            string RoomIDs = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomIDs = iDr["RoomID"].ToString();
            }

            // The community condition always applies. CustID and RoomID are each parsed to a long
            // when given, so a room-only request lists that room's parking records across all
            // customers.
            sqlWhere = "  and CommID = " + iCommID.ToString() + " ";

            if (lblCustIDs != "")
            {
                sqlWhere = sqlWhere + " and CustID = " + AppGlobal.StrToLong(lblCustIDs).ToString() + " ";
            }

            if (RoomIDs != "")
            {
                sqlWhere = sqlWhere + " and RoomID = " + AppGlobal.StrToLong(RoomIDs).ToString() + " ";
            }

            string strJson = "";
            DBComTables.TELTEVIA.TbHSPRParkingHand pTbHSPRParkingHand = new DBComTables.TELTEVIA.TbHSPRParkingHand();
            pTbHSPRParkingHand.SQLEx = sqlWhere;

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dt = pVelneRo.HSPR_ParkingHand_Base_Filter(ref pTbHSPRParkingHand);
            // Returned as a plain serialised table without paging.
            strJson = Libraries.JSONHelper.FromDataTable(dt);

            return strJson;
        }


        /// <summary>
        /// 收费方式
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetChargeModes(DataTable Data)
        {
            DataRow iDr = Data.Rows[0];


            //收费方式
            DBComTables.Sys.TbDictionarySort pDictionarySort = new DBComTables.Sys.TbDictionarySort();
            // Reads the ChargeMode dictionary entries through Dictionary_Sort_Base_Filter with an
            // empty extra filter, so every entry of that sort is listed.
            pDictionarySort.DictionarySort = "ChargeMode";
            pDictionarySort.SQLEx = "";

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable pDataTable = pVelneRo.Dictionary_Sort_Base_Filter(ref pDictionarySort);

            // A string Amount column with default "0" is added after loading, so every row,
            // existing ones included, reads "0". The page can then bind an amount field for each
            // charge mode.
            DataColumn dcAmount = new DataColumn("Amount", typeof(string));
            dcAmount.DefaultValue = "0";
            pDataTable.Columns.Add(dcAmount);

            //列表 
            string strJson = Libraries.JSONHelper.DataTableToEasyUiJson(pDataTable.Rows.Count, pDataTable);

            return strJson;
        }

        /// <summary>
        /// 账单用途
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetBillUse(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];

            string CommID = iCommID.ToString();
            // Both the community and the connection default to the login context. A non-empty
            // FromIndex replaces both: the community with the parsed FromIndex, and the connection
            // with the charge-main string GetBurstConnection returns for it.
            string Burst_Charge_Main_ConditonString = Bp.ContionString_Burst_Charge_Main;

            //账单启用管理下的账单类型ID不为空，账单启用管理下的小区ID
            if (iDr.Table.Columns.Contains("FromIndex"))
            {
                string FromIndex = iDr["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(FromIndex))
                {
                    CommID = AppGlobal.StrToInt(FromIndex).ToString();
                    Burst_Charge_Main_ConditonString = Bp.GetBurstConnection(FromIndex, "Charge", "Main");
                }
            }

            int pageCount, sumCount;
            // Bills of this community or of community 0, which marks shared ones, are listed when
            // unused (IsUsed = 0) and have no UseRange. BillTypeID is read unconditionally and
            // must be a column.
            string sqlWhere = " and (CommID = " + CommID.ToString() + " or CommID = 0 ) and IsUsed = 0 ";
            sqlWhere = sqlWhere + " and BillTypeID = '" + iDr["BillTypeID"].ToString().Replace("'", "''") + "' and ISNULL(UseRange,'') = '' ";

            // In the group system version, bills are further limited to the login organisation.
            // The version check ignores case on both sides.
            if (Bp.SystemVerion.ToLower() == TypeRule.TWSysVersion.Group.ToLower())
            {
                sqlWhere = sqlWhere + " and OrganCode = '" + Bp.LoginOrganCode + "' ";
            }
            // A bill restricted to one user appears only for that user; bills with no
            // LimitUserCode appear for everyone.
            sqlWhere += " and (isnull(LimitUserCode,'') = '' or LimitUserCode = '" + Bp.LoginUserCode + "') ";

            string hiBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                hiBillsSign = iDr["BillsSign"].ToString();
            }
            if (hiBillsSign != "")
            {
                sqlWhere = sqlWhere + " and BillsSign like '%" + hiBillsSign.Replace("'", "''") + "%' ";
            }


            string viewName = "view_HSPR_BillUse_Filter";
            // Queried on the connection chosen above, so a FromIndex request reads the other
            // community's charge database. Sorted by BillsSign and keyed by IID.
            DataSet ds = BaseGetData.GetList(Burst_Charge_Main_ConditonString, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "BillsSign", 0, viewName, "IID");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        /// <summary>
        /// 收据账单
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetFeesReceipts(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];

            // The ReceID column is required. Its parsed value is excluded from the list, so the
            // receipt being edited never shows up as its own candidate.
            long lblReceID = AppGlobal.StrToLong(iDr["ReceID"].ToString());

            string sqlWhere = "  and IsDelete = 0 and CommID = " + iCommID.ToString() + " ";
            sqlWhere = sqlWhere + " and ReceID <> " + lblReceID.ToString() + " ";

            string hiBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                hiBillsSign = iDr["BillsSign"].ToString();
            }
            if (hiBillsSign.ToString() != "")
            {
                sqlWhere = sqlWhere + " and BillsSign like '%" + hiBillsSign.ToString().Replace("'", "''") + "%' ";
            }

            string hiCustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                hiCustName = iDr["CustName"].ToString();
            }
            if (hiCustName.ToString() != "")
            {
                sqlWhere = sqlWhere + " and CustName like '%" + hiCustName.ToString().Replace("'", "''") + "%' ";
            }

            int pageCount, sumCount;

            // Reads view_HSPR_FeesReceipts_Filter on the charge-main connection, not the login
            // one. Sorted by BillsDate with sort flag 1.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "BillsDate", 1, "view_HSPR_FeesReceipts_Filter", "ReceID");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        /// <summary>
        /// 预收收据账单
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetPreCostsReceipts(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];

            // Same exclusion of the current ReceID and the same bill-number and customer-name
            // filters as GetFeesReceipts.
            long lblReceID = AppGlobal.StrToLong(iDr["ReceID"].ToString());

            string sqlWhere = "  and IsDelete = 0 and CommID = " + iCommID.ToString() + " ";
            sqlWhere = sqlWhere + " and ReceID <> " + lblReceID.ToString() + " ";

            string hiBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                hiBillsSign = iDr["BillsSign"].ToString();
            }
            if (hiBillsSign.ToString() != "")
            {
                sqlWhere = sqlWhere + " and BillsSign like '%" + hiBillsSign.ToString().Replace("'", "''") + "%' ";
            }

            string hiCustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                hiCustName = iDr["CustName"].ToString();
            }
            if (hiCustName.ToString() != "")
            {
                sqlWhere = sqlWhere + " and CustName like '%" + hiCustName.ToString().Replace("'", "''") + "%' ";
            }

            int pageCount, sumCount;

            // Reads the pre-cost receipts view and sorts by ReceID with flag 0, unlike the fees
            // list, which sorts by date with flag 1.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "ReceID", 0, "view_HSPR_PreCostsReceipts_Filter", "ReceID");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        /// <summary>
        /// 房屋状态
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetRoomStateComm(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];

            string sqlWhere = "   and CommID = " + iCommID.ToString() + " ";

            string hiRoomStatess = "";
            if (Data.Columns.Contains("RoomStates"))
            {
                hiRoomStatess = iDr["RoomStates"].ToString();
                // The RoomStates list keeps only digits and commas, so "1, 2;3" becomes "1,23".
                // Separators other than commas therefore merge neighbouring numbers.
                hiRoomStatess = new string(hiRoomStatess.Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
            }

            string hiStateName = "";

            if (Data.Columns.Contains("StateName"))
            {
                hiStateName = iDr["StateName"].ToString();
            }

            if (hiRoomStatess.ToString() != "")
            {
                sqlWhere = sqlWhere + " And RoomState in (" + hiRoomStatess.ToString() + ") ";
            }

            if (hiStateName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And StateName like '%" + AppGlobal.ChkStr(hiStateName.ToString().Trim()) + "%'";
            }

            int pageCount, sumCount;

            string viewName = "view_HSPR_RoomStateComm_Filter";
            // Room states of the community, sorted and keyed by SortNum.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "SortNum", 0, viewName, "SortNum");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }

        /// <summary>
        /// 事件处理人
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetIncidentDealMan(int iCommID, DataTable Data)
        {
            // Returns the users an incident can be handed to. If the community has incident types
            // matching BigCorpTypeID, the transmit flag picks between the dispatch path, which
            // loads the incident and combines housekeeper, assigned-post and processing-post
            // users, and the processing-post path. Without matching types, every processing user
            // of the community is listed. The result is "" when the processing-post path finds no
            // posts.
            string strJson = "";
            DataRow iDr = Data.Rows[0];

            int pageCount, sumCount; // 本次查询的记录数     
            string hiUserName = "";
            if (Data.Columns.Contains("UserName") && !string.IsNullOrEmpty(iDr["UserName"].ToString()))
            {
                hiUserName = iDr["UserName"].ToString();
            }

            string BigCorpTypeID = "";
            if (Data.Columns.Contains("BigCorpTypeID"))
            {
                BigCorpTypeID = iDr["BigCorpTypeID"].ToString();
            }

            string sqlWhere = string.Concat("and CommID = ", iCommID.ToString());

            // BigCorpTypeID may be a comma list. Each item is trimmed, quote-doubled and quoted,
            // so "A, B" becomes CorpTypeID in ('A','B').
            if (!string.IsNullOrEmpty(BigCorpTypeID))
            {
                sqlWhere = string.Concat(sqlWhere, " and CorpTypeID in (", string.Join(",", BigCorpTypeID.Split(',').Select(s => "'" + s.Trim().Replace("'", "''") + "'")), ")");
            }
            string ShowTaskUserCode = string.Empty;

            // 登录人岗位列表
            string RoleList = string.Empty;
            foreach (string role in Bp.LoginRoles.Split(','))
            {
                RoleList = string.Concat(RoleList, ",", role);
            }
            RoleList = RoleList.Remove(0, 1);

            string IsCanDisRole = string.Empty;              // 能派岗位
            string IsBatch = string.Empty;                   // 事件批量操作
            string IncidentProcessUser = string.Empty;       // 默认的事件处理者
            string IncidentDispatcherUser = string.Empty;    // 默认的事件派单者

            // Only IsTransmit "1" sets IsCanDisRole, which later selects the dispatch branch. Any
            // other value, or no column, takes the processing-post branch.
            if (Data.Columns.Contains("IsTransmit") && iDr["IsTransmit"].ToString().Equals("1"))
            {
                IsCanDisRole = "1";
            }
            if (Data.Columns.Contains("IsAssignedBatch") && iDr["IsAssignedBatch"].ToString().Equals("1"))
            {
                ShowTaskUserCode = ShowTaskUserCode ?? "";
            }

            DBComTables.TELTEVIA.TbHSPRIncidentType pTbHSPRIncidentType = new DBComTables.TELTEVIA.TbHSPRIncidentType();
            pTbHSPRIncidentType.SQLEx = sqlWhere;

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            // Loads the incident types matching the community and type list. An empty result jumps
            // to the all-users query at the end of the method.
            DataTable pDataTableType = pVelneRo.HSPR_IncidentType_Filter(ref pTbHSPRIncidentType);

            // 能否派单判定
            if (pDataTableType.Rows.Count > 0)
            {
                if (IsCanDisRole == "1")
                {
                    #region 可派单人的处理
                    using (SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The IncidentID column must exist. The incident is loaded with a
                        // parameterised query, and FirstOrDefault returns null when the ID is not
                        // found, which the next step reads without a check.
                        DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew incidentAcceptNew = conn.Query<DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew>(
                            "SELECT * FROM Tb_HSPR_IncidentAccept WHERE IncidentID=@IncidentID;", new
                            {
                                IncidentID = iDr["IncidentID"]
                            }).FirstOrDefault();

                        // 是否为临时支持
                        bool isTemporalSupport = false;
                        string sql = null;
                        // 判定当前登录人员是否为该事件房间/公区所属楼栋管家（属于临时支持）
                        if (incidentAcceptNew.RoomID != 0 || incidentAcceptNew.RegionalID != 0)
                        {
                            // Counts as temporary support when the login user is the housekeeper
                            // of the building of the incident's room, or the user assigned to its
                            // regional area. This check runs only when the incident has a room or
                            // a region.
                            sql = @"SELECT UserCode FROM Tb_HSPR_BuildHousekeeper WHERE CommID=@CommID AND BuildSNum=
                                (SELECT BuildSNum FROM Tb_HSPR_Room WHERE RoomID=@RoomID) AND UserCode=@UserCode 
                            UNION 
                            SELECT UserCode FROM Tb_HSPR_IncidentRegional WHERE CommID=@CommID AND RegionalID=@RegionalID AND UserCode=@UserCode";

                            // For login corp ID 6008 only, the user directly set on the room also
                            // counts, both in this check and in the processing set built below.
                            if (Bp.LoginCorpID == "6008")
                            {
                                sql += " UNION SELECT UserCode FROM Tb_HSPR_Room WHERE RoomID=@RoomID AND UserCode=@UserCode";
                            }
                            if (conn.Query(sql, new
                            {
                                CommID = incidentAcceptNew.CommID,
                                RoomID = incidentAcceptNew.RoomID,
                                RegionalID = incidentAcceptNew.RegionalID,
                                UserCode= Bp.LoginUserCode
                            }).Count() > 0)
                            {
                                isTemporalSupport = true;
                            }
                        }

                        // 判定当前登录人角色及事件类型中的可分派岗位是否符合条件（岗位及事件类型设置关系）
                        bool isMeetCondition = false;
                        // The user meets the dispatch condition when holding any specific role
                        // whose system role is an assigned post of the incident type. The whole
                        // BigCorpTypeID string is bound as one CorpTypeID value, so a comma list
                        // does not match item by item here.
                        if (conn.Query(@"SELECT UserCode FROM view_Sys_UserRole_Filter WHERE UserCode=@UserCode AND RoleCode IN
                                (SELECT RoleCode '通用岗位下具体岗位' FROM Tb_Sys_Role WHERE SysRoleCode IN
	                                (SELECT RoleCode AS '可分派通用岗位' FROM Tb_HSPR_IncidentTypeAssignedPost WHERE CorpTypeID=@CorpTypeID))", new
                   {
                       UserCode = Bp.LoginUserCode,
                       CorpTypeID = BigCorpTypeID,
                   }).Count() > 0) isMeetCondition = true;

                        // 事件处理者
                        string processSql = @"SELECT UserCode,null AS RoleName,CommID,UserName,''AS Tip --'#楼栋管家#' AS Tip
                                FROM Tb_Sys_User WHERE isnull(IsDelete,0)=0 AND UserCode IN
                                    (SELECT UserCode FROM Tb_HSPR_BuildHousekeeper WHERE CommID=@CommID AND BuildSNum=
                                        (SELECT BuildSNum FROM Tb_HSPR_Room WHERE RoomID=@RoomID))
                                UNION
                                SELECT UserCode,null AS RoleName,CommID,UserName,'#公区管家#' AS Tip
                                FROM Tb_Sys_User WHERE isnull(IsDelete,0)=0 AND UserCode IN
                                    (SELECT UserCode FROM Tb_HSPR_IncidentRegional 
                                        WHERE CommID=@CommID AND RegionalID=@RegionalID)";             // 楼栋管家或公区管家处理（当事件所在房间/公区属于该楼栋管家负责时）

                        // Adds room-owner users to the processing set for corp 6008. The text
                        // after -- on each line is a SQL line comment ending at the newline, so
                        // those rows get an empty Tip.
                        if (Bp.LoginCorpID == "6008")
                        {
                            processSql += @" UNION
                                SELECT UserCode,null AS RoleName,CommID,UserName,''AS Tip --'#楼栋管家#' AS Tip
                                FROM Tb_Sys_User WHERE isnull(IsDelete,0)=0 AND UserCode IN
                                        (SELECT UserCode FROM Tb_HSPR_Room WHERE RoomID=@RoomID) ";
                        }

                        // Users holding the type's assigned posts in the incident's community.
                        // GROUP BY removes duplicate user and role pairs before the UNION.
                        string assignSql = @"SELECT UserCode,RoleName,CommID,UserName,''AS Tip --'#分派岗位#' AS Tip
                                FROM View_HSPR_IncidentTypeAssignedPostUser
                                WHERE CommID=@CommID AND CorpTypeID=@CorpTypeID 
                                GROUP BY UserCode,UserName,RoleName,CommID";                            // 分派岗位人/职责（默认功能，当前登录人员可分派的事件）

                        string typeProcessSql = @"SELECT UserCode,RoleName,CommID,UserName,''AS Tip --'#处理岗位#' AS Tip
                                FROM View_HSPR_IncidentTypeProcessPostUser
                                WHERE CommID=@CommID AND CorpTypeID=@CorpTypeID 
                                GROUP BY UserCode,UserName,RoleName,CommID";                            // 事件类型处理岗位人

                        // Temporary support sees assigned-post and processing-post users only. A
                        // user who meets the condition also sees the housekeepers. Anyone else
                        // sees housekeepers and assigned posts but not processing posts. UNION
                        // removes rows repeated across the parts.
                        if (isTemporalSupport)
                        {
                            sql = string.Join(" UNION ", new string[] { assignSql, typeProcessSql });
                        }
                        else if (isMeetCondition)
                        {
                            sql = string.Join(" UNION ", new string[] { processSql, assignSql, typeProcessSql });
                        }
                        else
                        {
                            sql = string.Join(" UNION ", new string[] { processSql, assignSql });
                        }

                        DataSet ds = new DataSet();
                        if (!string.IsNullOrEmpty(hiUserName))
                        {
                            // The combined query is wrapped as a derived table so one LIKE can
                            // filter every part. The name is bound as the pattern as given, with
                            // no % added.
                            sql = string.Concat("select * from (", sql, ") as temp where UserName like @userName");

                            var result = conn.ExecuteReader(sql, new
                            {
                                CommID = incidentAcceptNew.CommID,
                                RoomID = incidentAcceptNew.RoomID,
                                RegionalID = incidentAcceptNew.RegionalID,
                                IncidentID = incidentAcceptNew.IncidentID,
                                CorpTypeID = BigCorpTypeID,
                                IncidentType = incidentAcceptNew.BigCorpTypeID,
                                userName = hiUserName,
                            });

                            ds = result.ToDataSet();
                            result.Dispose();
                            result.Close();
                        }
                        else
                        {
                            var result = conn.ExecuteReader(sql, new
                            {
                                CommID = incidentAcceptNew.CommID,
                                RoomID = incidentAcceptNew.RoomID,
                                RegionalID = incidentAcceptNew.RegionalID,
                                IncidentID = incidentAcceptNew.IncidentID,
                                CorpTypeID = BigCorpTypeID,
                                IncidentType = incidentAcceptNew.BigCorpTypeID
                            });

                            ds = result.ToDataSet();
                            result.Dispose();
                            result.Close();
                        }

                        // 无处理人时，显示本小区所有人员
                        if (ds.Tables[0].Rows.Count == 0)
                        {
                            // When no candidate remains, every user with role data in the
                            // incident's community is returned. Each row includes a count of that
                            // user's undeleted incidents with DealState 0.
                            ds = conn.ExecuteReader(@"SELECT UserCode,b.RoleName,a.CommID,UserName,b.RoleName AS Tip, 
                                              (SELECT convert(VARCHAR(10), count(*)) FROM Tb_HSPR_IncidentAccept
                                                    WHERE DealManCode=UserCode AND isnull(IsDelete,0)=0 AND isnull(DealState,0)=0) AS IncidentCount 
                                            FROM view_Sys_User_RoleData_Filter2 a
                                              LEFT JOIN Tb_Sys_Role b on a.RoleCode=b.RoleCode
                                            WHERE a.CommID=@CommID;", new
                            {
                                CommID = incidentAcceptNew.CommID
                            }).ToDataSet();
                        }

                        // Rows are gathered first and removed in a second loop, because removing
                        // rows from Rows while a foreach walks it throws
                        // InvalidOperationException. Every row of the login user goes, whatever
                        // the role, so users never hand an incident to themselves.
                        List<DataRow> dt = new List<DataRow>();
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // 去除登录人所有职位
                            if(dr["UserCode"].ToString() == Bp.LoginUserCode)
                            {
                                dt.Add(dr);
                            }
                        }
                        foreach (DataRow dr in dt)
                        {
                            // 去除登录人所有职位
                            ds.Tables[0].Rows.Remove(dr);
                        }
                        strJson = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
                    }
                    #endregion
                }
                else
                {
                    //查询事件级别为"部分事件"时的处理
                    string CorpTypeIdList = "";
                    // Builds a quoted list from the type rows. For example, types A and B give
                    // ",'A','B'", and Substring(1) drops the leading comma to leave "'A','B'".
                    foreach (DataRow CorpTypeId in pDataTableType.Rows)
                    {
                        CorpTypeIdList = CorpTypeIdList + ",'" + CorpTypeId["CorpTypeID"].ToString() + "'";
                    }
                    CorpTypeIdList = CorpTypeIdList.Substring(1, CorpTypeIdList.Length - 1);
                    string sql2 = "select * from Tb_HSPR_IncidentTypeProcessPost where CorpTypeID in (" + CorpTypeIdList + ")";


                    DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql2);
                    // When none of the types has a processing post, the grid query is skipped and
                    // strJson stays "".
                    if (ds.Tables[0].Rows.Count > 0)    //查询事件类型处理岗位
                    {
                        string sql = "select UserCode,UserName,RoleName from View_HSPR_IncidentTypeProcessPostUser";
                        // ShowTaskUserCode is appended to the where clause as extra SQL, then the
                        // name filter and GROUP BY follow, so the GROUP BY must stay last.
                        sql = sql + " where CommID = '" + iCommID.ToString() + "'  and CorpTypeID in (" + CorpTypeIdList + ") " + ShowTaskUserCode + "";

                        if (!string.IsNullOrEmpty(hiUserName))
                        {
                            sql = sql + " and UserName like '%" + hiUserName.Replace("'", "''") + "%'";
                        }

                        sql += " group by UserCode,UserName,RoleName";

                        // GetDefinitionList pages a complete SELECT, not a view plus where,
                        // ordered and keyed by UserCode.
                        DataSet dsRetrun = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out sumCount, Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "UserCode", 0, sql, "UserCode");
                        //转换成json
                        strJson = Libraries.JSONHelper.ToEasyUiGrid(dsRetrun);
                    }

                }
            }
            else
            {
                // Without matching incident types, all processing users of the community are
                // listed with role names built by dbo.funGetUserSysRoleNamesByCommID. Grouping by
                // user and community leaves one row per user.
                string sql = "select UserCode,UserName, dbo.funGetUserSysRoleNamesByCommID(UserCode,CommID) as RoleName, CommID from View_HSPR_IncidentTypeProcessPostUserAll";
                sql = sql + " where CommID = '" + iCommID.ToString() + "'" + ShowTaskUserCode;

                if (!string.IsNullOrEmpty(hiUserName))
                {
                    sql = sql + " and UserName like '%" + hiUserName.Replace("'", "''") + "%'";
                }

                sql = sql + " group by UserCode,UserName, CommID";
                DataSet dsRetrun = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out sumCount, Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "UserCode", 0, sql, "UserCode");
                //转换成json
                strJson = Libraries.JSONHelper.ToEasyUiGrid(dsRetrun);
            }

            return strJson;
        }

        /// <summary>
        /// 事件指派处理人
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetIncidentTypeAssignedPostUser(int iCommID, DataTable Data)
        {
            // 预定义结果
            string strJson = "";
            DataRow iDr = Data.Rows[0];                                          // 当前Data的值
            int pageCount, sumCount;                                             // 本次查询的记录数
            string IncidentIDs = "";                                             // 选择的事件ID
            if (Data.Columns.Contains("IncidentIDs"))
            {
                IncidentIDs = iDr["IncidentIDs"].ToString();
                // The chosen incident IDs keep only digits and commas before going into IN (...),
                // so "5, 7" becomes "5,7".
                IncidentIDs = new string(IncidentIDs.Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
            }

            // 查询对选中的事件 使用的同一事件类型
            DBComTables.TELTEVIA.TbHSPRIncidentAcceptType pTbHSPRIncidentAcceptType = new DBComTables.TELTEVIA.TbHSPRIncidentAcceptType();
            // Loads the incident types used by the selected incidents in this community. The type
            // IDs found drive which assigned-post users are returned.
            pTbHSPRIncidentAcceptType.SQLEx = " and CommID = " + iCommID + " and IncidentID in(" + IncidentIDs + ")";

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable pDataTable = pVelneRo.HSPR_IncidentAcceptType_Filter(ref pTbHSPRIncidentAcceptType);

            // 如果查询事件类型存在，则找到事件类型中存在的岗位进而找到人返回
            if (pDataTable.Rows.Count > 0)
            {
                string sqlWhere = "";
                foreach (DataRow CorpTypeId in pDataTable.Rows)
                {
                    sqlWhere = sqlWhere + ",'" + CorpTypeId["CorpTypeID"].ToString() + "'";
                }
                // Joins the type IDs as a quoted list the same way GetIncidentDealMan does,
                // dropping the first comma. Duplicate types only repeat values inside IN, which
                // does not change the result.
                sqlWhere = sqlWhere.Substring(1, sqlWhere.Length - 1);

                // 查指定岗位的信息
                string sql = "select UserCode,UserName,RoleName from View_HSPR_IncidentTypeAssignedPostUser";
                sql = sql + " where CommID = '" + iCommID.ToString() + "' and CorpTypeID in (" + sqlWhere + ")";
                sql = sql + " group by UserCode,UserName,RoleName";

                // Paged users holding the assigned posts of those types, grouped so that each user
                // and role pair appears once.
                DataSet dsRetrun = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out sumCount, Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "UserCode", 0, sql, "UserCode");
                strJson = Libraries.JSONHelper.ToEasyUiGrid(dsRetrun);
                return strJson;
            }
            else
            {
                // When no incident type is found, the result is an empty string, not an empty
                // grid.
                return strJson;
            }
        }


        /// <summary>
        /// 客户表里的水电气Type：0水1气2电
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetCustomerMeter(int iCommID, DataTable Data)
        {
            string strJson = "";
            DataRow iDr = Data.Rows[0];
            string hiMeterType = "";
            if (Data.Columns.Contains("MeterType"))
            {
                hiMeterType = iDr["MeterType"].ToString();
            }
            // The meter type is parsed to an int; an absent column gives the parsed value of an
            // empty string. That value and the community go to HSPR_CustomerMeter_FilterType, and
            // the whole result is returned unpaged.
            int iMeterType = AppGlobal.StrToInt(hiMeterType.ToString());

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            
            DataTable pDataTable = pVelneRo.HSPR_CustomerMeter_FilterType(iCommID, iMeterType);
            strJson = Libraries.JSONHelper.DataTableToEasyUiJson(pDataTable);

            return strJson;
        }

        /// <summary>
        /// 停车位树
        /// </summary>
        /// <param name="iCommID"></param>
        /// <returns></returns>
        private string GetCarParkTree(int iCommID)
        {
            //停车场树
            EasyUiTree eut = new EasyUiTree();

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dt = pVelneRo.HSPR_CarPark_TreeFilter(iCommID);

            // Car-park tree for the community. Nodes link CarParkCode to PrentCarParkCode and
            // carry the car park ID and position for the client.
            string strJson = eut.GetTreeJsonByTable(dt, "CarParkCode", "CarparkName", "PrentCarParkCode", "", "PrentCarParkCode,CarParkCode,CarparkID,CommID,CarparkName,CarparkPosition");
            return strJson;
        }

        /// <summary>
        /// 车位列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetParking(int iCommID, DataTable Data)
        {
            string strJson = "";
            string hiCarParkID = "";
            string hiParkName = "";

            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];

            if (Data.Columns.Contains("CarParkID"))
            {
                hiCarParkID = iDr["CarParkID"].ToString();
            }
            if (Data.Columns.Contains("ParkName"))
            {
                hiParkName = iDr["ParkName"].ToString();
            }

            long iCarParkID = AppGlobal.StrToLong(hiCarParkID.ToString());


            string sqlWhere = "  and IsDelete = 0 and CommID = " + iCommID.ToString() + " ";
            // The car-park filter applies only when no park name was typed; a name search spans
            // every car park of the community.
            if (hiParkName.ToString().Trim() == "")
            {
                // A node ID equal to the community ID times 10000 selects parking with no car
                // park. For community 1234, the ID 12340000 adds isnull(CarParkID,0) = 0. Any
                // other non-zero ID filters on that car park, and 0 adds nothing.
                if (iCarParkID == iCommID * 10000L)
                {
                    sqlWhere += " and isnull(CarParkID,0) = 0 ";
                }
                else if (iCarParkID != 0)
                {
                    // The raw text is inlined here, not the parsed number, so it reaches SQL
                    // exactly as it was sent.
                    sqlWhere = sqlWhere + " and CarParkID = " + hiCarParkID.ToString() + " ";
                }
            }

            if (hiParkName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And ParkName like '%" + hiParkName.ToString().Trim().Replace("'", "''") + "%'";
            }


            // Reads parking hand records from view_HSPR_ParkingHand_Filter, sorted by car park
            // then name and keyed by HandID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "CarParkID,ParkName", 0, "view_HSPR_ParkingHand_Filter", "HandID");
            strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);



            return strJson;
        }


        /// <summary>
        /// 事件类型的常用问题
        /// </summary>
        /// <param name="iCommID"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetIncidentContent(int iCommID, DataTable Data)
        {
            string strJson = string.Empty;
            DataRow iDr = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();

            sbWhere.Append(string.Format(" and CommID = {0} ", iCommID.ToString()));

            if (Data.Columns.Contains("PhTypeID")
                && !string.IsNullOrEmpty(iDr["PhTypeID"].ToString()))
            {
                // The phrase type must match exactly. The common-phrase text is a prefix match
                // because there is no leading %.
                sbWhere.Append(string.Format(" and PhType = '{0}'", iDr["PhTypeID"].ToString().Replace("'", "''")));
            }
            if (Data.Columns.Contains("PhrasesCom")
                && !string.IsNullOrEmpty(iDr["PhrasesCom"].ToString()))
            {
                sbWhere.Append(string.Format(" and PhrasesCom like '{0}%'", iDr["PhrasesCom"].ToString().Replace("'", "''")));
            }

            int pageCount = 0, totalCount = 0;
            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            // Paging is done by HSPR_IncidentPhrases_CutPage, not BaseGetData, and the page is
            // returned as a plain serialised table.
            DataTable dt = pVelneRo.HSPR_IncidentPhrases_CutPage(out pageCount, out totalCount, sbWhere.ToString(),
                Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()));

            strJson = Libraries.JSONHelper.FromDataTable(dt);
            return strJson;
        }


        /// <summary>
        /// 车场查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string getCarpark(int iCommID, DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];
            string sqlWhere = "";


            sqlWhere = sqlWhere + " and CommID = " + iCommID.ToString() + " ";

            string hiCarparkName = "";

            if (Data.Columns.Contains("CarparkName"))
            {
                hiCarparkName = iDr["CarparkName"].ToString();
            }

            if (hiCarparkName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " and CarparkName like '%" + AppGlobal.ChkStr(hiCarparkName.ToString().Trim()) + "%'";
            }

            // Reads the Tb_HSPR_Carpark table directly rather than a filter view, so there is no
            // deletion condition and deleted car parks are included if the table keeps them.
            string viewName = "Tb_HSPR_Carpark";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "CarparkID", 0, viewName, "CarparkID");

            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        /// <summary>
        /// 车位查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string getParking(int iCommID, DataTable Data)
        {

            DataRow iDr = Data.Rows[0];

            string hiCarParkID = "";
            if (Data.Columns.Contains("CarParkID"))
            {
                hiCarParkID = iDr["CarParkID"].ToString();
            }

            long iCarParkID = AppGlobal.StrToLong(hiCarParkID.ToString());

            string sqlWhere = "  and IsDelete = 0 and CommID = " + iCommID.ToString() + " ";

            string hiParkName = "";
            if (Data.Columns.Contains("ParkName"))
            {
                hiParkName = iDr["ParkName"].ToString();
            }

            // Same car-park rule as GetParking: the community ID times 10000 means no car park.
            // The rows come from view_HSPR_Parking_Filter keyed by ParkID instead of the parking
            // hand view.
            if (hiParkName.ToString().Trim() == "")
            {
                if (iCarParkID == iCommID * 10000L)
                {
                    sqlWhere += " and isnull(CarParkID,0) = 0 ";
                }
                else if (iCarParkID != 0)
                {
                    sqlWhere = sqlWhere + " and CarParkID = " + hiCarParkID.ToString() + " ";
                }

            }

            if (hiParkName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And ParkName like '%" + hiParkName.ToString().Trim().Replace("'", "''") + "%'";
            }

            int pageCount, sumCount;

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "CarParkID,ParkName", 0, "view_HSPR_Parking_Filter", "ParkID");
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);


            return strJson;
        }


        /// <summary>
        /// 查询当前使用小区的user
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string getUserByCurrentCommID(int iCommID, DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];
            // Limits users to the resolved community and the login organisation code and excludes
            // deleted users. The request row supplies only paging.
            string sqlWhere = string.Format(" AND CommID = {0} AND OrganCode = '{1}' AND IsDelete = 0", iCommID.ToString(), Bp.LoginOrganCode);
            string viewName = "view_Sys_User_RoleData_AllInfo_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "UserCode", 0, viewName, "UserCode");

            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }



        /// <summary>
        /// 预收列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AdvanceFeesReceiptsList(DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];

            string hiBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                hiBillsSign = iDr["BillsSign"].ToString();
            }

            string hiCustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                hiCustName = iDr["CustName"].ToString();
            }

            string hiRoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                hiRoomSign = iDr["RoomSign"].ToString();
            }

            // Scoped by Bp.LoginCommID, not the community resolved in Operate. The room term
            // passes through ToWildcard, while bill number and customer name are only
            // quote-doubled.
            string sqlWhere = "  and isnull(IsDelete,0) = 0 and CommID = " + Bp.LoginCommID + " ";

            if (hiBillsSign.ToString() != "")
            {
                sqlWhere = sqlWhere + " and BillsSign like '%" + hiBillsSign.ToString().Replace("'", "''") + "%' ";
            }

            if (hiCustName.ToString() != "")
            {
                sqlWhere = sqlWhere + " and CustName like '%" + hiCustName.ToString().Replace("'", "''") + "%' ";
            }

            if (hiRoomSign.ToString() != "")
            {
                sqlWhere = sqlWhere + " and RoomSign like '%" + AppGlobal.ToWildcard(hiRoomSign) + "%' ";
            }

            // Sorted by ReceID with sort flag 1 and keyed by ReceID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "ReceID", 1, "view_HSPR_AdvanceFeesReceipts_Filter", "ReceID");

            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }



        /// <summary>
        /// 客户列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CustomerLiveList(DataTable Data)
        {
            int pageCount, sumCount;

            string hiIsHis = "", lblLiveType = "", hiCustName = "", hiCustID = "";
            int pageType = 0;

            DataRow iDr = Data.Rows[0];

            if (Data.Columns.Contains("IsHis"))
            {
                hiIsHis = iDr["IsHis"].ToString();
            }

            if (Data.Columns.Contains("LiveType"))
            {
                lblLiveType = iDr["LiveType"].ToString();
            }

            if (Data.Columns.Contains("CustName"))
            {
                hiCustName = iDr["CustName"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                hiCustID = iDr["CustID"].ToString();
            }

            // Uses the login community directly. IsHis "1" lists deleted customers, and any other
            // value lists active ones, with null counted as not deleted.
            string sqlWhere = " and CommID = " + Bp.LoginCommID + " ";

            if (hiIsHis == "1")
            {
                sqlWhere += " and isnull(IsDelete,0) = 1 ";
            }
            else
            {
                sqlWhere += " and isnull(IsDelete,0) = 0 ";
            }

            int iLiveTypeID = AppGlobal.StrToInt(lblLiveType.ToString());

            // As in SelCust, live type 3 selects sort flag 1, and a non-zero live type N requires
            // the column LiveTypeN to equal N.
            if (iLiveTypeID == 3)
                pageType = 1;

            if (iLiveTypeID != 0)
                sqlWhere = sqlWhere + " and LiveType" + iLiveTypeID.ToString() + " = " + iLiveTypeID.ToString() + " ";

            if (hiCustName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And CustName like '%" + hiCustName.ToString().Trim().Replace("'", "''") + "%'";
            }
            if (hiCustID.ToString() != "")
            {
                // The given CustID is quoted and excluded, so the customer already on the page is
                // left out of the choices.
                sqlWhere = sqlWhere + " And CustID not in( '" + hiCustID.ToString().Replace("'", "''") + "')";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "CustID", pageType, "view_HSPR_Customer_LiveFilter", "CustID");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;

        }

        private string SelUser(DataTable Data)
        {
            int pageCount, sumCount;
            string strJson = "";
            DataRow iDr = Data.Rows[0];
            DataSet ds = new DataSet();
            System.Text.StringBuilder sqlWhere = new StringBuilder();
            string viewName = "";

            // Name and department each apply only when the column exists and holds text. Both are
            // substring matches.
            if (Data.Columns.Contains("UserName") && iDr["UserName"] != null && iDr["UserName"].ToString() != "")
            {
                sqlWhere.Append(" and UserName like '%" + iDr["UserName"].ToString().Trim().Replace("'", "''") + "%'");
            }

            if (Data.Columns.Contains("DepName") && iDr["DepName"] != null && iDr["DepName"].ToString() != "")
            {
                sqlWhere.Append(" and DepName like '%" + iDr["DepName"].ToString().Trim().Trim().Replace("'", "''") + "%'");
            }
            string hiCommID = "";
            if (Data.Columns.Contains("hiCommID"))
            {
                hiCommID = iDr["hiCommID"].ToString();
            }
            int iCommID = AppGlobal.StrToInt(hiCommID);
            // A community ID with fewer than four digits is replaced by the login community.
            // Values such as "0" or "12" fall back, while "1001" is kept.
            if (iCommID.ToString().Length < 4)
            {
                iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            // A non-zero community lists users holding role data there. Otherwise all undeleted
            // users are listed from view_Sys_User_Filter, without a community condition.
            if (iCommID != 0)
            {
                sqlWhere.Append(" and CommID = " + iCommID.ToString() + " ");
                viewName = "view_Sys_User_RoleData_Filter";
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "UserCode", 0, viewName, "UserCode");
                strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            }
            else
            {
                sqlWhere.Append(" and IsDelete = 0 ");
                viewName = "view_Sys_User_Filter";
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "UserCode", 0, viewName, "UserCode");
                strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            }
            return strJson;
        }

        private string SelBillBuy(DataTable Data)
        {
            int pageCount, sumCount;
            string strJson = "";
            DataRow iDr = Data.Rows[0];
            DataSet ds = new DataSet();
            System.Text.StringBuilder sqlWhere = new StringBuilder();
            string viewName = "";

            // Keeps only undeleted bill purchases with shares left, meaning ShareCount greater
            // than HasCount with nulls counted as 0.
            sqlWhere.Append(" and isnull(IsDelete,0) = 0 and isnull(ShareCount,0) > isnull(HasCount,0) ");
            // Limits purchases to the login organisation; an empty OrganCode is compared as an
            // empty string.
            sqlWhere.Append(" and isnull(OrganCode,'') = '" + Bp.LoginOrganCorp + "' ");

            if (Data.Columns.Contains("BillTypeID") && iDr["BillTypeID"] != null && iDr["BillTypeID"].ToString() != "")
            {
                sqlWhere.Append(" and BillTypeID = '" + iDr["BillTypeID"].ToString().Replace("'", "''") + "'");
            }

            if (Data.Columns.Contains("BeginNum") && iDr["BeginNum"] != null && iDr["BeginNum"].ToString() != "")
            {
                sqlWhere.Append(" and BeginNum like '%" + iDr["BeginNum"].ToString().Replace("'", "''") + "%' ");
            }

            viewName = "view_HSPR_BillBuy_Filter";
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "BillBuyID", 0, viewName, "BillBuyID");
            strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }






        /// <summary>
        /// 租赁合同列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LeaseContractList(DataTable Data)
        {
            int pageCount, sumCount;

            DataRow iDr = Data.Rows[0];

            string hiContSign = "";
            if (Data.Columns.Contains("ContSign"))
            {
                hiContSign = iDr["ContSign"].ToString();
            }

            string hiCustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                hiCustName = iDr["CustName"].ToString();
            }

            // The exists clause appended next correlates on view_HSPR_LeaseContract_Filter by
            // name. That works only because GetList below queries that same view, so both must
            // change together.
            string sqlWhere = " and CommID = " + Bp.LoginCommID;
            //只显示有抵扣的合同
            sqlWhere += " and exists(select 1 from Tb_HSPR_LeaseDeductSetting b where view_HSPR_LeaseContract_Filter.ContID = b.ContID)";
            if (hiContSign != "")
            {
                sqlWhere = sqlWhere + " and ContSign like '%" + hiContSign.Replace("'", "''") + "%'";
            }

            if (hiCustName != "")
            {
                sqlWhere = sqlWhere + " and CustName like '%" + hiCustName.Replace("'", "''") + "%'";
            }

            // Sorted by IsAuditing then ContID with flag 1, and keyed by ContID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "IsAuditing,ContID", 1, "view_HSPR_LeaseContract_Filter", "ContID");
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        private string ReportPaymentConfig(DataTable Data)
        {
            DataRow iDr = Data.Rows[0];
            StringBuilder sqlWhere = new StringBuilder();
            string strJson = string.Empty;

            // Scoped by the login community, with no leading space before "and". The text is
            // placed straight after whatever prefix the paging procedure adds.
            sqlWhere.Append(string.Concat("and CommID = ", Bp.LoginCommID, " "));

            if (Data.Columns.Contains("Content") && !string.IsNullOrEmpty(iDr["Content"].ToString().Trim()))
            {
                // Content is passed through ChkStr first and ToWildcard second, then wrapped in %
                // for a substring match.
                sqlWhere.Append(string.Format(" And Content like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(iDr["Content"].ToString().Trim()))));
            }


            int pageCount = 0, totalCount = 0;
            // Runs on the charge read connection, not the login or charge-main one. The using
            // block disposes the DataTable once it has been turned into JSON.
            using (DataTable dt = new VelneRo(Bp.ContionString_Burst_Charge_Read)
                .Report_PaymentConfig_CutPage(out pageCount, out totalCount, sqlWhere.ToString(),
                    AppGlobal.StrToInt(iDr["page"].ToString()), AppGlobal.StrToInt(iDr["rows"].ToString())))
            {
                // The total from the procedure is used as the grid total. Every newline, tab,
                // carriage return and space is then stripped from the JSON, including spaces
                // inside values, so "a b" reaches the client as "ab".
                strJson = Libraries.JSONHelper.DataTableToEasyUiJson(totalCount, dt).Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "");
            }

            return strJson;
        }
        private string ContractUserList(DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];
            DataSet ds = new DataSet();
            System.Text.StringBuilder sqlWhere = new StringBuilder();
            string viewName = "";

            string hiUserName = "";
            if (Data.Columns.Contains("UserName"))
            {
                hiUserName = iDr["UserName"].ToString();
            }
            string hiDepName = "";
            if (Data.Columns.Contains("DepName"))
            {
                hiDepName = iDr["DepName"].ToString();
            }

            // Name and department are substring filters. Only the name is tested after trimming;
            // the department is tested as sent and trimmed only when inlined.
            if (hiUserName.ToString().Trim() != "")
            {
                sqlWhere.Append(" and UserName like '%" + hiUserName.ToString().Trim().Replace("'", "''") + "%'");
            }

            if (hiDepName.ToString() != "")
            {
                sqlWhere.Append(" and DepName like '%" + hiDepName.ToString().Trim().Replace("'", "''") + "%'");
            }

            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);

            // Lists all undeleted users from view_Sys_User_Filter with no community condition.
            sqlWhere.Append(" and IsDelete = 0 ");
            viewName = "view_Sys_User_Filter";
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "UserCode", 0, viewName, "UserCode");

            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }

        private string ContractCostList(DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];
            DataSet ds = new DataSet();
            string sqlWhere;
            // A positive login community wins. Otherwise the request's CommID column is used, and
            // without that column "0" is parsed, giving CommID = 0.
            if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
            {
                sqlWhere = "  and IsDelete = 0 and CommID = " + Bp.LoginCommID + " ";
            }
            else
            {
                string hiCommID = "0";
                if (Data.Columns.Contains("CommID"))
                {
                    hiCommID = iDr["CommID"].ToString();
                }
                int iCommID = AppGlobal.StrToInt(hiCommID);
                sqlWhere = "  and IsDelete = 0 and CommID = " + iCommID.ToString() + " ";
            }


            string hiCostName = "";
            if (Data.Columns.Contains("CostName"))
            {
                hiCostName = iDr["CostName"].ToString();
            }
            if (hiCostName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And CostName like '%" + hiCostName.ToString().Trim().Replace("'", "''") + "%'";
            }
            // Excludes items whose CostType is 9, with null counted as 0, whatever the name
            // filter.
            sqlWhere = sqlWhere + " And isnull(CostType,0) <> 9  ";

            string viewName = "view_HSPR_CostItem_ListFilter";
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "CostSNum", 0, viewName, "CostID");
            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }


        /// <summary>
        /// 高级选费费项收取内容
        /// </summary>
        /// <param name="Data">当前页面的数据源</param>
        /// <returns></returns>
        private string SearchCostItem(DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];
            string sqlWhere = "";

            string hiCostID = "";
            if (Data.Columns.Contains("CostID"))
            {
                hiCostID = iDr["CostID"].ToString();
            }
            long lblCostID = AppGlobal.StrToLong(hiCostID);
            // Starts from the login community and switches to the request's CommID when that
            // column has text.
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string hiCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                hiCommID = iDr["CommID"].ToString();
            }
            if (hiCommID != "")
            {
                iCommID = AppGlobal.StrToInt(hiCommID);
            }

            sqlWhere = "  and IsDelete = 0 and CommID = " + iCommID.ToString() + " ";
            // With a CostID, items are kept when they are that cost, or when their corporate cost
            // belongs to a commission standard with extract way 0 linked to one of that cost's
            // standards, in the same community. GROUP BY in the subquery only removes repeated
            // CorpCostIDs.
            if (lblCostID != 0)
            {
                sqlWhere = sqlWhere + " And (" +
                    "(CorpCostID in (select CorpCostID from Tb_HSPR_CommissionStan where isnull(IsDelete,0) = 0 and isnull(ExtractWay,0)=0 and CorpStanID in (select CorpStanID from Tb_HSPR_CostItem as a inner join Tb_HSPR_CostStandard as b on a.CommID = b.CommID and a.CostID = b.CostID where a.CostID = " + lblCostID.ToString() + ") group by CorpCostID)" +
                    " and CommID = " + iCommID.ToString() + ")" +
                    " or (CostID = " + lblCostID.ToString() + ")" +
                    ") ";
            }

            string hiCostName = "";
            if (Data.Columns.Contains("CostName"))
            {
                hiCostName = iDr["CostName"].ToString();
            }
            if (hiCostName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And CostName like '%" + hiCostName.ToString().Trim().Replace("'", "''") + "%'";
            }

            VelneRo pVelneRo = new VelneRo(Bp.LoginSQLConnStr);
            // Paging is done by HSPR_CostItem_CutPage, and the page is returned as an EasyUI table
            // without the separate totals.
            var dt = pVelneRo.HSPR_CostItem_CutPage(out pageCount, out sumCount, sqlWhere,
               Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()));

            return Libraries.JSONHelper.DataTableToEasyUiJson(dt);
        }


        /// <summary>
        /// 高级查询（收据账单的一对多）
        /// 添加了预收账单的过滤Type行
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string MultiFeesReceiptSearch(DataTable Data, int type = 0)
        {
            int pageCount, sumCount;
            string sqlWhere = "";
            string viewName = "";
            DataRow iDr = Data.Rows[0];
            DataSet ds = new DataSet();
            // Scoped by the login community. Every optional filter checks that its column exists
            // and is non-empty before adding its fragment.
            sqlWhere = "  and IsDelete = 0 and CommID = " + Bp.LoginCommID + " ";
            if (Data.Columns.Contains("BillsSign") && iDr["BillsSign"].ToString() != null && iDr["BillsSign"].ToString() != "")
            {
                sqlWhere = sqlWhere + " and BillsSign like '%" + iDr["BillsSign"].ToString().Replace("'", "''") + "%' ";
            }
            if (Data.Columns.Contains("CustName") && iDr["CustName"].ToString() != null && iDr["CustName"].ToString() != "")
            {
                sqlWhere = sqlWhere + " and CustName like '%" + iDr["CustName"].ToString().Replace("'", "''") + "%' ";
            }
            if (Data.Columns.Contains("RoomSign") && iDr["RoomSign"].ToString() != null && iDr["RoomSign"].ToString() != "")
            {
                sqlWhere = sqlWhere + " and RoomSign like '%" + iDr["RoomSign"].ToString().Replace("'", "''") + "%' ";
            }
            if (Data.Columns.Contains("ChargeMode") && iDr["ChargeMode"].ToString() != null && iDr["ChargeMode"].ToString() != "")
            {
                sqlWhere = sqlWhere + " and ChargeMode = '" + iDr["ChargeMode"].ToString().Replace("'", "''") + "' ";
            }
            if (Data.Columns.Contains("BillsDateStart") && iDr["BillsDateStart"].ToString() != null && iDr["BillsDateStart"].ToString() != "")
            {
                // Dates are compared as yyyy-mm-dd text produced by CONVERT style 23. The bounds
                // must use that format, and both ends are inclusive.
                sqlWhere = sqlWhere + " and CONVERT(varchar(10),BillsDate,23) >= '" + iDr["BillsDateStart"].ToString().Replace("'", "''") + "' ";
            }
            if (Data.Columns.Contains("BillsDateEnd") && iDr["BillsDateEnd"].ToString() != null && iDr["BillsDateEnd"].ToString() != "")
            {
                sqlWhere = sqlWhere + " and CONVERT(varchar(10),BillsDate,23) <= '" + iDr["BillsDateEnd"].ToString().Replace("'", "''") + "' ";
            }

            // 0 全部，1 正常账单
            int iSourceType = 0;
            // SelSourceType 1 reads the fees receipts view. Any other value, including 0 or a
            // missing column, reads the pre-cost view and requires AccountWay = 3.
            if (Data.Columns.Contains("SelSourceType") && iDr["SelSourceType"].ToString() != "0")
            {
                iSourceType = AppGlobal.StrToInt(iDr["SelSourceType"].ToString());
            }

            if (iSourceType == 1)
            {
                viewName = "view_HSPR_FeesReceipts_Filter";
            }
            else
            {
                sqlWhere += " and AccountWay = 3 ";
                viewName = "view_HSPR_PreCostsReceipts_Filter";
            }
            // type 0 returns one page of the grid. Any other type selects every match and writes
            // it to the temporary selection table.
            if (type == 0)
            {
                ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "ReceID", 1, viewName, "ReceID");
                return Libraries.JSONHelper.ToEasyUiGrid(ds);
            }
            else
            {
                try
                {
                    StringBuilder strSql = new StringBuilder();
                    //全选为所有checkbox的值
                    strSql.Append("select ReceID,SourceType from " + viewName + " where 1=1 " + sqlWhere);
                    string SelReurn = "";
                    // Reads every matching ReceID and SourceType in one query on the charge-main
                    // connection, with no paging.
                    DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main.ToString()).Query(strSql.ToString()).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        //插入选择单据检索临时表
                        string SelCode = iDr["SelCode"].ToString();
                        VelneRo pVelneRo = new VelneRo(Bp.ContionString_Burst_Charge_Main);
                        // The user's earlier selection in this community is cleared, and each row
                        // is then inserted with the request's SelCode. This clearing happens only
                        // when at least one row matched.
                        pVelneRo.HSPR_BillUse_SelRece_DeleteMain(int.Parse(Bp.LoginCommID), Bp.LoginUserCode);
                        foreach (DataRow dr in dt.Rows)
                        {
                            pVelneRo.HSPR_BillUse_SelRece_Insert(int.Parse(Bp.LoginCommID), int.Parse(dr["SourceType"].ToString()), long.Parse(dr["ReceID"].ToString()), 0, "", "", 0, Bp.LoginUserCode, SelCode);
                        }
                        SelReurn = SelReurn.TrimEnd(',');
                    }
                    // "true" is returned even when nothing matched; any exception from the query,
                    // the parsing or the inserts returns "false".
                    return "true";
                }
                catch (Exception)
                {
                    return "false";
                }
            }
        }
        //多选择收据账单操作
        public string AddBillUseSelRece(DataTable Data)
        {
            try
            {
                DataRow iDr = Data.Rows[0];
                VelneRo pVelneRo = new VelneRo(Bp.ContionString_Burst_Charge_Main);
                // Clears this user's selection before parsing, so an empty or malformed SelReturn
                // still leaves the table empty.
                pVelneRo.HSPR_BillUse_SelRece_DeleteMain(int.Parse(Bp.LoginCommID), Bp.LoginUserCode);
                long receid = 0;
                int sourcetype = 0;
                string SelCode = iDr["SelCode"].ToString();
                //已选择的数据 ReceID_对应类型,ReceID_对应类型
                string SelReturn = iDr["SelReturn"].ToString().Trim(',');
                if (!string.IsNullOrWhiteSpace(SelReturn))
                {
                    foreach (string json in SelReturn.Split(','))
                    {
                        // An entry with no underscore has no second element, so reading index 1
                        // throws and the catch returns "false" after earlier entries were already
                        // inserted.
                        string[] jsonData = json.Split('_');
                        receid = AppGlobal.StrToLong(jsonData[0]);
                        sourcetype = AppGlobal.StrToInt(jsonData[1]);
                        // Entries whose ReceID parses to 0 are skipped rather than inserted.
                        if (receid != 0)
                        {
                            pVelneRo.HSPR_BillUse_SelRece_Insert(int.Parse(Bp.LoginCommID), sourcetype, receid, 0, Bp.LoginUserCode, "", 0, Bp.LoginUserCode, SelCode);
                        }
                    }
                    // "true" means a non-empty list was processed. A blank list returns "false"
                    // even though the clear above already ran.
                    return "true";
                }
                return "false";
            }
            catch(Exception)
            {
                return "false";
            }
        }
        //获取账单检索多选的临时表
        private string GetListBillUseSelRece(DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];

            // Reads back rows written by MultiFeesReceiptSearch or AddBillUseSelRece. The keys are
            // the login community, the login user and the request's SelCode, so each dialog sees
            // only its own selection.
            string sqlWhere = " and CommID = " + Bp.LoginCommID + " ";
            sqlWhere = sqlWhere + " and SelUserCode = '" + Bp.LoginUserCode + "' ";
            sqlWhere = sqlWhere + " and SelCode = '" + AppGlobal.ChkStr(Data.Rows[0]["SelCode"].ToString()) + "' ";


            string hiViewName = "view_HSPR_BillUse_SelRece_Filter";
            string ConStr = Bp.ContionString_Burst_Charge_Main;
            // Paged on the charge-main connection where the rows were written, sorted by IID with
            // flag 1.
            DataSet ds = BaseGetData.GetList(ConStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "IID", 1, hiViewName, "IID");
            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }
        //添加收费对象
        private string HouseKeeper(DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];
            // Builds a complete SELECT for GetDefinitionList rather than a where fragment. The
            // community is written as a quoted value and the role name is an optional substring
            // filter.
            string sqlWhere = "select CommName,CommID,RoleName,RoleCode,UserNames from View_Sys_RoleData_Filter";
            sqlWhere = sqlWhere + " where CommID = '" + Bp.LoginCommID.ToString() + "'";
            if (Data.Columns.Contains("RoleName") && iDr["RoleName"].ToString() != "")
            {
                sqlWhere = sqlWhere + " and RoleName like '%" + iDr["RoleName"].ToString().Replace("'", "''") + "%' ";
            }

            // Runs on the charge-main connection and pages by RoleCode.
            DataSet ds = BaseGetData.GetDefinitionList(Bp.ContionString_Burst_Charge_Main, out pageCount, out sumCount, Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "RoleCode", 0, sqlWhere, "RoleCode");
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }

        //委托单位选择
        private string SelectBasicInfoCom(DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];
            // Lists undeleted commissioning units of the login community. The GROUP BY over every
            // selected column collapses identical rows.
            string sqlWhere = "select BasicsID,CommID,ConstUnitName,IsDelete,BasID from Tb_HSPR_BasicInfoCom";
            sqlWhere = sqlWhere + " where CommID = '" + Bp.LoginCommID.ToString() + "'";
            sqlWhere += " and IsDelete=0 ";
            sqlWhere += " group by BasicsID,CommID,ConstUnitName,IsDelete,BasID";
            // Ordered by BasID but keyed by BasicsID in GetDefinitionList.
            DataSet ds = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out sumCount, Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "BasID", 0, sqlWhere, "BasicsID");
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }
        //广告管理
        private string GetAdvertising(int iCommID, DataTable Data)
        {
            DataRow iDr = Data.Rows[0];

            string lblRegionalID = "";

            if (Data.Columns.Contains("RegionalID"))
            {
                // RegionalID, sign and name are passed through AppGlobal.CutSqlStr when read, and
                // are later inlined without further quote doubling.
                lblRegionalID = AppGlobal.CutSqlStr(iDr["RegionalID"].ToString());
            }
            
            long iRegionalID = AppGlobal.StrToLong(lblRegionalID.ToString());


            string sqlWhere = "  and IsDelete = 0 and CommID = " + iCommID.ToString() + " ";

            string txtAdvertisingSign = "";
            if (Data.Columns.Contains("AdvertisingSign"))
            {
                txtAdvertisingSign = AppGlobal.CutSqlStr(iDr["AdvertisingSign"].ToString());
            }
            string txtAdvertisingName = "";
            if (Data.Columns.Contains("AdvertisingName"))
            {
                txtAdvertisingName = AppGlobal.CutSqlStr(iDr["AdvertisingName"].ToString());
            }
            // The region filter applies unless both sign and name are filled; with only one of
            // them typed, the region still narrows the list.
            if (txtAdvertisingName.ToString().Trim() == "" || txtAdvertisingSign.ToString().Trim() == "")
            {
                // As with car parks, the community ID times 10000 selects adverts with no region.
                // Any other non-zero region ID filters on that region.
                if (iRegionalID == iCommID * 10000L)
                {
                    sqlWhere += " and isnull(RegionalID,0) = 0 ";
                }
                else if (iRegionalID != 0)
                {
                    sqlWhere = sqlWhere + " and RegionalID = " + iRegionalID.ToString() + " ";
                }
            }

            if (txtAdvertisingSign.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And AdvertisingSign like '%" + txtAdvertisingSign.ToString().Trim() + "%'";
            }

            if (txtAdvertisingName.ToString().Trim() != "")
            {
                sqlWhere = sqlWhere + " And AdvertisingName like '%" + txtAdvertisingName.ToString().Trim() + "%'";
            }

            int pageCount, sumCount;


            // Paged from view_HSPR_Advertising_Filter, sorted by region then advert name and keyed
            // by RegionalID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "RegionalID,AdvertisingName", 0, "view_HSPR_Advertising_Filter", "RegionalID");

            //转换成json
            string strJson = Libraries.JSONHelper.ToEasyUiGrid(ds);

            return strJson;
        }

        private string BaseCompanyList(DataTable Data)
        {
            int pageCount, sumCount;
            DataRow iDr = Data.Rows[0];
            DataSet ds = new DataSet();
            System.Text.StringBuilder sqlWhere = new StringBuilder();
            string viewName = "";

            string BelongManageCompany = "";
            if (Data.Columns.Contains("DictionaryName"))
            {
                BelongManageCompany = iDr["DictionaryName"].ToString();
            }
            // Reads the Tb_Dictionary_BelongManageCompany table directly. Only an optional
            // substring match on DictionaryName is applied, and results are sorted by name and
            // keyed by DictionaryCode.
            viewName = "Tb_Dictionary_BelongManageCompany";
            if (BelongManageCompany.ToString() != "")
            {
                sqlWhere.Append(" and DictionaryName like '%" + BelongManageCompany.ToString().Trim().Replace("'", "''") + "%'");
            }
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out sumCount, sqlWhere.ToString(), Convert.ToInt32(iDr["page"]), Convert.ToInt32(iDr["rows"].ToString()), "DictionaryName", 0, viewName, "DictionaryCode");

            return Libraries.JSONHelper.ToEasyUiGrid(ds);
        }
    }

}
