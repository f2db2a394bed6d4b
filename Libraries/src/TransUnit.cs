/*
 * Maintains handover units for the logged-in community. Operate copies whichever unit columns the
 * first request row carries into a TbHSPRHandoverUnits model stamped with the login CommID. It
 * then adds, updates, pages through or deletes units. Writes report "true" or "false", a search
 * returns one page of view_ProHandover_UnitBrowse_Filter as EasyUI grid JSON, and an unknown
 * OpType returns an empty string.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using ELBELIA.Model;
using ELBELIA.DAL;
using ELBELIA.DBUtility;
using KernelDev;
using NPOI.SS.UserModel;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    ///TransUnit 的摘要说明
    /// </summary>
    public class TransUnit : PubInfo
    {
        /// <summary>
        /// Each field is copied only when its column is present, so absent fields keep whatever the
        /// new model holds. UnitID is converted with StrToLong and identifies the unit for update
        /// and delete.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string rsStr = "";
            DataSet ds_EasyUi = new DataSet();
            string TableName;
            DataRow Row = Data.Rows[0];

            StringBuilder strSql = new StringBuilder();
            int pageCount, recordCount;
            DBComTables.ProHandover.TbHSPRHandoverUnits Model = new DBComTables.ProHandover.TbHSPRHandoverUnits();
            Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            if (Data.Columns.Contains("UnitID"))
            {
                Model.UnitID = AppGlobal.StrToLong(Row["UnitID"].ToString());
            }
            if (Data.Columns.Contains("UnitName"))
            {
                Model.UnitName = Row["UnitName"].ToString();
            }
            if (Data.Columns.Contains("UnitType"))
            {
                Model.UnitType = Row["UnitType"].ToString();
            }
            if (Data.Columns.Contains("UnitRespMan"))
            {
                Model.UnitRespMan = Row["UnitRespMan"].ToString();
            }
            if (Data.Columns.Contains("UnitRespManTel"))
            {
                Model.UnitRespManTel = Row["UnitRespManTel"].ToString();
            }
            if (Data.Columns.Contains("LinkMan"))
            {
                Model.LinkMan = Row["LinkMan"].ToString();
            }
            if (Data.Columns.Contains("LinkManTel"))
            {
                Model.LinkManTel = Row["LinkManTel"].ToString();
            }
            if (Data.Columns.Contains("UnitAddress"))
            {
                Model.UnitAddress = Row["UnitAddress"].ToString();
            }
            if (Data.Columns.Contains("LinkManTel"))
            {
                Model.LinkManTel = Row["LinkManTel"].ToString();
            }
            if (Data.Columns.Contains("ZipCode"))
            {
                Model.ZipCode = Row["ZipCode"].ToString();
            }
            if (Data.Columns.Contains("Memo"))
            {
                Model.Memo = Row["Memo"].ToString();
            }
            switch (OpType)
            {
                case "add":
                    // Exceptions from the insert are caught and reported only as "false".
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_HandoverUnits_Base_Insert(ref Model);
                        rsStr = "true";
                    }
                    catch
                    {
                        rsStr = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_HandoverUnits_Base_Update(ref Model);
                        rsStr = "true";
                    }
                    catch
                    {
                        rsStr = "false";
                    }
                    break;
                case "search":
                    // The search is always limited to the login community; the page number and
                    // page size come from the request's page and rows fields.
                    strSql.Append("  and CommID = " + Bp.LoginCommID );
                    // The column's presence, not its value, adds the name filter: an empty
                    // UnitName gives LIKE '%%', which matches every non-null name.
                    if (Data.Columns.Contains("UnitName"))
                    {
                        strSql.Append(" And UnitName like '%" + AppGlobal.ChkStr(Row["UnitName"].ToString()) + "%'");
                    }
                    TableName = "view_ProHandover_UnitBrowse_Filter";
                    ds_EasyUi = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "UnitID", 0, TableName, "UnitID");
                    rsStr = JSONHelper.ToEasyUiGrid(ds_EasyUi);
                    break;
                case "delete":
                    try
                    {
                        // The delete is keyed on UnitID alone; without a UnitID column it uses the
                        // model's unset value.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_HandoverUnits_Base_Delete(Model.UnitID);
                        rsStr = "true";
                    }
                    catch
                    {
                        rsStr = "false";
                    }
                    break;
            }


            return rsStr;

        }


      
    }
}
