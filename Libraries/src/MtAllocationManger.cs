/*
 * Serves allocation-order requests for a grid page: Operate picks an action by its OpType string
 * and passes it the first row of the request table. Listing builds a SQL filter from whichever
 * optional fields are present, limited to warehouses the login roles may access, and returns a
 * paged result as EasyUI grid JSON. Deletion removes an allocation's details through a stored
 * procedure and then the allocation itself.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using ELBELIA.Common;
using System.Data.SqlClient;
using System.Security.Cryptography;
using ELBELIA.Model.Mt;
using System.Web.Script.Serialization;
using ELBELIA.BLL.Mt;
namespace Libraries
{
    public class MtAllocationManger : PubInfo
    {
        public override string Operate(string OpType, System.Data.DataTable Attribute)
        {
            // Points the shared static helper at the login database before either action runs.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string strJson = "";
            DataSet ds = new DataSet();
            DataRow Row = Attribute.Rows.Count>0? Attribute.Rows[0]:null;
            
            // Unknown OpType values return an empty string.
            switch (OpType)
            {
                case "GetMtAllocationMangerList":
                    strJson = GetMtAllocationMangerList(Row);
                    break;
                case "AllocationDelete":
                    strJson = AllocationDelete(Row);
                    break;
            }
            return strJson;
        }
        //调拨单管理
        private string GetMtAllocationMangerList(DataRow Row)
        {
            string strJson = "";

            DataSet ds = new DataSet();
            StringBuilder sb = new StringBuilder();
            // Base condition: the allocation's in- or out-warehouse must appear in the permissions
            // for any of the login roles. Bp.LoginRoles is inserted as-is inside the IN list.
            sb.Append(" and ( InWareHouseId in (select  WareHouseId from Tb_Mt_Permissions where RoleCode in (" + Bp.LoginRoles + ")) or OutWareHouseId in (select  WareHouseId from Tb_Mt_Permissions where RoleCode in (" + Bp.LoginRoles + ")))");

            // Each optional filter applies only if the column exists and is non-empty; values have
            // their quotes doubled.
            if (Row.Table.Columns.Contains("IsState") && Row["IsState"].ToString() != "")
            {
                sb.Append(" and State='" + Row["IsState"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("ReceiptSign") && Row["ReceiptSign"].ToString() != "")
            {
                sb.Append(" and ReceiptSign='" + Row["ReceiptSign"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("StorageNum") && Row["StorageNum"].ToString() != "")
            {
                sb.Append(" and StorageNum='" + Row["StorageNum"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("CheckOutNum") && Row["CheckOutNum"].ToString() != "")
            {
                sb.Append(" and CheckOutNum='" + Row["CheckOutNum"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("InWareHouseId") && Row["InWareHouseId"].ToString() != "")
            {
                sb.Append(" and InWareHouseId='" + Row["InWareHouseId"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("OutWareHouseId") && Row["OutWareHouseId"].ToString() != "")
            {
                sb.Append(" and OutWareHouseId='" + Row["OutWareHouseId"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("ReciptDate") && Row["ReciptDate"].ToString() != "")
            {
                // ReciptDate and ReciptDateEnd form an inclusive range, and either end may be
                // given alone.
                sb.Append(" and ReciptDate>='" + Row["ReciptDate"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("ReciptDateEnd") && Row["ReciptDateEnd"].ToString() != "")
            {
                sb.Append(" and ReciptDate<='" + Row["ReciptDateEnd"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("SelNum") && Row["SelNum"].ToString() != "")
            {
                // SelNum matches anywhere inside Num.
                sb.Append(" and Num like '%" + Row["SelNum"].ToString().Replace("'", "''") + "%'");
            }
            int pageCount = 0;
            int recordCount = 0;
            string showcolums = "Id,ReceiptSign,Originator,OriginatorName,ReciptDate,AllocationDepCode,AllocationDepName,Allocationtor,InWareHouseId,"+
            "InWareHouseName,OutWareHouseId,OutWareHouseName,StorageNum,CheckOutNum,State,AddDate";
            // page and rows are required. The view is sorted by ReceiptSign and returns only the
            // listed columns.
            ds = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),"ReceiptSign", 1, "View_Tb_Mt_Allocation_List_File", "Id", showcolums);

            strJson = JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }
        private string AllocationDelete(DataRow Row)
        {
            // Stays at this initial value when Id is empty, meaning nothing was deleted.
            string strJson = "fasle";
            if (Row["Id"].ToString() != "")
            {
                SqlParameter[] sqlParameter = 
                {
                    new SqlParameter("@Id ",System.Data.SqlDbType.VarChar,36)
                };
                sqlParameter[0].Value = Row["Id"].ToString().Trim();
                ELBELIA.DBUtility.DbHelperSQLP dbhelpsqlp = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);
                // Detail rows are removed through the procedure before the allocation row itself.
                dbhelpsqlp.RunProcedure("Proc_Tb_Mt_AllocationDetail_BYAllocationId_Delete", sqlParameter, "RetDataSet");
                new Bll_Tb_Mt_Allocation().Delete(Row["Id"].ToString());
                strJson = "true";
            }
            return strJson;
        }
    }
}
