/*
 * Handles requests for the renovation customer list, dispatching on OpType with the request values
 * in the first row of Data. "SearchList" builds LIKE conditions and pages through a view with
 * GetList, which calls the Proc_System_TurnPage procedure, and then returns grid JSON. "Del"
 * deletes one record and its related community rows. "print" filters the submitted records of the
 * login community and returns the print output. An OpType that matches no case returns an empty
 * string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using BusinessRule;
using Newtonsoft.Json.Linq;
using ReportSuper;

namespace Libraries
{
    public class NewRenoCustBrowse : PubInfo
    {
        readonly BasePage Bp = new BasePage();
        /// <summary>
        /// 操作函数
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree tree = new EasyUiTree();
            //声明dataSet
            DataSet ds = new DataSet();
            int PageCount, Counts;
            // Throws if Data has no rows, because every case reads its values from this row.
            DataRow dr = Data.Rows[0];
            switch (OpType)
            {
                case "SearchList":

                    System.Text.StringBuilder strCondition = new System.Text.StringBuilder();
                    // Optional columns are checked with Contains before they are read, so a
                    // missing filter adds no condition.
                    if (Data.Columns.Contains("txtUserName"))
                    {
                        // The trimmed value is passed through ChkStr and wrapped in % on both
                        // sides, so any name containing the text matches.
                        strCondition.Append(" And CustName like '%" + AppGlobal.ChkStr(dr["txtUserName"].ToString().Trim()) + "%'");
                    }
                    if (Data.Columns.Contains("txtRoomSign"))
                    {
                        strCondition.Append(" And RoomSign like '%" + AppGlobal.ChkStr(dr["txtRoomSign"].ToString().Trim()) + "%'");
                    }

                    // The page and rows columns are required here. Results are sorted by RenoID
                    // with Sort set to 1.
                    ds = GetList(out PageCount, out Counts, strCondition.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RenoID", 1, "view_HSPR_RenoCust_Filter", "RenoID");
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "DelList":
                    break;
                case "Del":
                    if (Data.Columns.Contains("ids"))
                    {
                        // The ids value is parsed as a single long, so each call deletes one
                        // record. The base record is deleted first, then the related rows with
                        // type 4 for the login community.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_RenoCust_Base_Delete(AppGlobal.StrToLong(dr["ids"].ToString()));
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_CommunityBosom_DeleteMostly(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(dr["ids"].ToString()), 4);
                        strResult = "true";
                    }
                    break;
                case "print":
                    if (Data.Columns.Contains("apPath"))
                    {
                        strCondition = new System.Text.StringBuilder();
                        // The print list is limited to the login community and to rows where
                        // IsSubmit is 1, and the RoomSign filter is then added as an optional
                        // LIKE.
                        strCondition.Append("And CommID= "+Bp.LoginCommID+" And IsSubmit=1");
                        if (Data.Columns.Contains("txtRoomSign"))
                        {
                            strCondition.Append(" And RoomSign like '%" + AppGlobal.ChkStr(dr["txtRoomSign"].ToString().Trim()) + "%'");
                        }
                        DBComTables.TELTEVIA.TbHSPRRenoCust entity = new DBComTables.TELTEVIA.TbHSPRRenoCust();
                        entity.SQLEx = strCondition.ToString();

                        DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_RenoCust_Base_Filter(ref entity);

                        AppPrint Print = new AppPrint();
                        Print.IsFormatDate = true;

                        Print.UserName = Bp.LoginUserName;
                        Print.UserCode = Bp.LoginUserCode;
                        Print.Rnd = AppGlobal.ReportRnd();
                        // apPath is a virtual path that Server.MapPath turns into a physical one,
                        // so this needs a current HttpContext.
                        Print.ApplicationPath = System.Web.HttpContext.Current.Server.MapPath(dr["apPath"].ToString().Trim());

                        strResult=Print.Print(ref dt, AppGlobal.StrToInt(Bp.LoginCommID), "客户装修信息列表");
                    }
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 取得一个分页将数据
        /// </summary>
        /// <returns>PageCount:总页数</returns>
        /// <returns>Counts:总行数</returns>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="PageIndex">当前页索引</param>
        /// <param name="PageSize">每页的大小</param>
        /// <param name="SortField">排序字段</param> 
        /// <param name="Sort">是否排序</param> 
        /// <param name="SQLView">数据来源视图</param>
        /// <param name="SQLParaKey">数据视图的主键</param>
        /// <returns></returns> 
        public DataSet GetList(out int PageCount, out int Counts,
            string StrCondition, int PageIndex, int PageSize,
            string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // This assigns a static property, so the connection string applies process-wide and
            // not only to this call.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            SqlParameter[] parameters ={
				    new SqlParameter("@FldName",SqlDbType.VarChar,255),
				new SqlParameter("@PageSize", SqlDbType.Int),
                    new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                    new SqlParameter("@Sort", SqlDbType.Int),
				new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                    new SqlParameter("@Id", SqlDbType.VarChar,50),
                    new SqlParameter("@PageCount", SqlDbType.Int),
                    new SqlParameter("@Counts", SqlDbType.Int),

                                    };
            // The same fixed list of eight columns is used as FldName and in the SELECT below, so
            // the grid always gets these columns whatever view is passed in.
            parameters[0].Value = "RenoID,CustName,RoomSign,RenoPermitSign,ConsUnit,ApplyDate,ActRenoEndDate,RuleCount";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The conditions are appended after WHERE 1=1, so each one must begin with " And".
            parameters[5].Value = "SELECT " + "RenoID,CustName,RoomSign,RenoPermitSign,ConsUnit,ApplyDate,ActRenoEndDate,RuleCount" + " FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;
            // The page count and row count come back as output parameters, which are read after
            // RunProcedure.
            parameters[7].Direction = ParameterDirection.Output;
            parameters[8].Direction = ParameterDirection.Output;

            // The paging procedure runs on PubConstant.PrivateConnectionString, not on the login
            // string set above.
            DbHelperSQLP dsp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = dsp.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            // If the procedure leaves an output value null, Convert.ToInt32 throws here.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
    }
}
