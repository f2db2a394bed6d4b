/*
 * On first load, takes ContractID from the request and binds the contract's header row into the
 * form. It then serializes the contract's extra fields, rooms, settings and fees as JSON into
 * hidden fields. Each data set comes from its own query on a new helper, and an empty result
 * stores an empty string. The fee query reads CommID and ContID from page controls rather than
 * from the request, so it depends on those controls already holding values when InitData reaches
 * that step.
 */
using System;
using System.Linq;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using Libraries;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ELBELIA.DBUtility;

namespace M_Main.Renting.Contract.Royalty
{
    public partial class Frame : System.Web.UI.Page
    {
        /// <summary>
        /// This instance exists only so the page can read LoginSQLConnStr, because this page
        /// derives from Page rather than BasePage.
        /// </summary>
        BasePage Bp = new BasePage();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request["ContractID"] != null)
                {
                    ContractID.Value = Request["ContractID"].ToString();
                }

                InitData();
            }
        }

        private void InitData()
        {
            // With quotes doubled, the id can sit inside the quoted literals of the first four
            // queries.
            string contractID = ContractID.Value.Replace("'", "''");
            string sql = " select * from View_Tb_Renting_ContractFilter t where t.ID='" + contractID + "' AND ISNULL(IsDelete,0)=0";
            DataTable dtFormData = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            // With no matching header row the form stays unbound, but the later queries still run.
            if (dtFormData.Rows.Count > 0)
            {
                DataRow dr = dtFormData.Rows[0];
                // The date lines below overwrite six controls with yyyy-MM-dd text, dropping any
                // time part.
                BaseControl.BindControl(frmForm, dr);
                // A null column yields "" from ToString, so these checks keep DateTime.Parse from
                // running on empty values; parsing follows the server's current culture.
                if (dr["ContractBeginTime"].ToString() != "") ContractBeginTime.Value = DateTime.Parse(dr["ContractBeginTime"].ToString()).ToString("yyyy-MM-dd");
                if (dr["ContractEndTime"].ToString() != "") ContractEndTime.Value = DateTime.Parse(dr["ContractEndTime"].ToString()).ToString("yyyy-MM-dd");
                if (dr["ContractRemindOfExpiraTimetion"].ToString() != "") ContractRemindOfExpiraTimetion.Value = DateTime.Parse(dr["ContractRemindOfExpiraTimetion"].ToString()).ToString("yyyy-MM-dd");
                if (dr["RentFreeEndTime"].ToString() != "") RentFreeEndTime.Value = DateTime.Parse(dr["RentFreeEndTime"].ToString()).ToString("yyyy-MM-dd");
                if (dr["PostPoneBeginTime"].ToString() != "") PostPoneBeginTime.Value = DateTime.Parse(dr["PostPoneBeginTime"].ToString()).ToString("yyyy-MM-dd");
                if (dr["SignUpTime"].ToString() != "") SignUpTime.Value = DateTime.Parse(dr["SignUpTime"].ToString()).ToString("yyyy-MM-dd");
            }

            #region 其他标
            // FieldSort ordering keeps the JSON array in the configured field order.
            string sqlTable = "SELECT * FROM View_Tb_Renting_ContractFieldSetValueFilter WHERE ContractID='" + contractID + "'  ORDER BY FieldSort";
            DataTable dtTable = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlTable).Tables[0];
            // No rows is marked by an empty string, not an empty JSON array.
            if (dtTable.Rows.Count > 0) OtherTableResult.Value = JSONHelper.FromDataTable(dtTable);
            else OtherTableResult.Value = "";
            #endregion

            #region 租赁房间
            // Only non-deleted rooms are returned, in a fixed column list, sorted by RoomID.
            string sqlRoom = "SELECT ID,ContractID,ContID,CommID,RoomID,RoomName,RoomSign,BuildArea,RoomChargeArea,ChargeStandard,RentCostItemID,RentCostItemName,RentBeginTime,RentEndTime,RentFreeEndTime,PostPoneBeginTime,RoomState,CheckInTime,RentOutTime FROM View_Tb_Renting_ContractRoomFilter t WHERE ISNULL(t.IsDelete,0)=0  AND t.ContractID='" + contractID + "' ORDER BY RoomID ";
            DataTable dtRoom = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlRoom).Tables[0];
            if (dtRoom.Rows.Count > 0) RoomResult.Value = JSONHelper.FromDataTable(dtRoom);
            else RoomResult.Value = "";
            #endregion

            #region 设置信息
            // Settings rows are sorted by CommID, CustID, then RoomID; unlike the room query, this
            // one has no IsDelete condition.
            string sqlSetting = "SELECT ID,ContractID,ContID,CommID,CommName,CustID,CustName,RoomID,RoomSign,BeginDate,EndDate,DueDate,CostID,CostName,ChargeCalculation,CalculationMethod,ContPeriod,ContPrice,ChargeNumber,GuaranteeAmount,BusinessRoyaltyRatio,ContractDelinAmountStandard,ContractDelinBeginDay,ContractDelinBeginMonth FROM View_Tb_Renting_ContractSettingFilter WHERE ContractID='" + contractID + "' ORDER BY CommID,CustID,RoomID";
            DataTable dtSetting = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlSetting).Tables[0];
            if (dtSetting.Rows.Count > 0) SettingResult.Value = JSONHelper.FromDataTable(dtSetting);
            else SettingResult.Value = "";
            #endregion

            #region 生成费用
            // Each fee row gets a constant FeesType label ahead of the view's own columns. CommID
            // and ContID are spliced in unquoted, as numeric literals, and ContID is matched
            // against LeaseContID.
            string Sql = @"SELECT '已审核费用' as FeesType,* FROM dbo.view_HSPR_Fees_SearchFilter WHERE CommID=" + CommID.Value + " AND LeaseContID=" + ContID.Value +
                     " ORDER BY RoomID,RoomSign,RoomName,CustID, CostID, FeesStateDate,FeesEndDate";

            DataTable dtFees = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(Sql).Tables[0];
            if (dtFees.Rows.Count > 0) FeesResult.Value = JSONHelper.FromDataTable(dtFees);
            else FeesResult.Value = "";

            #endregion
        }
    }
}
