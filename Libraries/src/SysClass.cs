/*
 * Builds a JSON tree of organizations and communities for the login user. It runs a stored
 * procedure with the user code and a Text filter, then links the returned rows into parent and
 * child nodes.
 */
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Web;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Sys;
using System.Web.UI.WebControls;
using Common.SystemBase;
using Model.SystemBase;
using Libraries.SystemBase;

namespace Libraries
{
    public class SysClass : BaseClass
    {
        public SysClass()
        {
            TableName = "";
            TableView = "";
            Key = "";
        }

        /// <summary>
        /// 取得小区树
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetTreeOrganComm(DataRow dr)
        {
            // Builds a WHERE fragment from the row's Text column using like. The fragment is
            // handed to the procedure as a parameter value, not added to the query text here.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "Text", "like" } });

            SqlParameter[] parameters = {
					        new SqlParameter("@UserCode", LoginUserCode),                 //用户编码
                   		    new SqlParameter("@SqlWhere", strWhere)};                  //查询的SQL实体

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(BaseConfig).RunProcedure("Proc_Sys_Organ_Comm_Tree", parameters, "dt").Tables[0];

            // Rows are linked through ID and PID, and OrganCode and CommID are passed along on
            // each node.
            return new EasyUiTree().GetTreeJsonByTable(dt, "ID", "Text", "PID", "", "OrganCode,CommID");
        }
    }
}
