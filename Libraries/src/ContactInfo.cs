/*
 * Lists, saves and deletes contact records through Bll_Tb_HSPR_ContactInfo. Operate first reads
 * optional filter and key values from the request row. Insert and deletes then return from inside
 * the switch, while GetList breaks out of it and falls through to build the filter and run the
 * paged query. The where clause used for the list is also stored in Bp.LoginExcelSQL.
 */
using System;
using System.Data;
using System.Text;

using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.Model.Data;
using Model.SystemBase;
using Newtonsoft.Json;
using ELBELIA.Model.HSPR;
using ELBELIA.BLL.HSPR;
namespace Libraries
{
    /// <summary>
    /// 联系人信息
    /// </summary>
    public class ContactInfo : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = ""; //记录修改是否成功
            int pageCount, count;

            // Requires at least one row; an empty table makes Rows[0] throw.
            DataRow drRow = Data.Rows[0];
            DataSet resultValue = new DataSet();
            string ContactID = string.Empty;//ContactID
            string CommIds = string.Empty;//单位ID
            string OfficeAddress = string.Empty;//办公地址
            string ContactAddress = string.Empty;       //联系人地址        
            string ContactName = string.Empty;     //联系人姓名  
            string ContactPhone = string.Empty;   //联系人电话            
            StringBuilder s = new StringBuilder();

            // Each value stays empty when its column is absent, which turns the matching text
            // filter off below.
            if (Data.Columns.Contains("CommIds"))
            {
                CommIds = drRow["CommIds"].ToString();
            }
            if (Data.Columns.Contains("ContactID"))
            {
                ContactID = drRow["ContactID"].ToString();
            }
            if (Data.Columns.Contains("OfficeAddress"))
            {
                OfficeAddress = drRow["OfficeAddress"].ToString();
            }
            if (Data.Columns.Contains("ContactAddress"))
            {
                ContactAddress = drRow["ContactAddress"].ToString();
            }
            if (Data.Columns.Contains("ContactName"))
            {
                ContactName = drRow["ContactName"].ToString();
            }
            if (Data.Columns.Contains("ContactPhone"))
            {
                ContactPhone = drRow["ContactPhone"].ToString();
            }
            switch (OpType)
            {

                case "GetList":
                    // This case breaks rather than returns, so control continues past the switch
                    // to the list query. Every other OpType has already returned.
                    break;
                case "Insert":
                        // Insert returns 1 or 0, which becomes a pipe-separated reply starting
                        // with "true|" or "false|".
                        if (Insert(drRow) > 0)
                        {
                            result = ("true|保存成功");
                        }
                        else
                        {
                            result = ("false|保存失败");
                        }


                    return result;
                case "deletes":
                    try
                    {
                        // Any exception from Delete turns into the reply "false", and the
                        // exception itself is discarded.
                        new Bll_Tb_HSPR_ContactInfo().Delete(ContactID);
                        result = ("true");
                    }
                    catch (Exception e)
                    {
                        result = "false";
                    }
                    return result;
                default:
                    // An unknown OpType returns "" without running the list query.
                    return result;
            }
            // Excludes rows whose IsDelete equals 1, while NULL counts as not deleted.
            s.Append(" and isnull(C.IsDelete,0)!=1");
            // "0" means no CommID filter. Any other value, including the empty default, passes
            // through AppGlobal.StrToInt into an equality filter.
            if(CommIds != "0")
            {
                s.Append(" and C.CommID = " + AppGlobal.StrToInt(CommIds).ToString());
            }
            // Unlike the prefix LIKE used in the other list methods, this is an exact OrganCode
            // match whenever the login code is not "01".
            if (Bp.LoginOrganCode != "01")
            {
                s.Append(" and C.OrganCode = '" + Bp.LoginOrganCode + "'");
            }
            if (OfficeAddress.Trim() != "")
            {
                // Each text filter is trimmed, passed through AppGlobal.ChkStr and wrapped in %
                // for a contains match.
                s.Append(" And C.OfficeAddress like '%" + AppGlobal.ChkStr(OfficeAddress.ToString().Trim()) + "%'");
            }
            if (ContactAddress.Trim() != "")
            {
                s.Append(" And C.ContactAddress like '%" + AppGlobal.ChkStr(ContactAddress.ToString().Trim()) + "%'");
            }
            if (ContactName.Trim() != "")
            {
                s.Append(" And C.ContactName like '%" + AppGlobal.ChkStr(ContactName.ToString().Trim()) + "%'");
            }
            if (ContactPhone.Trim() != "")
            {
                s.Append(" And C.ContactPhone like '%" + AppGlobal.ChkStr(ContactPhone.ToString().Trim()) + "%'");
            }

            // page and rows must be present and numeric; results are sorted by CreateTime with
            // flag 1.
            resultValue = new Bll_Tb_HSPR_ContactInfo().GetList(out pageCount, out count, s.ToString(), Convert.ToInt32(drRow["page"]), Convert.ToInt32(drRow["rows"].ToString()), "CreateTime", 1);
            // The same where clause is saved on Bp.LoginExcelSQL after the query runs.
            Bp.LoginExcelSQL = s.ToString();
            result = JSONHelper.ToEasyUiGrid(resultValue);
            return result;
        }
        private int Insert(DataRow Row)
        {
            // Starts at 1 and drops to 0 only when Add or Update throws.
            int value = 1;
            Tb_HSPR_ContactInfo model = new Tb_HSPR_ContactInfo();

            model = BaseModel<Tb_HSPR_ContactInfo>.ToModel(Row);
            // A null or empty ContactID means a new record, which gets a GUID and the login
            // OrganCode and CommID. Otherwise the row is updated as given, without those stamps.
            if (string.IsNullOrEmpty(model.ContactID))
            {
                model.ContactID = Guid.NewGuid().ToString();
                  model.OrganCode = Bp.LoginOrganCode;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    new Bll_Tb_HSPR_ContactInfo().Add(model);
                }
                catch (Exception e)
                {
                    value = 0;
                }
            }
            else
            {
                try
                {
                    new Bll_Tb_HSPR_ContactInfo().Update(model);
                }
                catch (Exception e)
                {
                    value = 0;
                }
            }
            return value;
        }
    }
}
