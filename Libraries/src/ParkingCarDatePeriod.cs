/*
 * Links cars to parking spaces. Operate reads CarID, ParkID and Id from the first row of Data and
 * adds, updates, deletes or lists Tb_HSPR_Parking_Car_DatePeriod records through its Bll class.
 * Unlike Car it answers "true" or "false". Search returns grid JSON for one ParkID that excludes
 * rows whose Status is 1.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using ELBELIA.Model.HSPR;
using ELBELIA.BLL.HSPR;
using Newtonsoft.Json;
using Common;
using System.Transactions;

namespace Libraries
{
/// <summary>
/// 停车场停车时间
/// </summary>
public class ParkingCarDatePeriod : PubInfo
{
    public override string Operate(string OpType, System.Data.DataTable Data)
    {
        //返回值
        string ret = "";

        // As in Car, an empty Data table throws here.
        DataRow row = Data.Rows[0];
        //用到的字符串
        StringBuilder sqlStr = new StringBuilder();
        //datatable
        DataTable dt = new DataTable();
        //dataset
        DataSet ds = new DataSet();
        Tb_HSPR_Parking_Car_DatePeriod model = new Tb_HSPR_Parking_Car_DatePeriod();
        int pageCount;
        int recordCount;

        //对应参数
        string carID = "";//车辆ID
        string userCode = Bp.LoginUserCode;//操作用户ID
        string parkID = "";//车位ID
        string id = "";//停车时间ID

        //取值
        #region
        if (Data.Columns.Contains("CarID") && row["CarID"] != null)
        {
            carID = row["CarID"].ToString();
        }
        if (Data.Columns.Contains("ParkID") && row["ParkID"] != null)
        {
            parkID = row["ParkID"].ToString();
        }
        if (Data.Columns.Contains("Id") && row["Id"] != null)
        {
            id = row["Id"].ToString();
        }
        #endregion

        switch (OpType)
        {
            case "add":


                // Each new record gets a fresh GUID as Id. ParkID is parsed outside the try, so an
                // empty or non-numeric value throws instead of returning "false".
                model.Id = Guid.NewGuid().ToString();
                model.CarID = carID;
                model.ParkID = long.Parse(parkID);

                model.InsertUserCode = userCode;
                model.InsertDateTime = DateTime.Now;
                try
                {
                    new Bll_Tb_HSPR_Parking_Car_DatePeriod(Bp.LoginSQLConnStr).Add(model);
                    ret = "true";//添加成功
                }
                catch { ret = "false"; }
                break;
            case "update":
                // The record is fetched by passing carID to GetModel. Only CarID and ParkID are
                // then changed, and the parse again happens before the try.
                model = new Bll_Tb_HSPR_Parking_Car_DatePeriod(Bp.LoginSQLConnStr).GetModel(carID);
                model.CarID = carID;
                model.ParkID =long.Parse(parkID);

                try
                {
                    new Bll_Tb_HSPR_Parking_Car_DatePeriod(Bp.LoginSQLConnStr).Update(model);
                    ret = "true";//修改成功
                }
                catch { ret = "false"; }
                break;
            case "delete":
                if (string.IsNullOrEmpty(id))
                {
                    ret = "false";//未选择记录
                }
                else
                {

                    model.DeleteUserCode = userCode;
                    try
                    {
                        
                        // Deletion is keyed on id, not carID, together with the acting user code.
                        // Any exception becomes "false".
                        new Bll_Tb_HSPR_Parking_Car_DatePeriod(Bp.LoginSQLConnStr).Delete(id, userCode);
                        ret = "true";
                    }
                    catch { ret = "false"; }
                }
                break;
            case "search":
                    // Search needs a numeric ParkID; without one long.Parse throws. Records with
                    // [Status] equal to 1 are always left out.
                    sqlStr.Append("  and ParkID = " + long.Parse(parkID) + " ");
                    sqlStr.Append("  and [Status] != 1 ");
                    string viewName = "view_HSPR_ParkingCarDatePeriod_Filter";
                // page and rows must be present in the row. Results are paged and keyed on Id over
                // view_HSPR_ParkingCarDatePeriod_Filter.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sqlStr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Id", 1, viewName, "Id");
                ret = JSONHelper.ToEasyUiGrid(ds);
                break;

        }

        // Returns "true", "false", grid JSON, or "" for an unrecognised OpType.
        return ret;
    }
}
}
