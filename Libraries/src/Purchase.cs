/*
 * Serves the purchase screens through an OpType dispatcher that reads its inputs from the first
 * row of the posted DataTable. Each handler returns JSON, "true", or a message that starts with
 * "false:". List and supplier searches build an AND-joined filter string, which BaseGetData pages
 * through a filter view. Deletion, the monthly sporadic-spend lookup and two static detail helpers
 * go through stored procedures. The workflow lookup matches a purchase amount against configured
 * money ranges. CalculationRows takes the material lines of a draft purchase as JSON and fills in
 * stock, safe stock, a suggested quantity, a price with its source, and a buying method for the
 * chosen inbound warehouse.
 */
using ELBELIA.DBUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Globalization;
using ELBELIA.Model.Mt;
using ELBELIA.BLL.Mt;
using Common;
using Dapper;

namespace Libraries
{
    public partial class Purchase : PubInfo
    {


        public override string Operate(string OpType, DataTable Data)
        {
            // Set before dispatch so that business-layer classes used by the handlers connect with
            // the logged-in connection string.
            DbHelperSQL.ConnectionString = this.Bp.LoginSQLConnStr;
            string strjson = "";
            EasyUiTree euTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr0 = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            // An OpType not listed falls through, and the caller gets an empty string.
            switch (OpType)
            {


                // 采购列表
                case "PurchaseList":
                    strjson = PurchaseList(Data);
                    break;
                case "PurchaseDelete":
                    strjson = PurchaseDelete(Data);
                    break;
                case "CalculationRows":
                    strjson = CalculationRows(Data);
                    break;
                case "SelSupplier":
                    strjson = SelSupplier(Data);
                    break;
                case "SelWorkFlow":
                    strjson = SelWorkFlow(Data);
                    break;
                case "CheckSporadicPrice":
                    strjson = CheckSporadicPrice(Data);
                    break;
            }
            return strjson;
        }

        // 验证零星自购采购，选择仓库后，再当月该仓库物资自购总额是否超过仓库物资限额
        private string CheckSporadicPrice(DataTable data)
        {
            // The result is a plain "true" only when the month's spend plus this selection stays
            // within the warehouse limit. Every other outcome is a "false:" message the client can
            // show.
            string result = "false";
            DataRow dr0 = data.Rows[0];
            // ToString on a DBNull value gives an empty string, so a null warehouse id reaches the
            // empty check below.
            string InWareHouseId = dr0["InWareHouseId"] != null ? dr0["InWareHouseId"].ToString() : "";//物资仓库ID
            string NoTaxAmountMoney = dr0["NoTaxAmountMoney"] != null ? dr0["NoTaxAmountMoney"].ToString() : "";//此次选择后未税总额合计
            string PlanDate = dr0["PlanDate"] != null ? dr0["PlanDate"].ToString() : "";// 计划日期

            if (InWareHouseId == "")
            {
                result = "false:没有选择仓库";
                return result;
            }
            try
            {
                // Supplies the warehouse's PurchaseLimit; if no warehouse is found, the limit
                // becomes 0, and any positive total then fails.
                Tb_Mt_WareHouse wareHouse = new Bll_Tb_Mt_WareHouse().GetModel(InWareHouseId);
                //查询当月自购总额
                SqlParameter[] parameters = { 
                                                new SqlParameter("@WareHouseId", SqlDbType.VarChar,36)
                                                ,new SqlParameter("@PlanDate", SqlDbType.VarChar,36)
                                            };
                parameters[0].Value = InWareHouseId;
                parameters[1].Value = PlanDate;
                DbHelperSQLP dbp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                // The first row's NoTaxAmount is read as the amount already bought for this
                // warehouse and plan date; a result with no rows throws and lands in the catch.
                DataTable dt = dbp.RunProcedure("Proc_Mt_GetSporadicPrice", parameters, "RetDataSet").Tables[0];

                decimal TotalAmount = AppGlobal.StrToDec(dt.Rows[0]["NoTaxAmount"].ToString());
                // A null PurchaseLimit makes the lifted decimal? comparison false, so such a
                // warehouse is reported as over its limit. Example: 800 already spent plus 150
                // against a limit of 1000 gives 950 <= 1000, so "true"; with 300 instead, 1100
                // exceeds it.
                decimal? PurchaseLimit = wareHouse != null ? wareHouse.PurchaseLimit : 0;
                if (TotalAmount + AppGlobal.StrToDec(NoTaxAmountMoney) <= PurchaseLimit)
                {
                    result = "true";
                }
                else
                {
                    result = "false:该仓库在此月零星采购金额已达上限";
                }
            }
            catch (Exception ex)
            {
                // Any exception is returned as text after "false:" instead of being thrown to the
                // caller.
                result = "false:"+ex.Message;
            }
            return result;
        }

        private string PurchaseDelete(DataTable Data)
        {
            // Sends the row's Id to the purchase delete procedure and always returns an empty
            // string.
            string strjson = "";
            DataTable dt = new DataTable();
            DataRow dr = Data.Rows[0];
            DbHelperSQL.ConnectionString = this.Bp.LoginSQLConnStr.ToString();
            
            SqlParameter[] parameters = { 
                                                new SqlParameter("@Id", SqlDbType.VarChar,36)
                                            };
            parameters[0].Value = dr["Id"].ToString();
            DbHelperSQLP dbp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            dbp.RunProcedure("Proc_Mt_PurchaseInsDelete", parameters);
            return strjson;
        }

        private string SelWorkFlow(DataTable Data)
        {
            string strjson = "";
            DataRow dr = Data.Rows[0];
            decimal PurchaseMoney = AppGlobal.StrToDec(dr["PurchaseMoney"].ToString());

            //查询出对应的流程
            Bll_Tb_Mt_PurchaseWorkFlow pwflow = new Bll_Tb_Mt_PurchaseWorkFlow();
            // Matches workflows whose Filter starts with the posted prefix and whose StartMoney to
            // EndMoney range holds the amount, both ends inclusive. InvariantCulture keeps a "."
            // decimal point in the SQL text. Example: 5000 matches a range of 1000 to 10000 and
            // also one of 5000 to 5000.
            DataTable dtFlow = pwflow.GetList(1, "Filter like '" + dr["Filter"].ToString().Replace("'", "''") + "%' AND StartMoney<=" + PurchaseMoney.ToString(CultureInfo.InvariantCulture) + " AND EndMoney>=" + PurchaseMoney.ToString(CultureInfo.InvariantCulture), "WorkFlowId ASC").Tables[0];
            // No match is reported as a "false:" message, not as an empty JSON array.
            if (dtFlow.Rows.Count > 0)
            {
                strjson = JSONHelper.FromDataTable(dtFlow);
            }
            else
            {
                strjson = "false:没有绑定流程";
                
            }
            return strjson;
        }

        private string SelSupplier(DataTable Data)
        {
            // Pages suppliers from the supplier-material view, limited to suppliers bound to the
            // chosen warehouse and material and not deleted, and sorted by Price.
            string strjson = "";
            int pageCount, recordCount;
            DataRow dr0 = Data.Rows[0];
            string strFilter = "";
            if (dr0["SupplierName"] != null)
            {
                strFilter += " AND SupplierName  LIKE '%" + AppGlobal.ChkStr(dr0["SupplierName"].ToString()) + "%'";
            }

            strFilter += " AND SupplierId IN(SELECT SupplierId FROM Tb_Mt_SupplierWareHouse WHERE WareHouseId='" + dr0["InWareHouseId"].ToString().Replace("'", "''") + "' AND MaterialId='" + dr0["MaterialId"].ToString().Replace("'", "''") + "')";
            strFilter += " AND ISNULL(IsDelete,0)=0";
            // Any non-empty ExamineState narrows the list to ExamineState 0; the posted value
            // itself is not used in the filter.
            if (dr0["ExamineState"] != null && dr0["ExamineState"].ToString() != "")
            {
                strFilter += " AND ExamineState=0";
            }
            // page and rows come from the grid request and must convert to integers, otherwise
            // Convert throws.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strFilter.ToString(), Convert.ToInt32(dr0["page"]), Convert.ToInt32(dr0["rows"].ToString()), "Price", 0, "View_Tb_Mt_SupplierMaterial_Filter", "Id");
            strjson = JSONHelper.ToEasyUiGrid(ds);
            return strjson;
        }

        private string SaveChoise(DataTable Data)
        {
            string strjson = "";
            return strjson;
        }

        private string PurchaseList(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr0 = Data.Rows[0];
            // The base filter keeps only purchases whose warehouse appears in Tb_Mt_Permissions
            // for the login's roles. LoginRoles is placed inside IN(...) as is, so it has to be a
            // comma-separated list of SQL values.
            string strFilter = " AND PurchaseWareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + this.Bp.LoginRoles + "))";

            // Each date bound is optional and skipped when empty; both bounds are inclusive.
            if (dr0["PurchaseStartDate"].ToString() != "")
            {
                strFilter += " AND PurchaseDate >= '" + AppGlobal.ChkStr(dr0["PurchaseStartDate"].ToString()) + "'";
            }
            if (dr0["PurchaseEndDate"].ToString() != "")
            {
                strFilter += " AND PurchaseDate <= '" + AppGlobal.ChkStr(dr0["PurchaseEndDate"].ToString()) + "'";
            }
            // Each remaining field adds a substring match joined with AND, so every value given
            // narrows the list further.
            if (dr0["PurchaseType"] != null)
            {
                strFilter += " AND PurchaseType  LIKE '%" + AppGlobal.ChkStr(dr0["PurchaseType"].ToString()) + "%'";
            }
            if (dr0["DepName"] != null)
            {
                strFilter += " AND DepName  LIKE '%" + AppGlobal.ChkStr(dr0["DepName"].ToString()) + "%'";
            }
            if (dr0["PurchaseNum"] != null)
            {
                strFilter += " AND PurchaseNum  LIKE '%" + AppGlobal.ChkStr(dr0["PurchaseNum"].ToString()) + "%'";
            }
            if (dr0["Originator"] != null)
            {
                strFilter += " AND Originator  LIKE '%" + AppGlobal.ChkStr(dr0["Originator"].ToString()) + "%'";
            }
            if (dr0["InWareHouseName"] != null)
            {
                strFilter += " AND InWareHouseName  LIKE '%" + AppGlobal.ChkStr(dr0["InWareHouseName"].ToString()) + "%'";
            }
            if (dr0["PurchaseWareHouseName"] != null)
            {
                strFilter += " AND PurchaseWareHouseName  LIKE '%" + AppGlobal.ChkStr(dr0["PurchaseWareHouseName"].ToString()) + "%'";
            }
            // Pages the purchase view sorted by PurchaseNum and returns the page in EasyUI grid
            // form with the total record count.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strFilter.ToString(), Convert.ToInt32(dr0["page"]), Convert.ToInt32(dr0["rows"].ToString()), "PurchaseNum", 1, "View_Tb_Mt_Purchase_Filter", "Id");

            string strjson = JSONHelper.ToEasyUiGrid(ds);
            return strjson;
        }
        /// <summary>
        /// 获取采购详细
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static DataSet GetPurchaseDetailList(string LoginSQLConnStr, string Id)
        {
            // Sets the static connection string, runs the detail procedure for the purchase id,
            // and returns the whole DataSet for the caller to read.
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters = { 
                                                new SqlParameter("@PurchaseId", SqlDbType.VarChar,36)
                                            };
            parameters[0].Value = Id;
            DbHelperSQLP dbp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = dbp.RunProcedure("Proc_Mt_GetPurchaseDetailList", parameters, "RetDataSet");
            return ds;
        }

        /// <summary>
        /// 删除采购详细
        /// </summary>
        /// <param name="LoginSQLConnStr"></param>
        /// <param name="PurchaseId"></param>
        public static void DeletePurchaseDetail(string LoginSQLConnStr, string PurchaseId)
        {
            // Sets the static connection string, then runs the detail delete procedure for the
            // given purchase id; nothing is returned.
            DbHelperSQL.ConnectionString = LoginSQLConnStr.ToString();
            SqlParameter[] parameters = { 
                                                new SqlParameter("@PurchaseId", SqlDbType.VarChar,36)
                                            };
            parameters[0].Value = PurchaseId;
            DbHelperSQLP dbp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            dbp.RunProcedure("Proc_Mt_DeletePurchaseDetail", parameters);
        }

        /// <summary>
        /// Fills in each line of the CalResult JSON for warehouse InWareHouseId and returns the
        /// same table as JSON, or "false:NoRows" when the JSON has no lines. Every column written
        /// below must already exist in that JSON table, or the DataRow assignment throws.
        /// </summary>
        public string CalculationRows(DataTable Data)
        {
            // Marks whether the current line already has a price. It is reset at the end of each
            // line so that the three-step price fallback starts fresh for the next one.
            bool HaveRows = false;
            DataRow dr0 = Data.Rows[0];
            string strjson = "";
            DataTable dtRows = JSONHelper.JsonToDataTable(dr0["CalResult"].ToString());
            // The Dapper connection serves the parameterised stock and warehouse-material lookups
            // for every line.
            IDbConnection db = new SqlConnection(this.Bp.LoginSQLConnStr);
            if (dtRows.Rows.Count > 0)
            {
                Bll_Tb_Mt_WareHouseMaterial bllWHM = new Bll_Tb_Mt_WareHouseMaterial(this.Bp.LoginSQLConnStr);
                foreach (DataRow drM in dtRows.Rows)
                {
                    decimal SafeCount = 0.0M;
                    decimal StoreCountRec = 0.0M;
                    //获取库存数量
                    List<Tb_Mt_Store> lis = db.Query<Tb_Mt_Store>("select Id,WareHouseId,MaterialId,Quantity FROM Tb_Mt_Store where WareHouseId=@WareHouseId and MaterialId=@MaterialId", new { WareHouseId = dr0["InWareHouseId"].ToString(), MaterialId = drM["MaterialId"].ToString() }).ToList();
                    if (lis != null && lis.Count > 0)
                    {
                        // Only the first matching stock row is used; the stored value is parsed
                        // back to decimal for the quantity calculation.
                        drM["StoreCount"] = lis[0].Quantity;
                        StoreCountRec = DataSecurity.StrToDecimal(drM["StoreCount"].ToString());
                    }
                    else
                    {
                        drM["StoreCount"] = "0.00";
                    }
                    //获取安全库存数量
                    List<Tb_Mt_WareHouseMaterial> WareHouseMaterialList = db.Query<Tb_Mt_WareHouseMaterial>("select Id,WareHouseId,MaterialId,SafeCount,BuyMethod,Price,Taxes,NoTaxPrice,DepositPlace FROM Tb_Mt_WareHouseMaterial where WareHouseId=@WareHouseId and MaterialId=@MaterialId", new { WareHouseId = dr0["InWareHouseId"].ToString(), MaterialId = drM["MaterialId"].ToString() }).ToList();
                    if (WareHouseMaterialList != null && WareHouseMaterialList.Count > 0)
                    {
                        // Safe stock comes from the first warehouse-material binding; without one,
                        // safe stock counts as zero.
                        drM["SafeCount"] = WareHouseMaterialList[0].SafeCount;
                        SafeCount = DataSecurity.StrToDecimal(drM["SafeCount"].ToString());
                    }
                    else
                    {
                        drM["SafeCount"] = "0.00";
                    }

                    // The suggested quantity is safe stock minus current stock, raised to 1 when
                    // it is not positive. Example: safe 50 and stock 20 give 30; safe 10 and stock
                    // 15 give -5, so 1; no records at all give 0, so 1.
                    decimal Quantity = SafeCount - StoreCountRec;
                    if (Quantity <= 0)
                        Quantity = 1;
                    drM["Quantity"] = Quantity;

                    //获取物资参考价
                    //建立报价优先级： 供方,选择的第一个供方报价 > 物资参考价（物资组下的物资） > 0.00



                    // 遍历物资报价单，选择已通过审核的供方报价
                    Bll_Tb_Mt_SupplierMaterial bllSupplierMaterial = new Bll_Tb_Mt_SupplierMaterial(Bp.LoginSQLConnStr);
                    DbHelperSQL.ConnectionString = this.Bp.LoginSQLConnStr;
                    DbHelperSQLP dbp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    // Lists quotes for this material from suppliers bound to the warehouse,
                    // cheapest NoTaxPrice first, so the first approved supplier found also has the
                    // lowest untaxed price among approved ones.
                    DataTable dtSpmList = dbp.Query("select *  FROM View_Tb_Mt_SupplierMaterial_Filter where ISNULL(IsDelete, 0) = 0 AND MaterialId = '" + drM["MaterialId"].ToString().Replace("'", "''") + "' AND SupplierId IN(SELECT SupplierId FROM Tb_Mt_SupplierWareHouse WHERE WareHouseId = '" + dr0["InWareHouseId"].ToString().Replace("'", "''") + "') order by NoTaxPrice asc").Tables[0];
                    if (dtSpmList.Rows.Count > 0)
                    {
                        //遍历找到第一个合法的供方报价
                        int ChooiseCount = 0; //如果选择了供方报价那么就备份到变量里,循环到下一条时break;
                        // Only suppliers whose ExamineState is 0 qualify. ChooiseCount becomes
                        // nonzero after the first qualifying one, so the loop breaks on the next
                        // pass.
                        for (int i = 0; i < dtSpmList.Rows.Count; i++)
                        {
                            if (ChooiseCount > 0) break;
                            var SpmRow = dtSpmList.Rows[i];
                            Tb_Mt_Supplier modelS = new Bll_Tb_Mt_Supplier(this.Bp.LoginSQLConnStr).GetModel(SpmRow["SupplierId"].ToString());
                            if (modelS != null && modelS.ExamineState == 0)
                            {
                                // Price is copied as text, while NoTaxPrice and Taxes are parsed
                                // to decimals before storing.
                                drM["BasePrice"] = SpmRow["Price"].ToString();
                                drM["Price"] = SpmRow["Price"].ToString();
                                drM["SupplierId"] = SpmRow["SupplierId"].ToString();
                                drM["SupplierName"] = SpmRow["SupplierName"].ToString();
                                drM["BasePriceFrom"] = "供方报价";
                                drM["NoTaxPrice"] = AppGlobal.StrToDec(SpmRow["NoTaxPrice"].ToString());
                                drM["Taxes"] = AppGlobal.StrToDec(SpmRow["Taxes"].ToString());
                                HaveRows = true;
                                ChooiseCount++;
                            }
                        }
                    }

                    // Second fallback: the price fields of the warehouse-material binding, with
                    // the source labelled accordingly.
                    if (!HaveRows)
                    {
                        List<Tb_Mt_WareHouseMaterial> WareHouseMaterialList2 = db.Query<Tb_Mt_WareHouseMaterial>("select Id,WareHouseId,MaterialId,SafeCount,BuyMethod,Price,Taxes,NoTaxPrice,DepositPlace FROM Tb_Mt_WareHouseMaterial where WareHouseId=@WareHouseId AND MaterialId=@MaterialId", new { WareHouseId = dr0["InWareHouseId"].ToString(), MaterialId = drM["MaterialId"].ToString() }).ToList();
                        if (WareHouseMaterialList2 != null && WareHouseMaterialList2.Count > 0)
                        {
                            drM["BasePrice"] = WareHouseMaterialList2[0].Price;
                            drM["Price"] = WareHouseMaterialList2[0].Price;
                            drM["BasePriceFrom"] = "物资参考价";
                            drM["NoTaxPrice"] = WareHouseMaterialList2[0].NoTaxPrice;
                            drM["Taxes"] = WareHouseMaterialList2[0].Taxes;
                            HaveRows = true;
                        }
                    }


                    // Last fallback: zero prices and a source label marking the price as not set.
                    if (!HaveRows)
                    {
                        drM["BasePrice"] = "0.00";
                        drM["Price"] = "0.00";
                        drM["BasePriceFrom"] = "未设置";
                        drM["NoTaxPrice"] = "0.00";
                        drM["Taxes"] = "0.00";
                    }
                    HaveRows = false;

                    //查询订货方式
                    List<Tb_Mt_WareHouseMaterial> WareHouseMaterialList3 = db.Query<Tb_Mt_WareHouseMaterial>("select Id,WareHouseId,MaterialId,SafeCount,BuyMethod,Price,Taxes,NoTaxPrice,DepositPlace  FROM Tb_Mt_WareHouseMaterial where WareHouseId=@WareHouseId AND MaterialId=@MaterialId", new { WareHouseId = dr0["InWareHouseId"].ToString(), MaterialId = drM["MaterialId"].ToString() }).ToList();
                    // A buying method bound on the warehouse-material record takes precedence and
                    // is labelled as coming from the warehouse binding.
                    if (WareHouseMaterialList3 != null && WareHouseMaterialList3.Count > 0)
                    {
                        drM["BuyMethodFrom"] = "仓库绑定";
                        drM["BuyMethod"] = WareHouseMaterialList3[0].BuyMethod;
                    }
                    else
                    {
                        // A line with a SupplierId, whether chosen above or already present in the
                        // incoming JSON, gets the first fixed label; a line without one gets the
                        // second.
                        if (drM["SupplierId"].ToString().Trim() != "")
                        {
                            drM["BuyMethod"] = "统购";
                        }
                        else
                        {
                            drM["BuyMethod"] = "自购";
                        }
                            
                    }
                }
                // The input table, changed in place line by line, is serialised back.
                strjson = JSONHelper.FromDataTable(dtRows);
            }
            else
            {
                strjson = "false:NoRows";
            }
            return strjson;
        }
    }
}
