/*
 * Holds one flat customer record as a view model. It mixes contact and identity details, bank
 * data, living and bed data, sale and lease dates, room location numbers and areas. Every property
 * is a plain get and set over its own private field, with no checks, conversions or links between
 * fields, so a value reads back exactly as it was assigned. The non-nullable value fields (CustID,
 * CustTypeID, UnCustID, PersonRole, MasterID, LiveID, RoomID, OldCustID, ArrearsSubID,
 * CustBedLiveNum, CustSynchCode) can't be null and start at their type's default, while the rest
 * start as null, so callers must check each kind accordingly.
 */
using System;

namespace Libraries.ViewModel
{

    public class view_HSPR_Customer_SaleFilter
    {

        /// <summary>
        /// CustID is a non-nullable long, so an unassigned customer reads as 0 rather than null.
        /// </summary>
        private long _custid;
        public long CustID
        {
            get { return this._custid; }
            set { this._custid = value; }
        }

        /// <summary>
        /// CommID is int? here, matching the contract class but not the long CommID in the business
        /// objectives class.
        /// </summary>
        private int? _commid;
        public int? CommID
        {
            get { return this._commid; }
            set { this._commid = value; }
        }

        /// <summary>
        /// CustTypeID is a non-nullable long, so an unset type reads as 0, which a null check won't
        /// detect.
        /// </summary>
        private long _custtypeid;
        public long CustTypeID
        {
            get { return this._custtypeid; }
            set { this._custtypeid = value; }
        }

        /// <summary>
        /// CustName sits beside Surname and Name, but none of them is built from the others;
        /// setting Surname and Name leaves CustName as it was.
        /// </summary>
        private string _custname;
        public string CustName
        {
            get { return this._custname; }
            set { this._custname = value; }
        }

        /// <summary>
        /// FixedTel, MobilePhone, FaxTel and EMail are stored as given, with no format or null
        /// check; BindMobile further down is a separate field and is not kept in step with
        /// MobilePhone.
        /// </summary>
        private string _fixedtel;
        public string FixedTel
        {
            get { return this._fixedtel; }
            set { this._fixedtel = value; }
        }

        private string _mobilephone;
        public string MobilePhone
        {
            get { return this._mobilephone; }
            set { this._mobilephone = value; }
        }

        private string _faxtel;
        public string FaxTel
        {
            get { return this._faxtel; }
            set { this._faxtel = value; }
        }

        private string _email;
        public string EMail
        {
            get { return this._email; }
            set { this._email = value; }
        }

        private string _surname;
        public string Surname
        {
            get { return this._surname; }
            set { this._surname = value; }
        }

        private string _name;
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Sex is a string, not an enum or a code type, so any text is accepted.
        /// </summary>
        private string _sex;
        public string Sex
        {
            get { return this._sex; }
            set { this._sex = value; }
        }

        /// <summary>
        /// Birthday is nullable and unchecked, so null or any date, a future one included, is
        /// stored as given.
        /// </summary>
        private DateTime? _birthday;
        public DateTime? Birthday
        {
            get { return this._birthday; }
            set { this._birthday = value; }
        }

        private string _nationality;
        public string Nationality
        {
            get { return this._nationality; }
            set { this._nationality = value; }
        }

        private string _workunit;
        public string WorkUnit
        {
            get { return this._workunit; }
            set { this._workunit = value; }
        }

        /// <summary>
        /// PaperName and PaperCode are separate from BankPaperName and BankPaperCode further down;
        /// changing one pair does not touch the other.
        /// </summary>
        private string _papername;
        public string PaperName
        {
            get { return this._papername; }
            set { this._papername = value; }
        }

        private string _papercode;
        public string PaperCode
        {
            get { return this._papercode; }
            set { this._papercode = value; }
        }

        private string _passsign;
        public string PassSign
        {
            get { return this._passsign; }
            set { this._passsign = value; }
        }

        /// <summary>
        /// LegalRepr, Charge and Linkman each have their own Tel string; a contact name and its
        /// phone are set independently, so one can be null while the other is filled.
        /// </summary>
        private string _legalrepr;
        public string LegalRepr
        {
            get { return this._legalrepr; }
            set { this._legalrepr = value; }
        }

        private string _legalreprtel;
        public string LegalReprTel
        {
            get { return this._legalreprtel; }
            set { this._legalreprtel = value; }
        }

        private string _charge;
        public string Charge
        {
            get { return this._charge; }
            set { this._charge = value; }
        }

        private string _chargetel;
        public string ChargeTel
        {
            get { return this._chargetel; }
            set { this._chargetel = value; }
        }

        private string _linkman;
        public string Linkman
        {
            get { return this._linkman; }
            set { this._linkman = value; }
        }

        private string _linkmantel;
        public string LinkmanTel
        {
            get { return this._linkmantel; }
            set { this._linkmantel = value; }
        }

        /// <summary>
        /// BankName, BankIDs, BankAccount, BankAgreement and, further down, BankCode and BankNo are
        /// unrelated strings here; none is derived from another.
        /// </summary>
        private string _bankname;
        public string BankName
        {
            get { return this._bankname; }
            set { this._bankname = value; }
        }

        private string _bankids;
        public string BankIDs
        {
            get { return this._bankids; }
            set { this._bankids = value; }
        }

        private string _bankaccount;
        public string BankAccount
        {
            get { return this._bankaccount; }
            set { this._bankaccount = value; }
        }

        private string _bankagreement;
        public string BankAgreement
        {
            get { return this._bankagreement; }
            set { this._bankagreement = value; }
        }

        private string _inquirepwd;
        public string InquirePwd
        {
            get { return this._inquirepwd; }
            set { this._inquirepwd = value; }
        }

        private string _inquireaccount;
        public string InquireAccount
        {
            get { return this._inquireaccount; }
            set { this._inquireaccount = value; }
        }

        private string _memo;
        public string Memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }

        /// <summary>
        /// IsUnit and IsDelete are int? flags with three possible states, null, 0 or another
        /// number, so reading code must decide how to treat null.
        /// </summary>
        private int? _isunit;
        public int? IsUnit
        {
            get { return this._isunit; }
            set { this._isunit = value; }
        }

        private int? _isdelete;
        public int? IsDelete
        {
            get { return this._isdelete; }
            set { this._isdelete = value; }
        }

        private string _address;
        public string Address
        {
            get { return this._address; }
            set { this._address = value; }
        }

        private string _postcode;
        public string PostCode
        {
            get { return this._postcode; }
            set { this._postcode = value; }
        }

        private string _recipient;
        public string Recipient
        {
            get { return this._recipient; }
            set { this._recipient = value; }
        }

        private string _hobbies;
        public string Hobbies
        {
            get { return this._hobbies; }
            set { this._hobbies = value; }
        }

        /// <summary>
        /// LiveType1, LiveType2 and LiveType3 are separate int? fields, and LiveType further down
        /// is a fourth; none is derived from the others.
        /// </summary>
        private int? _livetype1;
        public int? LiveType1
        {
            get { return this._livetype1; }
            set { this._livetype1 = value; }
        }

        private int? _livetype2;
        public int? LiveType2
        {
            get { return this._livetype2; }
            set { this._livetype2 = value; }
        }

        private int? _livetype3;
        public int? LiveType3
        {
            get { return this._livetype3; }
            set { this._livetype3 = value; }
        }

        /// <summary>
        /// IsDebts and IsUsual are nullable ints set independently; an unset value is null, not 0.
        /// </summary>
        private int? _isdebts;
        public int? IsDebts
        {
            get { return this._isdebts; }
            set { this._isdebts = value; }
        }

        private int? _isusual;
        public int? IsUsual
        {
            get { return this._isusual; }
            set { this._isusual = value; }
        }

        /// <summary>
        /// RoomSigns is a single string and RoomCount a separate int?; RoomCount is not counted
        /// from RoomSigns, so the two can disagree.
        /// </summary>
        private string _roomsigns;
        public string RoomSigns
        {
            get { return this._roomsigns; }
            set { this._roomsigns = value; }
        }

        private int? _roomcount;
        public int? RoomCount
        {
            get { return this._roomcount; }
            set { this._roomcount = value; }
        }

        private string _job;
        public string Job
        {
            get { return this._job; }
            set { this._job = value; }
        }

        private string _mgradesign;
        public string MGradeSign
        {
            get { return this._mgradesign; }
            set { this._mgradesign = value; }
        }

        private string _bankcode;
        public string BankCode
        {
            get { return this._bankcode; }
            set { this._bankcode = value; }
        }

        private string _bankno;
        public string BankNo
        {
            get { return this._bankno; }
            set { this._bankno = value; }
        }

        /// <summary>
        /// CustSynchCode is a Guid, which is a value type, so it can't be null; an instance that
        /// was never assigned still holds the type's default, and a null check won't catch that.
        /// </summary>
        private Guid _custsynchcode;
        public Guid CustSynchCode
        {
            get { return this._custsynchcode; }
            set { this._custsynchcode = value; }
        }

        /// <summary>
        /// SynchFlag is int? and does not change when CustSynchCode is set.
        /// </summary>
        private int? _synchflag;
        public int? SynchFlag
        {
            get { return this._synchflag; }
            set { this._synchflag = value; }
        }

        /// <summary>
        /// SendCardDate and IsSendCard are set separately, and nothing ensures that a date is
        /// present only when the flag is set.
        /// </summary>
        private DateTime? _sendcarddate;
        public DateTime? SendCardDate
        {
            get { return this._sendcarddate; }
            set { this._sendcarddate = value; }
        }

        private int? _issendcard;
        public int? IsSendCard
        {
            get { return this._issendcard; }
            set { this._issendcard = value; }
        }

        /// <summary>
        /// UnCustID is a non-nullable long that defaults to 0 and is separate from CustID and
        /// OldCustID.
        /// </summary>
        private long _uncustid;
        public long UnCustID
        {
            get { return this._uncustid; }
            set { this._uncustid = value; }
        }

        private int? _isselfpay;
        public int? IsSelfPay
        {
            get { return this._isselfpay; }
            set { this._isselfpay = value; }
        }

        private string _payenpass;
        public string PayEnPass
        {
            get { return this._payenpass; }
            set { this._payenpass = value; }
        }

        /// <summary>
        /// PersonRole is a plain long rather than a nullable code, so it reads 0 when unset.
        /// </summary>
        private long _personrole;
        public long PersonRole
        {
            get { return this._personrole; }
            set { this._personrole = value; }
        }

        private string _organizecode;
        public string OrganizeCode
        {
            get { return this._organizecode; }
            set { this._organizecode = value; }
        }

        /// <summary>
        /// JoinDate, and RegisterDate further down, are nullable and independent of each other and
        /// of the other dates.
        /// </summary>
        private DateTime? _joindate;
        public DateTime? JoinDate
        {
            get { return this._joindate; }
            set { this._joindate = value; }
        }

        /// <summary>
        /// IsHostel and IsHostelBed further down are separate int? flags; setting one does not
        /// affect the other.
        /// </summary>
        private int? _ishostel;
        public int? IsHostel
        {
            get { return this._ishostel; }
            set { this._ishostel = value; }
        }

        private string _bindmobile;
        public string BindMobile
        {
            get { return this._bindmobile; }
            set { this._bindmobile = value; }
        }

        /// <summary>
        /// CustBedLiveState is int? while CustBedLiveNum is a non-nullable long; CustBedLiveDate
        /// and CustBedExitDate are nullable, and nothing checks their order.
        /// </summary>
        private int? _custbedlivestate;
        public int? CustBedLiveState
        {
            get { return this._custbedlivestate; }
            set { this._custbedlivestate = value; }
        }

        private long _custbedlivenum;
        public long CustBedLiveNum
        {
            get { return this._custbedlivenum; }
            set { this._custbedlivenum = value; }
        }

        private DateTime? _custbedlivedate;
        public DateTime? CustBedLiveDate
        {
            get { return this._custbedlivedate; }
            set { this._custbedlivedate = value; }
        }

        private DateTime? _custbedexitdate;
        public DateTime? CustBedExitDate
        {
            get { return this._custbedexitdate; }
            set { this._custbedexitdate = value; }
        }

        private DateTime? _registerdate;
        public DateTime? RegisterDate
        {
            get { return this._registerdate; }
            set { this._registerdate = value; }
        }

        /// <summary>
        /// ArrearsSubID is a non-nullable long, so an unset value reads as 0.
        /// </summary>
        private long _arrearssubid;
        public long ArrearsSubID
        {
            get { return this._arrearssubid; }
            set { this._arrearssubid = value; }
        }

        /// <summary>
        /// BankProvince, BankCity and BankInfo are plain strings, not validated against BankName or
        /// BankCode.
        /// </summary>
        private string _bankprovince;
        public string BankProvince
        {
            get { return this._bankprovince; }
            set { this._bankprovince = value; }
        }

        private string _bankcity;
        public string BankCity
        {
            get { return this._bankcity; }
            set { this._bankcity = value; }
        }

        private string _bankinfo;
        public string BankInfo
        {
            get { return this._bankinfo; }
            set { this._bankinfo = value; }
        }

        private string _bankpapername;
        public string BankPaperName
        {
            get { return this._bankpapername; }
            set { this._bankpapername = value; }
        }

        private string _bankpapercode;
        public string BankPaperCode
        {
            get { return this._bankpapercode; }
            set { this._bankpapercode = value; }
        }

        private string _bankmobilephone;
        public string BankMobilePhone
        {
            get { return this._bankmobilephone; }
            set { this._bankmobilephone = value; }
        }

        /// <summary>
        /// IsLeaseContract is an int? flag and is not derived from ContractSign or from the lease
        /// dates further down.
        /// </summary>
        private int? _isleasecontract;
        public int? IsLeaseContract
        {
            get { return this._isleasecontract; }
            set { this._isleasecontract = value; }
        }

        private int? _ishostelbed;
        public int? IsHostelBed
        {
            get { return this._ishostelbed; }
            set { this._ishostelbed = value; }
        }

        /// <summary>
        /// fdNo starts with a lowercase letter, unlike the other properties, so reflection or
        /// serializers that match names case-sensitively must use exactly that spelling.
        /// </summary>
        private string _fdno;
        public string fdNo
        {
            get { return this._fdno; }
            set { this._fdno = value; }
        }

        private string _custusername;
        public string CustUserName
        {
            get { return this._custusername; }
            set { this._custusername = value; }
        }

        /// <summary>
        /// MasterID is a non-nullable long that defaults to 0, and MasterName is a string set
        /// independently of it.
        /// </summary>
        private long _masterid;
        public long MasterID
        {
            get { return this._masterid; }
            set { this._masterid = value; }
        }

        private string _mastername;
        public string MasterName
        {
            get { return this._mastername; }
            set { this._mastername = value; }
        }

        /// <summary>
        /// LiveID and RoomID are non-nullable longs that start at 0, so an unset live record or
        /// room reads as 0.
        /// </summary>
        private long _liveid;
        public long LiveID
        {
            get { return this._liveid; }
            set { this._liveid = value; }
        }

        private long _roomid;
        public long RoomID
        {
            get { return this._roomid; }
            set { this._roomid = value; }
        }

        private int? _livetype;
        public int? LiveType
        {
            get { return this._livetype; }
            set { this._livetype = value; }
        }

        /// <summary>
        /// SubmitTime, FittingTime, StayTime, ChargingTime and ChargeTime are separate nullable
        /// times, and no order between them is enforced.
        /// </summary>
        private DateTime? _submittime;
        public DateTime? SubmitTime
        {
            get { return this._submittime; }
            set { this._submittime = value; }
        }

        private DateTime? _fittingtime;
        public DateTime? FittingTime
        {
            get { return this._fittingtime; }
            set { this._fittingtime = value; }
        }

        private DateTime? _staytime;
        public DateTime? StayTime
        {
            get { return this._staytime; }
            set { this._staytime = value; }
        }

        /// <summary>
        /// StayType and ChargeCause are free strings with no check on set.
        /// </summary>
        private string _staytype;
        public string StayType
        {
            get { return this._staytype; }
            set { this._staytype = value; }
        }

        private DateTime? _chargingtime;
        public DateTime? ChargingTime
        {
            get { return this._chargingtime; }
            set { this._chargingtime = value; }
        }

        private string _chargecause;
        public string ChargeCause
        {
            get { return this._chargecause; }
            set { this._chargecause = value; }
        }

        private DateTime? _chargetime;
        public DateTime? ChargeTime
        {
            get { return this._chargetime; }
            set { this._chargetime = value; }
        }

        /// <summary>
        /// ContractSign, RightsSign and PropertyUses are plain strings and are not checked against
        /// IsLeaseContract or IsSale.
        /// </summary>
        private string _contractsign;
        public string ContractSign
        {
            get { return this._contractsign; }
            set { this._contractsign = value; }
        }

        private string _rightssign;
        public string RightsSign
        {
            get { return this._rightssign; }
            set { this._rightssign = value; }
        }

        private string _propertyuses;
        public string PropertyUses
        {
            get { return this._propertyuses; }
            set { this._propertyuses = value; }
        }

        /// <summary>
        /// StartDate, EndDate and ReletDate are nullable and unchecked, so an EndDate earlier than
        /// StartDate is accepted as is.
        /// </summary>
        private DateTime? _startdate;
        public DateTime? StartDate
        {
            get { return this._startdate; }
            set { this._startdate = value; }
        }

        private DateTime? _enddate;
        public DateTime? EndDate
        {
            get { return this._enddate; }
            set { this._enddate = value; }
        }

        private DateTime? _reletdate;
        public DateTime? ReletDate
        {
            get { return this._reletdate; }
            set { this._reletdate = value; }
        }

        /// <summary>
        /// IsActive, IsDelLive and IsSale are int? flags set independently, each able to be null.
        /// </summary>
        private int? _isactive;
        public int? IsActive
        {
            get { return this._isactive; }
            set { this._isactive = value; }
        }

        private int? _isdellive;
        public int? IsDelLive
        {
            get { return this._isdellive; }
            set { this._isdellive = value; }
        }

        private int? _issale;
        public int? IsSale
        {
            get { return this._issale; }
            set { this._issale = value; }
        }

        /// <summary>
        /// OldCustID is a non-nullable long that defaults to 0 and is not compared with CustID
        /// here.
        /// </summary>
        private long _oldcustid;
        public long OldCustID
        {
            get { return this._oldcustid; }
            set { this._oldcustid = value; }
        }

        /// <summary>
        /// RoomSign holds one string, separate from RoomSigns above; neither is derived from the
        /// other.
        /// </summary>
        private string _roomsign;
        public string RoomSign
        {
            get { return this._roomsign; }
            set { this._roomsign = value; }
        }

        /// <summary>
        /// BuildSNum, UnitSNum, FloorSNum and RoomSNum are int? values with no range checks, and
        /// RoomSign is not composed from them.
        /// </summary>
        private int? _buildsnum;
        public int? BuildSNum
        {
            get { return this._buildsnum; }
            set { this._buildsnum = value; }
        }

        private int? _unitsnum;
        public int? UnitSNum
        {
            get { return this._unitsnum; }
            set { this._unitsnum = value; }
        }

        private int? _floorsnum;
        public int? FloorSNum
        {
            get { return this._floorsnum; }
            set { this._floorsnum = value; }
        }

        private int? _roomsnum;
        public int? RoomSNum
        {
            get { return this._roomsnum; }
            set { this._roomsnum = value; }
        }

        /// <summary>
        /// BuildArea and InteriorArea are decimal?; nothing checks that InteriorArea does not
        /// exceed BuildArea.
        /// </summary>
        private decimal? _buildarea;
        public decimal? BuildArea
        {
            get { return this._buildarea; }
            set { this._buildarea = value; }
        }

        private decimal? _interiorarea;
        public decimal? InteriorArea
        {
            get { return this._interiorarea; }
            set { this._interiorarea = value; }
        }

        /// <summary>
        /// ChangeUsername uses a lowercase n, unlike CustUserName, so any name-based mapping must
        /// match this exact spelling.
        /// </summary>
        private string _changeusername;
        public string ChangeUsername
        {
            get { return this._changeusername; }
            set { this._changeusername = value; }
        }
    }
}
