/*
 * Builds the stored-procedure call for one parking-space cancellation record held in Item.
 * SQLParamters picks a procedure and its parameter-name list by action type, then adds every
 * record field as a typed parameter. The Filter action first adds @SQLEx, which GetFilterFields
 * builds from IID and the record's SQLEx. All values, UserCode included, come from Item, so the
 * method takes only the action type.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data.SqlClient;
using System.Data;
using DBComTables.TELTEVIA;


namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 停车位退租
    /// </summary>
      public class RDAHSPRParkingCancel
      {
          /// <summary>
          /// Backing record for Item, read when SQLParamters and GetFilterFields run. It must be
          /// non-null at that point.
          /// </summary>
          private TbHSPRParkingCancel mItem;
          /// <summary>
          /// 构造函数
          /// </summary>
          public RDAHSPRParkingCancel()
          {
              // An empty record lets the object be used before Item is assigned.
              Item = new TbHSPRParkingCancel();
          }
          /// <summary>
          /// 记录
          /// </summary>
          public TbHSPRParkingCancel Item
          {
              set { mItem = value; }
              get { return mItem; }
          }

          /// <summary>
          /// 生成参数
          /// </summary>
          /// <param name="Type">动作类型</param>
          public DbParamters SQLParamters(DbParamtersEnum Type)
          {
              StringBuilder strSql = new StringBuilder("");
              DbParamters Pars = new DbParamters();
              string strWhere = "";
              switch (Type)
              {
                  // Insert passes HandID but not IID. Update and Delete are keyed on IID, and only
                  // Insert lists UserCode.
                  case DbParamtersEnum.Insert:
                      Pars.CommandText = "Proc_HSPR_ParkingCancel_Insert";
                      Pars.CommandType = CommandType.StoredProcedure;
                      Pars.ProcParamters = "@HandID,@CommID,@ParkID,@CustID,@RoomID,@CancelCause,@CancelDate,@Handling,@HandDate,@UserCode";
                      break;
                  case DbParamtersEnum.Update:
                      Pars.CommandText = "Proc_HSPR_ParkingCancel_Update";
                      Pars.CommandType = CommandType.StoredProcedure;
                      Pars.ProcParamters = "@IID,@HandID,@CommID,@ParkID,@CustID,@RoomID,@CancelCause,@CancelDate,@Handling,@HandDate";
                      break;
                  case DbParamtersEnum.Delete:
                      Pars.CommandText = "Proc_HSPR_ParkingCancel_Delete";
                      Pars.CommandType = CommandType.StoredProcedure;
                      Pars.ProcParamters = "@IID";
                      break;
                  // Only this case adds @SQLEx; the other actions get no SQLEx parameter.
                  case DbParamtersEnum.Filter:
                      Pars.CommandText = "Proc_HSPR_ParkingCancel_Filter";
                      Pars.CommandType = CommandType.StoredProcedure;
                      Pars.ProcParamters = "@SQLEx";
                      strWhere = GetFilterFields();
                      Pars.Add("SQLEx", strWhere, 1000);
                      break;
                  case DbParamtersEnum.UpdateState:
                      break;
              }
              // These adds run for every action, so each name in any list above finds its
              // parameter here.
              Pars.Add("IID", Item.IID, SqlDbType.BigInt);
              Pars.Add("HandID", Item.HandID,SqlDbType.BigInt);
              Pars.Add("CommID", Item.CommID, SqlDbType.Int);
              Pars.Add("ParkID", Item.ParkID, SqlDbType.BigInt);
              Pars.Add("CustID", Item.CustID, SqlDbType.BigInt);
              Pars.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
              Pars.Add("CancelCause", Item.CancelCause, 50);
              Pars.Add("CancelDate", Item.CancelDate, SqlDbType.DateTime);
              Pars.Add("Handling", Item.Handling, 20);
              Pars.Add("HandDate", Item.HandDate, SqlDbType.DateTime);
              Pars.Add("UserCode", Item.UserCode, 20);
              return Pars;
          }

          /// <summary>
          /// 获取过滤条件
          /// </summary>
          private string GetFilterFields()
          {
              StringBuilder strWhere = new StringBuilder("");
              // An IID of 0 adds no key condition. For example, IID 7 with SQLEx null yields " And
              // IID='7'", and IID 0 with SQLEx null yields an empty string.
              if (mItem.IID != 0)
                  strWhere.Append(" And IID='" + mItem.IID.ToString() + "'");
              if (mItem.SQLEx != null)
                  strWhere.Append(mItem.SQLEx.ToString());
              return strWhere.ToString();
          }
      }
}
