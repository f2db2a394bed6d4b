/*
 * Returns one page of an incident's rework records as EasyUI grid JSON. It reads the first request
 * row, builds an IncidentID filter, and for "GetList" pages through BaseGetData; any other OpType
 * returns an empty string.
 */
using Dapper;
using Model;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries
{
    public class IncidentReworkRecord : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            String strResult = ""; int pageCount, recordCount;

            DataRow dr = Data.Rows[0];

            DataSet ds = new DataSet();


            string IncidentID = string.Empty;
            StringBuilder sbWhere = new StringBuilder();


            if (Data.Columns.Contains("IncidentID"))
            {
                IncidentID = dr["IncidentID"].ToString();
            }

            if (!string.IsNullOrEmpty(IncidentID))
            {
                long incidentNumber;
                // Numeric IDs are appended unquoted. Any other ID is quoted with its single quotes
                // doubled, so O'B becomes 'O''B'.
                if (long.TryParse(IncidentID, out incidentNumber))
                {
                    sbWhere.Append(" AND IncidentID = " + incidentNumber);
                }
                else
                {
                    sbWhere.Append(" AND IncidentID = '" + IncidentID.Replace("'", "''") + "'");
                }
            }


            switch (OpType)
            {
                case "GetList":  //返工记录列表


                    // The first row must have page and rows columns. Records are ordered by
                    // CreateDate and keyed on ID.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sbWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CreateDate", 1, "Tb_HSPR_IncidentReworkRecord", "ID");
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
            }
            return strResult;
        }


    }
}
