// ELBELIA Model class: a row of Tb_Key_KeyInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table Tb_Key_KeyInfo.</summary>
    [Serializable]
    public class Tb_Key_KeyInfo
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string CommID { get; set; }
        public string ID { get; set; }
        public string RegisterUserName { get; set; }
        /// <summary>
        /// State is a free string; this class enforces no set of states and no transitions between
        /// them.
        /// </summary>
        public string State { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string CustID { get; set; }
        public string RoomID { get; set; }
        public string DataType { get; set; }
        /// <summary>
        /// KeyCode and KeyName are strings, and this class checks neither their uniqueness nor
        /// their format.
        /// </summary>
        public string KeyCode { get; set; }
        public string KeyName { get; set; }
        public string KeyTypeID { get; set; }
        /// <summary>
        /// The six DateTime? dates are independent and all start null; nothing here orders them, so
        /// a lifted test such as ReturnDate &gt;= BorrowDate gives false, not an error, when either
        /// is unset.
        /// </summary>
        public DateTime? RegisterDate { get; set; }
        public DateTime? ReceiveDate { get; set; }
        public DateTime? RecoveryDate { get; set; }
        public DateTime? ReplaceDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public DateTime? BorrowDate { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
