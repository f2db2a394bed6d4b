/*
 * Handles create, update, delete, batch save and paged search for common info type records,
 * reading every request field from the first row of Data and returning a string. TypeCode and
 * sType are read up front for delete. For add and update, the whole row is mapped onto a
 * TbCommonCommonInfoType before the switch runs. Write cases report "true" or "false" depending on
 * whether the VelneRo call threw, search returns the grid JSON from JSONHelper.ToEasyUiGrid, and
 * an unknown OpType returns the empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using TypeRule;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;


namespace Libraries
{
    public class CommonInfoTypeManage : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {
            string strReturn = "";

            DataSet DS = new DataSet();
            // Only the first row is read; an empty table makes Rows[0] throw before any case runs.
            DataRow Dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();

            int pageCount = 0;
            int total = 0;
            string sTypeCode = "";
            string sType = "";

            // Both columns are optional; a missing one leaves the empty-string default, which
            // delete then passes on as it is.
            if (Data.Columns.Contains("TypeCode"))
            {
                sTypeCode = Dr["TypeCode"].ToString();
            }
            if (Data.Columns.Contains("sType"))
            {
                sType = Dr["sType"].ToString();
            }

            BusinessRule.VelneRo TWBL = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
            DBComTables.Common.TbCommonCommonInfoType Mo = new DBComTables.Common.TbCommonCommonInfoType();


            // TypeName and Type are read by indexer outside any try, so add and update need both
            // columns or the call throws out of Operate.
            if (OpType == "add" || OpType == "update")
            {
                Mo = BaseModel<DBComTables.Common.TbCommonCommonInfoType>.ToModel(Dr);
                Mo.OrganCode = Bp.LoginOrganCode;
                Mo.TypeName = Dr["TypeName"].ToString();
                Mo.Type = Dr["Type"].ToString();
            }

            switch (OpType)
            {
                case "InsUpdate":
                    // changeRows holds a JSON array; each element becomes one row of dtOperater
                    // and is saved on its own.
                    DataTable dtOperater = JSONHelper.JsonToDataTable(Dr["changeRows"].ToString());
                    try
                    {
                        foreach (DataRow changeRow in dtOperater.Rows)
                        {
                            DBComTables.Common.TbCommonCommonInfoType modelBase = new DBComTables.Common.TbCommonCommonInfoType();
                            modelBase = BaseModel<DBComTables.Common.TbCommonCommonInfoType>.ToModel(changeRow);
                            
                            // When LoginOrganCode is empty the row falls back to
                            // GardaLio.BlocCode, the same rule search uses.
                            string RowOrganCode = Bp.LoginOrganCode;
                            if (RowOrganCode == "")  RowOrganCode = GardaLio.BlocCode;

                            modelBase.OrganCode = RowOrganCode;
                            // Type comes from the outer request row, not from the change row, so
                            // every changed row is saved under one Type.
                            modelBase.Type = Dr["Type"].ToString();


                            // A row carrying a TypeCode is updated and one with an empty TypeCode
                            // is inserted; for example [{TypeCode:""},{TypeCode:"03"}] gives one
                            // insert, then one update.
                            if (modelBase.TypeCode.AsString() != "")
                            {
                                TWBL.Common_CommonInfoType_Base_Update(ref modelBase);
                            }
                            else
                            {
                                TWBL.Common_CommonInfoType_Base_Insert(ref modelBase,true);
                            }

                            // The result becomes "true" after the first saved row; an exception in
                            // a later row jumps to the catch and turns it into "false", with no
                            // undo step in this method for rows saved before it; an empty array
                            // leaves the empty string.
                            strReturn = "true";
                        }
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "add":
                    try
                    {
                        TWBL.Common_CommonInfoType_Base_Insert(ref Mo,false);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        TWBL.Common_CommonInfoType_Base_Update(ref Mo);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        // Delete is keyed by both TypeCode and sType, taken from the optional
                        // columns read at the top.
                        TWBL.Common_CommonInfoType_Base_Delete(sTypeCode,sType);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "search":
                    string OrganCode = Bp.LoginOrganCode;
                    if (OrganCode == "") OrganCode = GardaLio.BlocCode;

                    // Search is limited to the caller's organ code, with the same BlocCode
                    // fallback, and to the requested Type; both values pass through
                    // AppGlobal.ChkStr before going into the quoted filter.
                    strWhere.Append(" and OrganCode = '" + AppGlobal.ChkStr(OrganCode) + "' ");
                    strWhere.Append(" and Type = '" + AppGlobal.ChkStr(Dr["Type"].ToString()) + "' ");
                    string FunID = "view_Common_CommonInfoType_Filter";
                   
                    // page and rows must convert to integers or the exception leaves Operate;
                    // TypeCode serves as both order and key column, with 0 where the other browse
                    // classes pass 1.
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr,out pageCount,out total, strWhere.ToString(), Convert.ToInt32(Dr["page"])
                        , Convert.ToInt32(Dr["rows"].ToString())
                        , "TypeCode", 0, FunID, "TypeCode");

                    strReturn = JSONHelper.ToEasyUiGrid(DS);
                    break;
                default:
                    break;
            }

            return strReturn;
        }

    }
}
