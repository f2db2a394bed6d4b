/*
 * Handles material records for the front end: a string operation code picks a handler, and each
 * handler gets the first row of the passed table. Operate first stores the login connection string
 * in DbHelperSQL, then dispatches; the handlers return "true" or an error text. GetList builds an
 * extra WHERE fragment from the search fields, keeps it in Bp.LoginExcelSQL and returns one page
 * of the filtered view as EasyUI grid JSON. Save adds or updates one record; Del deletes a
 * comma-separated list of ids; MaterialImport reads an Excel sheet and inserts its rows through a
 * stored procedure.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Transactions;
using ELBELIA.Model.Mt;
using ELBELIA.BLL.Mt;
using ELBELIA.DBUtility;
using ELBELIA.Common;
using Common;

namespace Libraries
{
    /// <summary>
    /// 物资信息处理管理类
    /// </summary>
    public class MaterialInfoHandle : PubInfo
    {
        /// <summary>
        /// 根据操作标志确定具体处理动作
        /// </summary>
        /// <param name="OpType">操作标志:如GetInfoList、Save、DelDictionary、MaterialImport</param>
        /// <param name="Attribute">操作所需参数,取第一行</param>
        /// <returns>执行结果="true"成功;<>"true"失败原因</returns>
        public override string Operate(string OpType, DataTable Attribute)
        {
            // The connection string is static shared state, so it is set before any handler runs.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;    //设置连接字符串
            string str = "";

            DataSet ds = new DataSet();
            // An empty table gives a null row. Del and Save then return "操作错误"; the other handlers
            // do not check for it in every path.
            DataRow DR = (Attribute.Rows.Count > 0) ? Attribute.Rows[0] : null;

            switch (OpType)
            {
                //获取物资信息
                case "GetInfoList":
                    str = GetList(DR);
                    break;
                //保存
                case "Save":
                    str = Save(DR);
                    break;
                //删除
                case "DelDictionary":
                    str = Del(DR);
                    break;
                //excel导入
                case "MaterialImport":
                    str = MaterialImport(DR);
                    break;
                // An unknown operation code does nothing and returns the empty string, not "true".
                default:
                    break;
            }
            return str;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string SqlText(string value)
        {
            // Null becomes empty, then each single quote is doubled so the value stays inside a
            // SQL literal, e.g. O'Neil becomes O''Neil.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// 删除物资信息
        /// </summary>
        /// <param name="dr">从前台传入删除所需的参数</param>
        /// <returns></returns>
        private string Del(DataRow dr)
        {
            string flag = "true";
            if (dr != null)
            {
                // If the MaterialID column is missing or blank, the id stays empty, and Split
                // still yields one empty id, so Delete is called once with "".
                string MaterialId = "";
                //获得传进来的参数
                if (dr.Table.Columns.Contains("MaterialID") && !string.IsNullOrEmpty(dr["MaterialID"].ToString()))
                {
                    MaterialId = dr["MaterialID"].ToString();
                }
                using (var conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                {
                    conn.Open();
                    // The transaction belongs to this connection and covers the whole loop; any
                    // exception rolls it back and is rethrown to the caller instead of being
                    // returned as text.
                    var tran = conn.BeginTransaction();
                    try
                    {
                        // Ids are split on commas, so "a,b,c" calls Delete three times.
                        foreach (var a in MaterialId.Split(','))
                        {
                            Bll_Tb_Mt_Material bll = new Bll_Tb_Mt_Material();
                            bll.Delete(a);//删除物资
                        }
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        throw ex;
                    }
                }
                return flag;
            }
            else
            {
                return "操作错误";
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="dr">从前台传入保存所需的所有字段参数</param>
        /// <returns></returns>
        private string Save(DataRow dr)
        {
            if (dr != null)
            {
                string flag = "true";
                // HidOpType is "add" or "edit". Any other value saves nothing, yet the method
                // still returns "true".
                string opType = dr["HidOpType"].ToString();
                Bll_Tb_Mt_Material bll = new Bll_Tb_Mt_Material();
                Tb_Mt_Material model = BaseModel<Tb_Mt_Material>.ToModel(dr);
                // Straight double quotes in the specification become the full-width ” character;
                // MaterialImport does the same for imported specifications.
                model.Specification = model.Specification.Replace('"', '”');
                // A saved record is always marked as not deleted, even on edit.
                model.IsDelete = 0;
                try
                {
                    if (opType == "add")
                    {
                        // Duplicate check: a new record is refused when any row already has the
                        // same Num. The number is escaped with SqlText before it is put in the
                        // filter.
                        DataSet dsEdit = new Bll_Tb_Mt_Material().GetList(" Num ='" + SqlText(model.Num) + "'");
                        if (dsEdit != null && dsEdit.Tables.Count > 0 && dsEdit.Tables[0].Rows.Count > 0)
                        {
                            return "该编号已存在";
                        }
                        // Only new records get a fresh GUID; on edit the Id comes from the passed
                        // row.
                        model.Id = Guid.NewGuid().ToString();
                        bll.Add(model);
                    }
                    if (opType == "edit")
                    {
                        bll.Update(model);
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors from add or update are returned as the exception message, not thrown.
                    flag = ex.Message;
                }
                return flag;
            }
            else
            {
                return "操作错误";
            }

        }

        /// <summary>
        /// 获取数据列表 分页
        /// </summary>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            StringBuilder sbText = new StringBuilder();
            // Each non-empty search field adds an " and ..." clause. Text fields use a LIKE match
            // on any part of the value; the type code and property must match exactly.
            if (dr != null)
            {
                //查询 编码 简拼 物资名称 物资 类别 物资简拼 物资规格 型号  产地 保修期

                if (dr["HidTypeId"].ToString() != "")
                {
                    sbText.Append(" and TypeCode='" + SqlText(dr["HidTypeId"].ToString()) + "'");
                }
                if (dr["SelNum"].ToString() != "")
                {
                    sbText.Append(" and Num like '%" + SqlText(dr["SelNum"].ToString()) + "%'");
                }
                if (dr["SelName"].ToString() != "")
                {
                    sbText.Append(" and Name like '%" + SqlText(dr["SelName"].ToString()) + "%'");
                }
                if (dr["SelSpell"].ToString() != "")
                {
                    sbText.Append(" and Spell like '%" + SqlText(dr["SelSpell"].ToString()) + "%'");
                }
                // The property value "1" means no property filter. Any other value, including an
                // empty one, adds an exact-match clause.
                if (dr["SelProperty"].ToString() != "1")
                {
                    sbText.Append(" and Property='" + SqlText(dr["SelProperty"].ToString()) + "'");
                }
                if (dr["SelUnit"].ToString() != "")
                {
                    sbText.Append(" and Unit like '%" + SqlText(dr["SelUnit"].ToString()) + "%'");
                }
                if (dr["SelBrand"].ToString() != "")
                {
                    sbText.Append(" and Brand like '%" + SqlText(dr["SelBrand"].ToString()) + "%'");
                }
                if (dr["SelSpecification"].ToString() != "")
                {
                    sbText.Append(" and Specification like'%" + SqlText(dr["SelSpecification"].ToString()) + "%'");
                }
                if (dr["SelColor"].ToString() != "")
                {
                    sbText.Append(" and Color like '%" + SqlText(dr["SelColor"].ToString()) + "%'");
                }
                if (dr["SelOriginPlace"].ToString() != "")
                {
                    sbText.Append(" and OriginPlace like '%" + SqlText(dr["SelOriginPlace"].ToString()) + "%'");
                }
                if (dr["SelWarrantyPeriod"].ToString() != "")
                {
                    sbText.Append(" and WarrantyPeriod like '%" + SqlText(dr["SelWarrantyPeriod"].ToString()) + "%'");
                }
                int isDelete;
                // The deletion flag filter is added only when the value parses as an integer; text
                // such as "x" is ignored.
                if (dr["IsDelete"].ToString() != "" && int.TryParse(dr["IsDelete"].ToString(), out isDelete))
                {
                    sbText.Append(" and IsDelete=" + isDelete.ToString());
                }
            }
            // The same filter text is kept in Bp.LoginExcelSQL for later use outside this method.
            Bp.LoginExcelSQL = sbText.ToString();
            int pageCount, recordCount;
            // Reads one page of the View_Tb_Mt_Material_Filter view, keyed by Id and sorted on
            // Num. page and rows come from the row, and the page and record counts come back as
            // out values.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sbText.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Num", 1, "View_Tb_Mt_Material_Filter", "Id");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Excel导入
        /// </summary>
        /// <returns>导入成功标志</returns>
        private string MaterialImport(DataRow Row)
        {
            string flag = "true";
            DateTime newtime = System.DateTime.Now;
            DataTable table = new DataTable();
            try
            {
                // The sheet name goes through AppGlobal.ChkStr and is placed in square brackets in
                // the SELECT.
                string select = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                System.Data.OleDb.OleDbConnectionStringBuilder connBuilder = new System.Data.OleDb.OleDbConnectionStringBuilder();
                connBuilder.Provider = "Microsoft.ACE.OLEDB.12.0";
                connBuilder.DataSource = Row["FilePath"].ToString();
                // HDR=YES takes the first sheet row as column names, and IMEX=1 reads mixed-type
                // columns as text.
                connBuilder["Extended Properties"] = "Excel 8.0;HDR=YES;IMEX=1;";
                string conn = connBuilder.ConnectionString;
                System.Data.OleDb.OleDbConnection odc = new System.Data.OleDb.OleDbConnection(conn);
                System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(select, odc);
                da.Fill(table);
            }
            catch (System.IO.FileNotFoundException fe)
            {
                flag = "绑定上传的Excel错误." + fe.Message.ToString();
                return flag;
            }
            try
            {
                DbHelperSQLP DbHelperSQLP_Pri = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                System.Data.SqlClient.SqlParameter[] parms;
                // An empty sheet inserts nothing and still returns "true".
                if (table.Rows.Count > 0)
                {
                    foreach (DataRow dr in table.Rows)
                    {
                        // A fresh parameter array is built for each row, so no parameter object is
                        // shared between calls.
                        parms = new System.Data.SqlClient.SqlParameter[]{
                             new System.Data.SqlClient.SqlParameter("@TypeName", System.Data.SqlDbType.NVarChar),
                              new System.Data.SqlClient.SqlParameter("@NO", System.Data.SqlDbType.NVarChar),
                               new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar),
                                new System.Data.SqlClient.SqlParameter("@JP", System.Data.SqlDbType.NVarChar),
                                 new System.Data.SqlClient.SqlParameter("@Unit", System.Data.SqlDbType.NVarChar),
                                  new System.Data.SqlClient.SqlParameter("@Brand", System.Data.SqlDbType.NVarChar),
                                  new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar),
                                  new System.Data.SqlClient.SqlParameter("@Produced", System.Data.SqlDbType.NVarChar)
                            };
                        // The sheet must have headers with exactly these names. A missing column
                        // throws, and the handler below turns that into "false".
                        parms[0].Value = dr["物资类别"];
                        parms[1].Value = dr["物资编号"];
                        parms[2].Value = dr["物资名称"];
                        parms[3].Value = dr["物资简拼"];
                        parms[4].Value = dr["物资单位"];
                        parms[5].Value = dr["物资品牌"];
                        parms[6].Value = dr["规格型号"].ToString().Replace('"', '”');
                        parms[7].Value = dr["物资产地"];
                        // Each row runs as its own call with no shared transaction, so rows
                        // inserted before a failure stay in the database.
                        DbHelperSQLP_Pri.RunProcedure("Proc_Mt_MaterialInfoExcel_Add", parms);
                    }
                }
            }
            catch
            {
                // Every failure during import, such as a missing column or a procedure error,
                // gives only "false", with no reason.
                flag = "false";
            }
            return flag;
        }
    }
}
