/*
 * Serves list, save and delete requests for litigation records, taking an operation name and a
 * one-row DataTable. GetCommunityList combines community and organ filters with a fragment that
 * Help.QuerySplitSql builds from the row's search columns. It then pages through the litigation
 * BLL and returns grid JSON. Insert stamps the operator and time, then either adds a new record
 * with a GUID and the login scope or updates an existing one. deletes removes a record by
 * LitigationID.
 */
using System;
using System.Text;
using System.Data;

namespace Libraries
{
    public class LitigationInfo:PubInfo//诉讼管理
    {
        /// <summary>
        /// Data.Rows[0] is read directly, so an empty table throws. An OpType that matches no case,
        /// including the list name spelled other than GetCommunityList, returns the empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Retstr = "";
            int counts, PageCount;
            DataRow row = Data.Rows[0];
            DataSet Ds = new DataSet();
            String LitigationID = string.Empty;
             StringBuilder sb = new StringBuilder();
            String Defendant = string.Empty;
            String Plaintiff = string.Empty;
            String Commid = string.Empty;
            String CaseNo = string.Empty;
            String AcceptingAgency = string.Empty;
            String CaseProgress = string.Empty;
            String OrganCode =string.Empty;
            // The community id here comes from a column named CommId.
            if (Data.Columns.Contains("CommId"))
            {
                Commid =row["CommId"].ToString();
            }
            if (Data.Columns.Contains("OrganCode"))
            {
                OrganCode = row["OrganCode"].ToString();
            }
            if (Data.Columns.Contains("LitigationID"))
            {
                LitigationID = row["LitigationID"].ToString();
            }
            if (Data.Columns.Contains("Defendant"))
            {
                Defendant = row["Defendant"].ToString();
            }
            if (Data.Columns.Contains("Plaintiff"))
            {
                Plaintiff = row["Plaintiff"].ToString();
            }
            if (Data.Columns.Contains("AcceptingAgency"))
            {
                AcceptingAgency = row["AcceptingAgency"].ToString();
            }
            if (Data.Columns.Contains("CaseProgress"))
            {
                CaseProgress = row["CaseProgress"].ToString();
            }
            if (Data.Columns.Contains("CaseNo"))
            {
                CaseNo = row["CaseNo"].ToString();
            }
          
            switch (OpType)
            {
                case "GetCommunityList":
                    // Only the exact text "0" skips the community filter. Anything else goes
                    // through AppGlobal.StrToInt and is matched by equality.
                    if (Commid != "0")
                    {
                        sb.Append(" and CommID = " + AppGlobal.StrToInt(Commid));
                    }
                    if (Bp.LoginOrganCode != "01")
                    {
                        sb.Append(" and OrganCode = '" + Bp.LoginOrganCode + "'");
                    }
                    // Each pair names a row column and the comparison Help.QuerySplitSql applies
                    // to it: like for the party names, the agency and the case number; = for
                    // CaseProgress; and StringIn for RoomId.
                    sb.Append(Help.QuerySplitSql(row, new string[,] { { "Defendant", "like" }, { "Plaintiff", "like" }, { "AcceptingAgency", "like" }, { "CaseProgress", "=" }, { "CaseNo", "like" }, { "RoomId", "StringIn" } }));
                    // The page and rows columns must be present and hold integers, or the
                    // conversion throws out of Operate.
                    Ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LitigationInfo().GetList(out PageCount, out counts, sb.ToString(), Convert.ToInt32(row["page"]),
                                                    Convert.ToInt32(row["rows"].ToString()), "LitigationID", 1);
                    Bp.LoginExcelSQL = sb.ToString(); 
                    Retstr = JSONHelper.ToEasyUiGrid(Ds);
                    break;
                case "Insert":
                    // A positive result from Insert reports success; 0, including a caught BLL
                    // exception, reports the failure message.
                    if (Insert(row) > 0)
                    {
                        Retstr = "true" + '|' + "保存成功";
                    }
                    else
                    {
                        Retstr = "false" + '|' + "保存失败";
                    }
                    break;
                case "deletes"://删除
                    try
                    {

                        // An absent LitigationID column leaves the id empty, and that empty id is
                        // still passed to Delete. Any exception becomes "false".
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LitigationInfo().Delete(LitigationID);
                        Retstr = "true";
                    }
                    catch (Exception)
                    {
                        Retstr = "false";
                    }
                    break;
            }
            return Retstr;
        }
        /// <summary>
        /// Operator and OperatingTime are stamped from the login user and the current time on both
        /// paths. An empty LitigationID creates a record with a new GUID and the login OrganCode
        /// and CommID; otherwise the row updates the record with that id. Exceptions give 0.
        /// </summary>
        private int Insert(DataRow Row)
        {
            int Tag = 0;
            ELBELIA.Model.HSPR.Tb_HSPR_LitigationInfo Model = new ELBELIA.Model.HSPR.Tb_HSPR_LitigationInfo();
            Model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_LitigationInfo>.ToModel(Row);
            Model.Operator = Bp.LoginUserName;
            Model.OperatingTime = DateTime.Now;
            if (string.IsNullOrEmpty(Model.LitigationID))
            {
                Model.LitigationID = System.Guid.NewGuid().ToString();
                Model.OrganCode= Bp.LoginOrganCode;
                Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LitigationInfo().Add(Model);
                }
                catch (Exception)
                {
                    Tag = 0;
                }
            }
            else
            {
                try
                {
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LitigationInfo().Update(Model);
                }
                catch (Exception)
                {
                    Tag = 0;
                }
            }
            return Tag;
        }
    }
}
