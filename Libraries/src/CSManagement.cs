/*
 * Handles management-module requests: each one arrives as an operation name plus a one-row
 * DataTable of form fields, and Operate's switch turns it into a query, insert, update, delete or
 * calculation whose JSON text is returned. Management types form a tree: adding or saving a type
 * first gets a sort code from a stored procedure, and every type write ends by re-reading all
 * non-deleted types and returning the tree JSON. Supplier, service, order and fee lists build a
 * string of AND clauses from the non-empty fields, add a scope clause tied to the logged-in user,
 * and hand it to one of four paging helpers. Those helpers call the same paging procedure, each
 * with a different view and key column. The login connection string, user code and roles all come
 * from the BasePage held in Bp.
 */
using System;
using System.Linq;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Libraries
{
    /// <summary>
    /// Derives from PubInfo and overrides Operate, which is the single entry point; the remaining
    /// members are helpers for it.
    /// </summary>
    public class CSManagement : PubInfo
    {
        /// <summary>
        /// Used only by DelTypeCode and GetTypeCode, each of which replaces it with a new instance
        /// on the login connection before use, so nothing carries over between calls.
        /// </summary>
        private DataAccess DAccess;
        /// <summary>
        /// Created once per CSManagement instance; it supplies LoginSQLConnStr, LoginUserCode and
        /// LoginRoles to the operations below.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// Only the first row of Data is read, so an empty table throws before the switch runs, and
        /// a case that reads a column the table lacks throws from the DataRow indexer. Delete
        /// cases, SaveSupplier, SaveService and any unrecognised OpType leave the result as an
        /// empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string EntityStr = "";
            // Every field is read through this row; a DBNull value becomes an empty string through
            // ToString, so the != "" tests below treat null and blank fields alike.
            DataRow Row = Data.Rows[0];
            DataSet EntitySet = new DataSet();
            DataTable DT;
            string StrCondition = "";
            // Out arguments required by the paging helpers, which store the total page count and
            // row count in them.
            int intPageCount, intCounts;
            string connSql = Bp.LoginSQLConnStr.ToString();
            switch (OpType)
            {
                case "SelManagementType":
                    DBComTables.Management.TbManagementType entityManagementType = new DBComTables.Management.TbManagementType();
                    // Doubling single quotes keeps a value such as O'Neil, sent as O''Neil, inside
                    // the quoted T-SQL literal; the same doubling is applied to each form value
                    // spliced into SQL text in this method.
                    entityManagementType.SQLEx = " AND SortCode='" + Row["SortCode"].ToString().Replace("'", "''") + "'";
                    // The filter returns the type rows whose SortCode matches exactly, serialized
                    // as JSON by JSONHelper.FromDataTable.
                    DT = new BusinessRule.TWManagement(connSql).ManagementTypeFilter(ref entityManagementType);
                    EntityStr = JSONHelper.FromDataTable(DT);
                    break;
                case "SaveManagementType":
                    DBComTables.Management.TbManagementType NEntityManagementType = new DBComTables.Management.TbManagementType();
                    NEntityManagementType.Code = Row["Code"].ToString();
                    NEntityManagementType.SortCode = Row["SortCode"].ToString();
                    // The sort code is decided in steps: it starts as the posted SortCode, a
                    // non-empty LastSortCode replaces it with the code Proc_Management_GetTypeCode
                    // returns for that value, and an IsRoot column replaces it again.
                    if (Row["LastSortCode"].ToString() != "")
                    {
                        NEntityManagementType.SortCode = GetTypeCode(Row["LastSortCode"].ToString());
                    }
                    // Only the presence of the IsRoot column matters, not its value; because this
                    // check runs last, a row carrying both LastSortCode and IsRoot ends up with
                    // the code returned for an empty string.
                    if (Row.Table.Columns.Contains("IsRoot"))
                    {
                        NEntityManagementType.SortCode = GetTypeCode("");
                    }
                    NEntityManagementType.TypeName = Row["TypeName"].ToString();
                    NEntityManagementType.Memo = Row["Memo"].ToString();
                    // Sort passes through AppGlobal.StrToInt and back to text, so the stored value
                    // is that integer's decimal form rather than the raw field text.
                    NEntityManagementType.Sort = AppGlobal.StrToInt(Row["Sort"].ToString()).ToString();
                    NEntityManagementType.TypeCode = Row["TypeCode"].ToString();
                    // After the update, the response is the whole rebuilt type tree, so the client
                    // can redraw it instead of merging the saved row.
                    new BusinessRule.TWManagement(connSql).ManagementTypeUpdate(ref NEntityManagementType);

                    NEntityManagementType = new DBComTables.Management.TbManagementType();
                    NEntityManagementType.SQLEx = "  AND ISNULL(IsDelete,0)=0 Order by SortCode ASC";
                    DT = new BusinessRule.TWManagement(connSql).ManagementTypeFilter(ref NEntityManagementType);
                    // The tree JSON comes from GetEasyUiTree's own query of non-deleted types
                    // ordered by SortCode.
                    EntityStr = GetEasyUiTree().ToString();
                    break;
                case "AddManagementType":
                    DBComTables.Management.TbManagementType ANEntityManagementType = new DBComTables.Management.TbManagementType();
                    // A new GUID string, 36 characters in its default format, becomes the Code of
                    // the added type.
                    ANEntityManagementType.Code = System.Guid.NewGuid().ToString();
                    // With an IsRoot column the new type gets the code returned for an empty
                    // string; otherwise the posted SortCode is sent to GetTypeCode, and the code
                    // the procedure returns is used instead.
                    if (Row.Table.Columns.Contains("IsRoot"))
                    {
                        ANEntityManagementType.SortCode = GetTypeCode("");
                    }
                    else
                    {
                        ANEntityManagementType.SortCode = GetTypeCode(Row["SortCode"].ToString());
                    }
                    ANEntityManagementType.TypeName = Row["TypeName"].ToString();
                    ANEntityManagementType.TypeCode = Row["TypeCode"].ToString();
                    ANEntityManagementType.Memo = Row["Memo"].ToString();
                    ANEntityManagementType.Sort = AppGlobal.StrToInt(Row["Sort"].ToString()).ToString();
                    // The insert is followed by a full tree rebuild, so the response contains the
                    // new node in its sorted position.
                    new BusinessRule.TWManagement(connSql).ManagementTypeInsert(ref ANEntityManagementType);
                    EntityStr = GetEasyUiTree().ToString();
                    break;
                case "DelManagementType":
                    // Proc_Management_DelTypeCode receives the node's SortCode as @Code and
                    // finishes before the tree is re-read, so the returned tree reflects what the
                    // procedure changed.
                    DelTypeCode(Row["SortCode"].ToString());
                    DBComTables.Management.TbManagementType NtbManagementType = new DBComTables.Management.TbManagementType();
                    NtbManagementType = new DBComTables.Management.TbManagementType();
                    NtbManagementType.SQLEx = "  AND ISNULL(IsDelete,0)=0 Order by SortCode ASC";
                    DT = new BusinessRule.TWManagement(connSql).ManagementTypeFilter(ref NtbManagementType);
                    EntityStr = GetEasyUiTree().ToString();
                    break;
                case "GetEasyUiTree":
                    // Read-only request that returns the same tree JSON the write cases return.
                    EntityStr = GetEasyUiTree().ToString();
                    break;
                case "DelSupplier":
                    // The SupplierCode is handed to the business rule as posted; the response is
                    // an empty string.
                    new BusinessRule.TWManagement(connSql).SupplierDelete(Row["SupplierCode"].ToString());
                    break;
                case "GetSupplierList":
                    // StrCondition starts empty and each non-empty field appends an "and ..."
                    // clause; the paging helper puts "WHERE 1=1 " in front, so any number of
                    // clauses, including none, still forms valid SQL.
                    StrCondition = "";
                    // A non-empty OrganName adds a clause matching OrganName against it or
                    // CommName against the CommName field, so the row needs both columns.
                    if (Row["OrganName"].ToString() != "")
                        StrCondition += " and (OrganName like '%" + Row["OrganName"].ToString().Replace("'", "''") + "%' OR CommName LIKE '%" + Row["CommName"].ToString().Replace("'", "''") + "%')";
                    // Every text filter uses LIKE '%value%', so "138" matches any phone or name
                    // containing 138 anywhere.
                    if (Row["BussName"].ToString() != "")
                        StrCondition += " and BussName like '%" + Row["BussName"].ToString().Replace("'", "''") + "%'";
                    if (Row["ContactPhone"].ToString() != "")
                        StrCondition += " and ContactPhone like '%" + Row["ContactPhone"].ToString().Replace("'", "''") + "%'";

                    // Scope rule: a supplier row qualifies when its OrganCode, or its CommID with
                    // NULL read as 0, appears in view_Sys_User_RoleData_Filter rows for the
                    // logged-in user's code.
                    StrCondition += " AND (OrganCode IN (SELECT OrganCode FROM view_Sys_User_RoleData_Filter WHERE UserCode='" + Bp.LoginUserCode.ToString() + "') OR  ISNULL(CommID,0) IN (SELECT ISNULL(CommID,0) FROM view_Sys_User_RoleData_Filter WHERE UserCode='" + Bp.LoginUserCode.ToString() + "'))";

                    // The page and rows fields must hold integers, or Convert.ToInt32 throws;
                    // results are sorted by BussName with Sort value 0.
                    EntitySet = GetSupplierList(out intPageCount, out intCounts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "BussName", 0);
                    // ToEasyUiGrid turns the page's DataSet into the JSON shape the grid reads.
                    EntityStr = JSONHelper.ToEasyUiGrid(EntitySet);
                    break;
                // Same query as GetSupplierList but reading Sel-prefixed fields, and SelOrganName
                // alone feeds both the OrganName and CommName tests.
                case "GetSupplierListSel":
                    StrCondition = "";
                    if (Row["SelOrganName"].ToString() != "")
                        StrCondition += " and (OrganName like '%" + Row["SelOrganName"].ToString().Replace("'", "''") + "%' OR CommName LIKE '%" + Row["SelOrganName"].ToString().Replace("'", "''") + "%')";
                    if (Row["SelBussName"].ToString() != "")
                        StrCondition += " and BussName like '%" + Row["SelBussName"].ToString().Replace("'", "''") + "%'";
                    if (Row["SelContactPhone"].ToString() != "")
                        StrCondition += " and ContactPhone like '%" + Row["SelContactPhone"].ToString().Replace("'", "''") + "%'";

                    StrCondition += " AND (OrganCode IN (SELECT OrganCode FROM view_Sys_User_RoleData_Filter WHERE UserCode='" + Bp.LoginUserCode.ToString() + "') OR  ISNULL(CommID,0) IN (SELECT ISNULL(CommID,0) FROM view_Sys_User_RoleData_Filter WHERE UserCode='" + Bp.LoginUserCode.ToString() + "'))";

                    // Identical paging call to the list above: BussName order, Sort value 0.
                    EntitySet = GetSupplierList(out intPageCount, out intCounts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "BussName", 0);
                    EntityStr = JSONHelper.ToEasyUiGrid(EntitySet);
                    break;
                case "DelService":
                    // The ServiceCode is passed as posted; the response is an empty string.
                    new BusinessRule.TWManagement(connSql).ServiceDelete(Row["ServiceCode"].ToString());
                    break;
                case "SearchSupplier":
                    DBComTables.Management.TbManagementSupplier supplierSearch = new DBComTables.Management.TbManagementSupplier();
                    // An exact SupplierCode match returns that supplier's row for editing,
                    // serialized as a JSON table.
                    supplierSearch.SQLEx = " AND SupplierCode='" + Row["SupplierCode"].ToString().Replace("'", "''") + "'";
                    DT = new BusinessRule.TWManagement(connSql).SupplierFilter(ref supplierSearch);
                    EntityStr = JSONHelper.FromDataTable(DT);
                    break;
                case "SaveSupplier":
                    DBComTables.Management.TbManagementSupplier modelSupplier = new DBComTables.Management.TbManagementSupplier();
                    // AppGlobal.FillModel takes the row and the model; an empty SupplierCode then
                    // marks a new supplier that gets a GUID key and is inserted, while any other
                    // value updates the existing record.
                    AppGlobal.FillModel(Row, modelSupplier);
                    if (Row["SupplierCode"].ToString() == "")
                    {
                        modelSupplier.SupplierCode = System.Guid.NewGuid().ToString();
                        new BusinessRule.TWManagement(connSql).SupplierInsert(ref modelSupplier);
                    }
                    else
                    {
                        new BusinessRule.TWManagement(connSql).SupplierUpdate(ref modelSupplier);
                    }
                    break;
                case "GetServiceList":
                    StrCondition = "";
                    // Here the posted OrganName text is matched against both OrganName and
                    // CommName.
                    if (Row["OrganName"].ToString() != "")
                        StrCondition += " and (OrganName like '%" + Row["OrganName"].ToString().Replace("'", "''") + "%' OR CommName LIKE '%" + Row["OrganName"].ToString().Replace("'", "''") + "%')";
                    if (Row["TypeName"].ToString() != "")
                        StrCondition += " and TypeName like '%" + Row["TypeName"].ToString().Replace("'", "''") + "%'";
                    if (Row["ServiceName"].ToString() != "")
                        StrCondition += " and ServiceName like '%" + Row["ServiceName"].ToString().Replace("'", "''") + "%'";
                    if (Row["BussName"].ToString() != "")
                        StrCondition += " and BussName like '%" + Row["BussName"].ToString().Replace("'", "''") + "%'";
                    // Flag-like fields are matched with LIKE '%value%' too, so a value of 1 also
                    // matches 10 or 21.
                    if (Row["ServiceState"].ToString() != "")
                        StrCondition += " and ServiceState like '%" + Row["ServiceState"].ToString().Replace("'", "''") + "%'";
                    if (Row["IsPublish"].ToString() != "")
                        StrCondition += " and IsPublish like '%" + Row["IsPublish"].ToString().Replace("'", "''") + "%'";
                    if (Row["CommNames"].ToString() != "")
                        StrCondition += " and CommNames like '%" + Row["CommNames"].ToString().Replace("'", "''") + "%'";
                    // The presence of a CommID column, not its value, adds this clause; CommIDs is
                    // searched as a substring, so CommID 5 also matches CommIDs text containing
                    // 15, and an empty CommID gives LIKE '%%', which every row passes because
                    // ISNULL turns NULL into an empty string.
                    if (Row.Table.Columns.Contains("CommID"))
                        StrCondition += " AND ISNULL(CommIDs,'') LIKE '%" + Row["CommID"].ToString().Replace("'", "''") + "%'";
                    StrCondition += " AND (OrganCode IN (SELECT OrganCode FROM view_Sys_User_RoleData_Filter WHERE UserCode='" + Bp.LoginUserCode.ToString() + "') OR  ISNULL(CommID,0) IN (SELECT ISNULL(CommID,0) FROM view_Sys_User_RoleData_Filter WHERE UserCode='" + Bp.LoginUserCode.ToString() + "'))";
                    // Rows whose IsDelete is non-zero are left out; NULL counts as 0.
                    StrCondition += " AND ISNULL(IsDelete,0)=0";
                    // Services are sorted by the Sort column with Sort value 0.
                    EntitySet = GetServiceList(out intPageCount, out intCounts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0);
                    EntityStr = JSONHelper.ToEasyUiGrid(EntitySet);
                    break;
                // Variant for the service selection dialog, reading fields prefixed with
                // ServiceSel_ and applying the same user scope and IsDelete rule.
                case "GetSelServiceList":
                    StrCondition = "";
                    if (Row["ServiceSel_ServiceName"].ToString() != "")
                        StrCondition += " and ServiceName like '%" + Row["ServiceSel_ServiceName"].ToString().Replace("'", "''") + "%'";
                    if (Row["ServiceSel_ServiceTel"].ToString() != "")
                        StrCondition += " and ServiceTel like '%" + Row["ServiceSel_ServiceTel"].ToString().Replace("'", "''") + "%'";
                    // Unlike GetServiceList, an empty ServiceSel_CommID skips the CommIDs clause
                    // entirely.
                    if (Row["ServiceSel_CommID"].ToString() != "")
                        StrCondition += " AND ISNULL(CommIDs,'') LIKE '%" + Row["ServiceSel_CommID"].ToString().Replace("'", "''") + "%'";
                    StrCondition += " AND (OrganCode IN (SELECT OrganCode FROM view_Sys_User_RoleData_Filter WHERE UserCode='" + Bp.LoginUserCode.ToString() + "') OR  ISNULL(CommID,0) IN (SELECT ISNULL(CommID,0) FROM view_Sys_User_RoleData_Filter WHERE UserCode='" + Bp.LoginUserCode.ToString() + "'))";
                    StrCondition += " AND ISNULL(IsDelete,0)=0";
                    EntitySet = GetServiceList(out intPageCount, out intCounts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0);
                    EntityStr = JSONHelper.ToEasyUiGrid(EntitySet);
                    break;
                case "SearchService":
                    DBComTables.Management.TbManagementService serviceSearch = new DBComTables.Management.TbManagementService();
                    // An exact ServiceCode match returns that service's row for editing.
                    serviceSearch.SQLEx = " AND ServiceCode='" + Row["ServiceCode"].ToString().Replace("'", "''") + "'";
                    DT = new BusinessRule.TWManagement(connSql).ServiceFilter(ref serviceSearch);
                    EntityStr = JSONHelper.FromDataTable(DT);
                    break;
                case "SaveService":
                    DBComTables.Management.TbManagementService modelService = new DBComTables.Management.TbManagementService();
                    AppGlobal.FillModel(Row, modelService);

                    // An empty ServiceCode marks a new service that gets a GUID key and is
                    // inserted; any other value updates the existing record.
                    if (Row["ServiceCode"].ToString() == "")
                    {
                        modelService.ServiceCode = System.Guid.NewGuid().ToString();
                        new BusinessRule.TWManagement(connSql).ServiceInsert(ref modelService);
                    }
                    else
                    {
                        new BusinessRule.TWManagement(connSql).ServiceUpdate(ref modelService);
                    }
                    break;
                case "SearchOrderList":
                    // The order condition starts with the IsDelete clause, so filters are appended
                    // after it.
                    StrCondition = " AND ISNULL(IsDelete,0)=0";
                    if (Row["OrganName"].ToString() != "")
                        StrCondition += " and (OrganName like '%" + Row["OrganName"].ToString().Replace("'", "''") + "%' OR CommName LIKE '%" + Row["CommName"].ToString().Replace("'", "''") + "%')";
                    if (Row["ServiceName"].ToString() != "")
                        StrCondition += " and ServiceName like '%" + Row["ServiceName"].ToString().Replace("'", "''") + "%'";
                    if (Row["ContactTel"].ToString() != "")
                        StrCondition += " and ContactTel like '%" + Row["ContactTel"].ToString().Replace("'", "''") + "%'";
                    StrCondition += " AND ISNULL(IsDelete,0)=0";
                    // Order scope differs from suppliers and services: CommID must appear in
                    // Tb_Sys_RoleData rows whose RoleCode is in Bp.LoginRoles, which is inserted
                    // into the IN list as-is and so must already read as SQL values separated by
                    // commas.
                    StrCondition += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + Bp.LoginRoles + "))";
                    if (Row["OrderMethod"].ToString() != "")
                        StrCondition += " and OrderMethod like '%" + Row["OrderMethod"].ToString().Replace("'", "''") + "%'";
                    if (Row["BussName"].ToString() != "")
                        StrCondition += " and BussName like '%" + Row["BussName"].ToString().Replace("'", "''") + "%'";
                    if (Row["CustName"].ToString() != "")
                        StrCondition += " and CustName like '%" + Row["CustName"].ToString().Replace("'", "''") + "%'";
                    if (Row["RoomSign"].ToString() != "")
                        StrCondition += " and RoomSign like '%" + Row["RoomSign"].ToString().Replace("'", "''") + "%'";
                    if (Row["OrderNum"].ToString() != "")
                        StrCondition += " and OrderNum like '%" + Row["OrderNum"].ToString().Replace("'", "''") + "%'";
                    if (Row["StartDate"].ToString() != "")
                        StrCondition += " and StartDate >= '" + Row["StartDate"].ToString().Replace("'", "''") + "'";
                    if (Row["EndDate"].ToString() != "")
                        StrCondition += " and EndDate <= '" + Row["EndDate"].ToString().Replace("'", "''") + "'";
                    if (Row["IsPay"].ToString() != "")
                        StrCondition += " and IsPay like '%" + Row["IsPay"].ToString().Replace("'", "''") + "%'";
                    if (Row["IsAssign"].ToString() != "")
                        StrCondition += " and IsAssign like '%" + Row["IsAssign"].ToString().Replace("'", "''") + "%'";
                    if (Row["IsDeal"].ToString() != "")
                        StrCondition += " and IsDeal like '%" + Row["IsDeal"].ToString().Replace("'", "''") + "%'";
                    if (Row["IsExit"].ToString() != "")
                        StrCondition += " and IsExit like '%" + Row["IsExit"].ToString().Replace("'", "''") + "%'";

                    // Orders are sorted by OrderDate with Sort value 1, while the supplier,
                    // service and fee lists pass 0.
                    EntitySet = GetOrderList(out intPageCount, out intCounts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrderDate", 1);
                    EntityStr = JSONHelper.ToEasyUiGrid(EntitySet);
                    break;
                // Same filters, user scope and sort as SearchOrderList, with the condition
                // starting empty and the IsDelete clause added once.
                case "GetOrderList":
                    StrCondition = "";
                    if (Row["OrganName"].ToString() != "")
                        StrCondition += " and (OrganName like '%" + Row["OrganName"].ToString().Replace("'", "''") + "%' OR CommName LIKE '%" + Row["CommName"].ToString().Replace("'", "''") + "%')";
                    if (Row["ServiceName"].ToString() != "")
                        StrCondition += " and ServiceName like '%" + Row["ServiceName"].ToString().Replace("'", "''") + "%'";
                    if (Row["ContactTel"].ToString() != "")
                        StrCondition += " and ContactTel like '%" + Row["ContactTel"].ToString().Replace("'", "''") + "%'";
                    StrCondition += " AND ISNULL(IsDelete,0)=0";
                    StrCondition += " AND CommID IN(SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN (" + Bp.LoginRoles + "))";
                    if (Row["OrderMethod"].ToString() != "")
                        StrCondition += " and OrderMethod like '%" + Row["OrderMethod"].ToString().Replace("'", "''") + "%'";
                    if (Row["BussName"].ToString() != "")
                        StrCondition += " and BussName like '%" + Row["BussName"].ToString().Replace("'", "''") + "%'";
                    if (Row["CustName"].ToString() != "")
                        StrCondition += " and CustName like '%" + Row["CustName"].ToString().Replace("'", "''") + "%'";
                    if (Row["RoomSign"].ToString() != "")
                        StrCondition += " and RoomSign like '%" + Row["RoomSign"].ToString().Replace("'", "''") + "%'";
                    if (Row["OrderNum"].ToString() != "")
                        StrCondition += " and OrderNum like '%" + Row["OrderNum"].ToString().Replace("'", "''") + "%'";
                    if (Row["StartDate"].ToString() != "")
                        StrCondition += " and StartDate >= '" + Row["StartDate"].ToString().Replace("'", "''") + "'";
                    if (Row["EndDate"].ToString() != "")
                        StrCondition += " and EndDate <= '" + Row["EndDate"].ToString().Replace("'", "''") + "'";
                    if (Row["IsPay"].ToString() != "")
                        StrCondition += " and IsPay like '%" + Row["IsPay"].ToString().Replace("'", "''") + "%'";
                    if (Row["IsAssign"].ToString() != "")
                        StrCondition += " and IsAssign like '%" + Row["IsAssign"].ToString().Replace("'", "''") + "%'";
                    if (Row["IsDeal"].ToString() != "")
                        StrCondition += " and IsDeal like '%" + Row["IsDeal"].ToString().Replace("'", "''") + "%'";
                    if (Row["IsExit"].ToString() != "")
                        StrCondition += " and IsExit like '%" + Row["IsExit"].ToString().Replace("'", "''") + "%'";

                    EntitySet = GetOrderList(out intPageCount, out intCounts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrderDate", 1);
                    EntityStr = JSONHelper.ToEasyUiGrid(EntitySet);
                    break;
                case "SearchOrder":
                    DBComTables.Management.TbManagementOrder orderSearch = new DBComTables.Management.TbManagementOrder();
                    // An exact OrderCode match returns that order's row.
                    orderSearch.SQLEx = " AND OrderCode='" + Row["OrderCode"].ToString().Replace("'", "''") + "'";
                    DT = new BusinessRule.TWManagement(connSql).OrderFilter(ref orderSearch);
                    EntityStr = JSONHelper.FromDataTable(DT);
                    break;
                case "GetOrderAmount":
                    DBComTables.Management.TbManagementOrder orderModel = new DBComTables.Management.TbManagementOrder();
                    // The posted order fields fill a model, Cal.CalFees returns a model, and that
                    // returned model is serialized whole as the response.
                    AppGlobal.FillModel(Row, orderModel);
                    orderModel = Cal.CalFees(orderModel);
                    EntityStr = JSONHelper.FromObject(orderModel);
                    break;
                case "SaveOrder":
                    // Order.SaveOrder receives the whole row, and its string result is returned
                    // unchanged.
                    EntityStr = Order.SaveOrder(Row);
                    break;
                case "GetFeesList":
                    // Fees are matched on both the order's community, posted as OrderCommID, and
                    // its OrderCode; the leading "And" has no space before it, which works because
                    // the helper's text ends with "WHERE 1=1 ".
                    StrCondition = "And CommID='" + Row["OrderCommID"].ToString().Replace("'", "''") + "' and OrderCode = '" + Row["OrderCode"].ToString().Replace("'", "''") + "'";
                    // Only page 1 is requested, with 100 rows per page, sorted by FeesID with Sort
                    // value 0.
                    EntitySet = GetFeesList(out intPageCount, out intCounts, StrCondition, 1, 100, "FeesID", 0);
                    EntityStr = JSONHelper.ToEasyUiGrid(EntitySet);
                    break;
                case "CancelOrder":
                    // Order.CancelOrder receives the row, and its string result is returned
                    // unchanged.
                    EntityStr = Order.CancelOrder(Row);
                    break;
                default:
                    break;
            }
            return EntityStr;
        }

        /// <summary>
        /// Builds the type tree from all non-deleted types ordered by SortCode, using its own
        /// BasePage for the connection string, and returns EasyUiTree's JSON text.
        /// </summary>
        private string GetEasyUiTree()
        {
            BasePage bp = new BasePage();
            DBComTables.Management.TbManagementType typeModel = new DBComTables.Management.TbManagementType();
            typeModel.SQLEx = "  AND ISNULL(IsDelete,0)=0 Order by SortCode ASC";
            DataTable dt = new BusinessRule.TWManagement(bp.LoginSQLConnStr).ManagementTypeFilter(ref typeModel);
            EasyUiTree easyUiTree = new EasyUiTree();
            // The table must keep the columns named here, SortCode, TypeName, SortParentCode and
            // Code, in step with ManagementTypeFilter's result; the empty string is passed through
            // as EasyUiTree's fourth argument.
            string EntityStr = easyUiTree.GetTreeJsonByTable(dt, "SortCode", "TypeName", "SortParentCode", "", "Code");
            return EntityStr;
        }

        /// <summary>
        /// Runs Proc_Management_DelTypeCode for the given code; the returned string is empty in
        /// every case.
        /// </summary>
        private string DelTypeCode(string Code)
        {
            string EntityStr = "";
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters parameters = new DbParamters();
            parameters.CommandText = "Proc_Management_DelTypeCode";
            parameters.CommandType = CommandType.StoredProcedure;
            parameters.ProcParamters = "@Code";
            // @Code is sent with a declared length of 36.
            parameters.Add("Code", Code, 36);
            DAccess.Excute(parameters);
            return EntityStr;
        }

        /// <summary>
        /// Calls Proc_Management_GetTypeCode with the code the caller passes, which is an empty
        /// string when the row has an IsRoot column. It returns the SortCode column of the first
        /// result row, so a result with no rows makes Rows[0] throw.
        /// </summary>
        private string GetTypeCode(string Code)
        {
            string EntityStr = "";
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters parameters = new DbParamters();
            parameters.CommandText = "Proc_Management_GetTypeCode";
            parameters.CommandType = CommandType.StoredProcedure;
            parameters.ProcParamters = "@Code";
            parameters.Add("Code", Code, 36);
            DataTable dt = DAccess.DataTable(parameters);
            EntityStr = dt.Rows[0]["SortCode"].ToString();
            return EntityStr;
        }

        /// <summary>
        /// 获取供应商列表信息
        /// </summary>
        /// <param name="Counts">总数目</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页数量</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">排序方式</param>
        /// <returns></returns>
        public DataSet GetSupplierList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // This sets a static connection string seen by every user of BusinessRule.DbHelperSQL;
            // the paging call itself is made through a DbHelperSQLP built on
            // PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // All four paging helpers use this layout: entries 0 to 6 are inputs and entries 7 and
            // 8 are Int outputs read back after the call, so reordering the array breaks the
            // index-based assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
					new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
					new SqlParameter("@Id", SqlDbType.VarChar, 50),
					new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
					new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
						};
            // "*" requests every column of the view; @StrCondition carries a full SELECT statement
            // rather than a bare condition, and @Id receives the view's key column name.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // With StrCondition " and BussName like '%abc%'" the procedure gets "SELECT * FROM
            // View_Management_Supplier_Filter WHERE 1=1  and BussName like '%abc%'"; the whole
            // text has to fit the declared VarChar(8000) size.
            parameters[5].Value = "SELECT * FROM View_Management_Supplier_Filter WHERE 1=1 " + StrCondition;
            parameters[6].Value = "SupplierCode";
            // The page of rows comes back in a DataSet whose table is named RetDataSet.
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // The output values are available on the parameter objects only after RunProcedure
            // returns.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

        /// <summary>
        /// 获取服务列表信息
        /// </summary>
        /// <param name="Counts">总数目</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页数量</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">排序方式</param>
        /// <returns></returns>
        public DataSet GetServiceList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            // Same procedure call as GetSupplierList, with View_Management_Service_Filter as the
            // source view and ServiceCode as the key.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
					new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
					new SqlParameter("@Id", SqlDbType.VarChar, 50),
					new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
					new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
						};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = "SELECT * FROM View_Management_Service_Filter WHERE 1=1 " + StrCondition;
            parameters[6].Value = "ServiceCode";
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

        /// <summary>
        /// Pages orders through Proc_System_TurnPage the same way, reading
        /// View_Management_Order_Filter with OrderCode as the key; Operate calls it with OrderDate
        /// and Sort value 1.
        /// </summary>
        public DataSet GetOrderList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
					new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
					new SqlParameter("@Id", SqlDbType.VarChar, 50),
					new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
					new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
						};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = "SELECT * FROM View_Management_Order_Filter WHERE 1=1 " + StrCondition;
            parameters[6].Value = "OrderCode";
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

        /// <summary>
        /// Pages fee rows through the same procedure, reading view_HSPR_HandFees_Filter with FeesID
        /// as the key; Operate always asks for page 1 with 100 rows.
        /// </summary>
        public DataSet GetFeesList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
					new SqlParameter("@Sort", SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
					new SqlParameter("@Id", SqlDbType.VarChar, 50),
					new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
					new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
						};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The caller's condition already starts with "And", so it joins directly after "WHERE
            // 1=1 ".
            parameters[5].Value = "SELECT * FROM view_HSPR_HandFees_Filter WHERE 1=1 " + StrCondition;
            parameters[6].Value = "FeesID";
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

    }
}
