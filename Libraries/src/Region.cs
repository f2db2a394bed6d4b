/*
 * Runs one region operation chosen by OpType, building the region model from individual optional
 * columns and taking the community from the login values. The add and update operations save the
 * region first. When a UserCode is supplied, they also update that user's phone, replace the
 * region's housekeeper row, and run one SQL batch. That batch reassigns the housekeeper of every
 * building and room with the region's sequence number. The delete operation works through a
 * comma-separated ID list, and the search operation returns the filtered regions as unpaged JSON.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 组团列表
    /// </summary>
    public class Region : PubInfo
    {

        /// <summary>
        /// This instance is created with each Region object and supplies the login community and
        /// connection string used throughout Operate.
        /// </summary>
        private BasePage Bp = new BasePage();
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree eut = new EasyUiTree();
            DataSet DS = new DataSet();
            DataRow rowTable = Data.Rows[0];
            StringBuilder strblWhere = new System.Text.StringBuilder();

            string strRegionID = "";
            string strRegionName = "";
            string strRegionSNum = "";
            string strIsLock = string.Empty;
            string userCode = "";
            string roleCode = "";
            string userPhone = "";
            string strSQLTemp = "";

            if (Data.Columns.Contains("UserCode"))
            {
                userCode = rowTable["UserCode"].ToString();
            }
            if (Data.Columns.Contains("RoleCode"))
            {
                roleCode = rowTable["RoleCode"].ToString();
            }
            if (Data.Columns.Contains("Tel"))
            {
                userPhone = rowTable["Tel"].ToString();
            }
            if (Data.Columns.Contains("RegionID"))
            {
                strRegionID = rowTable["RegionID"].ToString();
            }
            if (Data.Columns.Contains("RegionName"))
            {
                strRegionName = rowTable["RegionName"].ToString();
            }
            if (Data.Columns.Contains("RegionSNum"))
            {
                strRegionSNum = rowTable["RegionSNum"].ToString();
            }
            if (Data.Columns.Contains("SearchIsLock"))
            {
                strIsLock = rowTable["SearchIsLock"].ToString();
            }
            // Only RegionID, CommID, RegionName and RegionSNum are set here. CommID always comes
            // from the login, not from the request.
            DBComTables.House.TbHSPRRegion model = new DBComTables.House.TbHSPRRegion();
            model.RegionID = AppGlobal.StrToLong(strRegionID);
            model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            model.RegionName = strRegionName;
            model.RegionSNum = AppGlobal.StrToInt(strRegionSNum);
            switch (OpType)
            {
                case "add":
                    try
                    {

                        // The model is passed by ref, so the RegionID used for the housekeeper row
                        // below is whatever the model holds after this call.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Region_Base_Insert(ref model);
                        //保存组团管家
                        if (userCode != "")
                        {
                            //更新管家手机号
                            strSQLTemp = "UPDATE Tb_Sys_User SET MobileTel='" + userPhone.Replace("'", "''") + "' WHERE UserCode='" + userCode.Replace("'", "''") + "'";
                            // The phone is written to the user record before any housekeeper rows
                            // change. A failure here skips every later housekeeper step and
                            // returns "false".
                            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQLTemp);
                            //删除之前的管家
                            strSQLTemp = "DELETE FROM Tb_HSPR_RegionHousekeeper WHERE  CommID=" + model.CommID + " AND RegionID=" + model.RegionID;
                            // The region's existing housekeeper rows for this community are
                            // removed first. The Add below then leaves just the one from this
                            // request.
                            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQLTemp);

                            ELBELIA.Model.HSPR.Tb_HSPR_RegionHousekeeper regron = new ELBELIA.Model.HSPR.Tb_HSPR_RegionHousekeeper();
                            regron.IID = System.Guid.NewGuid();
                            regron.CommID = model.CommID;
                            regron.RoleCode = roleCode;
                            regron.UserCode = userCode;
                            regron.RegionID = model.RegionID;
                            ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RegionHousekeeper bllbuildhskeep = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RegionHousekeeper();
                            bllbuildhskeep.Add(regron);

                            #region
                            // Building housekeepers are matched by RegionSNum, not RegionID. With
                            // RegionSNum 3 covering buildings 10 and 11, both old building rows
                            // are deleted, two new ones are inserted with the user, role and
                            // phone, and every room in region 3 gets this UserCode.
                            string strSql = string.Format(@"   --1、删除组团下的楼栋管家
                                                    DELETE FROM dbo.Tb_HSPR_BuildHousekeeper
                                                    WHERE CommID='{0}' AND BuildSNum IN (
	                                                    SELECT b.BuildSNum FROM dbo.Tb_HSPR_Building b WHERE b.CommID='{1}' AND b.RegionSNum='{2}');
                                                    -- 2、插入组团下的楼栋管家
                                                    INSERT INTO Tb_HSPR_BuildHousekeeper
                                                     SELECT NEWID(),b.CommID,b.BuildSNum,'{3}','{4}','{5}'
                                                        FROM dbo.Tb_HSPR_Building b WHERE b.CommID='{6}' AND b.RegionSNum='{7}';
                                                    -- 3、更新组团下房屋的管家
                                                    UPDATE dbo.Tb_HSPR_Room SET UserCode='{8}'
                                                    WHERE CommID='{9}' AND RegionSNum='{10}'; ", model.CommID, model.CommID, model.RegionSNum, userCode.Replace("'", "''"), roleCode.Replace("'", "''"), userPhone.Replace("'", "''"), model.CommID, model.RegionSNum, userCode.Replace("'", "''"), model.CommID, model.RegionSNum);
                            // The three statements run in the order written: deleting first stops
                            // the insert from adding a second housekeeper per building.
                            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
                            #endregion

                        }
                        // "true" is returned whether or not a housekeeper was supplied. Without a
                        // UserCode, only the region itself is saved.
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
                        // The update case runs the same housekeeper sequence as add, in the same
                        // order, after saving the region.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Region_Base_Update(ref model);
                        //保存组团管家
                        if (userCode != "")
                        {
                            //更新管家手机号
                            strSQLTemp = "UPDATE Tb_Sys_User SET MobileTel='" + userPhone.Replace("'", "''") + "' WHERE UserCode='" + userCode.Replace("'", "''") + "'";
                            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQLTemp);
                            //删除之前的管家
                            strSQLTemp = "DELETE FROM Tb_HSPR_RegionHousekeeper WHERE  CommID=" + model.CommID + " AND RegionID=" + model.RegionID;
                            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSQLTemp);

                            ELBELIA.Model.HSPR.Tb_HSPR_RegionHousekeeper regron = new ELBELIA.Model.HSPR.Tb_HSPR_RegionHousekeeper();
                            regron.IID = System.Guid.NewGuid();
                            regron.CommID = model.CommID;
                            regron.RoleCode = roleCode;
                            regron.UserCode = userCode;
                            regron.RegionID = model.RegionID;
                            ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RegionHousekeeper bllbuildhskeep = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RegionHousekeeper();
                            bllbuildhskeep.Add(regron);

                            #region
                            // The batch depends on model.RegionSNum as posted. A changed sequence
                            // number reassigns the buildings under the new number only.
                            string strSql = string.Format(@"   --1、删除组团下的楼栋管家
                                                    DELETE FROM dbo.Tb_HSPR_BuildHousekeeper
                                                    WHERE CommID='{0}' AND BuildSNum IN (
	                                                    SELECT b.BuildSNum FROM dbo.Tb_HSPR_Building b WHERE b.CommID='{1}' AND b.RegionSNum='{2}');
                                                    -- 2、插入组团下的楼栋管家
                                                    INSERT INTO Tb_HSPR_BuildHousekeeper
                                                     SELECT NEWID(),b.CommID,b.BuildSNum,'{3}','{4}','{5}'
                                                        FROM dbo.Tb_HSPR_Building b WHERE b.CommID='{6}' AND b.RegionSNum='{7}';
                                                    -- 3、更新组团下房屋的管家
                                                    UPDATE dbo.Tb_HSPR_Room SET UserCode='{8}'
                                                    WHERE CommID='{9}' AND RegionSNum='{10}'; ", model.CommID, model.CommID, model.RegionSNum, userCode.Replace("'", "''"), roleCode.Replace("'", "''"), userPhone.Replace("'", "''"), model.CommID, model.RegionSNum, userCode.Replace("'", "''"), model.CommID, model.RegionSNum);
                            new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
                            #endregion

                        }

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
                        // No dependency check is made before deleting. An empty RegionID deletes
                        // nothing and still returns "true".
                        if (!string.IsNullOrWhiteSpace(strRegionID))
                        {
                            string[] aryRegionID = strRegionID.Split(',');

                            foreach (var regionID in aryRegionID)
                            {
                                // Each ID is deleted in turn. An exception stops the remaining IDs
                                // and returns "false".
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Region_Base_Delete(AppGlobal.StrToLong(regionID));
                            }

                        }
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "search":
                    // Unlike the other cases, search has no try, so an exception from the filter
                    // call reaches the caller.
                    strblWhere.Append("  and CommID = " + Bp.LoginCommID + " ");
                    if (strRegionName.ToString().Trim() != "")
                    {
                        strblWhere.Append(" And RegionName like '%" + AppGlobal.ChkStr(strRegionName.ToString().Trim()) + "%'");
                    }
                    if (strIsLock.ToString().Trim() != "")
                    {
                        strblWhere.Append(" And IsLock = " + AppGlobal.StrToInt(strIsLock) + "");
                    }
                    // The WHERE fragment travels to the filter call through model.SQLEx. No paging
                    // values are passed, so the JSON holds every matching row.
                    model.SQLEx = strblWhere.ToString();
                    DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Region_Base_Filter(ref model);

                    strResult = JSONHelper.DataTableToEasyUiJson(dt);
                    break;
            }
            

            return strResult;

        }

    }

    
}
