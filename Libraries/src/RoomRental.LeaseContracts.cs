/*
 * Builds HTML room-sign summaries for customers and lease contracts, serves the lease contract,
 * settings, deduction, fee and pending-fee lists as EasyUI JSON, and handles contract deletion,
 * pending-fee deletion and fee calculation. Each list handler reads ContID from the first row of
 * the request table and builds a filter string on Bp.LoginCommID and that id. It passes the filter
 * to BaseGetData.GetList or a VelneRo filter method and serializes the result with JSONHelper. The
 * action handlers return "true|message" or "false|message", where the part before the bar is the
 * outcome. LeaseConFeesCalc checks that the contract is not under audit and that it exists, then
 * runs CaluFee, and on success audits the contract at once if contract auditing is off and submits
 * it for audit.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Transactions;
using BusinessRule;
using TWTools;
using TypeRule;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using BOCOMSDK;

namespace Libraries
{
    /// <summary>
    /// 合同
    /// </summary>
    public partial class RoomRental : PubInfo
    {       
        //房间
        private void Customer_UpdateRoomSigns(int CommID, long CustID, int IsDelLive, String SQLConnStr)
        {
            // A zero customer id means there is nothing to rebuild, so no query or update is run.
            if (CustID == 0)
                return;
            String StrRoomSigns = "";
            int Num = 0;

            DataTable RoomSignsData = new VelneRo(SQLConnStr).HSPR_CustomerRoomSigns_Seach(CustID, IsDelLive);

            if (RoomSignsData.Rows.Count > 0)
            {
                Num = RoomSignsData.Rows.Count;
                foreach (DataRow DR in RoomSignsData.Rows)
                {
                    String RoomSign = DR["RoomSign"].ToString();
                    String BuildArea = DR["BuildArea"].ToString();
                    String RoomStateName = DR["RoomStateName"].ToString();
                    // Each room becomes its sign, then the build area in red and, when present,
                    // the room state in green; e.g. sign A101, area 85.5 and an empty state give
                    // A101<font color=red>[85.5]</font>.
                    if (RoomStateName == "")
                        RoomSign = RoomSign + "<font color=red>[" + BuildArea + "]</font>";
                    else
                        RoomSign = RoomSign + "<font color=red>[" + BuildArea + "]</font><font color=green>[" + RoomStateName + "]</font>";
                    // Rooms are joined with <br>, and no separator is put before the first one.
                    if (StrRoomSigns != "")
                        StrRoomSigns = StrRoomSigns + "<br>" + RoomSign;
                    else
                        StrRoomSigns = RoomSign;
                }
                // The customer is updated only when at least one room was found, so a customer
                // with no rooms keeps its previous signs and count.
                new VelneRo(SQLConnStr).HSPR_Customer_UpdateRoomSigns(CommID, CustID, StrRoomSigns, Num);
            }
            RoomSignsData.Dispose();
        }
        //房间
        private void LeaseContract_UpdateRoomSigns(int CommID, long ContID, String SQLConnStr)
        {
            // Same as the four-argument overload with IsDelLive set to 0.
            LeaseContract_UpdateRoomSigns(CommID, ContID, 0, SQLConnStr);
        }
        //房间
        private void LeaseContract_UpdateRoomSigns(int CommID, long ContID, int IsDelLive, String SQLConnStr)
        {
            if (ContID == 0)
                return;
            String StrRoomSigns = "";
            int Num = 0;

            DataTable RoomSignsData = new VelneRo(SQLConnStr).HSPR_LeaseContract_RoomSignsSeach(ContID, IsDelLive);

            if (RoomSignsData.Rows.Count > 0)
            {
                // Num is the number of rooms and is stored together with the HTML string.
                Num = RoomSignsData.Rows.Count;
                foreach (DataRow DR in RoomSignsData.Rows)
                {
                    String RoomSign = DR["RoomSign"].ToString();
                    String BuildArea = DR["BuildArea"].ToString();
                    String RoomStateName = DR["RoomStateName"].ToString();
                    if (RoomStateName == "")
                        RoomSign = RoomSign + "<font color=red>[" + BuildArea + "]</font>";
                    else
                        RoomSign = RoomSign + "<font color=red>[" + BuildArea + "]</font><font color=green>[" + RoomStateName + "]</font>";
                    if (StrRoomSigns != "")
                        StrRoomSigns = StrRoomSigns + "<br>" + RoomSign;
                    else
                        StrRoomSigns = RoomSign;
                }
            }
            RoomSignsData.Dispose();
            // Unlike the customer version, this update runs even when there are no rooms, writing
            // an empty string and a count of 0 so the contract's signs are cleared.
            new VelneRo(SQLConnStr).HSPR_LeaseContract_UpdateRoomSigns(CommID, ContID, StrRoomSigns, Num); 
        }
        #region 成交租赁合同
        //成交租赁合同
        private String LeaseContractNewList(DataTable Data)
        {
            // Only the first row of the request table is read. It must have page and rows columns,
            // while ContID is optional and falls back to an empty string.
            DataRow DR = Data.Rows[0];
            Int32 pageCount;
            Int32 recordCount;

            String ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = DR["ContID"].ToString();
            }
            // Only rows flagged IsLeaseContract = 1 and not deleted are listed, with a null
            // IsDelete counted as not deleted.
            String Filter = " and CommID = " + Bp.LoginCommID + " and ContID = " + AppGlobal.StrToLong(ContID).ToString() + " and IsLeaseContract = 1 and isnull(IsDelete,0) = 0 ";
            String Tab = "view_HSPR_LeaseContractNew_Filter";
            String Key = "LiveID";
            // Results are paged by the request's page and rows values and ordered by
            // CustID,RoomID; pageCount and recordCount are filled but not used here.
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Filter.ToString(), Convert.ToInt32(DR["page"]), Convert.ToInt32(DR["rows"].ToString()), "CustID,RoomID", 0, Tab, Key);
            return JSONHelper.ToEasyUiGrid(Ds);
        }
        //成交租赁合同删除
        private String LeaseContractDelete(DataTable Data)
        {
            try
            {
                String ContID = "";
                DataRow DR = Data.Rows[0];
                if (Data.Columns.Contains("ContID"))
                {
                    ContID = DR["ContID"].ToString();
                }
                // Deletion goes ahead only when HSPR_LeaseContract_CheckDel_Fee returns true;
                // otherwise the caller is told the contract already has fees.
                bool Result = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_CheckDel_Fee(AppGlobal.StrToLong(ContID));
                if (Result)
                {
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_Base_Delete(AppGlobal.StrToLong(ContID));
                    return "true|合同删除成功";
                }
                else
                {
                    return "false|合同已产生费用，不能删除";
                }
            }
            catch
            {
                // An exception from the check or the delete is turned into a generic failure
                // message.
                return "false|删除失败";
            }
        }
        #endregion

        #region 租赁合同设置
        //租赁合同设置
        private String LeaseContractSettingList(DataTable Data)
        {
            DataRow DR = Data.Rows[0];
            String ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = DR["ContID"].ToString();
            }

            String SQLEx = " and CommID = " + Bp.LoginCommID +" and ContID = " + AppGlobal.StrToLong(ContID).ToString() + " ";
            DBComTables.TELTEVIA.TbHSPRLeaseContractSetting Query = new DBComTables.TELTEVIA.TbHSPRLeaseContractSetting();
            Query.SQLEx = SQLEx;
            DataTable CInfo = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContractSetting_Base_Filter(ref Query);
            DataView dv = CInfo.DefaultView;
            // Rows are sorted by SetID through the default view; the count passed to the JSON is
            // the row count of the unsorted table, which is the same.
            dv.Sort = "SetID";
            return JSONHelper.DataTableToEasyUiJson(CInfo.Rows.Count, dv.ToTable());
        }
        #endregion

        #region 租赁减免设置
        //租赁减免设置
        private String LeaseDeductSettingList(DataTable Data)
        {
            DataRow DR = Data.Rows[0];
            String ContID = "";
            if (Data.Columns.Contains("ContID")){
                ContID = DR["ContID"].ToString();
            }
            String SQLEx = " and CommID = " + Bp.LoginCommID + " and ContID = " + AppGlobal.StrToLong(ContID).ToString() + " ";
            DBComTables.TELTEVIA.TbHSPRLeaseDeductSetting Query = new DBComTables.TELTEVIA.TbHSPRLeaseDeductSetting();
            Query.SQLEx = SQLEx;
            DataTable CInfo = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseDeductSetting_Base_Filter(ref Query);
            DataView dv = CInfo.DefaultView;
            // Deduction rows come back ordered by BeginDate.
            dv.Sort = "BeginDate";
            return JSONHelper.DataTableToEasyUiJson(CInfo.Rows.Count, dv.ToTable());
        }
        #endregion
        #region 合同费用列表
        //合同费用列表
        private String LeaseContractFeesList(DataTable Data)
        {
            DataRow DR = Data.Rows[0];
            Int32 pageCount;
            Int32 recordCount;
            String ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = DR["ContID"].ToString();
            }
            // Fees are matched on LeaseContID rather than ContID, and they are read through
            // Bp.ContionString_Burst_Charge_Read instead of Bp.LoginSQLConnStr.
            String Filter = " and CommID = " + Bp.LoginCommID + " and LeaseContID = " + AppGlobal.StrToLong(ContID).ToString() + " ";
            // The NOLOCK hint is part of the table string, so GetList receives it as part of the
            // source name.
            String Tab = "view_HSPR_Fees_SearchFilter WITH(NOLOCK) ";
            String Key = "FeesID";          
            DataSet Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, Filter.ToString(), Convert.ToInt32(DR["page"]), Convert.ToInt32(DR["rows"].ToString()), "FeesID", 0, Tab, Key);
            return JSONHelper.ToEasyUiGrid(Ds); 
        }
        #endregion

        #region 审核租赁合同费用列表
        //审核租赁合同费用列表
        private String AuditingLeaseConFeesDetailList(DataTable Data)
        {
            DataRow DR = Data.Rows[0];
            Int32 pageCount;
            Int32 recordCount;
            
            String ContID = "";
            if (Data.Columns.Contains("ContID"))
            {
                ContID = DR["ContID"].ToString();
            }
            String Filter = " and CommID = " + Bp.LoginCommID + " and ContID = " + AppGlobal.StrToLong(ContID).ToString() + " ";
            
            // Only detail rows that are not deleted and not yet audited are listed, and a null
            // IsAudit counts as not audited.
            Filter = Filter + " and IsDelete = 0  and isnull(IsAudit,0) = 0 ";
            String Tab = "view_HSPR_AuditingLeaseConFeesDetail_Filter";
            String Key = "IID";
            DataSet Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out recordCount, Filter.ToString(), Convert.ToInt32(DR["page"]), Convert.ToInt32(DR["rows"].ToString()), "IID", 0, Tab, Key);
            return JSONHelper.ToEasyUiGrid(Ds);
        }
        //审核租赁合同费用删除
        private String AuditingLeaseConFeesDel(DataTable Data)
        {
            DataRow DR = Data.Rows[0];
            try
            {
                Int32 CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                // ContID is read here without a column check, so a request without ContID throws
                // and ends in the catch.
                Int64 ContID = AppGlobal.StrToLong(DR["ContID"].ToString());

                // Nothing is deleted while the contract is under audit.
                bool IsAuditing = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_FilterAuditing(ContID);
                if (IsAuditing)
                {
                    return "false|合同处于审核中";
                }
                // This is the same pending-detail filter the list uses, so the rows deleted are
                // the ones the pending list shows.
                String Str = " and CommID = " + CommID.ToString() + " and IsDelete = 0 and isnull(IsAudit,0) = 0";
                Str = Str + "  And ContID = " + ContID.ToString() + " ";
                DataTable CInfo = new VelneRo(Bp.LoginSQLConnStr).HSPR_AuditingLeaseConFeesDetail_Filter(Str);
                foreach (DataRow DR2 in CInfo.Rows)
                {
                    Int64 IID = AppGlobal.StrToLong(DR2["IID"].ToString());
                    // Each detail row is deleted by IID in its own call. If one call fails, the
                    // rows deleted before it stay deleted and the generic failure is returned.
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_AuditingLeaseConFees_Delete(IID);
                }
                CInfo.Dispose();

                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }
        #endregion

        #region 合同费用计算
        //成交租赁合同费用计算
        private String LeaseConFeesCalc(DataTable Data)
        {
            DataRow DR = Data.Rows[0];
            try
            {
                Int32 CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                Int64 ContID = AppGlobal.StrToLong(DR["ContID"].ToString());

                // A zero contract id is rejected before any database call is made.
                if (ContID == 0)
                {
                    return "false|合同参数传递错误";
                }

                bool IsAuditing = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_FilterAuditing(ContID);
                if (IsAuditing)
                {                    
                    return "false|合同处于审核中";
                }
                string sql = " and IsDelete = 0 and ContID = " + ContID.ToString() + " ";
                DBComTables.TELTEVIA.TbHSPRLeaseContract Filter = new DBComTables.TELTEVIA.TbHSPRLeaseContract();
                Filter.SQLEx = sql;
                DataTable CInfo = new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_Base_Filter(ref Filter);
                // The contract must exist and not be marked deleted before fees are calculated.
                if (CInfo.Rows.Count < 1)
                {
                    return "false|没有有效合同，请输入新合同后再计算！";
                }
                // IsAuditEnable reads the TWAuditType.Contract audit setting for this CommID. It
                // is passed to CaluFee and also decides the audit step below.
                bool IsAuditEnable = AppGlobal.GetIsAuditing(" and CommID = '" + Bp.LoginCommID + "' ", TWAuditType.Contract, Bp.LoginSQLConnStr);
                string ErrorString = "";
                // CaluFee reports problems only through ErrorString, so an empty string after the
                // call means success.
                CaluFee(ContID,IsAuditEnable,ref ErrorString);
                if (ErrorString == "")
                {
                    if (!IsAuditEnable)
                    {
                        // When auditing is disabled, the contract is audited right away with
                        // status 1 under Bp.LoginUserCode and the current time, before it is
                        // submitted.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContractNew_Audit(ContID, 1, Bp.LoginUserCode, DateTime.Now);
                    }
                    // Submission runs whether or not auditing is enabled, so every successful
                    // calculation leaves the contract in the under-audit state.
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_SubmitAudit(CommID, ContID);//状态变成审核中
                    return "true|合同费用计算成功！";
                }
                else
                {
                    // The message from CaluFee is passed back to the caller after "false|".
                    return "false|" + ErrorString;
                }
            }
            catch
            {
                return "false|计算失败";
            }
        }
        #endregion

      

    }
}
