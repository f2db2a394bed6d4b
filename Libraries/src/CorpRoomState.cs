/*
 * Manages room-state records: it lists non-deleted states by SortNum, lists them for a dialog with
 * one state left out, deletes by RoomState, saves a state and mirrors it to every non-deleted
 * community, and checks whether cost IDs are already attached to another state. Operate picks the
 * handler from OpType, and every handler reads the first row of the request table. Save and Del go
 * through VelneRo, while GetBool runs its own queries against Tb_HSPR_RoomState through
 * DbHelperSQLP.
 */
using System;
using System.Data;
using System.Text;
using BusinessRule;
using DBComTables;
using DBComTables.House;
using DBComTables.Sys;
using ELBELIA.Model;
using ELBELIA.Model.HSPR;
using System.Collections.Generic;
using ELBELIA.BLL.HSPR;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using TWTools;
using Common;

namespace Libraries
{
    public class CorpRoomState : PubInfo
    {
        /// <summary>
        /// An unknown OpType returns an empty string, and an empty Data table throws at Rows[0].
        /// </summary>
        public override String Operate(String OpType, DataTable Data)
        {
            String s = "";
            EasyUiTree EasyUi = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow dr = Data.Rows[0];
            //查询条件StringBuilder
            StringBuilder WhereSql = new StringBuilder();

            switch (OpType)
            {
                case "Del":
                    s = Del(Data);
                    break;
                case "List":
                    s = List(Data);
                    break;
                case "ListDlg":
                    s = ListDlg(Data);
                    break;
                case "Save":
                    s = Save(Data);
                    break;
                case "GetBool":
                    s = GetBool(Data);
                    break;
            }

            return s;
        }
        //删除
        private String Del(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomState_Delete(AppGlobal.StrToInt(dr["RoomState"].ToString()));

            return "true";
        }

        //列表数据
        private String List(DataTable Data)
        {

            DataRow dr = Data.Rows[0];
            StringBuilder whereSql = new StringBuilder();

            // Soft-deleted rows are hidden; isnull makes a NULL IsDelete count as not deleted.
            whereSql.Append("  and isnull(IsDelete,0) = 0 ");

            string[,] searchFields = { 
                                         {"StateName","string"}
                                      };
            // StateName is the only searchable field, and its condition text is appended after the
            // deletion filter.
            whereSql.Append(BaseFun.ConvertSearchSql(dr, searchFields));
            //数据信息
            int PageCount, RecordCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, whereSql.ToString(), Convert.ToInt32(dr["page"]), int.Parse(dr["rows"].ToString()), "SortNum", 0, "Tb_HSPR_RoomState", "RoomState");
            //输出数据信息 分页 供EasyUi使用
            String s = JSONHelper.ToEasyUiGrid(ds);

            return s;
        }
        //列表数据，除删除项
        private String ListDlg(DataTable Data)
        {

            DataRow dr = Data.Rows[0];
            StringBuilder whereSql = new StringBuilder();

            whereSql.Append("  and isnull(IsDelete,0) = 0 ");

            // The excluded state is optional: with no RoomState column or an empty value, all
            // non-deleted states are listed.
            if (dr.Table.Columns.Contains("RoomState") && string.IsNullOrEmpty(dr["RoomState"].ToString()) == false)
            {
                whereSql.Append(" and RoomState!=" + AppGlobal.StrToInt(dr["RoomState"].ToString()));
            }

            //数据信息
            int PageCount, RecordCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, whereSql.ToString(), Convert.ToInt32(dr["page"]), int.Parse(dr["rows"].ToString()), "SortNum", 0, "Tb_HSPR_RoomState", "RoomState");
            //输出数据信息 分页 供EasyUi使用
            String s = JSONHelper.ToEasyUiGrid(ds);

            return s;
        }

        private String Save(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbHSPRRoomState model = new TbHSPRRoomState();
            model = BaseModel<TbHSPRRoomState>.ToModel(dr);

            // All non-deleted communities are loaded once up front, so both branches below can
            // write one RoomStateComm row per community for this room state.
            TbHSPRCommunity sw = new TbHSPRCommunity();
            sw.SQLEx = " and Isdelete = 0";
            DataTable dtJt = new VelneRo(Bp.LoginSQLConnStr).HSPR_Community_Base_Filter(ref sw);

            if (dr["OpType"].ToString() == "edit")
            {
                new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomState_Update(ref model);
                // On edit, each community's link row is updated with its CommID and the state's
                // RoomState instead of being inserted.
                if (dtJt.Rows.Count > 0)
                {
                    for (int k = 0; k < dtJt.Rows.Count; k++)
                    {
                        TbHSPRRoomStateComm state = new TbHSPRRoomStateComm();
                        state.CommID = AppGlobal.StrToInt(dtJt.Rows[k]["CommID"].ToString());
                        state.RoomState = model.RoomState;
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomStateComm_Update(ref state);

                    }
                }
            }
            else
            {
                // A blank RoomState takes the number from HSPR_RoomState_GetMaxNum before the
                // insert, so the community rows below use that same number. A supplied value is
                // kept as it is.
                if (dr["RoomState"].ToString() == "")
                {
                    model.RoomState = new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomState_GetMaxNum();
                }
                new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomState_Insert(ref model);
                // With no non-deleted communities, only the state row itself is written.
                if (dtJt.Rows.Count > 0)
                {
                    for (int k = 0; k < dtJt.Rows.Count; k++)
                    {
                        TbHSPRRoomStateComm state = new TbHSPRRoomStateComm();
                        state.CommID = AppGlobal.StrToInt(dtJt.Rows[k]["CommID"].ToString());
                        state.RoomState = model.RoomState;
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomStateComm_Insert(state);

                    }
                }
            }

            return "true";
        }

        private BasePage Bp = new BasePage();

        //判断CorpCostIDs是否存在其他的房屋类型中，每个房屋类型都会关联费项
        private String GetBool(DataTable Data)
        {

            DataRow dr = Data.Rows[0];
            string tureOrFalse = "false";
            // Both CorpCostIDs and RoomState must be present and non-empty; otherwise the answer
            // is "false" and no query runs.
            if (dr.Table.Columns.Contains("CorpCostIDs") && (string.IsNullOrEmpty(dr["CorpCostIDs"].ToString()) == false) &&
                dr.Table.Columns.Contains("RoomState") && (string.IsNullOrEmpty(dr["RoomState"].ToString()) == false)
                )
            {
                int roomState = AppGlobal.StrToInt(dr["RoomState"].ToString());
                string[] CorpCostIDs = dr["CorpCostIDs"].ToString().Split(',');
                // Each ID is checked by wrapping it and the stored list in commas. For a stored
                // CorpCostIDs of "12,34", the ID 34 matches ",34," but 3 does not. The current
                // RoomState is excluded, so a state never conflicts with itself.
                foreach (string CorpCostID in CorpCostIDs)
                {
                    //直接使用模糊查询，先将每个项目的CorpCostID 强制转换为varchar(50)类型
                    string sqlWhere = "select RoomState From Tb_HSPR_RoomState where CHARINDEX(','+cast(" + AppGlobal.StrToLong(CorpCostID) + " as varchar(50))+',',','+CorpCostIDs+',')>0 and RoomState!=" + roomState;
                    //如果修改时，一个项目填写到了不同的房屋类型中
                    DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlWhere).Tables[0];
                    // Any match sets the result to "true". The loop still runs through the
                    // remaining IDs, issuing one query per ID.
                    if (dt.Rows.Count > 0)
                    {
                        tureOrFalse = "true";
                    }

                }
            }
            return tureOrFalse;
        }
    }
}
