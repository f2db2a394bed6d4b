/*
 * Serves list, save and delete requests for letter records, taking an operation name and a one-row
 * DataTable. Operate first copies the optional filter columns into strings. For GetList it turns
 * the non-empty ones into a SQL condition fragment, pages through the letters BLL and converts the
 * result to grid JSON. Insert maps the row to a model, stamps the operator and time, and then adds
 * a new record with a fresh GUID or updates the existing one. deletes passes LettersID to the BLL
 * and reports "true" or "false".
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;

namespace Libraries
{
    public class LettersInfo:PubInfo//投诉登记
    {
        /// <summary>
        /// Data.Rows[0] is read directly, so an empty table throws. An OpType that matches no case
        /// returns the empty string.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            int pageCount, recordCount;
            string Retstr = "";
            DataRow row = Data.Rows[0];
            DataSet Ds = new DataSet();
            String LettersID = string.Empty;
            StringBuilder sb = new StringBuilder();
            String Commid = string.Empty;
            String LetterType = string.Empty;
            String LetterMechanism = string.Empty;
            String LetterCollector = string.Empty;
            String LetterTimeBegin = string.Empty;
            String LetterTimeEnd = string.Empty;
            String LetterNo = string.Empty;  
            String Undertaker = string.Empty;
            String OrganCode = string.Empty;
            if (Data.Columns.Contains("CommIds"))
            {
                 Commid = row["CommIds"].ToString();
            }
            if (Data.Columns.Contains("OrganCode"))
            {
                OrganCode = row["OrganCode"].ToString();
            }
            
            if (Data.Columns.Contains("LettersID"))
            {
                LettersID = row["LettersID"].ToString();
            }
            if (Data.Columns.Contains("LetterType"))
            {
                LetterType = row["LetterType"].ToString();
            }
            if (Data.Columns.Contains("LetterMechanism"))
            {
                LetterMechanism = row["LetterMechanism"].ToString();
            }
            if (Data.Columns.Contains("LetterCollector"))
            {
                LetterCollector = row["LetterCollector"].ToString();
            }
            if (Data.Columns.Contains("LetterTimeBegin"))
            {
                LetterTimeBegin = row["LetterTimeBegin"].ToString();
            }
            if (Data.Columns.Contains("LetterTimeEnd"))
            {
                LetterTimeEnd = row["LetterTimeEnd"].ToString();
            }
            if (Data.Columns.Contains("LetterNo"))
            {
                LetterNo = row["LetterNo"].ToString();
            }
            if (Data.Columns.Contains("Undertaker"))
            {
                Undertaker = row["Undertaker"].ToString();
            }
            
            switch (OpType)
            {
                case "GetList":
                    sb.Append(" and isnull(IsDelete,0)!=1");
                    // Only the text "0" skips the community filter. Any other value is converted
                    // with AppGlobal.StrToInt and matched by equality, so only one community is
                    // matched at a time.
                    if (Commid != "0")
                    {
                        sb.Append(" and CommID = " + AppGlobal.StrToInt(Commid));
                    }
                    // A login organ code other than "01" limits results to that organ; "01" adds
                    // no organ condition.
                    if (Bp.LoginOrganCode != "01")
                    {
                        sb.Append(" and OrganCode = '" + Bp.LoginOrganCode + "'");
                    }
                    // Text filters are added only when non-empty. They match substrings of the
                    // trimmed input after AppGlobal.ChkStr.
                    if (string.IsNullOrEmpty(LetterType) == false)
                    {
                        sb.Append(" And LetterType like '%" + AppGlobal.ChkStr(LetterType.ToString().Trim()) + "%'");
                    }
                    if (string.IsNullOrEmpty(LetterMechanism) == false)
                    {
                        sb.Append(" And LetterMechanism like '%" + AppGlobal.ChkStr(LetterMechanism.ToString().Trim()) + "%'");
                    }
                    if (string.IsNullOrEmpty(LetterCollector) == false)
                    {
                        sb.Append(" And LetterCollector like '%" + AppGlobal.ChkStr(LetterCollector.ToString().Trim()) + "%'");
                    }
                    // The time range needs both bounds; with only one bound given, no time
                    // condition is added. BETWEEN includes both ends.
                    if (string.IsNullOrEmpty(LetterTimeBegin) == false && string.IsNullOrEmpty(LetterTimeEnd) == false)
                    {
                        sb.Append(" And LetterTime  between '" + AppGlobal.ChkStr(LetterTimeBegin) + "' and '" + AppGlobal.ChkStr(LetterTimeEnd) + "' ");
                    }
                    if (string.IsNullOrEmpty(LetterNo) == false)
                    {
                        sb.Append(" And LetterNo like '%" + AppGlobal.ChkStr(LetterNo.ToString().Trim()) + "%'");
                    }
                    if (string.IsNullOrEmpty(Undertaker) == false)
                    {
                        sb.Append(" And Undertaker like '%" + AppGlobal.ChkStr(Undertaker.ToString().Trim()) + "%'");
                    }
                    // The page and rows columns must be present and hold integers, or the
                    // conversion throws out of Operate uncaught.
                    Ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LettersInfo().GetList(out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(row["page"]),
                                                    Convert.ToInt32(row["rows"].ToString()), "LettersID", 1);
                    Retstr = JSONHelper.ToEasyUiGrid(Ds);
                    // The finished condition fragment is kept in Bp.LoginExcelSQL, after the grid
                    // JSON has been built.
                    Bp.LoginExcelSQL = sb.ToString(); 
                    break;
                case "Insert":
                    // Only a positive result from Insert counts as success; a 0, including one
                    // caused by a caught exception, reports the failure message.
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
                       
                        // A missing LettersID column leaves the id empty, and that empty id is
                        // still passed to Delete. Any exception becomes "false".
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LettersInfo().Delete(LettersID);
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
        /// Operator and OperatingTime are set from the login user name and the current time before
        /// the add-or-update choice, so both paths overwrite whatever the row held. An empty
        /// LettersID means a new record, which gets a GUID plus the login OrganCode and CommID;
        /// otherwise the record with that id is updated. Exceptions give 0.
        /// </summary>
        private int Insert(DataRow Row)
        {
            int Tag = 0;
            ELBELIA.Model.HSPR.Tb_HSPR_LettersInfo Model = new ELBELIA.Model.HSPR.Tb_HSPR_LettersInfo();
            Model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_LettersInfo>.ToModel(Row);
            Model.Operator = Bp.LoginUserName;
            Model.OperatingTime = DateTime.Now;
            if (string.IsNullOrEmpty(Model.LettersID))
            {
                Model.LettersID = System.Guid.NewGuid().ToString();
                Model.OrganCode =  Bp.LoginOrganCode;
                Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LettersInfo().Add(Model);
                }
                catch
                {
                    Tag = 0;
                }
            }
            else
            {
                try
                {
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LettersInfo().Update(Model);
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
