/*
 * Handles car records for a grid page. Operate reads the car fields from the first row of Data and
 * then branches on OpType to add, update, delete or page-search cars through Bll_Tb_HSPR_Car and
 * BaseGetData. Add, update and delete return short status codes: "1" for success, "-1" for failure
 * or no selection, and "-2" for a duplicate car number or a car that still has a parking record.
 * Search returns grid JSON from JSONHelper.ToEasyUiGrid. It also stores its filter in
 * Bp.LoginExcelSQL so a later Excel export can reuse the same conditions.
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
/// 车辆
/// </summary>
public class Car :PubInfo
{
    /// <summary>
    /// Data只有一行数据
    /// </summary>
    public override string Operate(string OpType, System.Data.DataTable Data)
    {
        //返回值
        string ret = "";

        // Data must hold at least one row. An empty table throws here, before OpType is looked at.
        DataRow row = Data.Rows[0];
        //用到的字符串
        StringBuilder sqlStr = new StringBuilder();
        //datatable
        DataTable dt = new DataTable();
        //dataset
        DataSet ds = new DataSet();
        Tb_HSPR_Car model = new Tb_HSPR_Car();
        // totalPage and total are only filled as out arguments of GetList in search and are not
        // read afterwards.
        int totalPage;
        int total;

        //对应参数
        string carID="";//车辆ID
        // The community comes from Bp.LoginCommID rather than from Data, so any CommID column in
        // the posted row is ignored.
        string commID = Bp.LoginCommID;//小区ID
        string userCode = Bp.LoginUserCode;//操作用户ID
        string carNum = "";//车辆编号
        string brand = "";//车辆品牌
        string owner = "";//车辆所有者
        string category = "";//车辆类型
        string color = "";//车辆颜色
        string custID = "";//客户ID（业主）
        string roomID = "";//房间ID
        string displacement = "";//排量
        string remark = "";//备注

        // deleteReasonID is never read from Data, so delete always passes an empty string.
        string deleteReasonID = "";//删除原因ID
        
        //取值
        #region
        if (Data.Columns.Contains("CarID") && row["CarID"] != null)
        {
            // A missing column leaves the "" default. A DBNull cell also ends up as "" because
            // DBNull.ToString returns an empty string, so the null test never filters it out.
            carID = row["CarID"].ToString();
        }
        if (Data.Columns.Contains("CarNum") && row["CarNum"] != null)
        {
            carNum =row["CarNum"].ToString();
        }
        if (Data.Columns.Contains("Brand") && row["Brand"] != null)
        {
            brand = row["Brand"].ToString();
        }
        if (Data.Columns.Contains("Owner") && row["Owner"] != null)
        {
            owner = row["Owner"].ToString();
        }
        if (Data.Columns.Contains("Category") && row["Category"] != null)
        {
            category = row["Category"].ToString();
        }
        if (Data.Columns.Contains("Color") && row["Color"] != null)
        {
            color = row["Color"].ToString();
        }
        if (Data.Columns.Contains("Displacement") && row["Displacement"] != null)
        {
            displacement = row["Displacement"].ToString();
        }
        if (Data.Columns.Contains("CustID") && row["CustID"] != null)
        {
            custID = row["CustID"].ToString();
        }
        if (Data.Columns.Contains("RoomID") && row["RoomID"] != null)
        {
            roomID = row["RoomID"].ToString();
        }
        if (Data.Columns.Contains("Remark") && row["Remark"] != null)
        {
            remark = row["Remark"].ToString();
        }
        #endregion

        // Any OpType other than the four cases falls through and returns "".
        switch (OpType)
        {
            case "add":
                // These parses run outside the try. An empty or non-numeric CommID, CustID or
                // RoomID therefore throws out of Operate instead of producing "-1".
                model.CommID = int.Parse(commID);
                model.CarNum = carNum;
                model.Owner = owner;
                model.Brand = brand;
                model.Category = category;
                model.Color = color;
                model.CustID = long.Parse(custID);
                model.RoomID = long.Parse(roomID);
                model.Displacement = displacement;
                model.Remark = remark;

                // The server always generates a new GUID string as CarID. A CarID sent by the
                // client is ignored on add.
                model.CarID = Guid.NewGuid().ToString();
                model.InsertUserID = userCode;
                model.InsertDateTime = DateTime.Now;
                try
                {

                    //车辆编号一个期次不能重复
                    if (new Bll_Tb_HSPR_Car(Bp.LoginSQLConnStr).ExistsCarNum(model.CommID, model.CarNum) == false)
                    {
                        // The insert happens only when ExistsCarNum finds no car with this number
                        // in the same CommID. Otherwise the result is "-2" and nothing is written.
                        new Bll_Tb_HSPR_Car(Bp.LoginSQLConnStr).Add(model);
                        ret = "1";//添加成功
                    }
                    else
                    {
                        //车辆号已存在
                        ret = "-2";
                    }
                }
                catch { ret = "-1"; }
                break;
            case "update":
                // The stored record is loaded by carID and only the fields below are overwritten.
                // InsertUserID, InsertDateTime and the CarID itself keep their stored values.
                model = new Bll_Tb_HSPR_Car(Bp.LoginSQLConnStr).GetModel(carID);
                model.CommID = int.Parse(commID);
                model.CarNum = carNum;
                model.Owner = owner;
                model.Brand = brand;
                model.Category = category;
                model.Color = color;
                // As in add, these parses sit before the try, so bad numeric input throws rather
                // than returning "-1".
                model.CustID =long.Parse(custID);
                model.RoomID =long.Parse( roomID);
                model.Displacement = displacement;
                model.Remark = remark;

                try
                {
                    new Bll_Tb_HSPR_Car(Bp.LoginSQLConnStr).Update(model);
                    ret = "1";//修改成功
                }
                catch { ret = "-1"; }
                break;
            case "delete":
                // An empty carID returns "-1", the same code used for a failed delete.
                if (string.IsNullOrEmpty(carID))
                {
                    ret = "-1";//未选择车辆
                }
                else
                {
                    //是否已有车辆在停
                    if (new Bll_Tb_HSPR_Parking_Car_DatePeriod(Bp.LoginSQLConnStr).ExistsByCarID(carID) == true)
                    {
                        // ExistsByCarID found a parking period for this car. A car stays
                        // undeletable until that record is removed through ParkingCarDatePeriod's
                        // delete.
                        ret = "-2";
                    }
                    else
                    {
                        try
                        {
                            new Bll_Tb_HSPR_Car(Bp.LoginSQLConnStr).Delete(carID, userCode, deleteReasonID);
                            ret = "1";
                        }
                        catch { ret = "-1"; }
                    }

                }
                break;
            case "search":

                // Each filter piece starts with " and ". For example, CommID 5 with carNum "A1"
                // gives "  and CommID = 5  and CarNum like '%A1%'". Text values pass through
                // AppGlobal.ChkStr; CustID and RoomID pass through long.Parse, which throws on
                // non-numeric input.
                sqlStr.Append("  and CommID = " + commID + " ");
                if (carNum.Trim() != "")
                {
                    sqlStr.Append(" and CarNum like '%" + AppGlobal.ChkStr(carNum.ToString().Trim()) + "%'");
                }
                if (owner.Trim() != "")
                {
                    sqlStr.Append(" and Owner like '%" + AppGlobal.ChkStr(owner.ToString().Trim()) + "%'");
                }
                if (custID.Trim() != "")
                {
                    sqlStr.Append(" and CustID = " + long.Parse(custID.Trim()));
                }
                if (roomID.Trim() != "")
                {
                    sqlStr.Append(" and RoomID = " + long.Parse(roomID.Trim()));
                }
                //导出excel用
                Bp.LoginExcelSQL = sqlStr.ToString();
                string viewName = "view_HSPR_Car_Filter";
                // page and rows must exist as columns in the same row, or the lookup throws.
                // Paging is keyed on CarID over the view_HSPR_Car_Filter view.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out total, sqlStr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CarID", 1, viewName, "CarID");
                ret = JSONHelper.ToEasyUiGrid(ds);

                break;

        }

        // Returns a status code for add, update and delete, grid JSON for search, and "" for
        // unknown OpType.
        return ret;
    }
}
}
