/*
 * Lists and deletes vacant-discount records through the HSPR business classes. GetList builds a
 * WHERE fragment against alias V from the CommIds request value, the login organization and an
 * optional standard text. It keeps that fragment in Bp.LoginExcelSQL so the filter outlives this
 * call, and returns grid JSON. "deletes" removes a discount record and then the files linked to
 * it.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using ELBELIA.Model.HSPR;
using ELBELIA.DBUtility;
using Libraries;

namespace Libraries
{
    public class VacantDiscountInfo:PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            //包含完整信息的 DataRow 对象。
            DataRow Row = Data.Rows[0];//[0]中包含了参数的名称 值 等信息   用于获取参数的值
            DataSet ds = new DataSet();
            StringBuilder Str = new StringBuilder();
            string CommIds = string.Empty;//企业ID
            string VacantDiscountID = string.Empty;//空置优惠id
            string VacantDiscountStandard = string.Empty;//优惠标准
            // An absent CommIds leaves an empty string, which differs from "0", so a CommID
            // condition is still added.
            if (Data.Columns.Contains("CommIds"))
            {
                CommIds = Row["CommIds"].ToString();//企业ID
            }
            if (Data.Columns.Contains("VacantDiscountID"))
            {
                VacantDiscountID = Row["VacantDiscountID"].ToString();//空置优惠id
            }
            if (Data.Columns.Contains("VacantDiscountStandard"))
            {
                VacantDiscountStandard = Row["VacantDiscountStandard"].ToString();
            }
            switch (OpType)
            {
                case "GetList":
                    // !=1 keeps rows whose IsDelete is 0 or null.
                    Str.Append(" and isnull(V.IsDelete,0)!=1");
                    if (CommIds != "0")
                    {
                        Str.Append(" and V.CommID = "+ AppGlobal.StrToInt(CommIds).ToString());
                    }
                    if (Bp.LoginOrganCode != "01") {
                        Str.Append(" and V.OrganCode = '" + Bp.LoginOrganCode + "'");
                    }
                    if (!string.IsNullOrEmpty(VacantDiscountStandard.Trim()))
                    {
                        Str.Append(" And V.VacantDiscountStandard like '%" + AppGlobal.ChkStr(VacantDiscountStandard.ToString().Trim()) + "%'");
                    }
                    int pageCount, recordCount = 0;
                    // Pages are sorted by DiscountEffectDate, and the page and record counts are
                    // not passed on.
                    ds = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_VacantDiscountInfo().GetList(out pageCount, out recordCount, Str.ToString(),  Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DiscountEffectDate", 1);
                    // The stored fragment is the same filter used for this page, without paging.
                    Bp.LoginExcelSQL = Str.ToString();
                    result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "deletes":
                    try
                    {
                        // The record is deleted before its files. If the file delete throws, the
                        // record stays deleted and the caller still gets "false".
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_VacantDiscountInfo().Delete(VacantDiscountID);
                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_VacantDiscountFile().DeleteByVacantDiscountInfoID(VacantDiscountID);
                        result = "true";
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
