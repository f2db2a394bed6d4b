/*
 * Maintains parking-space type records for the login community. Operate copies ParkingTypeID,
 * TypeName and TypeMemo from the first request row into a TbHSPRParkingSpaces model. Add, update
 * and delete call the matching VelneRo method and return "true" or "false". Only search leaves the
 * switch and reaches the filter query after it; any other OpType returns an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using DBComTables.TELTEVIA;
using BusinessRule;

namespace Libraries
{
    public class CarparkType : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            DataRow dr = Data.Rows[0];
            StringBuilder Sbr = new StringBuilder();
            string ParkingTypeID = "";
            string ObjName = "";
            string TypeMemo = "";
            // A missing column leaves its field empty. Note that the TypeName column is read into
            // ObjName.
            if (Data.Columns.Contains("ParkingTypeID"))
            {
                ParkingTypeID = dr["ParkingTypeID"].ToString();
            }
            if (Data.Columns.Contains("TypeName"))
            {
                ObjName = dr["TypeName"].ToString();
            }
            if (Data.Columns.Contains("TypeMemo"))
            {
                TypeMemo = dr["TypeMemo"].ToString();
            }
            TbHSPRParkingSpaces model = new TbHSPRParkingSpaces();
            model.ParkingTypeID = AppGlobal.StrToLong(ParkingTypeID);
            model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            model.TypeName = ObjName;
            model.TypeMemo = TypeMemo;
            switch (OpType)
            {
                // Only search uses break, which sends control to the code after the switch; every
                // other case returns directly.
                case "search": break;
                case "add":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingSpaces_Insert(ref model);
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    return result;
                case "update":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingSpaces_Update(ref model);
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    return result;
                case "delete":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingSpaces_Delete(AppGlobal.StrToLong(ParkingTypeID));
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    return result;
                default:
                    return result;
            }
            // Excludes soft-deleted types. A non-blank name adds a substring match, and the
            // conditions reach the filter through model.SQLEx.
            Sbr.Append("  and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 0 ");
            if (ObjName.Trim() != "")
            {
                Sbr.Append(" And TypeName like '%" + AppGlobal.ChkStr(ObjName.ToString().Trim()) + "%'");
            }
            model.SQLEx = Sbr.ToString();
            DataTable dtable = new VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingSpaces_Filter(ref model);
            result = JSONHelper.DataTableToEasyUiJson(dtable);
            return result;
        }
    }
}
