/*
 * Handles contract records and their cost lines, taking an operation name and a one-row DataTable
 * of form values. Operate copies the optional filter columns into local strings and then
 * dispatches on OpType. GetList builds a SQL condition fragment and pages contracts through the
 * contract BLL; Insert adds or updates one contract; deletes removes a contract and then its
 * files. The four cost operations work directly on Tb_HSPR_ContractInfoCost through Dapper.
 * Contract operations answer with "true"/"false" text, while cost operations answer "0" on success
 * and "1" on failure.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class ContractInfo : PubInfo//合同信息录入
    {
        /// <summary>
        /// Data.Rows[0] is read before any check, so an empty table throws before dispatch. An
        /// OpType that matches no case returns the empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {          
           
            string Retstr = "";
            int counts;
            int PageCount;
            DataRow row = Data.Rows[0];
            DataSet Ds = new DataSet();
            String ContractID = string.Empty;

            StringBuilder sb = new StringBuilder();
            String Commid = string.Empty;
            String PartyA = string.Empty;
            String PartyB = string.Empty;
            String ContractDateBegtin = string.Empty;
            String ContractDateEnd = string.Empty;
            String ContractCommDateBegin = string.Empty;
            String ContractCommDateEnd = string.Empty;
            String ContractEndDateBegin = string.Empty;
            String ContractEndDateBeginEnd = string.Empty;
            // Each filter is read only when its column is present. An absent column leaves the
            // value empty, and the matching condition below is then skipped.
            if (Data.Columns.Contains("CommIds"))
            {
                 Commid = row["CommIds"].ToString();
            }
            if (Data.Columns.Contains("ContractID"))
            {
                ContractID = row["ContractID"].ToString();
            }          
            if (Data.Columns.Contains("PartyA"))
            {
                PartyA = row["PartyA"].ToString();
            }
            if (Data.Columns.Contains("PartyB"))
            {
                PartyB = row["PartyB"].ToString();
            }
            if (Data.Columns.Contains("ContractDateBegin"))
            {
                ContractDateBegtin = row["ContractDateBegin"].ToString();
            }
            if (Data.Columns.Contains("ContractDateEnd"))
            {
                ContractDateEnd = row["ContractDateEnd"].ToString();
            }
            if (Data.Columns.Contains("ContractCommDateBegin"))
            {
                ContractCommDateBegin = row["ContractCommDateBegin"].ToString();
            }
            if (Data.Columns.Contains("ContractCommDateEnd"))
            {
                ContractCommDateEnd = row["ContractCommDateEnd"].ToString();
            }
            if (Data.Columns.Contains("ContractEndDateBegin"))
            {
                ContractEndDateBegin = row["ContractEndDateBegin"].ToString();
            }
            if (Data.Columns.Contains("ContractEndDateBeginEnd"))
            {
                ContractEndDateBeginEnd = row["ContractEndDateBeginEnd"].ToString();
            }
            
            
            switch (OpType)
            {
                case "GetList":
                    // Every appended fragment begins with " and " or " And ". Rows whose IsDelete
                    // is 1 are excluded, and isnull makes a NULL flag count as 0.
                    sb.Append(" and isnull(C.IsDelete,0)!=1");

                    // An empty value or the text "0" means no community filter is added.
                    if (string.IsNullOrEmpty(Commid) == false && Commid != "0")
                    {
                        // Everything except digits and commas is stripped before the list is
                        // placed inside IN. For example, "12, 15x" becomes "12,15".
                        sb.Append(" and C.CommID in ( " + Regex.Replace(Commid, "[^0-9,]", "") + " ) ");
                    }
                    // Any login organ code other than "01" restricts results to that organ; with
                    // "01" no organ condition is added.
                    if (Bp.LoginOrganCode != "01")
                    {
                        sb.Append(" and C.OrganCode = '" + Bp.LoginOrganCode + "'");
                    }
                    // Party names match as substrings. The input is trimmed and passed through
                    // AppGlobal.ChkStr before it is quoted into the LIKE pattern.
                    if (PartyA.Trim() != "")
                    {
                        sb.Append(" And C.PartyA like '%" + AppGlobal.ChkStr(PartyA.ToString().Trim()) + "%'");
                    }
                    if (PartyB.Trim() != "")
                    {
                        sb.Append(" And C.PartyB like '%" + AppGlobal.ChkStr(PartyB.ToString().Trim()) + "%'");
                    }
                    // Each date bound is applied on its own, so either end of a range may be given
                    // alone. The values are compared as quoted text, and the database does the
                    // conversion.
                    if (string.IsNullOrEmpty(ContractDateBegtin) == false)
                    {
                        sb.Append(" And C.ContractDate >= '" + AppGlobal.ChkStr(ContractDateBegtin) + "' ");
                    }
                    if (string.IsNullOrEmpty(ContractDateEnd) == false)
                    {
                        sb.Append("  And C.ContractDate <= '" + AppGlobal.ChkStr(ContractDateEnd) + "' ");
                    }
                    if (string.IsNullOrEmpty(ContractCommDateBegin) == false)
                    {
                        sb.Append(" AND ContractCommDate >=  '" + AppGlobal.ChkStr(ContractCommDateBegin) + "' ");
                    }
                    if (string.IsNullOrEmpty(ContractCommDateEnd) == false)
                    {
                        sb.Append(" AND  ContractCommDate<=  '" + AppGlobal.ChkStr(ContractCommDateEnd) + "' ");
                    }
                    if (string.IsNullOrEmpty(ContractEndDateBegin) == false)
                    {
                        sb.Append(" AND ContractEndDate>= '" + AppGlobal.ChkStr(ContractEndDateBegin) + "' ");
                    }
                    if (string.IsNullOrEmpty(ContractEndDateBeginEnd) == false)
                    {
                        sb.Append(" AND ContractEndDate<= '" + AppGlobal.ChkStr(ContractEndDateBeginEnd) + "' ");
                    }

                    // The row must carry page and rows columns holding integers. A missing column
                    // or a non-numeric value throws out of Operate, because nothing here catches
                    // it.
                    Ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ContractInfo().GetList(out PageCount, out counts, sb.ToString(), Convert.ToInt32(row["page"]),
                                                    Convert.ToInt32(row["rows"].ToString()), "ContractID", 1);
                    // The same condition fragment is kept in Bp.LoginExcelSQL, so it matches the
                    // list that was just fetched.
                    Bp.LoginExcelSQL = sb.ToString();
                    Retstr = JSONHelper.ToEasyUiGrid(Ds);
                    // The cleanup runs after the grid JSON is built. If it throws, the exception
                    // escapes Operate and that JSON is never returned.
                    DelContractCost();

                    break;
                case "Insert":
                    // Insert returns the BLL's result, or 0 when the BLL threw. Only a positive
                    // value is reported as success, with the save message after the pipe.
                    if (Insert(row) > 0)
                    {
                        Retstr = "true" + '|' + "保存成功";
                    }
                    else
                    {
                        Retstr = "false" + '|' + "保存失败";
                    }
                    break;
                case "deletes"://删除
                    try
                    {

                        // The contract is deleted before its files, both by the same ContractID;
                        // an empty ContractID from an absent column is still passed on. Any
                        // exception from either call yields "false", and if the second call fails,
                        // the first has already run.
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ContractInfo().Delete(ContractID);
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ContractFile().DeleteByContractInfoID(ContractID);
                        Retstr = "true";
                    }
                    catch (Exception)
                    {
                        Retstr = "false";
                    }
                    break;
                case "GetContractCostList"://获取合同费用列表
                    Retstr = GetContractCostList(row);
                    break;
                case "UpdateContractCost"://更新合同费用
                    Retstr = UpdateContractCost(row);
                    break;
                case "InsertContractCost"://新增合同费用
                    Retstr = InsertContractCost(row);
                    break;
                case "DelContractCost"://删除合同费用
                    Retstr = DelContractCost(row);
                    break;
            }
            return Retstr;
        }
        /// <summary>
        /// Maps the row onto a contract model with BaseModel.ToModel, then chooses add or update by
        /// whether ContractID is empty. A new contract gets a fresh GUID and takes OrganCode and
        /// CommID from the login values, overriding anything the row held. An existing contract is
        /// updated with the row's mapped values. An exception from either BLL call becomes 0.
        /// </summary>
        private int Insert(DataRow Row)
        {
            int Tag = 0;
            ELBELIA.Model.HSPR.Tb_HSPR_ContractInfo Model = new ELBELIA.Model.HSPR.Tb_HSPR_ContractInfo();
            Model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_ContractInfo>.ToModel(Row);
            if (string.IsNullOrEmpty(Model.ContractID))
            {
                Model.ContractID = System.Guid.NewGuid().ToString();
                Model.OrganCode= Bp.LoginOrganCode;
                Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ContractInfo().Add(Model);
                }
                catch (Exception)
                {
                    Tag = 0;
                }
            }
            else
            {
                try
                {
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_ContractInfo().Update(Model);
                }
                catch (Exception)
                {
                    Tag = 0;
                }
            }
            return Tag;
        }
        /// <summary>
        /// 获取合同费用Json
        /// </summary>
        private string GetContractCostList(DataRow Row)
        {
            string connStr = PubConstant.PrivateConnectionString;
            IDbConnection conn = new SqlConnection(connStr);
            string sql =
                "select * from Tb_HSPR_ContractInfoCost where ContractID=@ContractID";
            // The ContractID comes from the HidContractID column and is bound as a Dapper
            // parameter. The reader is converted to a DataSet, and only its first table is
            // serialized for the grid.
            DataSet D = (Dapper.DataConversion.ToDataSet(conn.ExecuteReader(sql, new { ContractID = Row["HidContractID"].ToString() })));
            return JSONHelper.DataTableToEasyUiJson(D.Tables[0]);
        }
        /// <summary>
        /// 更新合同费用
        /// </summary>
        private string UpdateContractCost(DataRow Row)
        {
            try
            {
                DataTable dt = null;
                // An empty List leaves dt null, so the loop below throws and the catch reports
                // "1".
                if (Row["List"].ToString() != "")
                {
                    dt = JSONHelper.JsonToDataTable(Row["List"].ToString());
                }

                // Each JSON row must have ID and Price. Every update opens its own connection with
                // no shared transaction, so when "1" comes back, rows before the failing one are
                // already written.
                foreach (DataRow dr in dt.Rows)
                {
                    string connStr = PubConstant.PrivateConnectionString;
                    string id = dr["ID"].ToString();
                    // AppGlobal.StrToDec turns the Price text into a decimal before it is bound as
                    // a parameter.
                    decimal Price = AppGlobal.StrToDec(dr["Price"].ToString());
                    IDbConnection conn = new SqlConnection(connStr);
                    string sql =
                        " update Tb_HSPR_ContractInfoCost set Price= @Price where ID=@ID";
                    conn.Execute(sql, new { Price = Price, ID = id }, null, null, CommandType.Text);
                }
            }
            catch
            {
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// 新增合同费用
        /// </summary>
        private string InsertContractCost(DataRow Row)
        {
            try
            {
                string connStr = PubConstant.PrivateConnectionString;
                // All values are read straight from the row, so a missing Price, ContractID,
                // CostID or Memo column throws and gives "1".
                decimal Price = AppGlobal.StrToDec(Row["Price"].ToString());
                string ContractID = AppGlobal.ChkStr(Row["ContractID"].ToString());
                string CostID = Row["CostID"].ToString();
                string Memo = AppGlobal.ChkStr(Row["Memo"].ToString());
                IDbConnection conn = new SqlConnection(connStr);
                ELBELIA.Model.HSPR.Tb_HSPR_ContractInfoCost Model = new ELBELIA.Model.HSPR.Tb_HSPR_ContractInfoCost();
                // The cost line gets a new GUID as its ID. ContractID and Memo pass through
                // AppGlobal.ChkStr, while CostID is stored as given.
                Model.ID = System.Guid.NewGuid().ToString();
                Model.Price = Price;
                Model.CostID = CostID;
                Model.ContractID = ContractID;
                Model.Memo = Memo;
                DapperExtensions.DapperExtensions.Insert(conn, Model);
            }
            catch
            {
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// 删除合同费用
        /// </summary>
        private string DelContractCost(DataRow Row)
        {
            try
            {
                string connStr = PubConstant.PrivateConnectionString;
                string id = Row["ID"].ToString();
                IDbConnection conn = new SqlConnection(connStr);
                string sql =
                    " delete from Tb_HSPR_ContractInfoCost where ID=@ID";
                // Removes one cost line by its ID. A missing ID column throws inside the try and
                // gives "1", while an ID that matches no row still returns "0".
                conn.Execute(sql, new { ID = id }, null, null, CommandType.Text);
            }
            catch
            {
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// Deletes every cost row whose ContractID is absent from Tb_HSPR_ContractInfo and touches
        /// no other table. There is no try block here, so database errors reach the GetList caller.
        /// </summary>
        private void DelContractCost()
        {

            string connStr = PubConstant.PrivateConnectionString;
            IDbConnection conn = new SqlConnection(connStr);
            string sql =
                " delete from Tb_HSPR_ContractInfoCost where ContractID not in (select ContractID from  Tb_HSPR_ContractInfo ) ";
            conn.Execute(sql, null, null, null, CommandType.Text);
        }
    }

}
