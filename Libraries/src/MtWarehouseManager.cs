/*
 * Dispatches warehouse-material operations, chosen by an operation name and read from the first
 * row of a parameter table, and returns each result as a string. The query methods build a WHERE
 * fragment from optional filter columns, with every text value passed through SqlEscape. The
 * fragment goes to a paged view query, and the resulting DataSet is serialized for an EasyUI grid.
 * The save and delete methods parse a JSON array with the local JsonToDataTable and apply each row
 * through the warehouse-material business object. The bulk methods update one material in the
 * warehouses linked to the login roles, insert it into each of those warehouses, or replace every
 * pairing of listed materials and warehouses. Operate sets the static DbHelperSQL connection
 * string before dispatching, and the methods that call DbHelperSQL directly depend on that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Data.SqlClient;

using ELBELIA.Model;
using ELBELIA.DBUtility;

using ELBELIA.Model.Mt;
using ELBELIA.BLL.Mt;
using Dapper;
using DapperExtensions;


namespace Libraries
{
    /// <summary>
    /// Holds no instance fields, so each call works only from the row it is given and from what the
    /// base class exposes.
    /// </summary>
    public class MtWarehouseManager : PubInfo
    {

        /// <summary>
        /// Only the first row of Attribute is read, and with zero rows Row is null. An OpType that
        /// matches no case returns "". UpdateMaterialForWarehouse and InsertAllWarehouseMaterial
        /// are the only handlers that test for a null row.
        /// </summary>
        public override string Operate(string OpType, DataTable Attribute)
        {
            // Must run before the switch, because DeleteAllWarehouseMaterial and
            // InsertMaterialForAllWarehouse call DbHelperSQL's static methods, which use this
            // connection string.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string strResule = "";
            DataSet Result = new DataSet();
            DataRow Row = null;
            Row = Attribute.Rows.Count > 0 ? Attribute.Rows[0] : null;
            switch (OpType)
            {
                case "GetMtWarehouseManagerList":
                    strResule = GetMtWarehouseManagerList(Row);
                    break;
                case "GetMtMaterialMessageList":
                    strResule = GetMtMaterialMessageList(Row);
                    break;
                case "GetSel":
                    strResule = GetSel(Row);
                    break;
                case "WarehouseManagerSave":
                    strResule = WarehouseManagerSave(Row);
                    break;
                case "WarehouseManagerDel":
                    strResule = WarehouseManagerDel(Row);
                    break;
                case "UpdateMaterialForWarehouse":
                    strResule = UpdateMaterialForWarehouse(Row);
                    break;
                case "InsertAllWarehouseMaterial":
                    strResule = InsertAllWarehouseMaterial(Row);
                    break;
            }
            return strResule;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, and null becomes
        /// "". For example, O'Neil becomes O''Neil. LIKE wildcards such as % and _ are left as they
        /// are.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region 仓库管理-仓库物资删&改&增

        //删除
        private string WarehouseManagerDel(DataRow dr)
        {
            string strResult = "";
            ELBELIA.BLL.Mt.Bll_Tb_Mt_WareHouseMaterial bll_MeterialInBill = new ELBELIA.BLL.Mt.Bll_Tb_Mt_WareHouseMaterial();

            // Returns "true" only when a non-empty strJson column exists, and otherwise "". Each
            // parsed row's first column, whatever its name, is passed to Delete as the key.
            if (dr.Table.Columns.Contains("strJson") && dr["strJson"].ToString() != "")
            {
                DataTable edt = JsonToDataTable(dr["strJson"].ToString());
                for (int i = 0; i < edt.Rows.Count; i++)
                {
                    bll_MeterialInBill.Delete(edt.Rows[i][0].ToString());
                }
                strResult = "true";
            }
            return strResult;
        }
        //修改保存
        private string WarehouseManagerSave(DataRow dr)
        {
            string strResult = "";
            // Requires strJson and WareHouseId columns in the row. Every parsed JSON row is either
            // updated or inserted for that one warehouse.
            DataTable edt = JsonToDataTable(dr["strJson"].ToString());
            string wareHouseId = dr["WareHouseId"].ToString();//仓库id

            ELBELIA.Model.Mt.Tb_Mt_WareHouseMaterial model_WareMaterial = new ELBELIA.Model.Mt.Tb_Mt_WareHouseMaterial();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_WareHouseMaterial bll_WareMaterial = new ELBELIA.BLL.Mt.Bll_Tb_Mt_WareHouseMaterial();
            DataTable edt2 = new DataTable();
            for (int m = 0; m < edt.Rows.Count; m++)
            {
                // A fresh model is created for each row so that fields set by an earlier row
                // cannot carry into the next one.
                model_WareMaterial = new ELBELIA.Model.Mt.Tb_Mt_WareHouseMaterial();
                AppGlobal.FillModel(edt.Rows[m], model_WareMaterial);   // 方法仓库Row中也有ModelJson字段，会导致model一值是第一行记录
                // The literal text "undefined" is treated as no value: DepositPlace falls back to
                // an empty string and BuyMethod to its default.
                if (model_WareMaterial.DepositPlace == "undefined")
                {
                    model_WareMaterial.DepositPlace = "";//存放位置
                }
                if (model_WareMaterial.BuyMethod == "undefined")
                {
                    model_WareMaterial.BuyMethod = "统购";//采购方式
                }
                // The update path keeps the Id taken from the JSON row. When the type column is
                // missing or holds anything other than "update", the insert path runs instead.
                if (dr.Table.Columns.Contains("type") && dr["type"].ToString() == "update")//修改
                {
                    model_WareMaterial.WareHouseId = wareHouseId;
                    bll_WareMaterial.Update(model_WareMaterial);//修改
                }
                else//新增
                {
                    // Works as an upsert keyed on the material and warehouse pair. The new Guid is
                    // kept only when no row exists yet for that pair. For example, if material M1
                    // already has a row in warehouse W1, that row's Id replaces the Guid and the
                    // record is updated instead of duplicated.
                    model_WareMaterial.Id = Guid.NewGuid().ToString();
                    model_WareMaterial.WareHouseId = wareHouseId;
                    edt2 = bll_WareMaterial.GetList("MaterialId='" + SqlEscape(model_WareMaterial.MaterialId) + "' AND WareHouseId='" + SqlEscape(wareHouseId) + "'").Tables[0];
                    if (edt2.Rows.Count > 0)
                    {
                        model_WareMaterial.Id = edt2.Rows[0]["Id"].ToString();
                        bll_WareMaterial.Update(model_WareMaterial);//如果该物资已经存在，则将其修改
                    }
                    else
                        bll_WareMaterial.Add(model_WareMaterial);//新增，一般是以前管理员新增了物资信息，然后分配给了不同的仓库管理员
                }
            }
            // Returns "true" whatever the number of rows, including zero.
            strResult = "true";
            return strResult;
        }
        #endregion
        #region 仓库管理-物资调配转出/仓库物资详细信息

        #region json字符串转换成Datatable

        private DataTable JsonToDataTable(string strJson)
        {
            strJson = strJson.Replace(",\"", "\u0001\"").Replace("\":", "\"\u0002").ToString();
            Regex rg = new Regex("(?<={)[^:]+(?=:\\[)", RegexOptions.IgnoreCase);
            string tableName = rg.Match(strJson).Value;
            DataTable tb = null;
            //去除表名
            strJson = strJson.Substring(strJson.IndexOf("[") + 1);
            strJson = strJson.Substring(0, strJson.IndexOf("]"));
            //获取数据
            rg = new Regex("(?<={)[^}]+(?=})");
            MatchCollection mc = rg.Matches(strJson);
            for (int i = 0; i < mc.Count; i++)
            {
                string strRow = mc[i].Value;
                string[] strRows = strRow.Split('\u0001');
                //创建表
                if (tb == null)
                {
                    // The first object alone defines the columns. Later objects are assigned by
                    // position, so they must list their keys in the same order and have no more
                    // keys than the first.
                    tb = new DataTable();
                    tb.TableName = tableName;
                    foreach (string str in strRows)
                    {
                        DataColumn dc = new DataColumn();
                        string[] strCell = str.Split('\u0002');

                        // A quoted key loses its first and last characters. For example, "Name"
                        // becomes Name.
                        if (strCell[0].Substring(0, 1) == "\"")
                        {
                            int a = strCell[0].Length;
                            dc.ColumnName = strCell[0].Substring(1, a - 2);
                        }
                        else
                        {
                            dc.ColumnName = strCell[0];
                        }
                        tb.Columns.Add(dc);
                    }
                    tb.AcceptChanges();
                }
                //增加内容
                DataRow dr = tb.NewRow();
                for (int r = 0; r < strRows.Length; r++)
                {
                    dr[r] = strRows[r].Split('\u0002')[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "");
                }
                tb.Rows.Add(dr);
                tb.AcceptChanges();
            }
            return tb;
        }
        #endregion
        #endregion
        #region 查询条件
        //获取仓库物资信息
        private string GetMtWarehouseManagerList(DataRow dr)
        {
            // Needs hidWarehouseId. Without it, the method returns a fixed empty-grid string and
            // runs no query.
            string strResult = "";
            DataSet dst = new DataSet();
            StringBuilder sblWhere = new StringBuilder();

            if (dr.Table.Columns.Contains("hidWarehouseId") && dr["hidWarehouseId"].ToString() != "")
            {
                // When hidTypeCode is also given, the specific warehouse id is ignored and every
                // warehouse whose SortCode starts with that code is matched. For example, 01 also
                // matches 0101 and 0102.
                if (dr.Table.Columns.Contains("hidTypeCode") && dr["hidTypeCode"].ToString() != "")
                {
                    sblWhere.Append(" and WarehouseId IN (SELECT Id FROM Tb_Mt_WareHouse WHERE SortCode like '" + SqlEscape(dr["hidTypeCode"].ToString().Trim()) + "%') ");
                }
                else
                    sblWhere.Append(" and WarehouseId ='" + SqlEscape(dr["hidWarehouseId"].ToString().Trim()) + "'");
            }
            else
            {

                return "[[\"total\":0,\"rows\":{}]]";

            }
            // Each Sel* value adds a contains-match. Since only quotes are escaped, a % or _ typed
            // by the user still acts as a wildcard.
            if (dr.Table.Columns.Contains("SelNum") && dr["SelNum"].ToString() != "")
            {
                sblWhere.Append(" and Num like '%" + SqlEscape(dr["SelNum"]) + "%'");
            }
            if (dr.Table.Columns.Contains("TypeCode") && dr["TypeCode"].ToString() != "")
            {
                // Matches materials whose type SortCode starts with TypeCode, so a parent type
                // code also covers its child types.
                sblWhere.Append(" and TypeCode IN (SELECT ID FROM Tb_Mt_MaterialType WHERE SortCode like '" + SqlEscape(dr["TypeCode"]) + "%')");
            }
            if (dr.Table.Columns.Contains("SelName") && dr["SelName"].ToString() != "")
            {
                sblWhere.Append(" and Name like '%" + SqlEscape(dr["SelName"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelSpell") && dr["SelSpell"].ToString() != "")
            {
                sblWhere.Append(" and Spell like '%" + SqlEscape(dr["SelSpell"]) + "%'");
            }
            // A SelProperty of "1" means no filter. Any other value, including an empty string, is
            // matched exactly, so an empty value keeps only rows whose Property is ''.
            if (dr.Table.Columns.Contains("SelProperty") && dr["SelProperty"].ToString() != "1")
            {
                sblWhere.Append(" and Property='" + SqlEscape(dr["SelProperty"]) + "'");
            }
            if (dr.Table.Columns.Contains("SelUnit") && dr["SelUnit"].ToString() != "")
            {
                sblWhere.Append(" and Unit like '%" + SqlEscape(dr["SelUnit"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelBrand") && dr["SelBrand"].ToString() != "")
            {
                sblWhere.Append(" and Brand like '%" + SqlEscape(dr["SelBrand"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelSpecification") && dr["SelSpecification"].ToString() != "")
            {
                sblWhere.Append(" and Specification like'%" + SqlEscape(dr["SelSpecification"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelColor") && dr["SelColor"].ToString() != "")
            {
                sblWhere.Append(" and Color like '%" + SqlEscape(dr["SelColor"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelOriginPlace") && dr["SelOriginPlace"].ToString() != "")
            {
                sblWhere.Append(" and OriginPlace like '%" + SqlEscape(dr["SelOriginPlace"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelWarrantyPeriod") && dr["SelWarrantyPeriod"].ToString() != "")
            {
                sblWhere.Append(" and WarrantyPeriod like '%" + SqlEscape(dr["SelWarrantyPeriod"]) + "%'");
            }

            // The page and rows columns are required. Convert.ToInt32 throws when either is empty,
            // DBNull or not a number. The page and record counts returned are not used, and the
            // grid JSON is built from the DataSet alone.
            int pageCount = 0, recordCount = 0;
            dst = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out pageCount, out recordCount, sblWhere.ToString(),
               Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Id", 0,
                "View_Tb_Mt_WareHouseMaterial_File", "Id");
            strResult = JSONHelper.ToEasyUiGrid(dst);
            return strResult;
        }
        //获取物资信息
        private string GetMtMaterialMessageList(DataRow dr)
        {
            // Lists materials that are not deleted, under a material type prefix, and leaves out
            // those already assigned to hidWarehouseId. This gives the set that can still be added
            // to that warehouse.
            string strResult = "";
            StringBuilder sblWhere = new StringBuilder();
            // ISNULL treats a NULL IsDelete as 0, so rows with no delete flag still appear.
            sblWhere.Append(" AND ISNULL(IsDelete,0)=0  ");
            if (dr.Table.Columns.Contains("hidTypeCode") && dr["hidTypeCode"].ToString() != "")
            {
                sblWhere.Append(" and TypeCode IN (SELECT Id FROM Tb_Mt_MaterialType WHERE SortCode like '" + SqlEscape(dr["hidTypeCode"].ToString().Trim()) + "%') ");
            }
            else
            {
                // Without hidTypeCode, the method returns the fixed empty-grid string and runs no
                // query.
                return "[[\"total\":0,\"rows\":{}]]";
            }
            if (dr.Table.Columns.Contains("hidWarehouseId") && dr["hidWarehouseId"].ToString() != "")
            {
                // Without hidWarehouseId, materials already assigned to some warehouse are still
                // listed.
                sblWhere.Append(" and MaterialId NOT IN( SELECT MaterialId FROM Tb_Mt_WareHouseMaterial WHERE WarehouseId ='" + SqlEscape(dr["hidWarehouseId"].ToString().Trim()) + "') ");
            }
            if (dr.Table.Columns.Contains("SelNum") && dr["SelNum"].ToString() != "")
            {
                sblWhere.Append(" and Num like '%" + SqlEscape(dr["SelNum"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelName") && dr["SelName"].ToString() != "")
            {
                sblWhere.Append(" and Name like '%" + SqlEscape(dr["SelName"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelSpell") && dr["SelSpell"].ToString() != "")
            {
                sblWhere.Append(" and Spell like '%" + SqlEscape(dr["SelSpell"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelProperty") && dr["SelProperty"].ToString() != "1")
            {
                sblWhere.Append(" and Property='" + SqlEscape(dr["SelProperty"]) + "'");
            }
            if (dr.Table.Columns.Contains("SelUnit") && dr["SelUnit"].ToString() != "")
            {
                sblWhere.Append(" and Unit like '%" + SqlEscape(dr["SelUnit"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelBrand") && dr["SelBrand"].ToString() != "")
            {
                sblWhere.Append(" and Brand like '%" + SqlEscape(dr["SelBrand"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelSpecification") && dr["SelSpecification"].ToString() != "")
            {
                sblWhere.Append(" and Specification like'%" + SqlEscape(dr["SelSpecification"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelColor") && dr["SelColor"].ToString() != "")
            {
                sblWhere.Append(" and Color like '%" + SqlEscape(dr["SelColor"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelOriginPlace") && dr["SelOriginPlace"].ToString() != "")
            {
                sblWhere.Append(" and OriginPlace like '%" + SqlEscape(dr["SelOriginPlace"]) + "%'");
            }
            if (dr.Table.Columns.Contains("SelWarrantyPeriod") && dr["SelWarrantyPeriod"].ToString() != "")
            {
                sblWhere.Append(" and WarrantyPeriod like '%" + SqlEscape(dr["SelWarrantyPeriod"]) + "%'");
            }

            int pageCount = 0, recordCount = 0;
            // The column list passed to the paged query for this view, with MaterialId as the key
            // and sort column.
            string sfiled = "WarrantyPeriod,OriginPlace,Color,Specification,Brand,Unit,Property,Spell,Name,Num,MaterialId";
            DataSet dstInfo = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out pageCount, out recordCount, sblWhere.ToString(),
               Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "MaterialId", 0,
                "View_Tb_Mt_WareHouseMaterial_Choose_File", "MaterialId", sfiled);
            strResult = JSONHelper.ToEasyUiGrid(dstInfo);
            return strResult;
        }

        /// <summary>
        /// Returns every column name except the last two, or null for a table with no columns. A
        /// two-column table gives an empty array, and a table needs at least two columns for the
        /// array length to be valid.
        /// </summary>
        public static string[] GetColumnsByDataTable(DataTable dt)
        {
            string[] sTemp = null;
            if (dt.Columns.Count > 0)
            {
                int columnCount = 0;
                columnCount = dt.Columns.Count - 2;
                sTemp = new string[columnCount];
                for (int i = 0; i < dt.Columns.Count - 2; i++)
                {
                    sTemp[i] = dt.Columns[i].ColumnName;
                }
            }
            return sTemp;
        }

         /// <summary>
         /// Returns "" without reading the row.
         /// </summary>
         private string GetSel(DataRow Row)
        {
            string Result = "";

           
            return Result;
        }
         /// <summary>
         /// Parses the List column with JSONHelper.JsonToDataTable rather than the local parser,
         /// and uses only its first row. It returns "" when done, or when Row is null, and "false:"
         /// with a message when MaterialId is empty.
         /// </summary>
         private string UpdateMaterialForWarehouse(DataRow Row)
         {
             string Result = "";
             if (Row != null)
             {
                 DataTable thatDt = null;
                 if (Row["List"].ToString() != "")
                 {
                     thatDt = JSONHelper.JsonToDataTable(Row["List"].ToString());
                 }
                 Tb_Mt_WareHouseMaterial material = BaseModel<Tb_Mt_WareHouseMaterial>.ToModel(thatDt.Rows[0]);
                 if (material.MaterialId != "")
                 {
                     DataSet ds = new Bll_Tb_Mt_WareHouseMaterial().GetList("  MaterialId ='" + SqlEscape(material.MaterialId) + "'");
                     // The existence check covers every warehouse, not only those the login roles
                     // can reach. One existing row anywhere sends the material to the update path.
                     if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                     {
                         UpdateMaterialForAllWarehouse(material);
                     }
                     else
                     {
                         InsertMaterialForAllWarehouse(material);
                     }
                 }
                 else
                 {
                     Result = "false:物资编号不能为空";
                 }
             }
             return Result;
         }

         /// <summary>
         /// Builds a SET list only from values that are positive or non-empty, and runs the
         /// statement only when at least one was added. For example, Price 12.5 and BuyMethod x
         /// give SET Price=12.5, BuyMethod='x' followed by the WHERE clause.
         /// </summary>
         private void UpdateMaterialForAllWarehouse(Tb_Mt_WareHouseMaterial Item)
         {
             
             int updateFlag = 0;
             StringBuilder sbSql = new StringBuilder();
             sbSql.Append("UPDATE Tb_Mt_WareHouseMaterial SET ");
             if (Item.Price != null && Item.Price > 0)
             {
                 updateFlag = 1;
                 sbSql.Append(" Price=" + Item.Price + ",");
             }
             if (Item.SafeCount > 0)
             {
                 updateFlag = 1;
                 sbSql.Append("  SafeCount=" + Item.SafeCount + ",");
             }
             if (Item.Taxes != null && Item.Taxes > 0)
             {
                 updateFlag = 1;
                 sbSql.Append("  Taxes=" + Item.Taxes + ",");
             }
             if (Item.BuyMethod != "")
             {
                 updateFlag = 1;
                 sbSql.Append("  BuyMethod='" + SqlEscape(Item.BuyMethod) + "',");
             }
             if (Item.NoTaxPrice != null && Item.NoTaxPrice > 0)
             {
                 updateFlag = 1;
                 sbSql.Append("  NoTaxPrice=" + Item.NoTaxPrice + ",");
             }
             if (Item.DepositPlace != "")
             {
                 updateFlag = 1;
                 sbSql.Append("  DepositPlace='" + SqlEscape(Item.DepositPlace) + "',");
             }

             // Drops the last character, which is the trailing comma after the final assignment.
             // When nothing was added, it only trims the space after SET, and the statement is
             // then not run.
             string updateSql = sbSql.ToString().Substring(0, sbSql.Length - 1);
             sbSql = new StringBuilder();
             sbSql.Append(updateSql);
             sbSql.Append("  where MaterialId='" + SqlEscape(Item.MaterialId) + "'");
             // Limits the update to warehouses linked in Tb_Mt_Permissions to the login role
             // codes. LoginRoles is inserted as it stands, without escaping, so it must already be
             // a valid SQL list.
             sbSql.Append(" and  WareHouseId in (SELECT WareHouseId FROM Tb_Mt_Permissions where RoleCode in (" + Bp.LoginRoles + "))");
             if (updateFlag > 0)
             {
                 // Runs on PrivateConnectionString through DbHelperSQLP, not on the connection
                 // string set in Operate.
                 new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sbSql.ToString());
             }
         }

         /// <summary>
         /// Takes comma lists of material ids and warehouse ids and writes one row for each pair.
         /// For example, m1,m2 with w1,w2,w3 deletes the existing rows among those pairs and then
         /// inserts six rows. The result is "true" in every case.
         /// </summary>
         private string InsertAllWarehouseMaterial(DataRow Row)
         {
             /**************************先删后插***************************/
             string Result = "true";
             if (Row != null)
             {
                 // The indexer throws when a column is missing, so MaterialIdS, WarehouseIdS,
                 // SafeCount, Taxes and BuyMethod must all be present. A DBNull value converts to
                 // "".
                 string MaterialIdS = Row["MaterialIdS"] != null ? Row["MaterialIdS"].ToString() : "";
                 string WarehouseIdS = Row["WarehouseIdS"] != null ? Row["WarehouseIdS"].ToString() : "";

                 // Connections opened inside the scope enlist in one ambient transaction, so the
                 // delete and the inserts commit together at Complete. An exception thrown before
                 // Complete rolls all of them back.
                 using (TransactionScope scope = new TransactionScope())
                 {
                     IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                     /*****************先删后插*******************/
                     string delResult = DeleteAllWarehouseMaterial(MaterialIdS, WarehouseIdS);
                     // When both lists are empty, the delete returns "false" and nothing is
                     // inserted, but the scope still completes. When only one list is empty,
                     // splitting it yields one empty id, so the inserted rows carry an empty value
                     // for that id.
                     if (delResult == "true")
                     {
                         string SafeCount = Row["SafeCount"] != null ? Row["SafeCount"].ToString() : "";
                         string Taxes = Row["Taxes"] != null ? Row["Taxes"].ToString() : "";
                         string BuyMethod = Row["BuyMethod"] != null ? Row["BuyMethod"].ToString() : "";
                         List<string> tblName = new List<string>();

                         foreach (string mId in MaterialIdS.Split(','))
                         {
                             foreach (string wId in WarehouseIdS.Split(','))
                             {
                                 // New pairings start with zero Price and NoTaxPrice and an empty
                                 // DepositPlace. Only SafeCount, Taxes and BuyMethod come from the
                                 // row.
                                 Tb_Mt_WareHouseMaterial ware = new Tb_Mt_WareHouseMaterial()
                                 {
                                     Id = Guid.NewGuid().ToString(),
                                     WareHouseId = wId,
                                     MaterialId = mId,
                                     SafeCount = AppGlobal.StrToDec(SafeCount),
                                     BuyMethod = BuyMethod,
                                     Taxes = AppGlobal.StrToDec(Taxes),
                                     Price = 0m,
                                     NoTaxPrice = 0m,
                                     DepositPlace = "",

                                 };


                                 // Dapper Extensions maps the model's properties to the table's
                                 // columns and inserts one row per pair.
                                 conn.Insert<Tb_Mt_WareHouseMaterial>(ware);
                             }
                         }
                     }
                     scope.Complete();
                 }
             }
             return Result;
         }

         /// <summary>
         /// Returns "false" without deleting when both lists are empty. Otherwise each non-empty
         /// list adds an IN filter, and the starting "1=1" lets each filter begin with "and". For
         /// example, a,b gives MaterialId in ('a','b').
         /// </summary>
         private string DeleteAllWarehouseMaterial(string MaterialIds, string WarehouseIds)
         {
             string Result = "true";
             if (MaterialIds == "" && WarehouseIds == "")
             {
                 return "false";
             }
             StringBuilder sbSql = new StringBuilder();
             sbSql.Append("Delete from Tb_Mt_WareHouseMaterial");
             sbSql.Append(" where 1=1 ");
             // With only WarehouseIds given, every material row in those warehouses is deleted,
             // and likewise with only MaterialIds.
             if (MaterialIds != "")
             {
                 sbSql.Append("  and MaterialId in (");
                 for (int i = 0; i < MaterialIds.Split(',').Length; i++)
                 {
                     if (i > 0)
                     {
                         sbSql.Append(",");
                     }
                     sbSql.Append("'" + SqlEscape(MaterialIds.Split(',')[i]) + "'");
                 }
                 sbSql.Append(")");
             }
             if (WarehouseIds != "")
             {
                 sbSql.Append("  and WareHouseId in (");
                 for (int i = 0; i < WarehouseIds.Split(',').Length; i++)
                 {
                     if (i > 0)
                     {
                         sbSql.Append(",");
                     }
                     sbSql.Append("'" + SqlEscape(WarehouseIds.Split(',')[i]) + "'");
                 }
                 sbSql.Append(")");
             }
             // Runs through the static DbHelperSQL, whose connection string Operate set, so the
             // delete enlists in the caller's TransactionScope when that connection opens.
             DbHelperSQL.ExecuteSql(sbSql.ToString());
             return Result;
         }

         /// <summary>
         /// Inserts the material into each non-deleted warehouse linked to the login roles, with
         /// one INSERT statement per warehouse. All statements run together in one ExecuteSqlTran
         /// call.
         /// </summary>
         private void InsertMaterialForAllWarehouse(Tb_Mt_WareHouseMaterial m)
         {
             DataSet ds = new Bll_Tb_Mt_WareHouse().GetList(" ISNULL(IsDelete,0)=0 and  Id in (SELECT WareHouseId FROM Tb_Mt_Permissions where RoleCode in (" + Bp.LoginRoles + "))");
             if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
             {
                 List<string> listSql = new List<string>();
                 StringBuilder sbSql;
                 foreach (DataRow dr in ds.Tables[0].Rows)
                 {
                     // flag records whether any of the material's values is positive or non-empty.
                     // When none is, that warehouse's statement is skipped, so a material with
                     // every value zero or empty inserts no rows.
                     int flag = 0;
                     sbSql = new StringBuilder();
                     sbSql.Append("INSERT INTO [Tb_Mt_WareHouseMaterial](");
                     sbSql.Append("[Id],[WareHouseId],[MaterialId],[SafeCount],[BuyMethod],[Price],[Taxes],[NoTaxPrice],[DepositPlace]");
                     sbSql.Append(")VALUES(");
                     sbSql.Append("'" + Guid.NewGuid().ToString() + "'");
                     sbSql.Append(",'" + SqlEscape(dr["Id"]) + "'");
                     sbSql.Append(",'" + SqlEscape(m.MaterialId) + "'");
                     // Each field writes its value or a zero/empty fallback, so the VALUES list
                     // always matches the nine listed columns.
                     if (m.SafeCount > 0)
                     {
                         flag = 1;
                         sbSql.Append("," + m.SafeCount);
                     }
                     else
                     {
                         sbSql.Append(",0");
                     }
                     if (m.BuyMethod != "")
                     {
                         flag = 1;
                         sbSql.Append(",'" + SqlEscape(m.BuyMethod) + "'");
                     }
                     else
                     {
                         sbSql.Append(",''");
                     }
                     if (m.Price != null && m.Price > 0)
                     {
                         flag = 1;
                         sbSql.Append("," + m.Price);
                     }
                     else
                     {
                         sbSql.Append(",0.0");
                     }
                     if (m.Taxes != null && m.Taxes > 0)
                     {
                         flag = 1;
                         sbSql.Append("," + m.Taxes);
                     }
                     else
                     {
                         sbSql.Append(",0");
                     }
                     if (m.NoTaxPrice != null && m.NoTaxPrice > 0)
                     {
                         flag = 1;
                         sbSql.Append("," + m.NoTaxPrice);
                     }
                     else
                     {
                         sbSql.Append(",0");
                     }
                     if (m.DepositPlace != "")
                     {
                         flag = 1;
                         sbSql.Append(",'" + SqlEscape(m.DepositPlace) + "'");
                     }
                     else
                     {
                         sbSql.Append(",''");
                     }
                     sbSql.Append(")");

                     if (flag > 0)
                     {
                         listSql.Add(sbSql.ToString());
                     }

                 }
                 // Called even when listSql is empty, for example when the material had no usable
                 // values.
                 DbHelperSQL.ExecuteSqlTran(listSql);

             }
         }

        #endregion
    }
}
