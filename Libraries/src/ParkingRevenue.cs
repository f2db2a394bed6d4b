/*
 * Serves the parking revenue grid: LoadData can first run Proc_HSPR_ParkingRevenue for the chosen
 * communities, and it then pages view_HSPR_ParkingRevenue_Filter for the login user, keeping only
 * rows with a positive count.
 */
using ELBELIA.DBUtility;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 车位管理 - 车位收费
    /// </summary>
    public class ParkingRevenue : PubInfo
    {
        /// <summary>
        /// 主要功能操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Attribute">数据类</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Attribute)
        {
            string result = "";

            EasyUiTree EasyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Only LoadData is handled, so any other OpType gives an empty string; Attribute must
            // hold at least one row.
            DataRow dr = Attribute.Rows[0];
            StringBuilder SBSQL = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    result = LoadData(Attribute);
                    break;

            }
            return result;
        }


   
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string LoadData(DataTable data)
        {
           

            DataRow DR = data.Rows[0];
            string CommID = "";
            string CommIDs = "";
            string ProceName = "";
            DataSet mydatatable = new DataSet();
            int pageCount;
            int recordCount;

            string hiIsSQLData = DR["hiIsSQLData"].ToString();
             ProceName = "view_HSPR_Parking_Filter";


            //暂时功能
            if (Bp.LoginCommID == "0")// 如果登录用户，为全部管辖
            {
               
                // A login community of 0 takes the requested ID list; any other login community
                // replaces it.
                CommIDs = DR["CommIDs"].ToString();
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }


            // The procedure runs only when hiIsSQLData is 1, with the community list and the user
            // code; other values read whatever rows already exist.
            if (hiIsSQLData == "1")
            { 
                //判断下是否执行存储过程
                SqlParameter[] parameters = {
                    new SqlParameter("@CommIDs", SqlDbType.VarChar),
					new SqlParameter("@UserCode", SqlDbType.VarChar)
					};
                parameters[0].Value = CommIDs;
                parameters[1].Value = Bp.LoginUserCode.ToString();
                DbHelperSQLP DbHelperSQLP = new DbHelperSQLP(Bp.LoginSQLConnStr);
                DbHelperSQLP.RunProcedure("Proc_HSPR_ParkingRevenue", parameters);
            }
                        //限制只能查询本记录
                        CommIDs = " and UserCode='" + Bp.LoginUserCode.ToString() + "' and (ParkCount>0 or QcrzyCount>0 or QcrzyCzCount>0)";
         
            // CommIDs now holds the where clause, not IDs: the community choice only reached the
            // procedure, while the read filters by user code and a positive ParkCount, QcrzyCount
            // or QcrzyCzCount. The clause is also kept in LoginExcelSQL.
            Bp.LoginExcelSQL = CommIDs;

            ProceName = "view_HSPR_ParkingRevenue_Filter";

            mydatatable = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount,//数据获取及分页:        
            CommIDs.ToString(),
            Convert.ToInt32(DR["page"]), Convert.ToInt32(DR["rows"].ToString()), "RM", 0, ProceName, "ID");


              // A null result gives an empty string instead of grid JSON.
              string  json = mydatatable == null ? "" : JSONHelper.ToEasyUiGrid(mydatatable);


            return json;


        }

    }

}
