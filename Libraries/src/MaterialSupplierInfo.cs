/*
 * Handles supplier-management requests. Operate switches on an operation name and passes the
 * one-row DataTable of request fields to a private handler. The handler's string result goes back
 * to the caller: grid JSON, "true", an error message or a list of ids. Handlers cover suppliers,
 * supplier warehouses, cooperation periods, the materials priced within a period with their change
 * history, and Excel imports read through OLE DB. Queries build SQL filter fragments from request
 * fields, escape text with SqlValue and numbers with SqlNumber, and pass the fragments to the
 * shared paging helper. Operate points the static DbHelperSQL connection at the login's connection
 * string before any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using BusinessRule;
using ELBELIA.BLL.Mt;
using Newtonsoft.Json;
using ELBELIA.Model.Mt;
using System.Web.UI.WebControls;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;

namespace Libraries
{
    /// <summary>
    /// Request router for supplier data; every handler reads its fields from row 0 of the DataTable
    /// it is given.
    /// </summary>
    public class MaterialSupplierInfo:PubInfo
    {
        /// <summary>
        /// Returns whatever the matched handler returns, and an empty string when OpType matches no
        /// case.
        /// </summary>
        public override string Operate(string OpType, DataTable Attribute)
        {
            // This static assignment must come before dispatch, because Examine and the batched
            // import call DbHelperSQL's static methods, which read this connection string.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string result = "";
            switch (OpType)
            {
                /***供应商管理***/
                case "SelSupplierInfo":
                    result = GetList(Attribute);
                    break;
                case "SaveSupplierInfo":
                    result = Save(Attribute);
                    break;
                case "DelSupplierInfo":
                    result = Del(Attribute);
                    break;

                /***供应商库房管理***/
                case "SelSupplierWareHouse": //查询供应商库房
                    result = SelSupplierWareHouse(Attribute);
                    break;
                case "AddSupplierWareHouse": //新增供应商库房
                    result = AddSupplierWareHouse(Attribute);
                    break;
                case "DeleteSupplierWareHouse": //删除供应商库房
                    result = DeleteSupplierWareHouse(Attribute);
                    break;
                case "ExtSupplierWareHouse": //判断供应商库房是否存在
                    result = ExtSupplierWareHouse(Attribute);
                    break;

                /***供应商合作期间管理***/
                case "AddSupplierCooperationPeriod"://新增或修改供应商合作期间
                    result = AddSupplierCooperationPeriod(Attribute);
                    break;
                case "DeleteSupplierCooperationPeriod"://删除供应商合作期间
                    result = DeleteSupplierCooperationPeriod(Attribute);
                    break;
                case "SelSupplierCooperationPeriod"://查询供应商合作期间
                    result = SelSupplierCooperationPeriod(Attribute);
                    break;

                /***供应商合作期间物资管理***/
                case "AddSupplierCooperationPeriodMaterial": //新增或修改供应商合作期间物资
                    result = AddSupplierCooperationPeriodMaterial(Attribute);
                    break;
                case "DeleteSupplierCooperationPeriodMaterial": //删除供应商合作期间物资
                    result = DeleteSupplierCooperationPeriodMaterial(Attribute);
                    break;
                case "SelSupplierCooperationPeriodMaterial"://查询供应商合作期间物资
                    result = SelSupplierCooperationPeriodMaterial(Attribute);
                    break;

                /***供应商物资导入***/
                case "BindImportSalaryTemplate":
                    result = BindImportSalaryTemplate(Attribute);
                    break;
                case "StartImportSalaryData_baoxian"://物资导入
                    result = StartImportSalaryData_baoxian(Attribute);
                    break;

                // Sets one supplier's ExamineState from the request.
                case "ExamineState":
                    result = ExamineState(Attribute);
                    break;
                // Resets ExamineState on every supplier.
                case "Examine":
                    result = Examine(Attribute);
                    break;

                /***物资更改历史记录***/
                case "GetRecordList":
                    result = GetRecordList(Attribute);
                    break;

                // Imports suppliers from an uploaded Excel sheet through a stored procedure.
                case "SupplierImport":
                    result = SupplierImport(Attribute);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(object value)
        {
            // Doubles each single quote so the text can sit inside a quoted SQL literal; for
            // example a'b becomes a''b, and null becomes the empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 将数值转换为SQL数值常量，非数值按字符串处理
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(object value)
        {
            // Null becomes "", which fails to parse and so comes back as the quoted literal ''.
            string text = value == null ? "" : value.ToString();
            decimal number;
            // Parses with the current culture, allowing a decimal point, exponent and group
            // separators. With a comma as the group separator, "1,234.5" parses to 1234.5.
            if (decimal.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
            {
                // Invariant formatting keeps a period as the decimal mark whatever the server
                // culture, so the value reads as a SQL numeric literal; 1234.5 stays 1234.5 rather
                // than 1234,5.
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Text that is not a number, such as abc, is emitted as the escaped quoted string
            // 'abc', so the SQL still parses.
            return "'" + SqlValue(text) + "'";
        }

        /// <summary>
        /// 生成读取Excel文件的OLE DB连接字符串
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static string ExcelConnectionString(string filePath)
        {
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
            // Uses the ACE OLE DB 12.0 provider to open the workbook at filePath.
            builder.Provider = "Microsoft.ACE.OLEDB.12.0";
            builder.DataSource = filePath;
            // HDR=YES treats the first sheet row as column names, which the import methods rely on
            // when they index rows by header text. IMEX=1 reads mixed-type columns as text.
            builder["Extended Properties"] = "Excel 8.0;HDR=YES;IMEX=1;";
            return builder.ConnectionString;
        }

        /// <summary>
        /// 获取物资更改历史记录
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string GetRecordList(DataTable dt)
        {
            // Filter fragments each start with " and ", so any subset of them can be concatenated
            // in any order.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterialUpdateRecord bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterialUpdateRecord();
            DataRow dr = dt.Rows[0];

            // A filter is added only when the request has the column and its value is not empty;
            // each of the three filters is optional.
            if (dt.Columns["SupplierMaterialId"] != null && dr["SupplierMaterialId"].ToString() != "")
            {
                strSql.Append(" and SupplierMaterialId = '" + SqlValue(dr["SupplierMaterialId"]) + "'");
            }

            if (dt.Columns["CooperateStartDate"] != null && dr["CooperateStartDate"].ToString() != "")
            {
                // The two date bounds are inclusive on both ends and are compared against
                // UpdateTime.
                strSql.Append(" and UpdateTime >= '" + SqlValue(dr["CooperateStartDate"]) + "'");
            }

            if (dt.Columns["CooperateEndDate"] != null && dr["CooperateEndDate"].ToString() != "")
            {
                strSql.Append(" and UpdateTime <= '" + SqlValue(dr["CooperateEndDate"]) + "'");
            }

            int PageCount;
            int RowsCount;
            // Pages the filtered history rows from View_Tb_Mt_SupplierMaterialUpdateRecord_Filter,
            // sorted on UpdateTime. The page number and page size come from the request's page and
            // rows fields and must convert to int.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RowsCount, strSql.ToString(), Convert.ToInt32(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()), "UpdateTime", 1, "View_Tb_Mt_SupplierMaterialUpdateRecord_Filter", "Id");

            // Converts the paged DataSet into the grid JSON the caller expects.
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 查询供应商合作期间物资
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string SelSupplierCooperationPeriodMaterial(DataTable dt)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial();
            Tb_Mt_SupplierMaterial model = new Tb_Mt_SupplierMaterial();
            DataRow dr = dt.Rows[0];

            if (dt.Columns["PeriodId"] != null && dr["PeriodId"].ToString() != "")
            {
                // PeriodId uses a substring LIKE match, not equality, so a partial id can match
                // several periods.
                strSql.Append(" and PeriodId like '%" + SqlValue(dr["PeriodId"]) + "%'");
            }

            if (dt.Columns["Name"] != null && dr["Name"].ToString() != "")
            {
                strSql.Append(" and Name like '%" + SqlValue(dr["Name"]) + "%'");
            }

            int PageCount;
            int RowsCount;
            // Pages View_SupplierMaterialList sorted on PricingNum.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RowsCount, strSql.ToString(), Convert.ToInt32(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()), "PricingNum", 0, "View_SupplierMaterialList", "Id");

            string json = JSONHelper.ToEasyUiGrid(ds);
            // If neither filter was given, the method returns an empty string instead of every
            // row, even though the query above has already run.
            if (dr["Name"].ToString()=="" && dr["PeriodId"].ToString()=="")
            {
                json = "";
            }
            return json;
        }

        /// <summary>
        /// Deletes one period-material row by Id. Returns "true" on success, or the exception
        /// message when the delete throws.
        /// </summary>
        private string DeleteSupplierCooperationPeriodMaterial(DataTable dt)
        {
            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "true";
                ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial();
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
        /// Adds or edits period materials in bulk. The materials come as a JSON array in the List
        /// field, and the request field HidOpType picks the mode.
        /// </summary>
        private string AddSupplierCooperationPeriodMaterial(DataTable dt)
        {
            // Shifting 1 left by 0 gives 1, so new rows get Taxes = 1 and NoTaxPrice = 1.
            int Taxes = 1<<0; //增值税固定值
            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "";
                string OpType = dr["HidOpType"].ToString();
                ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial();
                Tb_Mt_SupplierMaterial model = BaseModel<Tb_Mt_SupplierMaterial>.ToModel(dr);
                // A period id is required in both modes; without it the method returns a message
                // and writes nothing.
                string PeriodId = dr["PeriodId"].ToString();
                if (PeriodId == "")
                {
                    return "合作期间编号不能为空";
                }
                DataTable dtList = null;
                // An empty List leaves dtList null, and then neither branch touches the database.
                if (dr["List"].ToString() != "")
                {
                    dtList = JSONHelper.JsonToDataTable(dr["List"].ToString());
                }
                try
                {
                    // Add mode reads each array element's Id as a material id and inserts a
                    // placeholder row: Price 1, PricingNum 1, Taxes 1, NoTaxPrice 1. The prices
                    // are filled in later by an edit or the Excel import.
                    if (OpType == "add")
                    {
                        if (dtList != null)
                        {
                            foreach (DataRow drm in dtList.Rows)
                            {
                                // A material already linked to the period is not inserted again.
                                // Its id is appended to the result instead, so adding m1 (new) and
                                // m2 (present) returns ",m2". A fully successful add returns "".
                                if (CheckMaterial(drm["Id"].ToString(), PeriodId))
                                {
                                    Tb_Mt_SupplierMaterial model1 = new Tb_Mt_SupplierMaterial();
                                    model1.MaterialId = drm["Id"].ToString();
                                    model1.Id = System.Guid.NewGuid().ToString();
                                    model1.Price = Convert.ToDecimal(1);
                                    model1.PricingNum = 1;
                                    model1.PeriodId = PeriodId;
                                    // 临时使用
                                    model1.Taxes = Taxes;
                                    model1.NoTaxPrice = Taxes;
                                    bll.Add(model1);
                                }
                                else
                                {
                                    result += "," + drm["Id"].ToString();
                                }
                            }
                        }
                    }
                    // Edit mode reads each element's MaterialId, not Id, and uses it with PeriodId
                    // to find the existing row to update.
                    if (OpType == "edit")
                    {
                        if (dtList != null)
                        {
                            foreach (DataRow drm in dtList.Rows)
                            {
                                Tb_Mt_SupplierMaterial model1 = new Tb_Mt_SupplierMaterial();

                                DataSet ds = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial().GetList(" MaterialId='" + SqlValue(drm["MaterialId"]) + "' and PeriodId='" + SqlValue(PeriodId) + "'");

                                // An element with no matching row is skipped silently. When
                                // several rows match, the first one's Id is used.
                                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    model1.MaterialId = drm["MaterialId"].ToString();
                                    model1.Id = ds.Tables[0].Rows[0]["Id"].ToString();
                                    model1.Price = Convert.ToDecimal(drm["Price"]);
                                    model1.PricingNum = Convert.ToInt32(drm["PricingNum"]);
                                    model1.PeriodId = PeriodId;
                                    model1.Taxes = Convert.ToDecimal(drm["Taxes"]);
                                    model1.NoTaxPrice = Convert.ToDecimal(drm["NoTaxPrice"]);

                                    // Each update is followed by a history row carrying the new
                                    // prices, so GetRecordList can show the change.
                                    bll.Update(model1);

                                    //添加物资更新记录
                                    AddSupplierMaterialUpdateRecord(model1);
                                }
                                
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the loop and its message becomes the result. Rows already
                    // added or updated stay written.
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
        /// 添加更改物资记录表
        /// </summary>
        /// <param name="ItemMaterial"></param>
        private void AddSupplierMaterialUpdateRecord(Tb_Mt_SupplierMaterial ItemMaterial)
        {
            // Records who changed a period-material price and when, with fresh Id, current time,
            // login user code, and the price fields copied from the given model.
            Tb_Mt_SupplierMaterialUpdateRecord model = new Tb_Mt_SupplierMaterialUpdateRecord();
            model.Id = Guid.NewGuid().ToString();
            model.UpdateTime = DateTime.Now;
            model.UpdateUserCode = Bp.LoginUserCode;
            model.Price = ItemMaterial.Price;
            model.Taxes = ItemMaterial.Taxes;
            // SupplierMaterialId links the record to the period-material row; GetRecordList
            // filters on this field.
            model.SupplierMaterialId = ItemMaterial.Id;
            model.NoTaxPrice = ItemMaterial.NoTaxPrice;

            Bll_Tb_Mt_SupplierMaterialUpdateRecord BllSupplierMaterialUpdateRecord = new Bll_Tb_Mt_SupplierMaterialUpdateRecord();
            BllSupplierMaterialUpdateRecord.Add(model);
        }

        /// <summary>
        /// Returns true when no existing row of the given period has MaterialId equal to v, using
        /// ordinal string comparison. A period with no rows, or a null result, also returns true.
        /// </summary>
        private bool CheckMaterial(string v,string periodId)
        {
            bool result = true;

            ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierMaterial();
            Tb_Mt_SupplierMaterial model = new Tb_Mt_SupplierMaterial();
            // Loads every material row of the period and checks them in memory, not with a
            // narrower query.
            DataSet ds=bll.GetList("  PeriodId = '"+SqlValue(periodId)+"'");
            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (dr["MaterialId"].ToString() == v)
                        {
                            result= false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 查询供应商合作期间
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string SelSupplierCooperationPeriod(DataTable dt)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_CooperationPeriod bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CooperationPeriod();
            Tb_Mt_CooperationPeriod model = new Tb_Mt_CooperationPeriod();
            DataRow dr = dt.Rows[0];

            if (dt.Columns["SupplierId"] != null && dr["SupplierId"].ToString() != "")
            {
                // SupplierId uses a substring LIKE match, while the two dates below must match
                // exactly.
                strSql.Append(" and SupplierId like '%" + SqlValue(dr["SupplierId"]) + "%'");
            }

            if (dt.Columns["StartDate"] != null && dr["StartDate"].ToString() != "")
            {
                strSql.Append(" and StartDate = '" + SqlValue(dr["StartDate"]) + "'");
            }

            if (dt.Columns["EndDate"] != null && dr["EndDate"].ToString() != "")
            {
                strSql.Append(" and EndDate = '" + SqlValue(dr["EndDate"]) + "'");
            }

            int PageCount;
            int RowsCount;
            // Pages View_CooperationPeriodList sorted on Id.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RowsCount, strSql.ToString(), Convert.ToInt32(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()), "Id", 0, "View_CooperationPeriodList", "Id");

            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// Deletes a cooperation period. If the supplier then has no period left with IsDelete = 0,
        /// the supplier's cooperation dates are cleared and its State is set to '1'.
        /// </summary>
        private string DeleteSupplierCooperationPeriod(DataTable dt)
        {

            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "true";
                ELBELIA.BLL.Mt.Bll_Tb_Mt_CooperationPeriod bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CooperationPeriod();
                try
                {
                    using (SqlConnection con = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        con.Open();
                        string sqlstr = "select  SupplierId from Tb_Mt_CooperationPeriod where Id=@Id";
                        // The SupplierId is read before the delete so the follow-up statement
                        // knows which supplier to check. An unknown period Id yields null, and
                        // then both comparisons in that statement match no rows.
                        string SupplierId =Dapper.SqlMapper.Query<string>(con, sqlstr, new { Id = dr["Id"].ToString() }).FirstOrDefault();
                        
                        // The delete goes through the BLL, on its own connection, outside this
                        // open connection; the follow-up statement runs afterwards on con.
                        bll.Delete(dr["Id"].ToString());
                        // The existence check and the update run as one batch; the update runs
                        // only when no live period remains for the supplier.
                        string sql = "if not exists(select Id from Tb_Mt_CooperationPeriod where SupplierId=@SupplierId and IsDelete=0)";
                                  sql+= "begin update Tb_Mt_Supplier set CooperateStartDate = null, CooperateEndDate = null,State='" + 1+ "' where Id =@SupplierId end";
                        
                        Dapper.SqlMapper.Execute(con,sql, new { SupplierId = SupplierId });

                        con.Close();
                        con.Dispose();

                        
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
        /// <summary>
        /// Adds or edits a cooperation period from the request row, then copies its state and dates
        /// onto the owning supplier. Returns "true", or an exception message.
        /// </summary>
        private string AddSupplierCooperationPeriod(DataTable dt)
        {
            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "true";
                string OpType = dr["HidOpType"].ToString();

                ELBELIA.BLL.Mt.Bll_Tb_Mt_CooperationPeriod bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_CooperationPeriod();
                ELBELIA.Model.Mt.Tb_Mt_CooperationPeriod model = BaseModel<ELBELIA.Model.Mt.Tb_Mt_CooperationPeriod>.ToModel(dr);
                try
                {
                    if (OpType == "add")
                    {
                        // Add mode always creates a new Guid and sets IsDelete to 0. Edit mode
                        // keeps the posted Id and IsDelete.
                        model.Id = System.Guid.NewGuid().ToString();
                        model.IsDelete = 0;
                        bll.Add(model);
                    }
                    if (OpType == "edit")
                    {
                        bll.Update(model);
                    }

                    // The supplier update runs after either mode, and only when SupplierId is not
                    // the empty string and the supplier exists.
                    if (model.SupplierId != "")
                    {
                        Tb_Mt_Supplier supplier = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier().GetModel(model.SupplierId);
                        if (supplier != null)
                        {
                            // The supplier's State takes the period's IsDelete value, so a newly
                            // added period sets State '0'. The delete path above sets '1' once no
                            // live period is left. The dates are written in their default string
                            // form.
                            string strSql = "update Tb_Mt_Supplier set State='" + model.IsDelete.ToString() + "',CooperateStartDate='"+model.StartDate.ToString()+"',CooperateEndDate='"+model.EndDate.ToString()+"' where Id='" + SqlValue(supplier.Id) + "'";
                            ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);
                            helper.ExecuteSql(strSql);
                        }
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




        /// <summary>
        /// Returns the text of bll.Exists for the warehouse and supplier pair, "True" or "False"
        /// with a capital letter, unlike the lowercase "true" the other handlers return. Returns
        /// the exception message if Exists throws.
        /// </summary>
        private string ExtSupplierWareHouse(DataTable dt)
        {
            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "True";
                ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierWareHouse bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierWareHouse();
                try
                {
                    result = bll.Exists(dr["WareHouseId"].ToString(), dr["SupplierId"].ToString()).ToString();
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
        /// 查询供应商库房
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string SelSupplierWareHouse(DataTable dt)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierWareHouse bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierWareHouse();
            DataRow dr = dt.Rows[0];

            if (dt.Columns["SupplierId"] != null && dr["SupplierId"].ToString() != "")
            {
                // Like the other list queries, both filters here are substring LIKE matches.
                strSql.Append(" and SupplierId like '%" + SqlValue(dr["SupplierId"]) + "%'");
            }

            if (dt.Columns["Name"] != null && dr["Name"].ToString() != "")
            {
                strSql.Append(" and Name like '%" + SqlValue(dr["Name"]) + "%'");
            }

            int PageCount;
            int RowsCount;
            // Pages View_SupplierWareHouseList sorted on Id.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RowsCount, strSql.ToString(), Convert.ToInt32(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()), "Id", 0, "View_SupplierWareHouseList", "Id");

            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 删除供应商库房
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string DeleteSupplierWareHouse(DataTable dt)
        {

            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "true";
                ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierWareHouse bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierWareHouse();
                try
                {
                    // Deletes the link by the posted Id; the result is "true" unless the delete
                    // throws.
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
        /// 增加供应商库房
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string AddSupplierWareHouse(DataTable dt)
        {
            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "true";
                ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierWareHouse bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_SupplierWareHouse();
                ELBELIA.Model.Mt.Tb_Mt_SupplierWareHouse model = BaseModel<ELBELIA.Model.Mt.Tb_Mt_SupplierWareHouse>.ToModel(dr);
                try
                {
                    // Any posted Id is replaced by a new Guid, so each call inserts a new row.
                    model.Id = System.Guid.NewGuid().ToString();
                    bll.Add(model);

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
        /// Deletes one supplier by Id through the supplier BLL; returns "true" or the exception
        /// message.
        /// </summary>
        private string Del(DataTable dt)
        {

            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "true";
                ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier();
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
        /// Creates or updates a supplier from the request row; the request field HidOpType selects
        /// add or edit.
        /// </summary>
        private string Save(DataTable dt)
        {
            DataRow dr = dt.Rows[0];
            if (dr != null)
            {
                string result = "true";
                string OpType = dr["HidOpType"].ToString();
                string CorpID = dr["HidCorpID"].ToString();

                ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier();
                // When HidCorpID is the literal "1528", the AddNew and UpdateNew methods are used;
                // for any other value, Add and Update are used. Both branches otherwise follow the
                // same steps.
                if (CorpID == "1528")
                {
                    ELBELIA.Model.Mt.Tb_Mt_Supplier model_BelviBex = BaseModel<ELBELIA.Model.Mt.Tb_Mt_Supplier>.ToModel(dr);
                    // IsDelete is forced to 0 on both add and edit, so saving a supplier always
                    // leaves it with IsDelete = 0.
                    model_BelviBex.IsDelete = 0;
                    try
                    {
                        if (OpType == "add")
                        {
                            // A new Guid is assigned only on add; edit relies on the posted Id.
                            model_BelviBex.Id = System.Guid.NewGuid().ToString();
                            bll.AddNew(model_BelviBex);
                        }
                        if (OpType == "edit")
                        {
                            bll.UpdateNew(model_BelviBex);
                        }

                    }
                    catch (Exception ex)
                    {
                        result = ex.Message;
                    }
                }
                else
                {
                    ELBELIA.Model.Mt.Tb_Mt_Supplier model = BaseModel<ELBELIA.Model.Mt.Tb_Mt_Supplier>.ToModel(dr);
                    model.IsDelete = 0;
                    try
                    {
                        if (OpType == "add")
                        {
                            model.Id = System.Guid.NewGuid().ToString();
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
                }
                return result;
            }
            else
            {
                return "操作错误";
            }
        }

        /// <summary>
        /// 设置启用状态
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string ExamineState(DataTable dt)
        {
            // Sets ExamineState on one supplier. It loads the supplier through the same CorpID
            // split that Save uses, so the read and the write go through matching BLL methods.
            DataRow dr = dt.Rows[0];
            string result = "true";
            if (dr != null)
            {
                string Id = dr["Id"].ToString();
                string CorpID = dr["HidCorpID"].ToString();

                // ExamineState must convert to an int. A bad value throws here, outside any try,
                // so the exception reaches Operate's caller.
                int ExamineState =Convert.ToInt32(dr["ExamineState"]);

                if (CorpID == "1528")
                {
                    Tb_Mt_Supplier model_BelviBex = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier().GetModelNew(Id);

                    // An unknown Id loads null and is skipped; the method still returns "true".
                    if (model_BelviBex != null)
                    {
                        model_BelviBex.ExamineState = ExamineState;
                        new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier().UpdateNew(model_BelviBex);
                    }

                }
                else
                {
                    Tb_Mt_Supplier model = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier().GetModel(Id);
                    if (model != null)
                    {
                        model.ExamineState = ExamineState;
                        new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier().Update(model);
                    }
                }  
            }
            return result;
        }

        private string Examine(DataTable dt)
        {
            string result = "true";
            // The statement has no WHERE clause, so ExamineState becomes 0 on every supplier row.
            // It runs on the static connection that Operate sets.
            string sql = "update Tb_Mt_Supplier set ExamineState=0";
            ELBELIA.DBUtility.DbHelperSQL.ExecuteSql(sql);
            return result;
        }

        /// <summary>
        /// 查询供应商信息列
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private string GetList(DataTable dt)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier bll = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier();
            Tb_Mt_Supplier model = new Tb_Mt_Supplier();
            // Suppliers with IsDelete other than 0 are always excluded, whatever filters the
            // request carries.
            strSql.Append(" and IsDelete=0 ");
            DataRow dr = dt.Rows[0];

            if (dt.Columns["OrganCode"] != null && dr["OrganCode"].ToString() != "")
            {
                strSql.Append(" and OrganCode like '%" + SqlValue(dr["OrganCode"]) + "%'");
            }
            //前台权限处理
            strSql.Append(" and OrganCode in (\r\n                                SELECT OrganCode FROM Tb_Sys_RoleData WHERE RoleCode\r\n                                   IN(\r\n\t                                SELECT SysRoleCode RoleCode FROM Tb_Sys_Role WHERE RoleCode IN (SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '"+ SqlValue(Bp.LoginUserCode) + "') \r\n\t                                UNION ALL \r\n\t                                SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '"+ SqlValue(Bp.LoginUserCode) + "' \r\n                                   )  )");
            if (dt.Columns["SupplierType"] != null && dr["SupplierType"].ToString() != "")
            {
                strSql.Append(" and SupplierTypeName like '%" + SqlValue(dr["SupplierType"]) + "%'");
            }

            if (dt.Columns["CooperationLevel"] != null && dr["CooperationLevel"].ToString() != "")
            {
                strSql.Append(" and CooperationLevel like '%" + SqlValue(dr["CooperationLevel"]) + "%'");
            }

            if (dt.Columns["SupplierName"] != null && dr["SupplierName"].ToString() != "")
            {
                strSql.Append(" and SupplierName like '%" + SqlValue(dr["SupplierName"]) + "%'");
            }

            if (dt.Columns["CreateDate"] != null && dr["CreateDate"].ToString() != "")
            {
                strSql.Append(" and CreateDate = '" + SqlValue(dr["CreateDate"]) + "'");
            }

            if (dt.Columns["Address"] != null && dr["Address"].ToString() != "")
            {
                strSql.Append(" and Address like '%" + SqlValue(dr["Address"]) + "%'");
            }

            if (dt.Columns["WorkAddress"] != null && dr["WorkAddress"].ToString() != "")
            {
                strSql.Append(" and WorkAddress like '%" + SqlValue(dr["WorkAddress"]) + "%'");
            }

            if (dt.Columns["Contacts"] != null && dr["Contacts"].ToString() != "")
            {
                strSql.Append(" and Contacts like '%" + SqlValue(dr["Contacts"]) + "%'");
            }

            if (dt.Columns["ContactTel"] != null && dr["ContactTel"].ToString() != "")
            {
                strSql.Append(" and ContactTel like '%" + SqlValue(dr["ContactTel"]) + "%'");
            }

            if (dt.Columns["Capital"] != null && dr["Capital"].ToString() != "")
            {
                // Capital is compared with equality through SqlNumber, so a numeric entry such as
                // 500 is sent unquoted and any other text is sent as a quoted string.
                strSql.Append(" and Capital = " + SqlNumber(dr["Capital"]));
            }

            if (dt.Columns["SupplierNum"] != null && dr["SupplierNum"].ToString() != "")
            {
                strSql.Append(" and SupplierNum like '%" + SqlValue(dr["SupplierNum"]) + "%'");
            }

            if (dt.Columns["State"] != null && dr["State"].ToString() != "")
            {
                strSql.Append(" and State like '%" + SqlValue(dr["State"]) + "%'");
            }

            if (dt.Columns["CooperateStartDate"] != null && dr["CooperateStartDate"].ToString() != "")
            {
                // The cooperation dates must match exactly, unlike the LIKE filters above.
                strSql.Append(" and CooperateStartDate = '" + SqlValue(dr["CooperateStartDate"]) + "'");
            }

            if (dt.Columns["CooperateEndDate"] != null && dr["CooperateEndDate"].ToString() != "")
            {
                strSql.Append(" and CooperateEndDate = '" + SqlValue(dr["CooperateEndDate"]) + "'");
            }


            // The complete filter, including the permission clause, is saved on Bp.LoginExcelSQL
            // so the same filter string remains available after this call.
            Bp.LoginExcelSQL = strSql.ToString();

            int PageCount;
            int RowsCount;
            // Pages View_SupplierInfoList sorted on Id.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RowsCount, strSql.ToString(), Convert.ToInt32(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()), "Id", 0, "View_SupplierInfoList", "Id");

            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// 获取登录人有操作权限的管理单位编码
        /// </summary>
        /// <returns></returns>
        public string GetOrganCode()
        {
            // Builds a comma-separated list of quoted organisation codes for the entry nodes that
            // VelneRo returns. Only rows whose InPopedom is "0" are included.
            string OrganCode = "";
            VelneRo busLocal = new VelneRo(Bp.LoginSQLConnStr);
            DataTable dtOrg = busLocal.Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
            if (dtOrg.Rows.Count > 0)
            {
                foreach (DataRow dr in dtOrg.Rows)
                {
                    if (dr["InPopedom"].ToString() == "0")
                    {
                        // Each code is prefixed with ",'". For rows A (InPopedom 0), B (1) and C
                        // (0), the string grows to ",'A','C'".
                        OrganCode += ",'" + dr["OrganCode"].ToString() + "'";
                    }
                }
                if (OrganCode.Length > 0)
                {
                    // Dropping the leading comma gives "'A','C'". When no row qualifies, the
                    // result stays "".
                    OrganCode = OrganCode.Substring(1);
                }
            }
            return OrganCode;
        }

        /// <summary>
        /// Reads a whole worksheet from an uploaded workbook so the page can preview it as grid
        /// JSON. Returns "" when the table is null or empty, or when FilePath is empty.
        /// </summary>
        private string BindImportSalaryTemplate(DataTable dt)
        {
            string json = "";
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                //(1)查询Excel数据到DataTable
                if (string.IsNullOrEmpty(dr["FilePath"].ToString())) return json;
                DataTable nowTable = new DataTable();
                string tableName = AppGlobal.ChkStr(dr["TableName"].ToString());
                // The sheet name sits in brackets, as OLE DB's Excel provider expects for names
                // such as Sheet1$.
                string strSql = "SELECT * FROM [" + tableName + "]";
                string strCon;
                OleDbConnection myConnection;
                OleDbDataAdapter myCommand;

                string FilePath = AppGlobal.ChkStr(dr["FilePath"].ToString().Trim());

                strCon = ExcelConnectionString(FilePath);
                myConnection = new OleDbConnection(strCon);
                myCommand = new OleDbDataAdapter(strSql, myConnection);

                try
                {
                    // Fill opens and closes the OLE DB connection itself, so no explicit Open call
                    // is needed.
                    myCommand.Fill(nowTable);
                }
                catch (Exception ex)
                {
                    var errMes = ex.Message.ToString();
                    json=errMes;
                }
                
                json = JSONHelper.DataTableToEasyUiJson(nowTable);
            }
            return json;
        }
        /// <summary>
        /// Imports per-period material prices from an Excel sheet. It returns "true", a message for
        /// a missing file, or the exception message from the write phase.
        /// </summary>
        private string StartImportSalaryData_baoxian(DataTable dtt)
        {
            string result = "true";
            DataRow dr = dtt.Rows[0];

            DateTime t1 = DateTime.Now;
            DataTable nowTable = new DataTable();
            string periodid = dr["PeriodId"].ToString();
            try
            {
                string strSql = "SELECT * FROM [" + AppGlobal.ChkStr(dr["TableName"].ToString()) + "]";
                string strCon = ExcelConnectionString(dr["FilePath"].ToString());
                OleDbConnection myConnection = new OleDbConnection(strCon);
                OleDbDataAdapter myCommand = new OleDbDataAdapter(strSql, myConnection);
                // Only FileNotFoundException is caught here; any other read error leaves this
                // method uncaught.
                myCommand.Fill(nowTable);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                result = "绑定上传的Excel错误." + ex.Message.ToString();
                return result;
            }
            DataSet j = new DataSet();

            DataTable materialTable = new DataTable();

            // Loads the full material master list, which is used to resolve each sheet row's name
            // and number to a material Id.
            j = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Material().GetAllList();
            if (j != null && j.Tables.Count > 0)
            {
                materialTable = j.Tables[0];

            }
            try
            {
                System.Data.DataSet material = new DataSet();
                // Loads the period's existing material rows joined with material name and number.
                // This snapshot is taken once, before the loop, so rows inserted for earlier sheet
                // lines are not seen by later lines with the same material.
                material = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select s.*,m.Name,m.Num from Tb_Mt_SupplierMaterial as s inner join Tb_Mt_Material as m on m.Id = s.MaterialId where s.PeriodId = '" + SqlValue(periodid) + "'");

                List<string> lists = new List<string>();
                foreach (DataRow thisRow in nowTable.Rows)
                {
                    // A sheet row whose name and number match no master material is skipped
                    // without any message.
                    if (materialTable != null && materialTable.Rows.Count > 0)
                    {
                        DataRow[] findresult = materialTable.Select("Name='" + thisRow["物资名称"]?.ToString() + "' and Num='" + thisRow["物资编号"]?.ToString() + "'");
                        if (findresult.Length > 0)
                        {
                            if (material != null && material.Tables.Count > 0 && material.Tables[0].Rows.Count > 0)
                            {
                                // If the period already has this material, its prices are updated;
                                // otherwise a new row is inserted. For example, a sheet row for a
                                // material the period already holds produces an UPDATE, and one
                                // the period lacks produces an INSERT.
                                DataRow[] materialresult = material.Tables[0].Select("Name='" + thisRow["物资名称"]?.ToString() + "' and Num='" + thisRow["物资编号"]?.ToString() + "'");
                                if (materialresult.Length > 0)
                                {
                                    ELBELIA.Model.Mt.Tb_Mt_SupplierMaterial model_new = new ELBELIA.Model.Mt.Tb_Mt_SupplierMaterial();
                                    StringBuilder strSql = new StringBuilder();
                                    strSql.Append("UPDATE [Tb_Mt_SupplierMaterial]");
                                    // Price, tax rate and untaxed price go through SqlNumber, so
                                    // numeric cells become unquoted literals and other text is
                                    // quoted.
                                    strSql.AppendFormat(" SET [Price]={0},[Taxes]={1},[NoTaxPrice]={2}", SqlNumber(thisRow["含税价"]), SqlNumber(thisRow["税率"]), SqlNumber(thisRow["不含税价"]));
                                    strSql.AppendFormat(" where Id='{0}' and MaterialId='{1}'", SqlValue(materialresult[0]["Id"]), SqlValue(materialresult[0]["MaterialId"]));
                                    lists.Add(strSql.ToString());

                                    model_new.Price =AppGlobal.StrToDec(thisRow["含税价"].ToString());
                                    model_new.Taxes = AppGlobal.StrToDec(thisRow["税率"].ToString());
                                    model_new.NoTaxPrice = AppGlobal.StrToDec(thisRow["不含税价"].ToString());
                                    model_new.Id = materialresult[0]["Id"].ToString();
                                    // History rows are written immediately through
                                    // AddSupplierMaterialUpdateRecord, outside the batch passed to
                                    // ExecuteSqlTran below.
                                    AddSupplierMaterialUpdateRecord(model_new);
                                }
                                else
                                {
                                    StringBuilder strSql = new StringBuilder();
                                    strSql.Append("INSERT INTO [Tb_Mt_SupplierMaterial]");
                                    strSql.Append("([Id] ,[PeriodId]  ,[MaterialId],[Price],[PricingNum],[Taxes],[NoTaxPrice])");
                                    strSql.Append("VALUES");
                                    strSql.Append("(");
                                    // New rows get PricingNum 1 and the first matching master
                                    // material's Id.
                                    strSql.Append("'" + System.Guid.NewGuid().ToString() + "','" + SqlValue(periodid) + "','" + SqlValue(findresult[0]["Id"]) + "'," + SqlNumber(thisRow["含税价"]) + ",1," + SqlNumber(thisRow["税率"]) + "," + SqlNumber(thisRow["不含税价"]));
                                    strSql.Append(")");
                                    lists.Add(strSql.ToString());
                                }
                            }
                            else
                            {
                                // This branch is taken when the period has no material rows at
                                // all, so every resolvable sheet row becomes an INSERT.
                                StringBuilder strSql = new StringBuilder();
                                strSql.Append("INSERT INTO [Tb_Mt_SupplierMaterial]");
                                strSql.Append("([Id] ,[PeriodId]  ,[MaterialId],[Price],[PricingNum],[Taxes],[NoTaxPrice])");
                                strSql.Append("VALUES");
                                strSql.Append("(");
                                strSql.Append("'" + System.Guid.NewGuid().ToString() + "','" + SqlValue(periodid) + "','" + SqlValue(findresult[0]["Id"]) + "'," + SqlNumber(thisRow["含税价"]) + ",1," + SqlNumber(thisRow["税率"]) + "," + SqlNumber(thisRow["不含税价"]));
                                strSql.Append(")");
                                lists.Add(strSql.ToString());
                            }                           
                        }
                    }

                }

                // All queued statements run together through DbHelperSQL's transactional batch, on
                // the connection Operate set. Exceptions from this phase become the returned
                // message.
                ELBELIA.DBUtility.DbHelperSQL.ExecuteSqlTran(lists);
            }
            catch (Exception ex)
            {
                result = ex.Message.ToString();
                return result;
            }

            return result;
        }

        /// <summary>
        /// Imports supplier rows from an Excel sheet, one stored-procedure call per row. Returns
        /// "true", a missing-file message, or "false".
        /// </summary>
        private string SupplierImport(DataTable table)
        {
            DataRow dr = table.Rows[0];
            string result = "true";

            DateTime t1 = DateTime.Now;
            DataTable nowTable = new DataTable();
            try
            {
                string strSql = "SELECT * FROM [" + AppGlobal.ChkStr(dr["TableName"].ToString()) + "]";
                string strCon = ExcelConnectionString(dr["FilePath"].ToString());
                OleDbConnection myConnection = new OleDbConnection(strCon);
                OleDbDataAdapter myCommand = new OleDbDataAdapter(strSql, myConnection);
                myCommand.Fill(nowTable);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                result = "绑定上传的Excel错误." + ex.Message.ToString();
                return result;
            }

            try
            {
                DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                if (nowTable.Rows.Count > 0)
                {
                    foreach (DataRow thisRow in nowTable.Rows)
                    {
                        // The parameters are filled by position below, so the order of this array
                        // and the indices used in the assignments must stay aligned.
                        SqlParameter[] paramet=new SqlParameter[]{

                            new SqlParameter("@Org",SqlDbType.NVarChar),
                             new SqlParameter("@TypeName",SqlDbType.NVarChar),
                             new SqlParameter("@CooperationLevel",SqlDbType.NVarChar),
                             new SqlParameter("@Name",SqlDbType.NVarChar),
                             new SqlParameter("@Address",SqlDbType.NVarChar),
                             new SqlParameter("@WorkAddress",SqlDbType.NVarChar),
                             new SqlParameter("@Contract",SqlDbType.NVarChar),
                             new SqlParameter("@Phone",SqlDbType.NVarChar),
                             new SqlParameter("@Duty",SqlDbType.NVarChar),
                             new SqlParameter("@Capital",SqlDbType.NVarChar),
                             new SqlParameter("@CreateDate",SqlDbType.DateTime),
                             new SqlParameter("@Range",SqlDbType.NVarChar),
                        };
                        // Each parameter takes the cell under a fixed Chinese header. A missing
                        // header throws, and that exception is turned into "false".
                        paramet[0].Value = thisRow["管理单位"];
                        paramet[1].Value = thisRow["供方类别"];
                        paramet[2].Value = thisRow["合作级别"];
                        paramet[3].Value = thisRow["供方名称"];
                        paramet[4].Value = thisRow["所在省市"];
                        paramet[5].Value = thisRow["供应商详细地址"];
                        paramet[6].Value = thisRow["联系人"];
                        paramet[7].Value = thisRow["联系电话"];
                        paramet[8].Value = thisRow["邮箱地址"];
                        paramet[9].Value = thisRow["注册资本（万元）"];
                        paramet[10].Value = thisRow["公司成立日期"];
                        paramet[11].Value = thisRow["营业范围"];
                        // Each row is a separate procedure call with no surrounding transaction,
                        // so rows processed before a failure stay written.
                        helper.RunProcedure("Proc_Mt_SupplierInfoExcel_Add", paramet);

                    }
                }
            }
            catch (Exception)
            {
                // The exception detail is dropped; callers only see "false".
                result = "false";
            }
            return result;
        }

    }
}
