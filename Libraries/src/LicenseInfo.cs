/*
 * Handles saving, listing and deleting licence records, taking an operation name and a one-row
 * DataTable. Insert adds a record with a fresh GUID, or updates one whose LicenseID is set. For a
 * new record it chooses OrganCode or CommID by whether the login community id converts to 0.
 * GetList pages Tb_HSPR_LicenseInfo through BaseGetData with filters from the login values.
 * GetModel fetches one record by id, scoped to the login community when one is set.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;

namespace Libraries
{
    public class LicenseInfo : PubInfo//证照信息
    {
        /// <summary>
        /// Data.Rows[0] is read directly, and only LicenseID is taken as an optional column. The
        /// delete case here is spelled "Delete". An unmatched OpType returns the empty string.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string Retstr = "";
            DataRow row = Data.Rows[0];
            DataSet Ds = new DataSet();
            String LicenseID = string.Empty;
            if (Data.Columns.Contains("LicenseID"))
            {
                LicenseID = row["LicenseID"].ToString();
            }
            switch (OpType)
            {
                case "Insert":
                    if (Insert(row) > 0)
                    {
                        Retstr = "true" + '|' + "保存成功";
                    }
                    else
                    {
                        Retstr = "false" + '|' + "保存失败";
                    }
                    break;
                case "GetList":
                    int pageCount, recordCount;
                    // The row must carry an OrganCodes column, because it is indexed directly
                    // here, along with page and rows for paging.
                    Retstr = GetList(row["OrganCodes"].ToString(), Ds, row, out pageCount, out recordCount);
                    break;
                case "Delete":
                    try
                    {

                        new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LicenseInfo().Delete(LicenseID);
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
        private int Insert(DataRow Row)
        {
            int Tag = 0;
            ELBELIA.Model.HSPR.Tb_HSPR_LicenseInfo Model = new ELBELIA.Model.HSPR.Tb_HSPR_LicenseInfo();
            Model = BaseModel<ELBELIA.Model.HSPR.Tb_HSPR_LicenseInfo>.ToModel(Row);
            if (string.IsNullOrEmpty(Model.LicenseID))
            {
                Model.LicenseID = System.Guid.NewGuid().ToString();
                // When the login community id converts to 0, the row's OrganCodes value is stored
                // as OrganCode. Otherwise the record is tied to the login CommID, and OrganCode
                // stays as mapped from the row.
                if (AppGlobal.StrToInt(Bp.LoginCommID) == 0)
                {
                    Model.OrganCode=Row["OrganCodes"].ToString();
                }
                else
                {
                    Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                }
                try
                {
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LicenseInfo().Add(Model);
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
                    Tag = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LicenseInfo().Update(Model);
                }
                catch (Exception)
                {
                    Tag = 0;
                }
            }
            return Tag;
        }
        /// <summary>
        /// Builds a full SELECT with the LicenseID quoted after AppGlobal.ChkStr. When the login
        /// community id converts to a non-zero integer, the raw login text is appended as a CommID
        /// condition, so records from other communities are not returned.
        /// </summary>
        public ELBELIA.Model.HSPR.Tb_HSPR_LicenseInfo GetModel(string LicenseID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM Tb_HSPR_LicenseInfo WHERE 1=1");
            sb.Append(" and LicenseID ='" + AppGlobal.ChkStr(LicenseID) + "'");
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                sb.Append(" and CommID =" + Bp.LoginCommID);
            }
            ELBELIA.Model.HSPR.Tb_HSPR_LicenseInfo Model = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_LicenseInfo().GetModel(sb.ToString());
            return Model;
        }
        /// <summary>
        /// 查询指挥部下级机构证照信息列表
        /// </summary>
        /// <param name="OrganCode">机构编码</param>
        /// <param name="Ds">返回DataSet</param>
        /// <param name="Row">接收指挥部查询条件的Row</param>
        public string GetList(string OrganCode, DataSet Ds, DataRow Row, out int PageCount, out int Counts)
        {
            StringBuilder strHousesql = new StringBuilder();
          
            // The login community id is compared here as text, so only the exact string "0" skips
            // the CommID condition. A non-"01" organ code adds an organ restriction.
            if (Bp.LoginCommID != "0")
            {
                strHousesql.Append(" and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID));
            }
            if (Bp.LoginOrganCode != "01")
            {
                strHousesql.Append(" and OrganCode = '" + Bp.LoginOrganCode + "'");
            }
            // Pages Tb_HSPR_LicenseInfo, keyed by LicenseID, over the login connection string. The
            // page and rows columns must hold integers or the conversion throws.
            Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strHousesql.ToString(), Convert.ToInt32(Row["page"]),
                                             Convert.ToInt32(Row["rows"].ToString()), "OrganCode", 0, "Tb_HSPR_LicenseInfo", "LicenseID");
            String json = JSONHelper.ToEasyUiGrid(Ds);
            return json;
        }
    }
}
