/*
 * Handles list, save and soft-delete requests for invoicing details, one active set per project,
 * using the first row of the incoming table. GetList scopes the search either to the login organ
 * or to the login project and pages a filtered view through BaseGetData. Insert and Delete run
 * parameterised SQL through Dapper on the Bp.LoginSQLConnStr connection. Insert refuses a second
 * active record for the same project, and Delete only marks a row deleted so that GetList stops
 * showing it.
 */
using Dapper;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// 开票信息类
    /// </summary>
    public class BillsInfo : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            // Only the first row is read; an empty table throws here.
            DataRow dr = Data.Rows[0];
            // Unlike the other handlers, deletion uses the OpType "Delete", and an unknown OpType
            // returns an empty string.
            switch (OpType)
            {
                case "GetList"://显示列表及搜索列表
                    strResult = GetList(dr);
                    break;
                case "Insert":
                    strResult = Insert(dr);
                    break;
                case "Delete": //删除
                    strResult = Delete(dr);
                    break;
                default:
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// 获取开票信息列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        string GetList(DataRow Row)
        {
            int PageCount, RecordCount;
            // This matches Delete below: rows with IsDelete 1 disappear from the list.
            string strSearch = " and ISNULL(IsDelete,0)=0";
            // The organ filter is used only for an organ other than "01" logged in with project
            // "0"; for example organ "0203" with project "0" appends " and OrganCode='0203'",
            // while organ "0203" with project "15" appends " and CommID = 15".
            if (Bp.LoginOrganCode != "01" && Bp.LoginCommID == "0")
            {
                strSearch += " and OrganCode='" + Bp.LoginOrganCode + "'";
            }
            else
            {
                strSearch += " and CommID = " + Bp.LoginCommID;
            }
            // Phone, Address, Name and BankAccount columns must all exist in the row, or these
            // lookups throw; empty values add no filter.
            if (Row["Phone"].ToString() != "")
            {
                strSearch += " and Phone like '%" + Row["Phone"].ToString().Replace("'", "''") + "%'";
            }
            if (Row["Address"].ToString() != "")
            {
                strSearch += " and Address like '%" + Row["Address"].ToString().Replace("'", "''") + "%'";
            }
            if (Row["Name"].ToString() != "")
            {
                strSearch += " and Name like '%" + Row["Name"].ToString().Replace("'", "''") + "%'";
            }
            if (Row["BankAccount"].ToString() != "")
            {
                strSearch += " and BankAccount like '%" + Row["BankAccount"].ToString().Replace("'", "''") + "%'";
            }
            // The page is ordered by BookTime and keyed on ID in the filtered view.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strSearch, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "BookTime", 1, "view_HSPR_BillsInfo_Filter", "ID");
            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }
        string Insert(DataRow Row)
        {
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            int i;
            // An empty BillsID inserts, and any other value updates the row with that ID.
            if (string.IsNullOrEmpty(Row["BillsID"].ToString()))
            {
                // The count covers only active rows of the login project, so one soft-deleted set
                // does not block a new one.
                int count = conn.Query<int>("select Count(1) from Tb_HSPR_BillsInfo where IsDelete = 0 and CommID = @CommID", new { CommID = Bp.LoginCommID }).FirstOrDefault();
                if (count > 0) { return "false|项目已存在开票信息"; }
                // The database generates the ID with NEWID() and the time with GETDATE(), and
                // IsDelete starts at 0.
                string sqlInsert = "INSERT INTO [dbo].[Tb_HSPR_BillsInfo] ([ID],[CommID],[AppKey],[Name],[TaxpayerNumber],[Address],[Phone],[BankName],[BankAccount],[PersonBankNO],[PersonBankName],[BookUser],[BookTime],[IsDelete],[Payee],[Checker]) VALUES (NEWID(),@CommID,@AppKey,@Name,@TaxpayerNumber,@Address,@Phone,@BankName,@BankAccount,@PersonBankNO,@PersonBankName,@BookUser,GETDATE(),0,@Payee,@Checker)";
                i = conn.Execute(sqlInsert, new { CommID = Bp.LoginCommID, AppKey = "YOUR_APP_KEY", Name =Row["Name"].ToString(), TaxpayerNumber =Row["TaxpayerNumber"].ToString(), Address = Row["Address"].ToString(), Phone = Row["Phone"].ToString(), BankName = Row["BankName"].ToString(), BankAccount = Row["BankAccount"].ToString(), PersonBankNO = Row["PersonBankNO"].ToString(), PersonBankName = Row["PersonBankName"].ToString(), BookUser = Bp.LoginUserCode, Payee = Row["Payee"].ToString(), Checker = Row["Checker"].ToString() });
            }
            else
            {
                // The update rewrites every detail field and BookTime but leaves CommID and
                // IsDelete unchanged.
                string sqlUpdate = "UPDATE [dbo].[Tb_HSPR_BillsInfo] set AppKey=@AppKey,Name=@Name,TaxpayerNumber=@TaxpayerNumber,Address=@Address,Phone=@Phone,BankName=@BankName,BankAccount=@BankAccount,PersonBankNO=@PersonBankNO,PersonBankName=@PersonBankName,BookUser=@BookUser,BookTime=GETDATE(),Payee=@Payee,Checker=@Checker where ID=@ID";
                i = conn.Execute(sqlUpdate, new { AppKey = "YOUR_APP_KEY", Name = Row["Name"].ToString(), TaxpayerNumber = Row["TaxpayerNumber"].ToString(), Address = Row["Address"].ToString(), Phone = Row["Phone"].ToString(), BankName = Row["BankName"].ToString(), BankAccount = Row["BankAccount"].ToString(), PersonBankNO = Row["PersonBankNO"].ToString(), PersonBankName = Row["PersonBankName"].ToString(), BookUser = Bp.LoginUserCode, Payee = Row["Payee"].ToString(), Checker = Row["Checker"].ToString(), ID = Row["BillsID"].ToString() });

            }
            // Execute returns the affected row count, so an ID that matches nothing gives
            // "false|保存失败".
            if (i>0) {
                return "true|保存成功";
            }
            else
            {
                return "false|保存失败";
            }

        }
        string Delete(DataRow Row)
        {
            using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
            {
                // This is a soft delete that records who deleted the row and when; the row stays
                // in the table.
                int count = conn.Execute("update Tb_HSPR_BillsInfo set IsDelete=1,DeleteTime=GETDATE(),DeleteUser=@DeleteUser where ID=@ID", new { DeleteUser= Bp.LoginUserCode, ID = Row["BillsID"].ToString() });
                // A count of 0 means no row had that ID, and the answer is "false".
                if (count > 0)
                {
                    return "true";
                }
                return "false";
            }
        }
    }
}
