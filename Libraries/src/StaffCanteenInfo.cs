/*
 * Lists and deletes staff canteen records through Bll_Tb_HSPR_StaffCanteen. For GetList it builds
 * a WHERE fragment against alias P, with each clause starting with "and". The fragment filters by
 * the login park and organization, plus optional PayName and IsBusiness values. It returns grid
 * JSON. "deletes" removes one record by StaffCanteenID.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using ELBELIA.DBUtility;
using Libraries;

namespace Libraries
{
    public class StaffCanteenInfo : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            //包含完整信息的 DataRow 对象。
            DataRow Row = Data.Rows[0];//[0]中包含了参数的名称 值 等信息   用于获取参数的值
            DataSet ds = new DataSet();
            StringBuilder Str = new StringBuilder();
            switch (OpType)
            {
                case "GetList":
                    Str.Append(" and isnull(P.IsDelete,0)=0");
                    // A login CommID of 0 means no park filter, so the query covers every park.
                    if (AppGlobal.StrToInt(Bp.LoginCommID) != 0) {
                        Str.Append(" and P.CommID = "+ AppGlobal.StrToInt(Bp.LoginCommID).ToString());
                    }

                    // Organization "01" sees all organizations; every other code is limited to its
                    // own.
                    if (Bp.LoginOrganCode != "01") {
                        Str.Append(" and P.OrganCode = '"+ Bp.LoginOrganCode + "' ");
                    }
                    if (Data.Columns.Contains("PayName") && !string.IsNullOrEmpty(Row["PayName"].ToString().Trim())) {
                        Str.Append(" And P.PayName like  '%" + AppGlobal.ChkStr(Row["PayName"].ToString().Trim()) + "%' ");
                    }
                    if (Data.Columns.Contains("IsBusiness") && !string.IsNullOrEmpty(Row["IsBusiness"].ToString().Trim()))
                    {
                        // "-1" means no filter. For example, "1" adds " And P.IsBusiness =1".
                        if (Row["IsBusiness"].ToString() != "-1")
                        {
                            Str.Append(" And P.IsBusiness ="+ AppGlobal.StrToInt(Row["IsBusiness"].ToString()).ToString() + "");
                        }
                    }
                    int pageCount, recordCount = 0;
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_StaffCanteen().GetList(out pageCount, out recordCount, Str.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StaffCanteenID", 1);
                    result = JSONHelper.ToEasyUiGrid(ds);

                    break;
                case "deletes":
                    try
                    {
                        // A missing or blank ID skips the delete and returns "", not "false".
                        if (Data.Columns.Contains("StaffCanteenID") && !string.IsNullOrEmpty(Row["StaffCanteenID"].ToString().Trim()))
                        {
                            new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_StaffCanteen().Delete(Row["StaffCanteenID"].ToString().Trim());
                            result = "true";
                        }

                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
            }

            return result;
        }

    }
}
