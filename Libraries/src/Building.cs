/*
 * Runs one building operation chosen by OpType, reading every input from the first row of Data and
 * taking the community from the login values. The add and update operations reject a duplicate
 * building sequence number before saving. The delete operation works through a comma-separated ID
 * list. The search operation builds a WHERE fragment and returns one page of a filter view as grid
 * JSON. BuildingTreeGrid pages a tree view, widens name matches to their whole subtrees, and
 * returns tree-grid JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 楼栋列表
    /// </summary>
    public class Building : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree eut = new EasyUiTree();
            DataSet DS = new DataSet();
            // An empty Data table throws here, before any try block, so the caller gets the
            // exception rather than a message string.
            DataRow rowTable = Data.Rows[0];
            StringBuilder strblWhere = new StringBuilder();
            int pageCount, recordCount;
            string strBuildID = "";
            string strIsLock = string.Empty;
            string strBasID = "";
            // Optional columns are read only when present, so a missing BuildID, SearchIsLock or
            // BasID column leaves an empty string rather than throwing.
            if (Data.Columns.Contains("BuildID"))
            {
                strBuildID = rowTable["BuildID"].ToString();
            }
            if (Data.Columns.Contains("SearchIsLock"))
            {
                strIsLock = rowTable["SearchIsLock"].ToString();
            }
            if (Data.Columns.Contains("BasID"))
            {
                strBasID = rowTable["BasID"].ToString();
            }

            DBComTables.House.TbHSPRBuilding model = new DBComTables.House.TbHSPRBuilding();
            // The model is filled from the whole row, then CommID is overwritten from the login
            // community and BasicsID from BasID, so request values for those two fields are
            // ignored.
            model = BaseModel<DBComTables.House.TbHSPRBuilding>.ToModel(rowTable);
            model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            model.BasicsID = strBasID;
            switch (OpType)
            {
                case "add":
                    try
                    {
                        // The check gets the login community, the posted BuildID and the model's
                        // BuildSNum. A true result stops the save.
                        if (new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Building_CheckSNum(AppGlobal.StrToInt(Bp.LoginCommID),
                            AppGlobal.StrToLong(strBuildID), model.BuildSNum))
                        {
                            strResult = "楼栋序号重复";
                            // This break leaves the switch from inside the try, so the "true"
                            // assignment below never runs and the duplicate message is returned.
                            break;
                        }
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Building_Base_Insert(ref model);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "保存失败";
                    }
                    break;
                case "update":
                    try
                    {
                        if (new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Building_CheckSNum(AppGlobal.StrToInt(Bp.LoginCommID),
                            AppGlobal.StrToLong(strBuildID), model.BuildSNum))
                        {
                            strResult = "楼栋序号重复";
                            break;
                        }
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Building_Base_Update(ref model);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "保存失败";
                    }

                    break;
                case "delete":
                    try
                    {
                        // With no BuildID, nothing is deleted and the initial empty string is
                        // returned.
                        if (!string.IsNullOrWhiteSpace(strBuildID))
                        {
                            string[] aryBuildID = strBuildID.Split(',');

                            // Each ID is checked and deleted on its own, so the returned message
                            // reflects only the last ID. For example, with "5,7", where building 5
                            // still has rooms and 7 has none, 5 is kept, 7 is deleted, and the
                            // result is "true".
                            foreach (var buildID in aryBuildID)
                            {
                                bool ischkSQLRow = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Building_CheckDel(AppGlobal.StrToLong(buildID));
                                if (ischkSQLRow)
                                {
                                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Building_Base_Delete(AppGlobal.StrToLong(buildID));
                                    strResult = "true";
                                }
                                else
                                {
                                    strResult = "存在房屋数据，不能删除！";
                                }

                            }
                        }
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "search":
                    {
                        Boolean isSearchChildOrg;
                        // Several communities are searched only when the login community is
                        // non-zero and a non-empty commIDList column is present. Otherwise the
                        // search stays on the login community.
                        if (AppGlobal.StrToLong(Bp.LoginCommID) != 0 && Data.Columns.Contains("commIDList"))
                        {
                            isSearchChildOrg = !string.IsNullOrEmpty(Data.Rows[0]["commIDList"].ToString());
                        }
                        else
                        {
                            isSearchChildOrg = false;
                        }

                        if (isSearchChildOrg)
                        {
                            string commIDList2Text = string.Empty;
                            //权限非物业单位,存在子级单位数据 
                            foreach (var strCommID in Data.Rows[0]["commIDList"].ToString().Split(','))
                            {
                                // Each ID is quoted with its single quotes doubled. "101,102"
                                // builds ",'101','102'", and the Remove below drops the leading
                                // comma to give "'101','102'".
                                commIDList2Text += string.Format(",'{0}'", strCommID.Replace("'", "''"));
                            }

                            commIDList2Text = commIDList2Text.Remove(0, 1);
                            strblWhere.AppendFormat("  and IsDelete = 0 and CommID in ({0})", commIDList2Text);
                        }
                        else
                        {
                            strblWhere.Append("  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ");
                        }

                        // An empty or blank BuildName adds no name filter.
                        if (model.BuildName.AsString().Trim() != "")
                        {
                            strblWhere.Append(" And BuildName like '%" + AppGlobal.ChkStr(model.BuildName.ToString().Trim()) + "%'");
                        }


                        string strRegionSNum = "";
                        if (Data.Columns.Contains("RegionSNum"))
                        {
                            strRegionSNum = rowTable["RegionSNum"].ToString();
                        }
                        if (strRegionSNum != "")
                        {
                            strblWhere.Append(" And RegionSNum  =  '" + strRegionSNum.Replace("'", "''") + "'");
                        }
                        if (strIsLock != "")
                        {
                            strblWhere.Append(" And IsLock  =  " + AppGlobal.StrToInt(strIsLock) + "");
                        }

                        // This must stay after every filter is appended so that the stored
                        // fragment matches the query run next.
                        Bp.LoginExcelSQL = strblWhere.ToString();
                        string strKeys = "view_HSPR_Building_Filter";
                        // The page and rows columns are required. Convert.ToInt32 throws on a
                        // missing or non-numeric value, and this case has no try. Rows are ordered
                        // by CommID, BuildSNum and BuildID.
                        DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strblWhere.ToString(), Convert.ToInt32(rowTable["page"]), Convert.ToInt32(rowTable["rows"].ToString()),
                            "CommID,BuildSNum,BuildID", 0, strKeys, "BuildID");

                        strResult = JSONHelper.ToEasyUiGrid(DS);
                    }
                    break;
                case "BuildingTreeGrid":
                    {
                        int commID = AppGlobal.StrToInt(Bp.LoginCommID);
                        string recommendVolumeValue = "";


                        // The tree query filters on the login community alone. A BuildName adds a
                        // LIKE on BuildTreeName.
                        strblWhere.Append("  and CommID = " + commID.ToString() + " ");

                        string strBuildName = "";
                        if (Data.Columns.Contains("BuildName"))
                        {
                            strBuildName = rowTable["BuildName"].ToString();
                        }
                        if (strBuildName.AsString() != "")
                        {
                            // This value is passed unchanged to GetTreeJsonByTable below and is
                            // "0" only when a name filter was given.
                            recommendVolumeValue = "0";

                            strblWhere.Append(" and BuildTreeName like '%" + strBuildName.AsString().Replace("'", "''") + "%' ");
                        }
                        string strKeys = "view_HSPR_BuildingTree_Filter";
                        DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strblWhere.ToString(), Convert.ToInt32(rowTable["page"]), Convert.ToInt32(rowTable["rows"].ToString()),
                            "CommID,BuildSNum,UnitSNum,FloorSNum ,RoomSign,RoomSNum", 0, strKeys, "BuildTreeCode");
                        // The working copy keeps the first query's rows unless the subtree query
                        // below replaces them.
                        DataTable dt = DS.Tables[0].Copy();
                        if (DS.Tables[0].Rows.Count > 0)
                        {
                            // After a name search, the filter is rebuilt as OR'ed prefix matches
                            // on each hit's BuildTreeCode, so every descendant of a matching node
                            // is fetched too. Hits "0001" and "00020003" give "(BuildTreeCode like
                            // '0001%') or (BuildTreeCode like '00020003%')".
                            if (strBuildName != "")
                            {
                                strblWhere = new StringBuilder();
                                strblWhere.Append("  and CommID = " + commID.ToString() + " ");
                                string strWhereTemp = "";
                                int i = 0;
                                foreach (DataRow r in dt.Rows)
                                {
                                    // Only the last row omits the trailing "or", so the joined
                                    // condition stays well formed.
                                    if ((i + 1) == dt.Rows.Count)
                                    {
                                        strWhereTemp += " (BuildTreeCode like '" + r["BuildTreeCode"].ToString().Replace("'", "''") + "%')  ";
                                    }
                                    else
                                    {
                                        strWhereTemp += " (BuildTreeCode like '" + r["BuildTreeCode"].ToString().Replace("'", "''") + "%') or ";
                                    }
                                    i++;
                                }
                                strblWhere.Append(" and " + strWhereTemp + "");


                                // The second query reuses the same page and rows values, so it
                                // pages the expanded result.
                                DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strblWhere.ToString(), Convert.ToInt32(rowTable["page"]), Convert.ToInt32(rowTable["rows"].ToString()),
                                "CommID,BuildSNum,UnitSNum,FloorSNum ,RoomSign,RoomSNum", 0, strKeys, "BuildTreeCode");
                                dt = DS.Tables[0].Copy();



                            }
                        }
                        else
                        {
                            // With no rows, two placeholder rows are added: a root with code "0"
                            // and a child "0001" under it. The tree builder then still gets a
                            // parent-child pair.
                            DataRow dr = dt.NewRow();
                            dr["PrentBuildTreeCode"] = "";
                            dr["BuildTreeCode"] = "0";
                            dr["BuildTreeName"] = "";
                            dr["CommID"] = commID;
                            dr["RoomID"] = 0;
                            dt.Rows.Add(dr);
                            dt.AcceptChanges();

                            dr = dt.NewRow();
                            dr["PrentBuildTreeCode"] = "0";
                            dr["BuildTreeCode"] = "0001";
                            dr["BuildTreeName"] = "";
                            dr["CommID"] = commID;
                            dr["RoomID"] = 0;

                            dt.Rows.Add(dr);
                            dt.AcceptChanges();

                        }
                        // This sorts only the table's DefaultView. The row order inside dt itself
                        // is unchanged.
                        dt.DefaultView.Sort = "CommID,BuildSNum,UnitSNum,FloorSNum ,RoomSign,RoomSNum";
                        eut = new EasyUiTree();
                        string N_WY_EasyUITreeJsonStr = eut.GetTreeJsonByTable(dt, "BuildTreeCode", "BuildTreeName",
                            "PrentBuildTreeCode", recommendVolumeValue, "CommID,RoomID,BuildSNum,UnitSNum,FloorSNum,RoomSign,RoomSNum,SubmitTime,FittingTime,StayTime,BuildArea,StateName,IID");
                        // Every literal "[]" in the tree JSON is removed, including any empty
                        // children arrays.
                        N_WY_EasyUITreeJsonStr = N_WY_EasyUITreeJsonStr.Replace("[]", "");
                        // The total comes from row 0 of the second table in the last GetList
                        // result. After a subtree expansion, that is the expanded query's total.
                        strResult = JSONHelper.TreeGridStrToEasyUiJson(AppGlobal.StrToInt(DS.Tables[1].Rows[0]["TotalSize"].ToString()), N_WY_EasyUITreeJsonStr);
                    }
                    break;
            }


            return strResult;

        }

    }
}
