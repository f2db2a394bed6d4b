/*
 * Two plain data holders: a room record and a customer record, with the room carrying a list of
 * customers. Every value, including areas, ratios and dates, is a string behind a private field
 * and a pass-through property. No parsing, validation or formatting happens here, so any
 * conversion is up to the code that fills or reads these objects. The two classes meet only
 * through the room's CustomersList reference.
 */
using System.Collections.Generic;
using System.Web;

namespace Libraries
{
    /// <summary>
    /// 房屋实体类
    /// </summary>
    public class BRATARENRoom
    {
        /// <summary>
        /// Every backing field in this class is a string with no initializer, so each property
        /// reads null until it is set. The setters store whatever they receive, with no trimming or
        /// checks.
        /// </summary>
        private string _bldid;
        /// <summary>
        /// 楼宇编号
        /// </summary>
        public string bldid
        {
            get { return _bldid; }
            set { _bldid = value; }
        }
        private string _bldname;
        /// <summary>
        /// 楼宇名称
        /// </summary>
        public string bldname
        {
            get { return _bldname; }
            set { _bldname = value; }
        }
        private string _roomid;
        /// <summary>
        /// 房屋代码
        /// </summary>
        public string roomid
        {
            get { return _roomid; }
            set { _roomid = value; }
        }
        private string _roomname;
        /// <summary>
        /// 房屋名称
        /// </summary>
        public string roomname
        {
            get { return _roomname; }
            set { _roomname = value; }
        }
        private string _unit;
        /// <summary>
        /// 单元
        /// </summary>
        public string unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        private string _stair;
        /// <summary>
        /// 梯号
        /// </summary>
        public string stair
        {
            get { return _stair; }
            set { _stair = value; }
        }
        private string _roomno;
        /// <summary>
        /// 房间号
        /// </summary>
        public string roomno
        {
            get { return _roomno; }
            set { _roomno = value; }
        }
        /// <summary>
        /// This area and inarea, gtarea, hyscmj and bjj_dxsarea are held as text. A caller must
        /// parse them before summing or comparing them, and a value such as '89.50' keeps its
        /// trailing zero exactly as supplied.
        /// </summary>
        private string _cjarea;
        /// <summary>
        /// 套内建筑面积
        /// </summary>
        public string cjarea
        {
            get { return _cjarea; }
            set { _cjarea = value; }
        }
        private string _inarea;
        /// <summary>
        /// 阳台显示面积
        /// </summary>
        public string inarea
        {
            get { return _inarea; }
            set { _inarea = value; }
        }
        private string _gtarea;
        /// <summary>
        /// 公摊建筑面积
        /// </summary>
        public string gtarea
        {
            get { return _gtarea; }
            set { _gtarea = value; }
        }
        private string _hyscmj;
        /// <summary>
        /// 合用首层面积
        /// </summary>
        public string hyscmj
        {
            get { return _hyscmj; }
            set { _hyscmj = value; }
        }
        private string _bjj_dxsarea;
        /// <summary>
        /// 独用阳台面积
        /// </summary>
        public string bjj_dxsarea
        {
            get { return _bjj_dxsarea; }
            set { _bjj_dxsarea = value; }
        }
        /// <summary>
        /// The ratio is also text, so no rounding or numeric range is enforced here. Whatever
        /// string is stored is the value read back.
        /// </summary>
        private string _gtb;
        /// <summary>
        /// 共摊系数
        /// </summary>
        public string gtb
        {
            get { return _gtb; }
            set { _gtb = value; }
        }
        private string _stru;
        /// <summary>
        /// 房结构
        /// </summary>
        public string stru
        {
            get { return _stru; }
            set { _stru = value; }
        }
        private string _huxing;
        /// <summary>
        /// 房型
        /// </summary>
        public string huxing
        {
            get { return _huxing; }
            set { _huxing = value; }
        }
        private string _cg;
        /// <summary>
        /// 层高
        /// </summary>
        public string cg
        {
            get { return _cg; }
            set { _cg = value; }
        }
        private string _ownershiptype;
        /// <summary>
        /// 产权属性
        /// </summary>
        public string ownershiptype
        {
            get { return _ownershiptype; }
            set { _ownershiptype = value; }
        }
        private string _usenature;
        /// <summary>
        /// 使用性质
        /// </summary>
        public string usenature
        {
            get { return _usenature; }
            set { _usenature = value; }
        }
        /// <summary>
        /// state, usestate and roomtype are free strings. This class defines no set of allowed
        /// codes, so matching on them depends on the values the filling code writes.
        /// </summary>
        private string _state;
        /// <summary>
        /// 销售状态
        /// </summary>
        public string state
        {
            get { return _state; }
            set { _state = value; }
        }
        private string _roomtype;
        /// <summary>
        /// 房屋类型
        /// </summary>
        public string roomtype
        {
            get { return _roomtype; }
            set { _roomtype = value; }
        }
        private string _usestate;
        /// <summary>
        /// 使用状态
        /// </summary>
        public string usestate
        {
            get { return _usestate; }
            set { _usestate = value; }
        }
        private string _hycode;
        /// <summary>
        /// 合约编号
        /// </summary>
        public string hycode
        {
            get { return _hycode; }
            set { _hycode = value; }
        }
        /// <summary>
        /// This date and manageFeeDate are strings with no format imposed. Two rooms may carry
        /// different date layouts, and comparing them as strings need not follow calendar order.
        /// </summary>
        private string _htsldate;
        /// <summary>
        /// 交房日期
        /// </summary>
        public string htsldate
        {
            get { return _htsldate; }
            set { _htsldate = value; }
        }
        private string _roomsort;
        /// <summary>
        /// 房屋用途
        /// </summary>
        public string roomsort
        {
            get { return _roomsort; }
            set { _roomsort = value; }
        }
        private string _manageFeeDate;
        /// <summary>
        /// 物业费计费起始日期
        /// </summary>
        public string manageFeeDate
        {
            get { return _manageFeeDate; }
            set { _manageFeeDate = value; }
        }
        /// <summary>
        /// timestamp is a plain string as well. This class never compares or refreshes it; it
        /// changes only through the setter.
        /// </summary>
        private string _timestamp;
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        /// <summary>
        /// 客户信息列表
        /// </summary>
        private List<BRATARENCustomer> _CustomersList;
        /// <summary>
        /// CustomersList starts as null, not as an empty list, so check for null before iterating.
        /// The setter keeps the given reference, so later changes to that list show through this
        /// property.
        /// </summary>
        public List<BRATARENCustomer> CustomersList
        {
            get { return _CustomersList; }
            set { _CustomersList = value; }
        }
    }
    /// <summary>
    /// 客户实体类
    /// </summary>
    public class BRATARENCustomer
    {
        /// <summary>
        /// Holds a room code string as given. Nothing here links it to a BRATARENRoom.
        /// </summary>
        private string _roomid;
        /// <summary>
        /// 房屋代码
        /// </summary>
        public string roomid
        {
            get { return _roomid; }
            set { _roomid = value; }
        }
        /// <summary>
        /// The customer fields follow the same pattern as the room's: string backing fields that
        /// start as null and accept any value.
        /// </summary>
        private string _cstname;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string cstname
        {
            get { return _cstname; }
            set { _cstname = value; }
        }
        private string _card;
        /// <summary>
        /// 证件类型
        /// </summary>
        public string card
        {
            get { return _card; }
            set { _card = value; }
        }
        /// <summary>
        /// Because the ID number is a string, leading zeros and trailing letters are kept intact,
        /// which a numeric type would lose or reject.
        /// </summary>
        private string _cardid;
        /// <summary>
        /// 证件号码
        /// </summary>
        public string cardid
        {
            get { return _cardid; }
            set { _cardid = value; }
        }
        private string _cstxb;
        /// <summary>
        /// 性别
        /// </summary>
        public string cstxb
        {
            get { return _cstxb; }
            set { _cstxb = value; }
        }
        private string _csttel;
        /// <summary>
        /// 固定电话
        /// </summary>
        public string csttel
        {
            get { return _csttel; }
            set { _csttel = value; }
        }
        /// <summary>
        /// The fixed and mobile numbers are stored separately and unvalidated, and either stays
        /// null if it is never set.
        /// </summary>
        private string _csthandtel;
        /// <summary>
        /// 移动电话
        /// </summary>
        public string csthandtel
        {
            get { return _csthandtel; }
            set { _csthandtel = value; }
        }
        private string _cstaddr;
        /// <summary>
        /// 通讯地址
        /// </summary>
        public string cstaddr
        {
            get { return _cstaddr; }
            set { _cstaddr = value; }
        }
        /// <summary>
        /// This field shares the name roomsort with the room class but is a separate customer
        /// field. Setting one never changes the other.
        /// </summary>
        private string _roomsort;
        /// <summary>
        /// 账户类型
        /// </summary>
        public string roomsort
        {
            get { return _roomsort; }
            set { _roomsort = value; }
        }
        private string _timestamp;
        /// <summary>
        /// 时间戳
        /// </summary>
        public string timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
    }
}
