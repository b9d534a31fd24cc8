/*
 * Holds the main record of one personal resume, keyed by the int iJLId that education and
 * work-history entries also carry, and owned by a user Guid. It groups a title and
 * self-evaluation, recent job and industry codes, current and hoped-for pay as decimal amounts
 * with separate type strings, language and English fields, a click count and creation and update
 * times. Every property just stores or returns its field; nothing derives one value from another.
 */
using System;

namespace Model
{
    /// <summary>
    /// 个人简历实体。
    /// </summary>
    [Serializable]
    public class perjl
    {
        public perjl()
        { }

        private int _ijlid;
        private System.Guid _userid;
        private string _vcjltitle;
        private string _textjlpj;
        private string _vchyid;
        private string _vczysid;
        /// <summary>
        /// _vchyid, _vczysid and _vczwclassid are code strings whose allowed values are not defined
        /// in this class.
        /// </summary>
        private string _vczwclassid;
        /// <summary>
        /// _ijljobyear is a stored int, not computed from _datejljobstime, so the two can disagree
        /// unless the caller updates both.
        /// </summary>
        private int _ijljobyear;
        private string _vcjljobxz;
        private string _vcjljobhy;
        private string _vcjljobzy;
        /// <summary>
        /// _vccityid is a string like the city fields of the other models.
        /// </summary>
        private string _vccityid;
        private System.DateTime _datejljobstime;
        /// <summary>
        /// Each pay amount is a decimal paired with a type string; the amount alone carries no
        /// unit, so a value such as 8000 means something only together with its type text.
        /// </summary>
        private string _vcjlnowxst;
        private decimal _mjlnowxs;
        private string _vcjlhopexst;
        /// <summary>
        /// Both decimals default to 0m, so an unset amount reads as zero and cannot be told apart
        /// from an explicit zero.
        /// </summary>
        private decimal _mjlhopexs;
        /// <summary>
        /// _datejladd and _dateJLupdate are separate and neither is set on construction; an
        /// untouched resume shows DateTime.MinValue for both.
        /// </summary>
        private System.DateTime _datejladd;
        /// <summary>
        /// The two language slots have the same name-and-level shape as the language pairs on job
        /// postings; nothing checks that a level is set only together with its name.
        /// </summary>
        private string _vcyy1;
        private string _vcyyclass1;
        private string _vcyy2;
        private string _vcyyclass2;
        /// <summary>
        /// _vcenclass and _vcenky are strings, so any score in _vcenky is text and must be parsed
        /// before numeric comparison.
        /// </summary>
        private string _vcenclass;
        private string _vcenky;
        /// <summary>
        /// _iclickcount starts at 0 and has no increment helper; a view is counted by reading,
        /// adding one and writing back.
        /// </summary>
        private int _iclickcount;
        private System.DateTime _dateJLupdate;

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int iJLId
        {
            get { return _ijlid; }
            set { _ijlid = value; }
        }

        /// <summary>
        /// 引用简历表
        /// </summary>
        public System.Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        /// <summary>
        /// 简历标题
        /// </summary>
        public string vcJLTitle
        {
            get { return _vcjltitle; }
            set { _vcjltitle = value; }
        }

        /// <summary>
        /// 个人评价
        /// </summary>
        public string textJLPJ
        {
            get { return _textjlpj; }
            set { _textjlpj = value; }
        }

        /// <summary>
        /// 最近行业类别
        /// </summary>
        public string vcHYId
        {
            get { return _vchyid; }
            set { _vchyid = value; }
        }

        /// <summary>
        /// 最近专业类别
        /// </summary>
        public string vcZYSId
        {
            get { return _vczysid; }
            set { _vczysid = value; }
        }

        /// <summary>
        /// 最近职务类别
        /// </summary>
        public string vcZWClassId
        {
            get { return _vczwclassid; }
            set { _vczwclassid = value; }
        }

        /// <summary>
        /// 最近工作年限
        /// </summary>
        public int iJLJobYear
        {
            get { return _ijljobyear; }
            set { _ijljobyear = value; }
        }

        /// <summary>
        /// 最近工作性质
        /// </summary>
        public string vcJLJobXZ
        {
            get { return _vcjljobxz; }
            set { _vcjljobxz = value; }
        }

        /// <summary>
        /// 最近工作行业
        /// </summary>
        public string vcJLJobHY
        {
            get { return _vcjljobhy; }
            set { _vcjljobhy = value; }
        }

        /// <summary>
        /// 最近工作专业
        /// </summary>
        public string vcJLJobZY
        {
            get { return _vcjljobzy; }
            set { _vcjljobzy = value; }
        }

        /// <summary>
        /// 最近工作城市
        /// </summary>
        public string vcCityId
        {
            get { return _vccityid; }
            set { _vccityid = value; }
        }

        /// <summary>
        /// 最近工作开始日期
        /// </summary>
        public System.DateTime dateJLJobSTime
        {
            get { return _datejljobstime; }
            set { _datejljobstime = value; }
        }

        /// <summary>
        /// 当前薪金类型
        /// </summary>
        public string vcJLNowXST
        {
            get { return _vcjlnowxst; }
            set { _vcjlnowxst = value; }
        }

        /// <summary>
        /// 当前薪金
        /// </summary>
        public decimal mJLNowXS
        {
            get { return _mjlnowxs; }
            set { _mjlnowxs = value; }
        }

        /// <summary>
        /// 期望薪金类型
        /// </summary>
        public string vcJLHopeXST
        {
            get { return _vcjlhopexst; }
            set { _vcjlhopexst = value; }
        }

        /// <summary>
        /// 期望薪金
        /// </summary>
        public decimal mJLHopeXS
        {
            get { return _mjlhopexs; }
            set { _mjlhopexs = value; }
        }

        /// <summary>
        /// 简历创建日期
        /// </summary>
        public System.DateTime dateJLAdd
        {
            get { return _datejladd; }
            set { _datejladd = value; }
        }

        /// <summary>
        /// 语言1
        /// </summary>
        public string vcYY1
        {
            get { return _vcyy1; }
            set { _vcyy1 = value; }
        }

        /// <summary>
        /// 语言等级1
        /// </summary>
        public string vcyyClass1
        {
            get { return _vcyyclass1; }
            set { _vcyyclass1 = value; }
        }

        /// <summary>
        /// 语言2
        /// </summary>
        public string vcYY2
        {
            get { return _vcyy2; }
            set { _vcyy2 = value; }
        }

        /// <summary>
        /// 语言等级2
        /// </summary>
        public string vcyyClass2
        {
            get { return _vcyyclass2; }
            set { _vcyyclass2 = value; }
        }

        /// <summary>
        /// 英语等级
        /// </summary>
        public string vcenclass
        {
            get { return _vcenclass; }
            set { _vcenclass = value; }
        }

        /// <summary>
        /// 英语成绩
        /// </summary>
        public string vcenky
        {
            get { return _vcenky; }
            set { _vcenky = value; }
        }
         /// <summary>
         /// 点击量
         /// </summary>
        public int iclickcount
        {
            get { return _iclickcount; }
            set { _iclickcount = value; }
        }

        public System.DateTime dateJLupdate
        {
            get { return _dateJLupdate; }
            set { _dateJLupdate = value; }
        }

        #endregion
    }
}
