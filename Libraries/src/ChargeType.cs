/*
 * Serves the charge-type screens: it maintains charge types, lists them, assigns a charge type to
 * rooms, and shows rooms as a tree or grid with their charge types. Operate reads optional
 * parameters from the first row of Data and then switches on OpType. Query branches build a SQL
 * filter that begins with a CommID condition from Bp.LoginCommID, and call BaseGetData.GetList.
 * Write branches call BusinessRule.VelneRo methods and report success or failure as strings,
 * turning exceptions into a failure result. Grids are serialised with JSONHelper.ToEasyUiGrid and
 * the room tree with EasyUiTree and JSONHelper.TreeGridStrToEasyUiJson; adding and updating share
 * AddUpdateChargeType.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 档案管理模块-基础档案-收费类型
    /// </summary>
    public class ChargeType : PubInfo
    {
        public override string  Operate(string OpType, DataTable Data)
        {
            string strRet = "";
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();
            string tablesource;
            // All parameters come from the first row only; an empty Data table throws here.
            DataRow Param = Data.Rows[0];
            StringBuilder sbwhere = new StringBuilder();
            int totalcont, totalpage;

            // Absent columns leave these filters empty, and the search branches below then skip
            // the matching conditions.
            string _BuildSNum = "", _RegionSNum = "", _CustTypeID = "";
            string _CustID = "", _RoomID = "", _ChargeTypeID = "", _RoomSign = "";

            if (Data.Columns.Contains("BuildSNum")) _BuildSNum = Param["BuildSNum"].ToString();
            if (Data.Columns.Contains("RegionSNum")) _RegionSNum = Param["RegionSNum"].ToString();
            if (Data.Columns.Contains("CustTypeID")) _CustTypeID = Param["CustTypeID"].ToString();

            if (Data.Columns.Contains("CustID")) _CustID = Param["CustID"].ToString();
            if (Data.Columns.Contains("RoomID")) _RoomID = Param["RoomID"].ToString();
            if (Data.Columns.Contains("ChargeTypeID")) _ChargeTypeID = Param["ChargeTypeID"].ToString();

            if (Data.Columns.Contains("RoomSign")) _RoomSign = Param["RoomSign"].ToString();
            // An OpType that matches no case returns the empty strRet.
            switch (OpType)
            {
                case "addchargetype":
                    // Add and update differ only in the mode string passed to AddUpdateChargeType,
                    // which returns "true" or "false".
                    strRet = this.AddUpdateChargeType("add", Param);
                    break;
                case "updatechargetype":
                    strRet = this.AddUpdateChargeType("update", Param);
                    break;

                case "deletechargetype":
                    try
                    {
                        string ChargeTypeID = "";
                        // Without a ChargeTypeID column nothing is deleted and the result is
                        // "false"; an exception from the delete also yields "false".
                        if (Data.Columns.Contains("ChargeTypeID"))
                        {
                            ChargeTypeID = Param["ChargeTypeID"].ToString();
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_ChargeType_Base_Delete(AppGlobal.StrToLong(ChargeTypeID));
                            strRet = "true";
                        }
                        else
                        {
                            strRet = "false";
                        }
                    }
                    catch { strRet = "false"; }
                    break;
                case "searchchargetype":
                    // Charge types are always limited to the current CommID; a name condition is
                    // added only when ChargeTypeName is non-blank after trimming.
                    sbwhere.Append("  and CommID = " + Bp.LoginCommID + " ");

                    string strChargeTypeName = "";
                    if (Data.Columns.Contains("ChargeTypeName")) strChargeTypeName = Param["ChargeTypeName"].ToString();
                    if (strChargeTypeName.ToString().Trim() != "")
                    {
                        // The trimmed name is passed through AppGlobal.ChkStr and wrapped in % so
                        // that it matches anywhere in ChargeTypeName.
                        sbwhere.Append("  And ChargeTypeName like '%" + AppGlobal.ChkStr(strChargeTypeName.ToString().Trim()) + "%'");
                    }

                    tablesource = "view_HSPR_ChargeType_Filter";

                    // page and rows must be present and numeric, or Convert.ToInt32 throws; the
                    // grid is sorted by ChargeTypeSign with ChargeTypeID as the key.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalpage, out totalcont, sbwhere.ToString(), Convert.ToInt32(Param["page"]), Convert.ToInt32(Param["rows"].ToString().Trim())
                   , "ChargeTypeSign", 0, tablesource, "ChargeTypeID");
                    strRet = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "setchargetype":
                    try
                    {
                        string SelAllRoom = "", SelRoomID = "";
                        string FieldValue = "";
                        long RoomIDBool = 0;
                        // SelAllRoom chooses between the listed rooms and every room; SelRoomID is
                        // a comma-separated id list; FieldValue is the charge type id written to
                        // each room.
                        if (Data.Columns.Contains("SelAllRoom")) SelAllRoom = Param["SelAllRoom"].ToString();
                        if (Data.Columns.Contains("SelRoomID")) SelRoomID = Param["SelRoomID"].ToString();
                        if (Data.Columns.Contains("FieldValue")) FieldValue = Param["FieldValue"].ToString();

                        if (RoomIDBool == 0)
                        {
                            sbwhere.Append("  and CommID = " + Bp.LoginCommID + " ");
                            #region 部分房间
                            // A SelAllRoom of "0" or empty updates only the rooms in SelRoomID;
                            // any other value updates every room returned for the current CommID.
                            if (SelAllRoom == "0" || SelAllRoom == "")
                            {
                                string[] arrayRoomId = SelRoomID.Split(new char[] { ',' });
                                foreach (string var in arrayRoomId)
                                {
                                    // Every lowercase "l" is stripped before conversion, so an
                                    // entry "l12" becomes "12". Entries that convert to 0, such as
                                    // the empty piece after a trailing comma, are skipped.
                                    string tempStr = var.Replace("l", "");
                                    long tempLong = AppGlobal.StrToLong(tempStr);

                                    if (tempLong != 0)
                                    {
                                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Room_UpdateChargeType(tempLong, AppGlobal.StrToLong(FieldValue));
                                    }
                                }
                            }
                            #endregion
                            #region 全部房间
                            else
                            {
                                tablesource = "view_HSPR_RoomNew_Filter";
                                // Page 1 with a page size of 9999 is taken as the community's room
                                // list, and each row's RoomID gets FieldValue as its charge type.
                                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalpage, out totalcont, sbwhere.ToString(), 1, 9999
                                   , "CommID,BuildSNum,UnitSNum,FloorSNum ,RoomSign,RoomSNum", 0, tablesource, "BuildTreeCode");
                                foreach (DataRow item in ds.Tables[0].Rows)
                                {
                                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Room_UpdateChargeType(AppGlobal.StrToLong(item["RoomID"].ToString()), AppGlobal.StrToLong(FieldValue));
                                }
                            }
                            #endregion
                        }
                        // The success text is set only after every update returns; an exception in
                        // any of them skips the remaining rooms and returns the failure text
                        // instead.
                        strRet = "true|设置收费类型成功";
                    }
                    catch { strRet = "false|设置收费类型失败！"; }
                    break;
                case "searchsetchargetype"://设置收费类型的增查
                    #region
                    // type stays empty unless a filter below is applied or parent nodes are added,
                    // in which case it becomes "0"; it is passed to GetTreeJsonByTable.
                    string type = "";
                    sbwhere.Append("  and CommID = " + Bp.LoginCommID + " ");
                    // BuildSNum counts as set only when it converts to a non-zero integer, while
                    // RegionSNum counts as set whenever it is non-empty.
                    if (AppGlobal.StrToInt(_BuildSNum.ToString()) != 0)
                    {
                        type = "0"; //查询条件不查询树
                        sbwhere.Append(" and BuildSNum = " + AppGlobal.ChkStr(_BuildSNum.ToString()) + " ");
                    }
                    if (_RegionSNum != "")
                    {
                        type = "0";
                        sbwhere.Append(" and RegionSNum = '" + AppGlobal.ChkStr(_RegionSNum) + "' ");
                    }
                    if (AppGlobal.StrToLong(_CustTypeID) != 0)
                    {
                        type = "0";
                        sbwhere.Append(" and CustTypeID = '" + AppGlobal.ChkStr(_CustTypeID) + "' ");
                    }
                    if (AppGlobal.StrToLong(_ChargeTypeID) != 0)
                    {
                        type = "0";
                        sbwhere.Append(" and ChargeTypeID = '" + AppGlobal.ChkStr(_ChargeTypeID) + "' ");
                    }
                    if (AppGlobal.StrToLong(_CustID) != 0)
                    {
                        type = "0";
                        sbwhere.Append(" and CustID = '" + AppGlobal.ChkStr(_CustID) + "' ");
                    }
                    if (AppGlobal.StrToLong(_RoomID) != 0)
                    {
                        type = "0";
                        sbwhere.Append(" and RoomID = '" + AppGlobal.ChkStr(_RoomID) + "' ");
                    }

                    tablesource = "view_HSPR_RoomNew_Filter";
                    #region
                    // This page of matching rooms is both the tree's leaf data and the source of
                    // the TotalSize count used at the end.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalpage, out totalcont, sbwhere.ToString(), Convert.ToInt32(Param["page"]), Convert.ToInt32(Param["rows"].ToString().Trim())
                    , "CommID,BuildSNum,UnitNum,FloorSNum ,RoomSNum", 0, tablesource, "BuildTreeCode");
                    #endregion

                    #region 构建前几级树的父节点集合
                    // The copy lets ancestor rows be imported for the tree without changing ds,
                    // whose second table still supplies the total.
                    DataTable dtTreeRoom = ds.Tables[0].Copy();
                    string strPrentBuildTreeCode = "";
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Ancestors are derived only from the first row's PrentBuildTreeCode, so
                        // rooms on the page that sit under other parents get no extra ancestor
                        // rows.
                        strPrentBuildTreeCode = ds.Tables[0].Rows[0]["PrentBuildTreeCode"].ToString();
                        if (strPrentBuildTreeCode.Length > 4)
                        {
                            // The code is read in 4-character levels; j = Length / 4 drops any
                            // remainder, so a 10-character code gives j = 2.
                            type = "0"; int j = strPrentBuildTreeCode.Length / 4;
                            string strBuildTreeCode = "";
                            #region 截取3141
                            // For "00010002" (j = 2), i = 0 adds ",'0001'" and i = 1 adds
                            // ",'00010002'", giving ",'0001','00010002'": each prefix, from the
                            // top level down to the parent itself.
                            for (int i = 0; i < j; i++)
                            {
                                strBuildTreeCode = strBuildTreeCode + ",'" + strPrentBuildTreeCode.Substring(0, (4 * (i + 1))) + "'";
                            }
                            #endregion
                            // Drops the leading comma so the list can go into the IN clause.
                            strBuildTreeCode = strBuildTreeCode.Substring(1, strBuildTreeCode.Length - 1);
                            // Fetches the ancestor nodes of the same CommID and appends them to
                            // dtTreeRoom, so the tree builder can link the page rows up to the top
                            // level.
                            DataTable dtTemp = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalpage, out totalcont, " and  BuildTreeCode in (" + strBuildTreeCode + ") and CommID =" + Bp.LoginCommID, 1, 9999
                            , "CommID,BuildSNum,UnitNum,FloorSNum ,RoomSNum", 0, tablesource, "BuildTreeCode").Tables[0];

                            if (dtTemp.Rows.Count > 0)
                            {
                                foreach (DataRow drTemp in dtTemp.Rows)
                                {
                                    dtTreeRoom.ImportRow(drTemp);
                                }
                            }
                        }
                        //当strPrentBuildTreeCode为根父节点时
                        if (strPrentBuildTreeCode.Length == 4)
                        {
                            type = "0";
                            // A 4-character parent is a top-level node, so only that node and the
                            // BuildTreeCode '0' row are added.
                            DataTable dtTemp = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalpage, out totalcont, " and ( BuildTreeCode= '0' or BuildTreeCode = '" + strPrentBuildTreeCode + "' ) and CommID =" + Bp.LoginCommID, 1, 9999
                            , "CommID,BuildSNum,UnitNum,FloorSNum ,RoomSNum", 0, tablesource, "BuildTreeCode").Tables[0];

                            if (dtTemp.Rows.Count > 0)
                            {
                                foreach (DataRow drTemp in dtTemp.Rows)
                                {
                                    dtTreeRoom.ImportRow(drTemp);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no matching rooms, two placeholder rows are added: BuildTreeCode
                        // "0" with an empty parent, and "00001" under it. Both have RoomID 0 and
                        // the current CommID, so the tree still has nodes.
                        DataRow drProject = dtTreeRoom.NewRow();
                        drProject["PrentBuildTreeCode"] = "";
                        drProject["BuildTreeCode"] = "0";
                        drProject["RoomID"] = 0;
                        drProject["CommID"] = Bp.LoginCommID;
                        dtTreeRoom.Rows.Add(drProject);
                        dtTreeRoom.AcceptChanges();
                        drProject = dtTreeRoom.NewRow();
                        drProject["PrentBuildTreeCode"] = "0";
                        drProject["BuildTreeCode"] = "00001";
                        drProject["RoomID"] = 0;
                        drProject["CommID"] = Bp.LoginCommID;
                        dtTreeRoom.Rows.Add(drProject);
                        dtTreeRoom.AcceptChanges();
                    }
                    #endregion 构建前几级树的父节点集合

                    DataView DV = dtTreeRoom.DefaultView;
                    // Sorting the combined table orders the imported ancestor rows among the page
                    // rows by the same keys; ToTable returns a new sorted table for the tree
                    // builder.
                    DV.Sort = "CommID,BuildSNum,UnitNum,FloorSNum ,RoomSNum Asc";
                    DataTable SortDt = DV.ToTable();

                    #region
                    //构建树
                    EasyUiTree EUT = new EasyUiTree();
                    // Nodes are linked by BuildTreeCode as the id and PrentBuildTreeCode as the
                    // parent, with BuildTreeName as the text; the long list names the columns
                    // passed into each node.
                    string strTree = EUT.GetTreeJsonByTable(SortDt, "BuildTreeCode", "BuildTreeName", "PrentBuildTreeCode", type, "PrentBuildTreeCode,BuildTreeName,BuildTreeCode,RoomID,CommID,RoomSign,RoomName,RegionSNum,BuildSNum,UnitNum,FloorSNum,RoomSNum,RoomModel,RoomType,PropertyRights,RoomTowards,BuildArea,InteriorArea,CommonArea,RightsSign,PropertyUses,RoomState,ChargeTypeID,UsesState,IsDelete,FloorHeight,BuildStructure,PoolRatio,BearParameters,Renovation,Configuration,Advertising,IsSplitUnite,GardenArea,PropertyArea,AreaType,YardArea,DelUser,DelDate,ResideType,SynchFlag,BedTypeID,UseType,IsFrozen,getHouseStartDate,getHouseEndDate,SaleState,PayState,ContSubDate,TakeOverDate,ActualSubDate,FittingTime,StayTime,ContractSign,PayBeginDate,CustID,LiveType,SubmitTime,LiveTypeName,LiveState,LiveStateName,maxLiveDate,CustName1,CustName2,CustName,PaperCode,FixedTel,FaxTel,MobilePhone,CustTypeID,StateName,UsesStateName,RegionName,ChargeTypeSign,ChargeTypeName,BuildType,BuildName,AreaTypeName,CommName,ResideTypeName,UseTypeName,BedTypeName,BedTypeNumber,BedNum,RoomBeds,VacantRoomBeds,CheckRoomBeds,StopUsRoomBeds,LayoutRoomBeds,BuildTypeName,PayStateName,RoomTypeName,BidSectionName,BuildRenovation");

                    // Every "[]" in the JSON text is removed, wherever it appears.
                    strTree = strTree.Replace("[]", "");
                    // The total comes from TotalSize in the second table of the page query, so the
                    // ancestor and placeholder rows added above are not counted.
                    strRet = JSONHelper.TreeGridStrToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), strTree);
                    #endregion
                    #endregion

                    break;

                case "chargetypebuild":
                    try
                    {
                        // Runs the charge-type search rebuild for the current CommID; any
                        // exception gives "false".
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_ChargeTypeSearch_InsUpdate(AppGlobal.StrToInt(Bp.LoginCommID));
                        strRet = "true";
                    }
                    catch
                    {
                        strRet = "false";
                    }
                    break;

                case "searchroomchargetype":
                    #region 房间查询条件
                    {
                        // Region, customer type and charge type go into the SQL as re-formatted
                        // numbers, while BuildSNum is quoted with its single quotes doubled; zero
                        // or empty values add no condition.
                        sbwhere.Append(" and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString() + " ");
                        if (_BuildSNum != "")
                        {
                            sbwhere.Append(" and BuildSNum = '" + _BuildSNum.ToString().Replace("'", "''") + "' ");
                        }
                        if (AppGlobal.StrToInt(_RegionSNum) != 0)
                        {
                            sbwhere.Append(" and RegionSNum = " + AppGlobal.StrToInt(_RegionSNum).ToString() + " ");
                        }
                        if (AppGlobal.StrToLong(_CustTypeID) != 0)
                        {
                            sbwhere.Append(" and CustTypeID = " + AppGlobal.StrToLong(_CustTypeID).ToString() + " ");
                        }
                        if (AppGlobal.StrToLong(_ChargeTypeID) != 0)
                        {
                            sbwhere.Append(" and ChargeTypeID = " + AppGlobal.StrToLong(_ChargeTypeID).ToString() + " ");
                        }
                        if (_RoomSign.ToString().Trim() != "")
                        {
                            // RoomSign is matched anywhere in the field after AppGlobal.ToWildcard
                            // processes the input.
                            sbwhere.Append(" And RoomSign like '%" + AppGlobal.ToWildcard(_RoomSign) + "%' ");
                        }
                        // The finished filter is kept in Bp.LoginExcelSQL before the page query
                        // runs, so it holds the same conditions as this grid.
                        Bp.LoginExcelSQL = sbwhere.ToString();
                        tablesource = "view_HSPR_ChargeTypeSearch_Filter";
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalpage, out totalcont, sbwhere.ToString(), Convert.ToInt32(Param["page"]), Convert.ToInt32(Param["rows"].ToString().Trim())
                   , "RoomSign", 0, tablesource, "RoomID");
                        strRet = JSONHelper.ToEasyUiGrid(ds);
                    }
                    #endregion
                    break;
            }
            return strRet;
        }
        /// <summary>
        /// 新增或修改收费类型
        /// </summary>
        /// <param name="OpType">add 或 update</param>
        private string AddUpdateChargeType(string OpType, DataRow Row)
        {
            #region AddUpdateCharge Type
            // The row is mapped onto a TbHSPRChargeType through BaseModel.ToModel, and CommID is
            // then overwritten. Any exception from mapping or saving returns "false", and a mode
            // other than "add" or "update" returns "true" without writing anything.
            try
            {
                DBComTables.Charges.TbHSPRChargeType model = new DBComTables.Charges.TbHSPRChargeType();

                // The model created on the line above is replaced by the one ToModel returns.
                model = BaseModel<DBComTables.Charges.TbHSPRChargeType>.ToModel(Row);

                // CommID always comes from Bp.LoginCommID, whatever CommID the incoming row
                // contains.
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);

                switch (OpType)
                {
                    case "add":
                        // The model is passed by ref, so the insert method can replace it; the
                        // result is discarded because only "true" is returned.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_ChargeType_Base_Insert(ref model);
                        break;
                    case "update":
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_ChargeType_Base_Update(ref model);
                        break;
                    default:
                        break;
                }
                return "true";
            }
            catch
            {
                return "false";
            }
            #endregion
        }
    }
}
