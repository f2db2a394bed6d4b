/*
 * Serves list, save and delete requests for marketing service records, taking an operation name
 * and a one-row DataTable. GetList builds a SQL condition fragment in which the value "综合" in a
 * choice field means no filter for that field. Date ranges apply only when both ends are given,
 * and one ContractType value selects everything outside three listed types. The fragment pages
 * through the BLL and the result becomes grid JSON. Insert substitutes free-text details when the
 * detail choice is "其他", then adds a new record with a GUID, the login scope and a creator stamp,
 * or updates the existing one.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace Libraries
{
    public class MarketingService : PubInfo//市场化服务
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
            String MID = string.Empty;
            String Commid = string.Empty;
            StringBuilder sb = new StringBuilder();
            String DevelopmentSubject = string.Empty;
            String ProjectStatus = string.Empty;
            String ContractType = string.Empty;
            String ChargeMode = string.Empty;
            String ContractStatus = string.Empty;
            String StartDateOne = string.Empty;
            String StartDateTwo = string.Empty;
            String EndDateOne = string.Empty;
            String EndDateTwo = string.Empty;
            String SignDateOne = string.Empty;
            String SignDateTwo = string.Empty;
            if (Data.Columns.Contains("MID"))
            {
                MID = row["MID"].ToString();
            }
            if (Data.Columns.Contains("CommIds"))
            {
                 Commid = row["CommIds"].ToString();
            }
          
            if (Data.Columns.Contains("DevelopmentSubject"))
            {
                DevelopmentSubject = row["DevelopmentSubject"].ToString();
            }
            if (Data.Columns.Contains("ProjectStatus"))
            {
                ProjectStatus = row["ProjectStatus"].ToString();
            }
            if (Data.Columns.Contains("ContractType"))
            {
                ContractType = row["ContractType"].ToString();
            }
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = row["ChargeMode"].ToString();
            }
            if (Data.Columns.Contains("ContractStatus"))
            {
                ContractStatus = row["ContractStatus"].ToString();
            }
            if (Data.Columns.Contains("StartDateOne"))
            {
                StartDateOne = row["StartDateOne"].ToString();
            }
            if (Data.Columns.Contains("StartDateTwo"))
            {
                StartDateTwo = row["StartDateTwo"].ToString();
            }

            if (Data.Columns.Contains("EndDateOne"))
            {
                EndDateOne = row["EndDateOne"].ToString();
            }
            if (Data.Columns.Contains("EndDateTwo"))
            {
                EndDateTwo = row["EndDateTwo"].ToString();
            }
            if (Data.Columns.Contains("SignDateOne"))
            {
                SignDateOne = row["SignDateOne"].ToString();
            }
            if (Data.Columns.Contains("SignDateTwo"))
            {
                SignDateTwo = row["SignDateTwo"].ToString();
            }
          
            switch (OpType)
            {
                case "GetList":
                    sb.Append(" and isnull(IsDelete,0)!=1");
                    // An empty value or "0" adds no community filter. Otherwise everything except
                    // digits and commas is stripped, so " 3,7x" becomes "3,7" inside IN.
                    if (string.IsNullOrEmpty(Commid) == false && Commid != "0")
                    {
                        sb.Append(" and CommID IN ("+Regex.Replace(Commid, "[^0-9,]", "")+")");
                    }
                    if (Bp.LoginOrganCode != "01")
                    {
                        sb.Append(" and OrganCode = '" + Bp.LoginOrganCode + "'");
                    }
                    // "综合" is the no-filter value. A column absent from the row leaves this
                    // variable empty, and since empty is not "综合", an equality test against the
                    // empty string is added.
                    if (DevelopmentSubject != "综合")
                    {
                        sb.Append(" and DevelopmentSubject = '" + AppGlobal.ChkStr(DevelopmentSubject) + "'");
                    }
                    if (ProjectStatus != "综合")
                    {
                        sb.Append(" and ProjectStatus = '" + AppGlobal.ChkStr(ProjectStatus) + "'");
                    }
                    // ContractType has two special values: "综合" adds nothing, and "其他特约服务合同" skips
                    // this equality test. For that second value, the branch below excludes the
                    // three listed contract types instead.
                    if (ContractType != "综合" && ContractType != "其他特约服务合同")
                    {
                        sb.Append(" and ContractType = '" + AppGlobal.ChkStr(ContractType) + "'");
                    }
                    if (ContractType == "其他特约服务合同")
                    {
                        sb.Append(" and ContractType NOT IN ('案场管理服务合同','开荒清洁服务合同','绿化养护服务合同')");
                    }
                    if (ChargeMode != "综合")
                    {
                        sb.Append(" and ChargeMode = '" + AppGlobal.ChkStr(ChargeMode) + "'");
                    }
                    if (ContractStatus != "综合")
                    {
                        sb.Append(" and ContractStatus = '" + AppGlobal.ChkStr(ContractStatus) + "'");
                    }
                    // Each date range is added only when both of its bounds are non-empty. BETWEEN
                    // includes both ends, and the bounds are compared as quoted text.
                    if (string.IsNullOrEmpty(StartDateOne) == false && string.IsNullOrEmpty(StartDateTwo) == false)
                    {
                        sb.Append(" and ContractStartDate BETWEEN '" + AppGlobal.ChkStr(StartDateOne) + "' AND '" + AppGlobal.ChkStr(StartDateTwo) + "'");
                    }
                    if (string.IsNullOrEmpty(EndDateOne) == false && string.IsNullOrEmpty(EndDateTwo) == false)
                    {
                        sb.Append(" and ContractTerminateDate BETWEEN '" + AppGlobal.ChkStr(EndDateOne) + "' AND '" + AppGlobal.ChkStr(EndDateTwo) + "'");
                    }
                    if (string.IsNullOrEmpty(SignDateOne) == false && string.IsNullOrEmpty(SignDateTwo) == false)
                    {
                        sb.Append(" and ContractDateSign BETWEEN '" + AppGlobal.ChkStr(SignDateOne) + "' AND '" + AppGlobal.ChkStr(SignDateTwo) + "'");
                    }
                  
                    // The page and rows columns must be present and hold integers, or the
                    // conversion throws out of Operate uncaught.
                    Ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_MarketingService().GetList(out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(row["page"]),
                                                    Convert.ToInt32(row["rows"].ToString()), "MID", 1);
                    Bp.LoginExcelSQL = sb.ToString();
                    Retstr = JSONHelper.ToEasyUiGrid(Ds);
                    break;
                case "Insert":
                    // Only a positive result from Insert reports success. A 0, from the BLL or
                    // from a caught exception, reports the failure message.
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
                       
                        // An absent MID column leaves the id empty, and that empty id is still
                        // passed to Delete. Any exception becomes "false".
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_MarketingService().Delete(MID);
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
        /// ContractDetails is indexed directly outside any try, as is Details when it is needed, so
        /// a row missing them throws out of Operate.
        /// </summary>
        private int Insert(DataRow Row)
        {
           
           
            int Tag = 0;
            ELBELIA.Model.HSPR.Tb_HSPR_MarketingService Model = new ELBELIA.Model.HSPR.Tb_HSPR_MarketingService();
            Model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_MarketingService>.ToModel(Row);
            // When the chosen detail is "其他", the Details text replaces it on the model, for both
            // new and updated records.
            if (Row["ContractDetails"].ToString() == "其他")
            {
                Model.ContractDetails = Row["Details"].ToString();
            }
          
            // A new record gets a GUID, the login organ and community, the current time and the
            // login user as creator. An update leaves CreateTime and CreateMan as mapped from the
            // row. Exceptions from either BLL call give 0.
            if (string.IsNullOrEmpty(Model.MID))
            {
                Model.MID = System.Guid.NewGuid().ToString();
                Model.OrganCode = Bp.LoginOrganCode; 
                Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                Model.CreateTime = DateTime.Now;
                Model.CreateMan = Bp.LoginUserName;
                try
                {
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_MarketingService().Add(Model);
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
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_MarketingService().Update(Model);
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
