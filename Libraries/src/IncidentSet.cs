/*
 * Maintains regional, location and object records and the keeper assigned to each region, choosing
 * the action from OpType on the first row of Data. All three models are filled from that row
 * before the switch, whichever branch runs. Each add, edit or delete branch hands one of them, or
 * one ID, to a VelneRo call and reports "true" or "false". updatebuilding and updateHousekeeper
 * instead run SQL text through DbHelperSQL for each comma-separated RegionalID, while search and
 * RegionalSearch return EasyUI grid JSON built by BaseGetData.GetList.
 */
using System;
using System.Data;
using System.Text;
using DapperExtensions;
using System.Data.SqlClient;

using BusinessRule;
using DBComTables;
using DBComTables.TELTEVIA;
using Model;
using TWTools;
using ELBELIA.DBUtility;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;

///<summary>
///报事（事件录入）业务功能类
///</summary>
namespace Libraries
{
    public class IncidentSet: PubInfo
    {
        /// <summary>
        /// Only Data.Rows[0] is read, so an empty table throws before any branch. Every branch
        /// except search and RegionalSearch catches exceptions and returns "false", and an
        /// unrecognised OpType returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree eui = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow row = Data.Rows[0];


            // Each value stays empty unless its column exists, and the three models below are
            // built from these values on every call, whatever OpType asks for.
            string strRegionalID = "";
            string strRegionalName = "";
            string strRegionalNum = "";
            string strRegionalPlace = "";
            string strRegionalMemo = "";


            string StrObjectID = "";
            string StrObjectName = "";
            string StrObjectNum = "";


            string strLocationID = "";
            string strLocationName = "";
            string strLocationNum = "";
            string UserCode = "";//楼管工

            if (Data.Columns.Contains("RegionalID"))
            {
                strRegionalID = row["RegionalID"].ToString();
            }
            if (Data.Columns.Contains("RegionalName"))
            {
                strRegionalName = row["RegionalName"].ToString();
            }
            if (Data.Columns.Contains("RegionalNum"))
            {
                strRegionalNum = row["RegionalNum"].ToString();
            }
            if (Data.Columns.Contains("RegionalPlace"))
            {
                strRegionalPlace = row["RegionalPlace"].ToString();
            }
            if (Data.Columns.Contains("RegionalMemo"))
            {
                strRegionalMemo = row["RegionalMemo"].ToString();
            }

            if (Data.Columns.Contains("ObjectID"))
            {
                StrObjectID = row["ObjectID"].ToString();
            }
            if (Data.Columns.Contains("ObjectName"))
            {
                StrObjectName = row["ObjectName"].ToString();
            }
            if (Data.Columns.Contains("ObjectNum"))
            {
                StrObjectNum = row["ObjectNum"].ToString();
            }

            if (Data.Columns.Contains("LocationID"))
            {
                strLocationID = row["LocationID"].ToString();
            }
            if (Data.Columns.Contains("LocationName"))
            {
                strLocationName = row["LocationName"].ToString();
            }
            if (Data.Columns.Contains("LocationNum"))
            {
                strLocationNum = row["LocationNum"].ToString();
            }
            if (Data.Columns.Contains("UserCode"))
            {
                UserCode = row["UserCode"].ToString();
            }

            // Each model takes CommID from the login community, and numeric fields go through
            // AppGlobal.StrToInt or StrToLong.
            TbHSPRIncidentRegional IncidentRegional = new TbHSPRIncidentRegional();
            IncidentRegional.RegionalID = AppGlobal.StrToLong(strRegionalID);
            IncidentRegional.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            IncidentRegional.RegionalPlace = strRegionalPlace;
            IncidentRegional.RegionalName = strRegionalName;
            IncidentRegional.RegionalNum = AppGlobal.StrToInt(strRegionalNum);
            IncidentRegional.RegionalMemo = strRegionalMemo;
            IncidentRegional.UserCode = UserCode;

            TbHSPRIncidentObject IncidentObject = new TbHSPRIncidentObject();
            IncidentObject.ObjectID = AppGlobal.StrToLong(StrObjectID);
            IncidentObject.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            IncidentObject.ObjectName = StrObjectName;
            IncidentObject.ObjectNum = AppGlobal.StrToInt(StrObjectNum);
            // The object's RegionalID is filled from the LocationID column, not from RegionalID.
            IncidentObject.RegionalID = AppGlobal.StrToLong(strLocationID);

            TbHSPRIncidentLocation IncidentLocation = new TbHSPRIncidentLocation();
            IncidentLocation.LocationID = AppGlobal.StrToLong(strLocationID);
            IncidentLocation.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            IncidentLocation.LocationName = strLocationName;
            IncidentLocation.LocationNum = AppGlobal.StrToInt(strLocationNum);
            // The location's RegionalID is filled from RegionalID, so a new location is only
            // linked to its region when the row carries RegionalID.
            IncidentLocation.RegionalID = AppGlobal.StrToLong(strRegionalID);

            switch (OpType)
            {
                case "add":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRegional_Insert(ref IncidentRegional);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }

                    break;
                case "update":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRegional_Update(ref IncidentRegional);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        // Deletes by RegionalID alone; the regional model built above is not used
                        // here.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRegional_Delete(AppGlobal.StrToLong(strRegionalID));
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "deleteLocation": //删除楼层
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentLocation_Delete(AppGlobal.StrToLong(strLocationID));
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "deleteObject": //删除房间
                    try
                    {
                        // Object rows are removed through HSPR_IncidentAcceptObject_Delete, keyed
                        // by the ObjectID column.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptObject_Delete(AppGlobal.StrToLong(StrObjectID));
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "search":
                    {
                        // Bp.LoginCommID is placed into the text as it stands, without numeric
                        // conversion. RegionalPlace is a contains match and RegionalName a prefix
                        // match, both on trimmed values passed through AppGlobal.ChkStr, and
                        // results sort by RegionalNum.
                        StringBuilder sql = new StringBuilder("  and IsDelete = 0 And CommID = " + Bp.LoginCommID + " ");
                        if(strRegionalPlace.ToString().Trim()!="")
                        {
                            sql.Append(" and RegionalPlace like '%" + AppGlobal.ChkStr(strRegionalPlace.ToString().Trim()) + "%' ");
                        }
                        if (strRegionalName.ToString().Trim() != "")
                        {
                            sql.Append(" and RegionalName like '" + AppGlobal.ChkStr(strRegionalName.ToString().Trim()) + "%' ");
                        }
                        int pageCount = 0, recordCount = 0;
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount,
                        sql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "RegionalNum", 0, "View_Tb_HSPR_IncidentRegional_List", "RegionalNum");
                        strResult = JSONHelper.ToEasyUiGrid(ds);
                    }
                    break;
                case "RegionalSearch":
                    // Lists the objects of one region through GetIncidentObjectList, which needs
                    // page and rows in the row.
                    strResult = GetIncidentObjectList(row,strRegionalID); //楼栋管理--查询房间清单
                    break;
                case "addObject":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentObject_Insert(ref IncidentObject);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "editObject":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentObject_Update(ref IncidentObject);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "addLocation":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentLocation_Insert(ref IncidentLocation);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "editLocation":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentLocation_Update(ref IncidentLocation);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "updatebuilding":
                    try
                    {
                        int rs = 0;
                     
                        // RegionalID may hold several comma-separated IDs, and empty entries, such
                        // as the one after a trailing comma, are skipped.
                        String[] ArrStr = strRegionalID.Split(',');
                        for (int i = 0; i < ArrStr.Length; i++)
                        {
                            if (ArrStr[i] != "")
                            {
      
                                // rs keeps only the count from the last update, so "5,9" where 9
                                // matches no row reports "false" even though region 5 was updated.
                                rs = DbHelperSQL.ExecuteSql("update Tb_HSPR_IncidentRegional set UserCode='" + UserCode.Replace("'", "''") + "' where RegionalID='" + ArrStr[i].Replace("'", "''") + "'");

                                //新增楼管联系方式
                                if (Data.Columns.Contains("MobileTel"))
                                {
                                    // When MobileTel is sent, the contact rows whose IncidentID
                                    // equals this RegionalID are deleted first. One new row is
                                    // then inserted with a newid() key, the keeper code and the
                                    // phone, so repeating the call replaces the contact rather
                                    // than adding another.
                                    DbHelperSQL.ExecuteSql("DELETE Tb_HSPR_IncidentAcceptHousekeeper WHERE IncidentID='" + ArrStr[i].ToString().Replace("'", "''") + "'");
                                    string add = "INSERT INTO [dbo].[Tb_HSPR_IncidentAcceptHousekeeper]([IncidentAcceptHousekeeperID],[IncidentID],[UserCode],[Tel])" +
                                               "values(newid(),'" + ArrStr[i].ToString().Replace("'", "''") + "','" + UserCode.Replace("'", "''") + "','"  + row["MobileTel"].ToString().Replace("'", "''")  + "')";
                                    DbHelperSQL.ExecuteSql(add);
                                }
                            }
                        }
                        if (rs > 0)
                        {
                            strResult = "true";
                        }
                        else
                        {
                            strResult = "false";
                        }
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;

                case "updateHousekeeper"://取消楼管工
                    try
                    {
                        int rs = 0;
                        String[] ArrStr = strRegionalID.Split(',');
                        for (int i = 0; i < ArrStr.Length; i++)
                        {
                            if (ArrStr[i] != "")
                            {
                                // Clears the keeper code and deletes the matching contact rows for
                                // each ID. As in updatebuilding, only the last update's count
                                // decides between "true" and "false".
                                rs = DbHelperSQL.ExecuteSql("update Tb_HSPR_IncidentRegional set UserCode='' where RegionalID='" + ArrStr[i].Replace("'", "''") + "'");
                                DbHelperSQL.ExecuteSql("DELETE Tb_HSPR_IncidentAcceptHousekeeper WHERE IncidentID='" + ArrStr[i].ToString().Replace("'", "''") + "'");
                            }
                        }
                        if (rs > 0)
                        {
                            strResult = "true";
                        }
                        else
                        {
                            strResult = "false";
                        }
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 楼栋管理--查询房间清单
        /// </summary>
        public string GetIncidentObjectList(DataRow Row,string strRegionalID)
        {
            // Returns EasyUI grid JSON for one region from view_HSPR_IncidentObject_Filter, sorted
            // by ObjectID. Row must carry numeric page and rows values or the conversion throws.
            int pageCount = 0, recordCount = 0;
            StringBuilder sql = new StringBuilder();
            // The region ID is parsed to a number, and locations must be undeleted. A null
            // ObjectIsDelete is accepted as well as 0, so rows without an object flag still
            // appear.
            sql.Append(string.Format(" AND RegionalID = {0} AND LocationIsDelete = 0 AND (ObjectIsDelete IS NULL OR ObjectIsDelete = 0) ", AppGlobal.StrToLong(strRegionalID)));
            DataSet dataSet = BaseGetData.GetList(
                Bp.LoginSQLConnStr,
                out pageCount,
                out recordCount,
                sql.ToString(),
                Convert.ToInt32(Row["page"]),
                Convert.ToInt32(Row["rows"].ToString()),
               "ObjectID", 0, "view_HSPR_IncidentObject_Filter", "ObjectID"
            );
            string strResult = JSONHelper.ToEasyUiGrid(dataSet);
            return strResult;
        }
    }
}
