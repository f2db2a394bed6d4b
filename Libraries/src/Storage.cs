/*
 * Serves the warehouse-receipt screens: paged, filtered lists of inbound receipts and their lines,
 * of the approved purchase orders and purchase plans a receipt can draw from, their detail lines,
 * and the deletion of a receipt. Operate picks a handler by the OpType string and gives it the
 * first row of the incoming table as the set of filter values. List handlers build a WHERE
 * fragment, hand it to BaseGetData.GetList with a view name, page, page size and sort column, and
 * turn the result into EasyUI grid JSON. Detail and delete handlers instead call stored procedures
 * through DbHelperSQLP with VarChar(36) parameters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data; 
using ELBELIA.DBUtility;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// Storage relies on the inherited Bp for the login's SQL connection string, its role codes and
    /// the export filter slot.
    /// </summary>
    public class Storage : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, because every handler reads Data.Rows[0]; an empty
        /// table throws before dispatch. The static DbHelperSQL connection string is pointed at the
        /// login database first. An OpType that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            EasyUiTree myTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder Sb = new StringBuilder();
            string Result = "";
            switch (OpType)
            {
                case "StorageList":
                    Result = StorageList(Data);

                    break;
                case "PurchaseList":
                    Result = PurchaseList(Data);
                    break;
                case "PurchaseDetailList":
                    // Needs Id, WareHouseId, SupplierId, MaterialName and Num columns, since
                    // indexing a missing column throws; the procedure is told the request-type
                    // value "采购申请".
                    Result = PurchaseDetailList(dr["Id"].ToString(), dr["WareHouseId"].ToString(), dr["SupplierId"].ToString(), "采购申请", dr["MaterialName"].ToString(), dr["Num"].ToString());
                    break;
                case "PurchasePlanList":
                    Result = PurchasePlanList(Data);
                    break;
                case "PurchasePlanDetailList":
                    // Uses the same procedure as the purchase-request case, but with the type
                    // "采购计划" and the NumOrMaterialName column passed as the MaterialName
                    // parameter.
                    Result = PurchaseDetailList(dr["Id"].ToString(), dr["WareHouseId"].ToString(), dr["SupplierId"].ToString(), "采购计划", dr["NumOrMaterialName"].ToString(), dr["Num"].ToString());
                    break;
                case "StorageDelete":
                    Result = StorageDelete(Data);
                    break;
                case "StorageDetailList":
                    Result = StorageDetailList(Data);
                    break;
                //新通用方法
                case "PurchaseDetailList_New":
                    // The _New handlers take the whole table and test each column with
                    // Columns.Contains, so callers may leave out any filter column.
                    Result = PurchaseDetailList_New(Data);
                    break;
                case "PurchasePlanDetailList_New":
                    Result = PurchasePlanDetailList_New(Data);
                    break;
                default:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// 库存查询明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string  StorageDetailList(DataTable Data)
        {
            // Lists receipt lines from View_Tb_Mt_StorageDetail_Filter. The fragment always begins
            // with the role-based warehouse limit and adds one AND clause per filter; the columns
            // ReceiptStartDate, ReceiptEndDate, StorageType, WareHouseName, OriginatorName,
            // MaterialName, MaterialType, ReceiptSign, page and rows must exist, while Num,
            // Property and Specification are optional.
            int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];
          
            // Limits rows to warehouses granted to any of the login's roles.
            string WhereString = " AND WareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";
            // An empty start or end value adds no bound. The end value gets " 23:59:59" appended,
            // so a bare date as end bound still matches receipts made late on that day.
            if (dr["ReceiptStartDate"].ToString() != "")
            {
                WhereString = WhereString + " AND ReceiptDate >= '" + AppGlobal.ChkStr(dr["ReceiptStartDate"].ToString()) + "'";
            }
            if (dr["ReceiptEndDate"].ToString() != "")
            {
                WhereString = WhereString + " AND ReceiptDate <= '" + AppGlobal.ChkStr(dr["ReceiptEndDate"].ToString()) + " 23:59:59'";
            }

            if (dr["StorageType"] != null)
            {
                WhereString = WhereString + " AND StorageType  LIKE '%" + AppGlobal.ChkStr(dr["StorageType"].ToString()) + "%'";
            }

            //库房名称查询条件不为空
            if (!string.IsNullOrEmpty(dr["WareHouseName"].ToString()))
            {
                //库房名称查询条件多个
                WhereString += "  and WareHouseName in (";
                // A comma-separated WareHouseName becomes an exact IN list with single quotes
                // doubled, so "A,B" gives "and WareHouseName in ('A','B')" and a single name gives
                // a one-item list.
                for (int i = 0; i < dr["WareHouseName"].ToString().Split(',').Length; i++)
                {
                    if (i > 0)
                    {
                        WhereString += ",";
                    }
                    WhereString += "'" + dr["WareHouseName"].ToString().Split(',')[i].Replace("'", "''") + "'";
                }
                WhereString += ") ";
            }

            if (dr["OriginatorName"] != null)
            {
                WhereString = WhereString + " AND OriginatorName  LIKE '%" + AppGlobal.ChkStr(dr["OriginatorName"].ToString()) + "%'";
            }
            if (dr["MaterialName"] != null)
            {
                WhereString = WhereString + " AND MaterialName  LIKE '%" + AppGlobal.ChkStr(dr["MaterialName"].ToString()) + "%'";
            }
            if (dr["MaterialType"] != null)
            {
                WhereString = WhereString + " AND MaterialTypeName  LIKE '%" + AppGlobal.ChkStr(dr["MaterialType"].ToString()) + "%'";
            }
            if (dr["ReceiptSign"] != null)
            {
                WhereString = WhereString + " AND ReceiptSign  LIKE '%" + AppGlobal.ChkStr(dr["ReceiptSign"].ToString()) + "%'";
            }
            // Only these three filters are skipped when their column is absent or empty; each is a
            // contains match with quotes doubled.
            if (Data.Columns.Contains("Num")&&!string.IsNullOrEmpty(dr["Num"].ToString()))
            {
                WhereString = WhereString + " and Num like '%" + dr["Num"].ToString().Replace("'", "''") + "%'";
            }
            if (Data.Columns.Contains("Property") && !string.IsNullOrEmpty(dr["Property"].ToString()))
            {
                WhereString = WhereString + " and Property like '%" + dr["Property"].ToString().Replace("'", "''") + "%'";
            }
            if (Data.Columns.Contains("Specification") && !string.IsNullOrEmpty(dr["Specification"].ToString()))
            {
                WhereString = WhereString + " and  Specification like '%" + dr["Specification"].ToString().Replace("'", "''") + "%'";
            }

            //导出用
            Bp.LoginExcelSQL = WhereString;

            // The page number and page size come from the row's page and rows columns; results are
            // ordered on ReceiptDate with order flag 1, keyed on Id.
            DataSet ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out pageCount, out recordCount, WhereString.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReceiptDate", 1, "View_Tb_Mt_StorageDetail_Filter", "Id");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        

        /// <summary>
        /// 删除入库单
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private String StorageDelete(DataTable Data)
        {
            // Runs Proc_Mt_StorageInsDelete for the receipt whose Id is in the first row and
            // returns an empty string whatever the procedure does.
            string Result = "";
            DataRow dr = Data.Rows[0];
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@Id",SqlDbType.VarChar,36),
            };
            param[0].Value = dr["Id"].ToString();
            ELBELIA.DBUtility.DbHelperSQLP dbs = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dbs.RunProcedure("Proc_Mt_StorageInsDelete", param);
            return Result;

        }
        /// <summary>
        /// 采购计划下达之后，库房这里要能看到
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string PurchasePlanList(DataTable Data)
        {
            // Lists purchase plans from View_Tb_MT_PurchasePlan_Filter for the receipt screen. A
            // plan is kept only while PlanDate plus the configured number of days is not before
            // now: with 30 days, a plan dated 10 days ago gives a value 20 days ahead and is kept,
            // one dated 40 days ago is dropped.
            int pageCount;
            int recordCount;

            DataRow dr = Data.Rows[0];
            //采购计划在失效天数内有效
            string WhereString = "";
            int LoseTime = Mt_Common.PurchaseLoseTime();
            WhereString = WhereString + " AND DATEADD(DAY," + LoseTime.ToString() + ",PlanDate)>=GETDATE()";

            // Unlike the receipt lists, the end bound here gets no end-of-day time added.
            if (dr["PurchaseStartDate"].ToString() != "")
            {
                WhereString = WhereString + " AND PlanDate >= '" + AppGlobal.ChkStr(dr["PurchaseStartDate"].ToString()) + "'";
            }
            if (dr["PurchaseEndDate"].ToString() != "")
            {
                WhereString = WhereString + " AND PlanDate <= '" + AppGlobal.ChkStr(dr["PurchaseEndDate"].ToString()) + "'";
            }

            if (dr["DepName"] != null)
            {
                WhereString = WhereString + " AND ISNULL(DepName,'')  LIKE '%" + AppGlobal.ChkStr(dr["DepName"].ToString()) + "%'";
            }
            //该计划还有未采购的物品
            WhereString += " AND Id IN (SELECT PlanId FROM Tb_Mt_PurchasePlanDetail   WHERE PlanId = View_Tb_MT_PurchasePlan_Filter.Id    AND ISNULL(PlanQuantity, 0) - ISNULL(InCount, 0) > 0)";

            // Keeps only plans with a detail line whose InWareHouseId equals the requested
            // WareHouseId, and only those in state '已审核'; there is no empty check, so an empty
            // WareHouseId matches only lines whose InWareHouseId is ''.
            WhereString = WhereString + " AND Id IN (SELECT PlanId FROM View_Tb_Mt_PurchasePlanDetail_Filter "
                + " WHERE InWareHouseId='" + dr["WareHouseId"].ToString().Replace("'", "''") + "' )" + "  and  [state]='已审核'";

            if (dr["PurchaseNum"] != null)
            {
                WhereString = WhereString + " AND PlanNum  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseNum"].ToString()) + "%'";
            }
            
            // Ordered on PlanNum with order flag 0, paged by the row's page and rows values.
            DataSet ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out pageCount, out recordCount, WhereString.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PlanNum", 0, "View_Tb_MT_PurchasePlan_Filter", "Id");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 请购单明细
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="WareHouseId"></param>
        /// <returns></returns>
        private string PurchaseDetailList(string Id, string WareHouseId, string SupplierId, string Type, string MaterialName, string Num)
        {
            // Feeds the six values to Proc_Mt_GetStoragePurchaseDetailList in a fixed order that
            // must match the parameter array; the same procedure serves request and plan details,
            // told apart by @Type.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@Id",SqlDbType.VarChar,36),
                new SqlParameter("@WareHouseId",SqlDbType.VarChar,36),
                  new SqlParameter("@SupplierId",SqlDbType.VarChar,36),
                 new SqlParameter("@Type",SqlDbType.VarChar,36),
                  new SqlParameter("@MaterialName",SqlDbType.VarChar,36),
                 new SqlParameter("@Num",SqlDbType.VarChar,36)
               
            };
            param[0].Value = Id;
            param[1].Value = WareHouseId;
            param[2].Value = SupplierId;
            param[3].Value = Type;
            param[4].Value = MaterialName;
            param[5].Value = Num;
           
           
            ELBELIA.DBUtility.DbHelperSQLP dbs = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            // The first table of the result set is returned as plain JSON from FromDataTable, not
            // in the paged grid format the list handlers use.
            DataTable dt = dbs.RunProcedure("Proc_Mt_GetStoragePurchaseDetailList", param, "RetDataSet").Tables[0];
            return JSONHelper.FromDataTable(dt);

        }

        /// <summary>
        /// Lists purchase orders from View_Tb_Mt_Purchase_Filter that can still be received: the
        /// purchase warehouse is granted to one of the login's roles, PurchaseDate is within the
        /// configured number of days, the type is not '计划采购', the state is '已审核', and DepName,
        /// PurchaseNum and the receiving warehouse id give contains matches.
        /// </summary>
        private string PurchaseList(DataTable Data)
        {
            int pageCount;
            int recordCount;

            DataRow dr = Data.Rows[0];

            //采购单在失效天数内有效
            int LoseTime = Mt_Common.PurchaseLoseTime();


            string WhereString = " AND PurchaseWareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";
            WhereString = WhereString + " AND DATEADD(DAY," + LoseTime.ToString() + ",PurchaseDate)>=GETDATE()";

            if (dr["PurchaseStartDate"].ToString() != "")
            {
                WhereString = WhereString + " AND PurchaseDate >= '" + AppGlobal.ChkStr(dr["PurchaseStartDate"].ToString()) + "'";
            }
            if (dr["PurchaseEndDate"].ToString() != "")
            {
                WhereString = WhereString + " AND PurchaseDate <= '" + AppGlobal.ChkStr(dr["PurchaseEndDate"].ToString()) + "'";
            }
            //入库单不应允许使用计划采购的采购单
            WhereString = WhereString + " AND PurchaseType<>'计划采购'";
            //只取已审核的采购单
            WhereString = WhereString + " AND State='已审核'";
            if (dr["DepName"] != null)
            {
                WhereString = WhereString + " AND DepName  LIKE '%" + AppGlobal.ChkStr(dr["DepName"].ToString()) + "%'";
            }
            if (dr["PurchaseNum"] != null)
            {
                WhereString = WhereString + " AND PurchaseNum  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseNum"].ToString()) + "%'";
            }

            if (dr["WareHouseId"] != null)
            {
                WhereString = WhereString + " AND InWareHouseId  LIKE '%" + AppGlobal.ChkStr(dr["WareHouseId"].ToString()) + "%'";
            }
            // Keeps orders with at least one detail line where InCount is below Quantity; a line
            // whose InCount is NULL does not satisfy this comparison in SQL, unlike the ISNULL
            // form used for plans.
            WhereString = WhereString + " and Id in (select PurchaseId from Tb_Mt_PurchaseDetail where InCount<Quantity)";
            // Ordered on PurchaseDate with order flag 1, paged by the row's page and rows values.
            DataSet ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out pageCount, out recordCount, WhereString.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PurchaseDate", 1, "View_Tb_Mt_Purchase_Filter", "Id");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }

        /// <summary>
        /// Static, so it takes the connection string as an argument instead of reading Bp; it runs
        /// Proc_Mt_DeleteStorageDetail for one receipt Id and returns nothing.
        /// </summary>
        public static void DeleteStorageDetail(String LoginSQLConnStr,String StorageId)
        {
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@Id",SqlDbType.VarChar,36)
            };
            param[0].Value = StorageId;

            ELBELIA.DBUtility.DbHelperSQLP dbs = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dbs.RunProcedure("Proc_Mt_DeleteStorageDetail", param);
        }

        

        /// <summary>
        /// 取得入库列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StorageList(DataTable Data)
        {
            // Lists receipt headers from View_Tb_Mt_Storage_Filter under the same role-based
            // warehouse limit and date rules as the line list. StorageType is an exact match
            // applied only when non-empty, WareHouseName is a single contains match rather than a
            // list, and State is optional.
            int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];
            string WhereString = " AND WareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";
            if (dr["ReceiptStartDate"].ToString() != "")
            {
                WhereString = WhereString + " AND ReceiptDate >= '" + AppGlobal.ChkStr(dr["ReceiptStartDate"].ToString()) + "'";
            }
            if (dr["ReceiptEndDate"].ToString() != "")
            {
                WhereString = WhereString + " AND ReceiptDate <= '" + AppGlobal.ChkStr(dr["ReceiptEndDate"].ToString()) + " 23:59:59'";
            }
            if (dr["StorageType"] != null)
            {
                if (dr["StorageType"].ToString()!="")
                {
                    WhereString = WhereString + " AND StorageType  = '" + AppGlobal.ChkStr(dr["StorageType"].ToString()) + "'";
                }
               
            }
            if (dr["WareHouseName"] != null)
            {
                WhereString = WhereString + " AND WareHouseName  LIKE '%" + AppGlobal.ChkStr(dr["WareHouseName"].ToString()) + "%'";
            }
            if (dr["OriginatorName"] != null)
            {
                WhereString = WhereString + " AND OriginatorName  LIKE '%" + AppGlobal.ChkStr(dr["OriginatorName"].ToString()) + "%'";
            }
            if (dr["ReceiptSign"] != null)
            {
                WhereString = WhereString + " AND ReceiptSign  LIKE '%" + AppGlobal.ChkStr(dr["ReceiptSign"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("State"))
            {
                if (dr["State"].ToString() != "")
                {
                    WhereString = WhereString + " AND [State]= '" + AppGlobal.ChkStr(dr["State"].ToString()) + "'";
                }
            }
            // Ordered on ReceiptSign with order flag 1.
            DataSet ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out pageCount, out recordCount, WhereString.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReceiptSign", 1, "View_Tb_Mt_Storage_Filter", "Id");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }

        #region 新通用方法

         //请购单(采购单)明细
        private string PurchaseDetailList_New(DataTable Data)
        {
        // Lists purchase order lines from View_Tb_Mt_PurchaseDetail_Filter. Each filter is added
        // only when its column is present and non-empty, so a row without filter values returns
        // lines from every order; Id is matched against PurchaseId.
        int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];
            string strMaterialName_Num = "";
            string strWhereString = " ";
      
            //支持多条件
            if (Data.Columns.Contains("Id") && dr["Id"].ToString() != "")
            {
                strWhereString = strWhereString + " and PurchaseId = '" + dr["Id"].ToString().Replace("'", "''") + "'";
            }
            if (Data.Columns.Contains("SupplierId") && dr["SupplierId"].ToString() != "")
            {
                strWhereString = strWhereString + " and SupplierId = '" + dr["SupplierId"].ToString().Replace("'", "''") + "'";
            }
            if (Data.Columns.Contains("MaterialName") && dr["MaterialName"].ToString() != "")
            {
                strWhereString = strWhereString + " and MaterialName like '%" + AppGlobal.ChkStr(dr["MaterialName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Num") && dr["Num"].ToString() != "")
            {
                strWhereString = strWhereString + " and Num like '%" + AppGlobal.ChkStr(dr["Num"].ToString()) + "%'";
            }

            // The combined search box splits on '|' and ANDs one clause per non-empty term, each
            // matching MaterialName or Num: "bolt|M8" gives two clauses, both of which must hold.
            // Because the test is IndexOf > 0, a value whose only pipe is its first character,
            // such as "|x", goes to the single-term branch and is searched as "|x".
            if (Data.Columns.Contains("hiNumOrMaterialName") && !string.IsNullOrEmpty(dr["hiNumOrMaterialName"].ToString()))
            {
                //界面已决定为模糊查询
                strMaterialName_Num = dr["hiNumOrMaterialName"].ToString().Trim();
                //多条件查询方法
                if (strMaterialName_Num.IndexOf("|") > 0)
                {
                    string[] arrFinder = strMaterialName_Num.Split('|');
                    foreach (string var in arrFinder)
                    {
                        if (var != "")
                        {
                            strWhereString = strWhereString + " and ( MaterialName like '%" + AppGlobal.ChkStr(var) + "%' or  Num like '%" + AppGlobal.ChkStr(var) + "%')";
                        }
                    }
                }
                else
                {
                    strWhereString = strWhereString + " and ( MaterialName like '%" + AppGlobal.ChkStr(strMaterialName_Num) + "%' or  Num like '%" + AppGlobal.ChkStr(strMaterialName_Num) + "%')";
                }
            }
            // Always fetches page 1 with a page size of 1000, ordered on Id with flag 0, so no
            // more than 1000 lines come back.
            DataSet ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhereString.ToString(), 1, 1000, "Id", 0, "View_Tb_Mt_PurchaseDetail_Filter", "Id");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }

        //计划采购单明细
        private string PurchasePlanDetailList_New(DataTable Data)
        {
           // Same filter building as the purchase line list, but against
           // View_Tb_Mt_PurchasePlanDetail_filter, with Id matched to PlanId and an optional
           // WareHouseId matched exactly to InWareHouseId.
           int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];
            string strMaterialName_Num = "";
            string strWhereString = " ";
          
            //支持多条件
              if (Data.Columns.Contains("Id") && dr["Id"].ToString() != "")
            {
                strWhereString = strWhereString + " and PlanId = '" + dr["Id"].ToString().Replace("'", "''") + "'";
            }
            if (Data.Columns.Contains("WareHouseId") && dr["WareHouseId"].ToString() != "")
            {
                strWhereString = strWhereString + " and InWareHouseId = '" + dr["WareHouseId"].ToString().Replace("'", "''") + "'";
            }
              if (Data.Columns.Contains("SupplierId") && dr["SupplierId"].ToString() != "")
            {
                strWhereString = strWhereString + " and SupplierId = '" + dr["SupplierId"].ToString().Replace("'", "''") + "'";
            }
            if (Data.Columns.Contains("MaterialName") && dr["MaterialName"].ToString() != "")
            {
                strWhereString = strWhereString + " and MaterialName like '%" + AppGlobal.ChkStr(dr["MaterialName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Num") && dr["Num"].ToString() != "")
            {
                strWhereString = strWhereString + " and Num like '%" + AppGlobal.ChkStr(dr["Num"].ToString()) + "%'";
            }

            if (Data.Columns.Contains("hiNumOrMaterialName") && !string.IsNullOrEmpty(dr["hiNumOrMaterialName"].ToString()))
            {
                //界面已决定为模糊查询
                strMaterialName_Num = dr["hiNumOrMaterialName"].ToString().Trim();
                //多条件查询方法
                if (strMaterialName_Num.IndexOf("|") > 0)
                {
                    string[] arrFinder = strMaterialName_Num.Split('|');
                    foreach (string var in arrFinder)
                    {
                        if (var != "")
                        {
                            strWhereString = strWhereString + " and ( MaterialName like '%" + AppGlobal.ChkStr(var) + "%' or  Num like '%" + AppGlobal.ChkStr(var) + "%')";
                        }
                    }
                }
                else
                {
                    strWhereString = strWhereString + " and ( MaterialName like '%" + AppGlobal.ChkStr(strMaterialName_Num) + "%' or  Num like '%" + AppGlobal.ChkStr(strMaterialName_Num) + "%')";
                }
            }
            // Fixed page 1 of up to 1000 lines, ordered on Id with flag 0.
            DataSet ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhereString.ToString(), 1, 1000, "Id", 0, "View_Tb_Mt_PurchasePlanDetail_filter", "Id");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }


        #endregion
    }
}
