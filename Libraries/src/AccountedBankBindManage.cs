/*
 * Handles bank-account bindings for the current user: it lists, inserts, updates, soft-deletes or
 * reads one binding, chosen by OpType, and returns a string. Parameters come from the first row of
 * Data, and the optional columns ID, BankName and BankAcount default to empty. The list is fetched
 * through BaseGetData.GetList and returned as EasyUI grid JSON. Write operations return "true"
 * when at least one row was affected and "false" otherwise. Every query is limited to
 * Bp.LoginUserCode, and rows with IsDelete = 1 are treated as gone.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using BusinessRule;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class AccountedBankBindManage : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string str = String.Empty;
            int totalcont, totalpage;
            // Only the first row is read; an empty Data table throws here before any operation
            // runs.
            DataRow Param = Data.Rows[0];

            DataSet ds = new DataSet();
            StringBuilder sbwhere = new StringBuilder();
            int intRet = 0;

            string _ID = String.Empty, _BankName = String.Empty, _BankAcount = String.Empty;
            if (Data.Columns.Contains("ID")) _ID = Param["ID"].ToString();
            if (Data.Columns.Contains("BankName")) _BankName = Param["BankName"].ToString();
            if (Data.Columns.Contains("BankAcount")) _BankAcount = Param["BankAcount"].ToString();

            switch (OpType)
            {
                // An unrecognised OpType leaves str empty, so the caller receives an empty string.
                default: break;
                case "GetList":
                    // The filter starts with AND so it can be appended to the condition GetList
                    // builds; a null IsDelete counts as a live row.
                    sbwhere.Append(" AND ISNULL(IsDelete,0)!=1 AND UserCode = '" + Bp.LoginUserCode + "'");
                    // The page and rows columns are required for this operation; Convert.ToInt32
                    // throws if either is missing or not numeric.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalpage, out totalcont, sbwhere.ToString(), Convert.ToInt32(Param["page"]), Convert.ToInt32(Param["rows"].ToString().Trim()), "ID", 1, "view_HSPR_AccountedBankBind_Filter", "ID");

                    str = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "Insert":

                    string strAdd = @" INSERT INTO [dbo].[Tb_HSPR_AccountedBankBind]
                                        ([ID],[CommID],[UserCode],[BankName],[BankAcount],[CreateUserCode],[CreateDate],[IsDelete])
                                    VALUES 
                                        ('{0}',{1},'{2}','{3}','{4}','{5}','{6}',{7}) ";

                    // Each insert gets a fresh Guid as ID and IsDelete 0, and single quotes in the
                    // name and account are doubled to stay inside the SQL literals. CreateDate
                    // receives only the short-date text of the current time.
                    intRet = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(String.Format(strAdd,
                        Guid.NewGuid(),
                        Bp.LoginCommID,
                        Bp.LoginUserCode,
                        _BankName.Replace("'", "''"),
                        _BankAcount.Replace("'", "''"),
                        Bp.LoginUserCode,
                        DateTime.Now.ToShortDateString(),
                        0
                        ));

                    if (intRet > 0)
                        str = "true";
                    else
                        str = "false";
                    break;
                case "Update":

                    string strUpdate = " UPDATE Tb_HSPR_AccountedBankBind SET BankName='{0}',BankAcount='{1}',UpdateUserCode='{2}',UpdateDate='{3}' WHERE ID='{4}' AND UserCode='{5}' AND ISNULL(IsDelete,0)!=1 ";

                    // The WHERE clause requires a live row owned by the current user, so naming
                    // another user's binding or a deleted one affects zero rows and returns
                    // "false".
                    intRet = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(String.Format(strUpdate,
                        _BankName.Replace("'", "''"),
                        _BankAcount.Replace("'", "''"),
                        Bp.LoginUserCode,
                        DateTime.Now.ToShortDateString(),
                        _ID.Replace("'", "''"),
                        Bp.LoginUserCode.Replace("'", "''")
                        ));

                    if (intRet > 0)
                        str = "true";
                    else
                        str = "false";
                    break;
                case "Delete":
                    // This is a soft delete that only sets IsDelete; the row then drops out of the
                    // IsDelete filters in GetList, Update and GetInfo.
                    string strDel = " UPDATE Tb_HSPR_AccountedBankBind SET IsDelete = 1 WHERE ID='{0}' AND UserCode='{1}' ";

                    intRet = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(String.Format(strDel,
                       _ID.Replace("'", "''"),
                       Bp.LoginUserCode.Replace("'", "''")
                        ));

                    if (intRet > 0)
                        str = "true";
                    else
                        str = "false";
                    break;
                case "GetInfo":
                    string strSelectModel = " SELECT * FROM Tb_HSPR_AccountedBankBind WHERE UserCode='{0}' AND ISNULL(IsDelete,0)!=1";

                    DataTable dtModel = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(String.Format(strSelectModel,
                       Bp.LoginUserCode)).Tables[0];

                    // Only the first live binding is returned, as "BankName,BankAcount"; if there
                    // is none, the result stays an empty string.
                    if (dtModel != null && dtModel.Rows.Count > 0)
                        str = dtModel.Rows[0]["BankName"].ToString() + "," + dtModel.Rows[0]["BankAcount"].ToString();
                    break;
            }
            return str;
        }
    }

}
