/*
 * Saves two kinds of community introduction content, both driven by an OpType column in the first
 * row of the supplied table. "sqgk" content is stored as a community information record whose
 * InfoType is forced to "sqgk". "sqfc" items (TbHSPRElegantDemeanor) can be inserted, deleted or
 * listed, and each of these is tied to the login community. Errors are returned as "false:"
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBComTables;
using BusinessRule;
using Common;
using DBComTables.Sys;
using DBComTables.TELTEVIA;
using DBComTables.Corp;


namespace Libraries
{
    /// <summary>
    /// 社区介绍
    /// </summary>
    public class CommIntro : PubInfo
    {
        /// <summary>
        /// An unknown OpType returns the empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string xresult = string.Empty;
            switch (OpType)
            {
                case "sqfc":
                    xresult = CommIntro_SQFC(Data);
                    break;
                case "sqgk":
                    xresult = CommIntro_SQGK(Data);
                    break;
            }
            return xresult;
        }

        /// <summary>
        /// Runs an update only when OpType is exactly "Edit" with a capital E; any other value
        /// inserts. Unlike CommInfo.Edit, no creator or organ fields are stamped from the login.
        /// </summary>
        private string CommIntro_SQGK(DataTable Data)
        {
            DataRow xdr = Data.Rows[0];
            TbHSPRCommunityInfo model = BaseModel<TbHSPRCommunityInfo>.ToModel(xdr);
            model.InfoType = "sqgk"; //规定类型编码
            try
            {
                if (xdr["OpType"] != null && xdr["OpType"].ToString() == "Edit")
                {
                    VelneRo busiBRule = new VelneRo(Bp.LoginSQLConnStr);
                    busiBRule.HSPR_CommunityInfo_Update(ref model);
                }
                else
                {
                    VelneRo busiBRule = new VelneRo(Bp.LoginSQLConnStr);
                    busiBRule.HSPR_CommunityInfo_Insert(ref model);
                }
                return "true";
            }
            catch (Exception ex)
            {
                return "false:保存失败, " + ex.Message;
            }
        }

        /// <summary>
        /// OpType values are case-sensitive: "Insert", "Delete" and "List". Any other value returns
        /// "false:未知的操作类型". The catch text says the save failed for every operation, list included.
        /// </summary>
        private string CommIntro_SQFC(DataTable Data)
        {
            DataRow xdr = Data.Rows[0];
            TbHSPRElegantDemeanor model = new TbHSPRElegantDemeanor();
            model = BaseModel<TbHSPRElegantDemeanor>.ToModel(xdr);
            try
            {
                if (xdr["OpType"] != null)
                {
                    if (xdr["OpType"].ToString() == "Insert")
                    {
                        // New items always take the login community, whatever CommID the row sent.
                        model.CommID = Convert.ToInt32(Bp.LoginCommID);
                        VelneRo busiBRule = new VelneRo(Bp.LoginSQLConnStr);
                        busiBRule.HSPR_ElegantDemeanor_Insert(ref model);
                        // The reply carries the IID read from the model after the insert call, as
                        // "IID:" followed by the number.
                        return "IID:" + model.IID;
                    }
                    else if (xdr["OpType"].ToString() == "Delete")
                    {
                        VelneRo busiBRule = new VelneRo(Bp.LoginSQLConnStr);
                        TbHSPRElegantDemeanor xcheck = BaseModel<TbHSPRElegantDemeanor>.ToModel(xdr);
                        // The existence check filters with a model built from the same row, scoped
                        // to the login community. An IID belonging to another community is
                        // therefore not found and is not deleted.
                        xcheck.SQLEx = " and commid=" + Bp.LoginCommID;
                        DataTable xdt = busiBRule.HSPR_ElegantDemeanor_Filter(ref xcheck);
                        bool xfound = false;
                        foreach (DataRow xrow in xdt.Rows)
                        {
                            if (xrow["IID"].ToString() == model.IID.ToString())
                            {
                                xfound = true;
                                break;
                            }
                        }
                        if (!xfound)
                        {
                            return "false:记录不存在";
                        }
                        busiBRule.HSPR_ElegantDemeanor_Delete(model.IID);
                        return "true";
                    }
                    else if (xdr["OpType"].ToString() == "List")
                    {
                        model.SQLEx = " and commid=" + Bp.LoginCommID;
                        VelneRo busiBRule = new VelneRo(Bp.LoginSQLConnStr);
                        DataTable dt = busiBRule.HSPR_ElegantDemeanor_Filter(ref model);
                        // Returns plain DataTable JSON, not the EasyUI grid shape that the list
                        // handlers use.
                        return JSONHelper.FromDataTable(dt);
                    }
                }
                return "false:未知的操作类型";
            }
            catch (Exception ex)
            {
                return "false:保存失败, " + ex.Message;
            }
        }
    }
}
