/*
 * Stores and returns one desktop menu value per user key in Tb_User_DeskIco on the private
 * connection string. Operate reads UserKey and UserValue from the first row of the passed table.
 * SaveIco updates the row whose Id matches UserKey or inserts a new one, and GetIco returns the
 * stored UserValue, or an empty string when no row matches.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Common;
using ELBELIA.DBUtility;
using Dapper;
using System.Security.Cryptography;
using ELBELIA.DBUtility;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using DapperExtensions;
using RuleDataAchieve;




namespace Libraries
{
    #region 桌面资源_菜单管理
    /// <summary>
    /// Row shape for Tb_User_DeskIco, used by the Dapper queries and the DapperExtensions Insert
    /// and Update calls. Id holds the user key and UserValue the saved menu value.
    /// </summary>
    public class Tb_User_DeskIco
    {
        private string _id;
        /// <summary>
        /// id
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _uservalue;
        /// <summary>
        /// uservalue
        /// </summary>
        public string UserValue
        {
            get { return _uservalue; }
            set { _uservalue = value; }
        }
    }
    /// <summary>
    /// 桌面菜单
    /// </summary>
    public class DesktopIco : PubInfo 
    {        
         BasePage Bp = new BasePage();

         /// <summary>
         /// Data must hold at least one row, because Rows[0] throws IndexOutOfRangeException on an
         /// empty table. A DBNull cell becomes an empty string through ToString. SaveIco leaves s
         /// empty, so it returns "".
         /// </summary>
         public override string Operate(string OpType, DataTable Data)
         {
             string s = "";
             DataSet ds =new DataSet();
             DataRow dr = Data.Rows[0];
             switch (OpType)
             {
                 case "SaveIco": 
                     Save(dr["UserKey"].ToString(), dr["UserValue"].ToString());
                     break;
                 case "GetIco": 
                     s = GetDeskIco(dr["UserKey"].ToString());
                     break;
             }
             return s;
         }

        /// <summary>
        /// 保存桌面菜单
        /// </summary>
        private void Save(string UserKey, string UserValue)
        {

            IDbConnection Conn = new SqlConnection(PubConstant.PrivateConnectionString);
            Tb_User_DeskIco Temp = new Tb_User_DeskIco();
            string querySql;

            {
                querySql = "SELECT * FROM Tb_User_DeskIco where Id=@Id";
                // SingleOrDefault gives null when no row has this Id and throws
                // InvalidOperationException when more than one does. The result only decides
                // between Update and Insert.
                Temp = Conn.Query<Tb_User_DeskIco>(querySql, new { Id = UserKey }).SingleOrDefault();
            }

            if (Temp != null)
            {
                Tb_User_DeskIco item = new Tb_User_DeskIco();
                item.Id = UserKey;
                item.UserValue = UserValue;
                Conn.Update(item);
            }
            else
            {
                Tb_User_DeskIco item = new Tb_User_DeskIco();
                item.Id = UserKey.ToString();
                item.UserValue = UserValue.ToString();
                Conn.Insert(item);
            }


        }

        /// <summary>
        /// 获取桌面菜单
        /// </summary>
        public static string GetDeskIco(string UserKey)
        {
      
            IDbConnection Conn = new SqlConnection(PubConstant.PrivateConnectionString);
            Tb_User_DeskIco Temp = new Tb_User_DeskIco();
            string querySql = "SELECT * FROM Tb_User_DeskIco WHERE Id=@Id";
            Temp = Conn.Query<Tb_User_DeskIco>(querySql, new { Id = UserKey }, commandType: CommandType.Text).SingleOrDefault();           
            if (Temp != null)
            return Temp.UserValue.ToString();
            else
            return "";
            
        }
     
    }
    #endregion
}
