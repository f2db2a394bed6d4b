/*
 * Handles visitor records: Operate reads the first row of the request table and dispatches either
 * to a paged, filtered list or to a soft delete. Both paths use the login connection string from
 * the BasePage instance held in Bp. The list goes through BaseGetData.GetList and returns grid
 * JSON, while the delete runs a parameterised Dapper update.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Dapper;
namespace Libraries
{
    /// <summary>
    /// 访客管理
    /// </summary>
     class VisitorInvitation : PubInfo
    {
        /// <summary>
         /// 访客处理
         /// </summary>
         /// <param name="OpType"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            // Only the first row is used, and an unknown OpType leaves result as the empty string.
            DataRow Row = Data.Rows[0];
            switch (OpType)
            {
                //查看访客
                case "VisitorInvitationList":
                    result = VisitorInvitationList(Row);
                    break;
                //删除访客
                case "VisitorInvitationDel":
                    result = VisitorInvitationDel(Row);
                    break;
            }
            return result;
        }

        private string VisitorInvitationDel(DataRow Row)
        {
            SqlConnection cnn = new SqlConnection(Bp.LoginSQLConnStr);
            cnn.Open();
            // The row is not removed: IsDelete is set to 1, and the list query skips such rows
            // through its IsDelete=0 condition. The Id is bound as a Dapper parameter, and 'true'
            // is returned whether or not any row matched.
            string sql = "update Tb_HSPR_APP_Visitor set IsDelete=1 where Id=@Id";
            cnn.Execute(sql, new { Id = Row["Id"].ToString() });
            cnn.Close();
            cnn.Dispose();
            return "true";

        }

        /// <summary>
        /// 查看访客
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string VisitorInvitationList(DataRow Row)
        {
            int PageCount;
            int Counts;

            string _Condition = " AND IsDelete=0 ";
            // Empty date strings skip the date filters. Values are passed through AppGlobal.ChkStr
            // before being placed inside quotes.
            if (Row["StartDate"].ToString() != "")
            {
                _Condition += " AND StartDate >= '" + AppGlobal.ChkStr(Row["StartDate"].ToString()) + "'";
            }
            if (Row["EndDate"].ToString() != "")
            {
                _Condition += " AND EndDate <= '" + AppGlobal.ChkStr(Row["EndDate"].ToString()) + "'";
            }

            // A DataRow returns DBNull rather than null for an empty field, so these checks pass
            // whenever the column exists. An empty value then yields LIKE '%%', which matches any
            // non-null value.
            if (Row["RoomSign"] != null)
            {
                _Condition += " AND RoomSign  LIKE '%" + AppGlobal.ChkStr(Row["RoomSign"].ToString()) + "%'";
            }
            if (Row["CustName"] != null)
            {
                _Condition += " AND CustName  LIKE '%" + AppGlobal.ChkStr(Row["CustName"].ToString()) + "%'";
            }
            if (Row["Phone"] != null)
            {
                _Condition += " AND Phone  LIKE '%" + AppGlobal.ChkStr(Row["Phone"].ToString()) + "%'";
            }
            if (Row["VisitorName"] != null)
            {
                _Condition += " AND VisitorName  LIKE '%" + AppGlobal.ChkStr(Row["VisitorName"].ToString()) + "%'";
            }

            // Rows come from Tb_HSPR_APP_Visitor keyed by Id, ordered on ScanDate with sort flag
            // 1.
            DataSet _ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, _Condition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ScanDate", 1, "Tb_HSPR_APP_Visitor", "Id");
            string result = JSONHelper.ToEasyUiGrid(_ds);
            return result;
        }
        /// <summary>
        /// 基类
        /// </summary>
        private BasePage Bp = new BasePage();
    }
}
