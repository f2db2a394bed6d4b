/*
 * Routes operation codes to handlers for material dictionary entries, document control parameters,
 * purchase workflow records, warehouse tree nodes and role-to-warehouse permissions. Operate takes
 * the first row of the incoming table as the argument for every handler and returns that handler's
 * string: "true", an exception message, "操作错误", or JSON for EasyUI grids and trees. Reads build
 * WHERE fragments by string concatenation, with single quotes doubled in text values, and run them
 * through DbHelperSQLP on PubConstant.PrivateConnectionString or through the BLL classes.
 * Warehouse nesting is carried by SortCode prefixes: GetSortCode asks a stored procedure for new
 * codes, and moving a node re-codes every row under its old prefix. Several methods assign the
 * static DbHelperSQL.ConnectionString before they run, so that value is shared by all callers.
 */
using ELBELIA.BLL.Material;
using ELBELIA.BLL.Mt;
using ELBELIA.DBUtility;
using ELBELIA.Model.Material;
using ELBELIA.Model.Mt;
using KernelDev;
using RuleDataAchieve;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// 物料基础信息引擎
    /// </summary>
    public class MaterialBaseHandle : PubInfo
    {
        /// <summary>
        /// Picks a handler by exact, case-sensitive match on OpType. An unknown code matches no
        /// case and returns the empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Attribute)
        {
            // Assigned before dispatch so that anything going through the static DbHelperSQL in
            // this call sees the value from Bp.LoginSQLConnStr.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string result = "";

            DataSet ds = new DataSet();
            // Only the first row is passed on, and an empty table yields null. Del and Save check
            // for null. Every other handler reads columns from the row directly, so those
            // operations need at least one row.
            DataRow dr = Attribute.Rows.Count > 0 ? Attribute.Rows[0] : null;

            switch (OpType)
            {
                case "GetBaseList":
                    result = GetList(dr); //获取物料字典
                    break;
                case "Save":
                    result = Save(dr); //添加、编辑物料字典
                    break;
                case "GetModel":
                    result = GetModel(dr);
                    break;
                case "DelDictionary":
                    result = Del(dr); //删除物料字典
                    break;
                case "SaveMtWarehouse":
                    result = SaveMtWarehouse(dr);//保存物料仓库信息
                    break;
                case "DelMtWarehouse":
                    result = DelMtWarehouse(dr);//删除物料仓库信息
                    break;
                case "GetMtWarehouseTree":
                    result = GetMtWarehouseTree(dr);//获取物料仓库信息
                    break;
                case "SelMtWarehouseTree":
                    result = SelMtWarehouseTree(dr);//单一物料仓库信息
                    break;
                case "BindMtWarehouseAuthority":
                    result = BindMtWarehouseAuthority(dr);//加载物料仓库信息
                    break;
                case "SaveMtWarehouseAuthority":
                    result = SaveMtWarehouseAuthority(dr);//保存物料仓库权限
                    break;
                case "GetLoadRoleData":
                    result = GetLoadRoleData(dr);//获取Role信息
                    break;
                case "SaveMtControlModelSet":
                    result = SaveMtControlModelSet(dr);//保存单据控制参数设置
                    break;
                case "SelMtControlModelSet":
                    result = SelMtControlModelSet(dr);//查询单据控制参数设置
                    break;
                case "GetMtPurchaseFlowList":
                    result = GetMtPurchaseFlowList(dr);//查询物料工作流设置列表
                    break;
                case "SaveMtPurchaseFlow":
                    result = SaveMtPurchaseFlow(dr);//保存物料工作流
                    break;
                case "GetMtPurchaseFlowById":
                    result = GetMtPurchaseFlowById(dr);//查询物料工作流
                    break;
                case "DelMtPurchaseFlow":
                    result = DelMtPurchaseFlow(dr);//删除物料工作流
                    break;
            }
            return result;
        }

        /// <summary>
        /// 删除物料字典
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Del(DataRow dr)
        {
            // Returns "true" on success, the exception text if the delete throws, and "操作错误" when
            // no row was supplied.
            if (dr != null)
            {
                string result = "true";
                var bll = new Bll_Tb_Dict_Dictionary();

                try
                {
                    bll.Delete(dr["Id"].ToString());
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                }

                return result;
            }
            else
            {
                return "操作错误";
            }
        }


        /// <summary>
        /// 添加、编辑物料字典
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string Save(DataRow dr)
        {
            // The OpType column chooses the action. "add" inserts, "edit" updates, and any other
            // value changes nothing but still returns "true". An exception from either call comes
            // back as its message.
            if (dr != null)
            {
                string result = "true";
                string OpType = dr["OpType"].ToString();

                var bll = new Bll_Tb_Dict_Dictionary();
                var model = BaseModel<Tb_Dict_Dictionary>.ToModel(dr);
                // Forced to 0 on both insert and edit, so the saved entry passes the IsDelete=0
                // filter that GetList and GetModel apply.
                model.IsDelete = 0;
                try
                {
                    if (OpType == "add")
                    {
                        // A fresh GUID string becomes the key, so any Id sent with an "add"
                        // request is ignored.
                        model.Id = Guid.NewGuid().ToString();
                        bll.Add(model);
                    }

                    if (OpType == "edit")
                    {
                        bll.Update(model);
                    }
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                }

                return result;
            }
            else
            {
                return "操作错误";
            }
        }

        //获取物料基础字典列表
        private string GetList(DataRow dr)
        {
            // Every fragment starts with " and", so the callee can append it after an existing
            // condition. Deleted entries are excluded before any user filter is added.
            StringBuilder Sqlwhere = new StringBuilder();
            Sqlwhere.Append(" and IsDelete=0 ");
            if (dr != null)
            {
                if (dr["DType"].ToString() != "")
                {
                    // Quotes are doubled inside the literal. For example, a value of O'Neil
                    // becomes 'O''Neil'. DType must match exactly.
                    Sqlwhere.Append(" and DType='" + dr["DType"].ToString().Replace("'", "''") + "'");
                }

                if (dr["Name"].ToString() != "")
                {
                    // Name and Code use LIKE '%value%', so "bolt" also matches "hex bolt 8mm".
                    Sqlwhere.Append(" and [Name] like '%" + dr["Name"].ToString().Replace("'", "''") + "%'");
                }

                if (dr["Code"].ToString() != "")
                {
                    Sqlwhere.Append(" and [Code] like '%" + dr["Code"].ToString().Replace("'", "''") + "%'");
                }
            }

            int pageCount, recordCount;
            // page and rows are read outside the null check, so the row must exist and carry both
            // columns. Results are ordered by the Sort column, with Id as the key of
            // Tb_Dict_Dictionary. The counts returned through out are not used here.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Sqlwhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Sort", 0, "Tb_Dict_Dictionary", "Id");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;

        }

        //查询物料字典
        private string GetModel(DataRow dr)
        {
            // Same filter shape as GetList, but Name must match exactly and there is no paging.
            // All matching rows come back as one JSON data set.
            StringBuilder Sqlwhere = new StringBuilder();
            Sqlwhere.Append(" and IsDelete=0 ");
            if (dr != null)
            {
                if (dr["DType"].ToString() != "")
                {
                    Sqlwhere.Append(" and DType='" + dr["DType"].ToString().Replace("'", "''") + "'");
                }

                if (dr["Name"].ToString() != "")
                {
                    Sqlwhere.Append(" and [Name] ='" + dr["Name"].ToString().Replace("'", "''") + "'");
                }
            }

            // "where 1=1" lets every appended fragment begin with "and" whether or not any filters
            // were added.
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from Tb_Dict_Dictionary where 1=1 " + Sqlwhere.ToString());
            string result = JSONHelper.FromDataSet(ds);
            return result;
        }
        /// <summary>
        /// 保存单据控制参数设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SaveMtControlModelSet(DataRow Row)
        {
            // Stays empty when the row has no Id column. In that case the method writes nothing
            // and returns "".
            string Message = "";

            var bllMtPurchase = new Bll_Tb_Mt_ParameterPurchase();
            var modelMtPurchase = new Tb_Mt_ParameterPurchase();

            var bllMtBase = new Bll_Tb_Mt_ParameterBase();
            var modelMtBase = new Tb_Mt_ParameterBase();

            // The same row fills both the purchase parameter model and the base parameter model,
            // so columns with matching names land in both.
            AppGlobal.FillModel(Row, modelMtPurchase);
            AppGlobal.FillModel(Row, modelMtBase);
            // The presence of an Id column, not its value, decides whether anything is saved.
            if (Row.Table.Columns.Contains("Id"))//采购模式
            {
                // An empty or blank BaseId creates a new purchase parameter record. Otherwise
                // BaseId is used as that record's Id for an update.
                if (String.IsNullOrEmpty(Row["BaseId"].ToString()) || Row["BaseId"].ToString().Trim() == "")
                {
                    modelMtPurchase.Id = Guid.NewGuid().ToString();
                    // Each of the eight price flags is normalised the same way. Empty becomes "0",
                    // a value containing a comma becomes "3", and anything else is kept. For
                    // example, "" → "0", "1,2" → "3", and "2" stays "2".
                    if (String.IsNullOrEmpty(modelMtPurchase.Ture_Purchase_UpdatePrice))
                    {
                        modelMtPurchase.Ture_Purchase_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.Ture_Purchase_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.Ture_Purchase_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.Ture_Purchase_Check_UpdatePrice))
                    {
                        modelMtPurchase.Ture_Purchase_Check_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.Ture_Purchase_Check_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.Ture_Purchase_Check_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.Ture_Plan_Check_UpdatePrice))
                    {
                        modelMtPurchase.Ture_Plan_Check_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.Ture_Plan_Check_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.Ture_Plan_Check_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.Ture_Storage_UpdatePrice))
                    {
                        modelMtPurchase.Ture_Storage_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.Ture_Storage_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.Ture_Storage_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.False_Purchase_UpdatePrice))
                    {
                        modelMtPurchase.False_Purchase_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.False_Purchase_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.False_Purchase_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.False_Purchase_Check_UpdatePrice))
                    {
                        modelMtPurchase.False_Purchase_Check_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.False_Purchase_Check_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.False_Purchase_Check_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.False_Plan_Check_UpdatePrice))
                    {
                        modelMtPurchase.False_Plan_Check_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.False_Plan_Check_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.False_Plan_Check_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.False_Storage_UpdatePrice))
                    {
                        modelMtPurchase.False_Storage_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.False_Storage_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.False_Storage_UpdatePrice = "3";
                    }
                    // Inserted under the new GUID assigned above, after all eight flags have been
                    // normalised.
                    bllMtPurchase.Add(modelMtPurchase);
                }
                else
                {
                    // Same normalisation as the insert branch, so updates store the same set of
                    // values.
                    if (String.IsNullOrEmpty(modelMtPurchase.Ture_Purchase_UpdatePrice))
                    {
                        modelMtPurchase.Ture_Purchase_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.Ture_Purchase_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.Ture_Purchase_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.Ture_Purchase_Check_UpdatePrice))
                    {
                        modelMtPurchase.Ture_Purchase_Check_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.Ture_Purchase_Check_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.Ture_Purchase_Check_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.Ture_Plan_Check_UpdatePrice))
                    {
                        modelMtPurchase.Ture_Plan_Check_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.Ture_Plan_Check_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.Ture_Plan_Check_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.Ture_Storage_UpdatePrice))
                    {
                        modelMtPurchase.Ture_Storage_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.Ture_Storage_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.Ture_Storage_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.False_Purchase_UpdatePrice))
                    {
                        modelMtPurchase.False_Purchase_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.False_Purchase_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.False_Purchase_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.False_Purchase_Check_UpdatePrice))
                    {
                        modelMtPurchase.False_Purchase_Check_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.False_Purchase_Check_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.False_Purchase_Check_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.False_Plan_Check_UpdatePrice))
                    {
                        modelMtPurchase.False_Plan_Check_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.False_Plan_Check_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.False_Plan_Check_UpdatePrice = "3";
                    }
                    if (String.IsNullOrEmpty(modelMtPurchase.False_Storage_UpdatePrice))
                    {
                        modelMtPurchase.False_Storage_UpdatePrice = "0";
                    }
                    else if (modelMtPurchase.False_Storage_UpdatePrice.IndexOf(",") > -1)
                    {
                        modelMtPurchase.False_Storage_UpdatePrice = "3";
                    }
                    // The Id is assigned after normalisation and before the update, so the row's
                    // own Id column, which FillModel may have copied in, is overridden by BaseId.
                    modelMtPurchase.Id = Row["BaseId"].ToString();
                    bllMtPurchase.Update(modelMtPurchase);
                }
                // An empty Id inserts a new base parameter record with a fresh GUID. Otherwise the
                // stored record is reloaded and edited.
                if (String.IsNullOrEmpty(Row["Id"].ToString()))//系统模式
                {
                    modelMtBase.Id = Guid.NewGuid().ToString();
                    bllMtBase.Add(modelMtBase);
                }
                else
                {
                    // Loads the stored record by the Id filled from the row. Only DecimalNum,
                    // MoneyNum and possibly CheckOutModel are copied onto it, so its other fields
                    // keep their stored values.
                    Tb_Mt_ParameterBase ModelBase = new Bll_Tb_Mt_ParameterBase().GetModel(modelMtBase.Id);
                    ModelBase.DecimalNum = modelMtBase.DecimalNum;
                    ModelBase.MoneyNum = modelMtBase.MoneyNum;
                    // Asks the storage BLL for a list ordered by ReceiptDate. Only whether it
                    // returns any row matters below.
                    DataTable dtStock = new Bll_Tb_Mt_Storage().GetList(1, "1=1", "ReceiptDate").Tables[0];
                    // CheckOutModel may change only while the storage query returns no rows. Once
                    // any storage row exists, the stored value is kept.
                    if (!(dtStock.Rows.Count > 0))
                    {
                        ModelBase.CheckOutModel = modelMtBase.CheckOutModel;
                    }
                    bllMtBase.Update(ModelBase);
                }
                Message = "true";
            }
            return Message;
        }

        /// <summary>
        /// 查询单据控制参数设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SelMtControlModelSet(DataRow Row)
        {
            // Returns every purchase parameter row with four extra string columns. When a base
            // parameter row exists, its values are copied onto the first purchase row.
            string Message = "";
            var bllPurchase = new Bll_Tb_Mt_ParameterPurchase();
            var bllBase = new Bll_Tb_Mt_ParameterBase();

            DataTable dtPurchase = bllPurchase.GetList("").Tables[0];
            dtPurchase.Columns.Add("CheckOutModel", Type.GetType("System.String"));
            dtPurchase.Columns.Add("DecimalNum", Type.GetType("System.String"));
            dtPurchase.Columns.Add("BaseId", Type.GetType("System.String"));
            dtPurchase.Columns.Add("MoneyNum", Type.GetType("System.String"));
            DataTable dtBase = bllBase.GetList("").Tables[0];
            if (dtBase.Rows.Count > 0)
            {
                // Only the first row of each table is used. Additional rows keep the added columns
                // empty.
                dtPurchase.Rows[0]["CheckOutModel"] = dtBase.Rows[0]["CheckOutModel"];
                dtPurchase.Rows[0]["DecimalNum"] = dtBase.Rows[0]["DecimalNum"];
                dtPurchase.Rows[0]["MoneyNum"] = dtBase.Rows[0]["MoneyNum"];
                // BaseId carries the base parameter record's Id, separate from the purchase row's
                // own Id column.
                dtPurchase.Rows[0]["BaseId"] = dtBase.Rows[0]["Id"];
            }
            Message = JSONHelper.FromDataTable(dtPurchase);
            return Message;
        }
        /// <summary>
        /// 获取物料工作流列表
        /// </summary>
        /// <returns></returns>
        private string GetMtPurchaseFlowList(DataRow Row)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            StringBuilder strSql = new StringBuilder();
            // Each filter is added only when its column exists and holds a non-empty value, so a
            // row without these columns lists every workflow.
            if (Row.Table.Columns.Contains("StartMoney") && !String.IsNullOrEmpty(Row["StartMoney"].ToString()))
            {
                // Parsing and re-formatting with the invariant culture means only a number reaches
                // the SQL, with "." as the decimal point. For example, "100.50" stays 100.50.
                // Non-numeric text throws a FormatException out of this method. StartMoney is a
                // lower bound and EndMoney an upper bound.
                strSql.Append(" And StartMoney >=" + decimal.Parse(Row["StartMoney"].ToString(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            if (Row.Table.Columns.Contains("EndMoney") && !String.IsNullOrEmpty(Row["EndMoney"].ToString()))
            {
                strSql.Append(" And EndMoney <=" + decimal.Parse(Row["EndMoney"].ToString(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            if (Row.Table.Columns.Contains("TypeCode") && !String.IsNullOrEmpty(Row["TypeCode"].ToString()))
            {
                // The trimmed TypeCode is matched as a prefix, so " 01 " becomes 01, which matches
                // 01, 0101 and 010203.
                string Code = Row["TypeCode"].ToString().Trim();
                strSql.Append(" And TypeCode LIKE '" + Code.Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("WorkFlowId") && !String.IsNullOrEmpty(Row["WorkFlowId"].ToString()))
            {
                strSql.Append(" And WorkFlowId ='" + Row["WorkFlowId"].ToString().Replace("'", "''") + "'");
            }
            var dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT *FROM View_Tb_Mt_PurchaseWorkFlow_File WHERE 1=1 " + strSql.ToString()).Tables[0];
            // Converted with DataTableToEasyUiJson, not FromDataTable, for the list view.
            return JSONHelper.DataTableToEasyUiJson(dt);
        }
        /// <summary>
        /// 保存工作流
        /// </summary>
        /// <returns></returns>
        public string SaveMtPurchaseFlow(DataRow Row)
        {
            // Any OpType other than exactly "Edit" inserts a new record with a fresh GUID. Unlike
            // Save, there is no try/catch, so a failure propagates out of Operate.
            string Message = "";
            var model = new Tb_Mt_PurchaseWorkFlow();
            var bll = new Bll_Tb_Mt_PurchaseWorkFlow();
            AppGlobal.FillModel(Row, model);
            if (Row["OpType"].ToString() != "Edit")
            {
                model.Id = Guid.NewGuid().ToString();
                bll.Add(model);
            }
            else
            {
                bll.Update(model);
            }
            Message = "true";
            return Message;
        }
        /// <summary>
        /// 通过工作流ID查询
        /// </summary>
        /// <returns></returns>
        public string GetMtPurchaseFlowById(DataRow Row)
        {
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            // Returns the view row or rows whose ID equals the given Id, with quotes doubled. An
            // unknown Id gives an empty table as JSON.
            var dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT *FROM View_Tb_Mt_PurchaseWorkFlow_File WHERE ID='" + Row["Id"].ToString().Replace("'", "''") + "' ").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// 通过Id删除 工作流
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DelMtPurchaseFlow(DataRow Row)
        {
            // Returns "true" once Delete returns. An exception from Delete is not caught here.
            var bll = new Bll_Tb_Mt_PurchaseWorkFlow();
            bll.Delete(Row["Id"].ToString());
            return "true";
        }

        public string GetLoadRoleData(DataRow Row)
        {
            string SqlWhere = "";
            // A DBNull cell is not null, but its ToString is "". The second test is what skips the
            // filter when no department is given. A value is matched as a code prefix.
            if (Row["SortDepCode"] != null && Row["SortDepCode"].ToString() != "")
            {
                SqlWhere = " AND (SORTDEPCODE LIKE '" + Row["SortDepCode"].ToString().Replace("'", "''") + "%') ";
            }
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(" SELECT * FROM VIEW_Tb_Sys_Role WHERE 1 =1 " + SqlWhere).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 加载物料仓库权限信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BindMtWarehouseAuthority(DataRow Row)
        {
            // ISNULL treats rows with a NULL IsDelete as not deleted.
            string Where = " AND ISNULL(IsDelete,0)=0 ";
            // SelRoleCode is a comma-separated list whose entries are tab-separated, with the role
            // code first. For example, "R01\tAdmin,R02\tUser" yields RoleCode "R01,R02".
            string Role = Row["SelRoleCode"].ToString();
            string RoleCode = "";
            if (Role != "")
            {
                string[] Roles = Role.Split(',');
                foreach (string s in Roles)
                {
                    string[] RoleArray = s.Split('\t');
                    RoleCode = RoleCode + "," + RoleArray[0];
                }
                // Removes the leading comma that the loop adds before every code.
                RoleCode = RoleCode.Substring(1);
            }
            if (Row.Table.Columns.Contains("DepCode") && !String.IsNullOrEmpty(Row["DepCode"].ToString()) && Row["DepCode"].ToString().Trim() != "")
            {
                // Only the first four characters of DepCode are used as a SortCode prefix,
                // matching the top-level code length that SaveMtWarehouse tests with Length > 4. A
                // non-blank DepCode shorter than four characters makes Substring throw.
                Where = Where + " AND SortCode LIKE '" + Row["DepCode"].ToString().Substring(0, 4).Replace("'", "''") + "%'";
            }
            // The stored procedure receives both the filter fragment and the comma-separated role
            // codes.
            DataTable dtMt = BuildView(Where, RoleCode);
            EasyUiTree t = new EasyUiTree();
            string fields = "SortCode";
            // The role codes are appended to the field list. For example, fields becomes
            // "SortCode,R01,R02".
            if (RoleCode != "")
            {
                fields = fields + "," + RoleCode;
            }

            // This tree is linked through a ParentCode column from the procedure's result, not the
            // ParentSortCode used by GetEasyUiTree.
            string TreeJson = t.GetTreeJsonByTable(dtMt, "SortCode", "Name", "ParentCode", "", fields);
            return TreeJson;
        }
        /// <summary>
        /// 保存物料仓库权限信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SaveMtWarehouseAuthority(DataRow Row)
        {
            // Each comma-separated item has the form role_sortcode_flag. For example, "R01_0001_1"
            // grants role R01 the warehouse coded 0001, and "R02_00010002_0" revokes R02 from
            // 00010002. An empty list returns "true" without touching the database.
            string SelRoleMenuList = Row["SelRoleMenuList"].ToString();
            if (SelRoleMenuList != "")
            {
                var model = new Tb_Mt_Permissions();
                var bll = new Bll_Tb_Mt_WareHouse();
                DataTable dtSortCode = null;
                string[] RoleMenuList = SelRoleMenuList.Split(',');
                IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
                var p = new DynamicParameters();
                p = new DynamicParameters();
                // The filter passed to the procedure excludes deleted warehouses, so items naming
                // a deleted SortCode find no row below.
                p.Add("@Where", " AND ISNULL(IsDelete,0)=0 ");
                IDataReader reader = conn.ExecuteReader("Proc_View_Tb_Mt_WareHouse_Filter_Id", p, commandType: CommandType.StoredProcedure);
                // All warehouses are loaded once and searched in memory for each item, rather than
                // queried per item.
                dtSortCode = DataConversion.ToDataSet(reader).Tables[0];
                // Closed before the loop so the connection is free for the Insert and Execute
                // calls that follow.
                reader.Close();
                try
                {
                    foreach (string s in RoleMenuList)
                    {
                        // An item with fewer than three parts throws inside the try. Its message
                        // is returned, while items processed before it stay applied.
                        string[] RoleMenu = s.Split('_');
                        var rows = dtSortCode.Select(" SortCode='" + RoleMenu[1] + "'");
                        // An item whose SortCode matches no warehouse is skipped without any
                        // message.
                        if (rows.Length > 0)
                        {

                            // The sort code is replaced by the warehouse Id, which is the key
                            // stored in Tb_Mt_Permissions.
                            RoleMenu[1] = rows[0]["Id"].ToString();
                            // Flag "1" inserts a permission row. Any other flag deletes.
                            if (RoleMenu[2].ToString() == "1")
                            {
                                model.WareHouseId = RoleMenu[1];
                                model.RoleCode = RoleMenu[0];
                                // The same model instance is reused for each grant, so each insert
                                // gets a fresh Id here.
                                model.Id = Guid.NewGuid().ToString();
                                conn.Insert<Tb_Mt_Permissions>(model);
                            }
                            else
                            {
                                // Removes every row for the warehouse and role pair, including
                                // duplicates left by repeated grants.
                                conn.Execute("DELETE FROM Tb_Mt_Permissions WHERE WareHouseId = @WareHouseId AND RoleCode=@RoleCode ", new { WareHouseId = RoleMenu[1], RoleCode = RoleMenu[0] });
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message.ToString();
                }
            }
            return "true";
        }
        /// <summary>
        /// 根据SQL返回一DataTable
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        private DataTable BuildView(string strSQL, string RoleCode)
        {
            // Both values go to the procedure as varchar(3999) parameters. The first table of the
            // result set named RetDataSet is returned.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] sqlParameters ={
                                              new SqlParameter("@SQLEx",SqlDbType.VarChar,3999),
                                              new SqlParameter("@RoleCode",SqlDbType.VarChar,3999)};
            sqlParameters[0].Value = strSQL;
            sqlParameters[1].Value = RoleCode;
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Mt_WareHouse_BuildRoleView", sqlParameters, "RetDataSet").Tables[0];
            return dt;
        }

        /// <summary>
        /// 保存物料仓库
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveMtWarehouse(DataRow Row)
        {
            var model = new Tb_Mt_WareHouse();
            var bll = new Bll_Tb_Mt_WareHouse();
            // FillModel copies the row's columns onto the model, including the node's current
            // SortCode, which the edit branches read as the old code.
            AppGlobal.FillModel(Row, model); //装填数据
            // The presence of an IsRoot column, not its value, selects the top-level branch.
            if (Row.Table.Columns.Contains("IsRoot")) //根节点
            {
                // A new top-level node gets its code from GetSortCode(""), which asks the
                // procedure for the next code with no parent.
                if (Row["OpType"].ToString() == "insert") //添加记录
                {
                    model.Id = Guid.NewGuid().ToString();
                    model.SortCode = GetSortCode("");
                    bll.Add(model);
                }
                else //修改记录
                {
                    // An edit to a node whose code is longer than four characters moves it to the
                    // top level. It gets a new top-level code, and the nodes under it are
                    // re-coded.
                    if (model.SortCode.Length > 4) //判断当前节点是否为子节点
                    {
                        string NewSortCode = GetSortCode("");
                        // The filter is built from the old code before model.SortCode is
                        // overwritten. Reordering these lines would search under the new code and
                        // miss the old descendants.
                        string GetWhere = "SortCode like '" + model.SortCode.Replace("'", "''") + "%' and SortCode !='" + NewSortCode.Replace("'", "''") + "'  AND ISNULL(IsDelete,0)=0  ";
                        model.SortCode = NewSortCode; //修改编码并保存
                        bll.Update(model);

                        // Runs after the node's own update, so the prefix match finds only rows
                        // still carrying the old prefix. The != test keeps the moved node out if
                        // its new code happens to share that prefix.
                        DataTable dt = bll.GetTbList(GetWhere).Tables[0]; //得到所有下级节点
                        for (int i = 0; i < dt.Rows.Count; i++) //更新所有下级节点的编码
                        {
                            model = new Tb_Mt_WareHouse();
                            AppGlobal.FillModel(dt.Rows[i], model);
                            // Each row found, whatever its depth, gets a code from
                            // GetSortCode(NewSortCode), the call used to create a child under the
                            // moved node.
                            model.SortCode = GetSortCode(NewSortCode);
                            bll.Update(model);
                        }
                    }
                }
            }
            else
            {
                // For a new child node, LastSortCode, when present, names the parent. Otherwise
                // the row's SortCode is used as the parent code.
                if (Row["OpType"].ToString() == "insert") //添加记录
                {
                    model.Id = Guid.NewGuid().ToString();
                    if (Row.Table.Columns.Contains("LastSortCode") && !String.IsNullOrEmpty(Row["LastSortCode"].ToString()))
                    {
                        model.SortCode = GetSortCode(Row["LastSortCode"].ToString());
                    }
                    else
                        model.SortCode = GetSortCode(Row["SortCode"].ToString());
                    bll.Add(model);
                }
                else //修改记录
                {
                    // A non-empty LastSortCode on edit moves the node under that parent. The
                    // old-prefix re-coding then runs as in the top-level branch. Without it, the
                    // model is updated as filled.
                    if (Row.Table.Columns.Contains("LastSortCode") && !String.IsNullOrEmpty(Row["LastSortCode"].ToString()))
                    {
                        string NewSortCode = GetSortCode(Row["LastSortCode"].ToString());
                        string GetWhere = "SortCode like '" + model.SortCode.Replace("'", "''") + "%' AND SortCode !='" + NewSortCode.Replace("'", "''") + "'  AND ISNULL(IsDelete,0)=0 ";
                        model.SortCode = NewSortCode; //修改编码并保存
                        bll.Update(model);

                        DataTable dt = bll.GetTbList(GetWhere).Tables[0]; //得到所有下级节点
                        for (int i = 0; i < dt.Rows.Count; i++) //更新所有下级节点的编码
                        {
                            model = new Tb_Mt_WareHouse();
                            AppGlobal.FillModel(dt.Rows[i], model);
                            model.SortCode = GetSortCode(NewSortCode);
                            bll.Update(model);
                        }
                    }
                    else
                        bll.Update(model);
                }
            }
            // Returns the whole unfiltered tree so the caller can redraw it after any change.
            return GetEasyUiTree();
        }
        public string DelMtWarehouse(DataRow Row)
        {
            // The string returned by DelSortCode is discarded. The refreshed tree is returned
            // instead.
            DelSortCode(Row["SortCode"].ToString());
            return GetEasyUiTree();
        }

        public string SelMtWarehouseTree(DataRow Row)
        {
            // Returns the non-deleted warehouse row or rows with exactly this SortCode.
            var dt = GetWareHouseList(" ISNULL(IsDelete,0)=0 AND SortCode = '" + Row["SortCode"].ToString().Replace("'", "''") + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        public string GetMtWarehouseTree(DataRow Row)
        {
            string Message = "";
            // A non-empty type selects the tree limited to the current roles' permissions. The ""
            // argument only selects that overload and is not read.
            if (Row.Table.Columns.Contains("type") && !String.IsNullOrEmpty(Row["type"].ToString()))//根据类型判断树载入方式
            {
                Message = GetEasyUiTree("");
            }
            else
            {
                Message = GetEasyUiTree();
            }
            return Message;
        }


        /// <summary>
        /// 获取物料仓库树
        /// </summary>
        /// <returns></returns>
        private string GetEasyUiTree()
        {
            // ORDER BY is passed inside the filter text, which works because GetWareHouseList
            // appends the text directly after "where".
            DataTable dt = GetWareHouseList(" ISNULL(IsDelete,0)=0 Order by SortCode ASC").Tables[0];
            var t = new EasyUiTree();
            // Nodes are keyed by SortCode and linked through ParentSortCode, carrying the Id,
            // SortCode, ParentSortCode and Name fields.
            var TreeJson = t.GetTreeJsonByTable(dt, "SortCode", "Name", "ParentSortCode", "", "Id,SortCode,ParentSortCode,Name");
            return TreeJson;
        }

        private string GetEasyUiTree(string strWhere)
        {
            // Keeps only warehouses granted to any role in Bp.LoginRoles. That text is placed
            // inside IN ( ) as is, so it must already be a valid SQL value list.
            DataTable dt = GetWareHouseList("Id in(SELECT WareHouseId FROM Tb_Mt_Permissions where RoleCode in (" + Bp.LoginRoles + ")) AND ISNULL(IsDelete,0)=0 Order by SortCode ASC").Tables[0];
            var t = new EasyUiTree();
            var TreeJson = t.GetTreeJsonByTable(dt, "SortCode", "Name", "ParentSortCode", "", "Id,SortCode,ParentSortCode,Name");
            return TreeJson;
        }

        /// <summary>
        /// 获取仓库的DataTable数据集
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetWareHouseList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM View_Tb_Mt_WareHouse_Filter ");
            // A blank filter returns every row of the view. Otherwise the text follows "where"
            // unchanged, so it may carry an ORDER BY after the condition.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The static connection string is set here, though the query itself runs through
            // DbHelperSQLP on PubConstant.PrivateConnectionString.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            return new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql.ToString());
        }

        //删除仓库编码
        private string DelSortCode(string Code)
        {
            // The result is the empty string because Mes is never assigned. The deletion itself is
            // done by the stored procedure from the given code.
            string Mes = "";
            SqlParameter[] sqlParameters ={
                                              new SqlParameter("@Code",SqlDbType.VarChar,3000),
                                         };
            sqlParameters[0].Value = Code;
            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Mt_Warehouse_DelSortCode", sqlParameters);
            return Mes;
        }

        /// <summary>
        /// 获取仓库编码
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        private string GetSortCode(string Code)
        {
            SqlParameter[] sqlParameters ={
                                              new SqlParameter("@Code",SqlDbType.VarChar,3000)
                                         };
            // An empty Code asks for a new top-level code. A parent code asks for a new code under
            // that parent.
            sqlParameters[0].Value = Code;
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Mt_Warehouse_GetSortCode", sqlParameters, "RetDataSet").Tables[0];
            // Reads the first row's SortCode. If the procedure returns no rows, indexing Rows[0]
            // throws.
            string NewSortCode = dt.Rows[0]["SortCode"].ToString();
            return NewSortCode;
        }

        public class getWareHouseId
        {
            public string Id { get; set; }
        }
    }
}
