/*
 * Stores one posted job opening as plain fields behind get/set properties, tied to an account by
 * UserId and identified by the int iZPId. No property validates or derives anything, so every rule
 * about ranges, pairing or timestamps is left to the code that fills the object. [Serializable]
 * lets runtime serialization copy all private fields, including the click counter and both
 * timestamps.
 */
using System;

namespace Model
{
    /// <summary>
    /// comAddZP
    /// </summary>
    [Serializable]
    public class comAddZP
    {
        public comAddZP()
        { }

        private int _izpid;
        private System.Guid _userid;
        private string _vcpostname;
        private string _vcpostclass;
        private string _vcpostxz;
        /// <summary>
        /// _ipostzpcount accepts any int, including zero or negatives; no range is enforced here.
        /// </summary>
        private int _ipostzpcount;
        private string _vccityid;
        private string _textpostcontent;
        /// <summary>
        /// Both salary values are strings, so a caller comparing or sorting by pay has to parse
        /// them first; as strings, "10000" sorts before "9000" because characters are compared, not
        /// amounts.
        /// </summary>
        private string _vcpostsalary;
        private string _vcpostsalaryot;
        private string _vcpostworkhis;
        private string _vcxlid;
        /// <summary>
        /// The two language slots each pair a name field with a level field; the pairs are
        /// independent, so a level can be set without its language or the reverse.
        /// </summary>
        private string _vcpostyy1;
        private string _vcpostyy1class;
        private string _vcpostyy2;
        private string _vcpostyy2class;
        /// <summary>
        /// Neither _vcposttime nor _datepostupdate is stamped automatically; both stay
        /// DateTime.MinValue until a caller assigns them, so creation and update times must be set
        /// explicitly.
        /// </summary>
        private System.DateTime _vcposttime;
        /// <summary>
        /// _siposttype is an int code whose values are not defined in this class, so any int is
        /// accepted.
        /// </summary>
        private int _siposttype;
        /// <summary>
        /// _iclickCount starts at 0 and has no increment helper; counting a view means reading the
        /// value, adding one and writing it back.
        /// </summary>
        private int _iclickCount;
        private System.DateTime _datepostupdate;

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int iZPId
        {
            get { return _izpid; }
            set { _izpid = value; }
        }

        /// <summary>
        /// 引用公司简历表
        /// </summary>
        public System.Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        public int iclickCount
        {
            get { return _iclickCount; }
            set { _iclickCount = value; }
        }

        /// <summary>
        /// 职位名称
        /// </summary>
        public string vcPostName
        {
            get { return _vcpostname; }
            set { _vcpostname = value; }
        }

        /// <summary>
        /// 职位类别
        /// </summary>
        public string vcPostClass
        {
            get { return _vcpostclass; }
            set { _vcpostclass = value; }
        }

        /// <summary>
        /// 职位性质
        /// </summary>
        public string vcPostXZ
        {
            get { return _vcpostxz; }
            set { _vcpostxz = value; }
        }

        /// <summary>
        /// 计划招聘人数
        /// </summary>
        public int iPostZPCount
        {
            get { return _ipostzpcount; }
            set { _ipostzpcount = value; }
        }

        /// <summary>
        /// 工作城市
        /// </summary>
        public string vcCityId
        {
            get { return _vccityid; }
            set { _vccityid = value; }
        }

        /// <summary>
        /// 职位描述
        /// </summary>
        public string textPostContent
        {
            get { return _textpostcontent; }
            set { _textpostcontent = value; }
        }

        /// <summary>
        /// 薪资基础
        /// </summary>
        public string vcPostSalary
        {
            get { return _vcpostsalary; }
            set { _vcpostsalary = value; }
        }

        /// <summary>
        /// 税前/月
        /// </summary>
        public string vcPostSalaryOt
        {
            get { return _vcpostsalaryot; }
            set { _vcpostsalaryot = value; }
        }

        /// <summary>
        /// 工作经验
        /// </summary>
        public string vcPostWorkHis
        {
            get { return _vcpostworkhis; }
            set { _vcpostworkhis = value; }
        }

        /// <summary>
        /// 学历
        /// </summary>
        public string vcXLId
        {
            get { return _vcxlid; }
            set { _vcxlid = value; }
        }

        /// <summary>
        /// 语言1
        /// </summary>
        public string vcPostYY1
        {
            get { return _vcpostyy1; }
            set { _vcpostyy1 = value; }
        }

        /// <summary>
        /// 语言等级1
        /// </summary>
        public string vcPostYY1class
        {
            get { return _vcpostyy1class; }
            set { _vcpostyy1class = value; }
        }

        /// <summary>
        /// 语言2
        /// </summary>
        public string vcPostYY2
        {
            get { return _vcpostyy2; }
            set { _vcpostyy2 = value; }
        }

        /// <summary>
        /// 语言等级2
        /// </summary>
        public string vcPostYY2class
        {
            get { return _vcpostyy2class; }
            set { _vcpostyy2class = value; }
        }

        /// <summary>
        /// 职位创建时间
        /// </summary>
        public System.DateTime vcPostTime
        {
            get { return _vcposttime; }
            set { _vcposttime = value; }
        }

        /// <summary>
        /// 职位类型（全职的，兼职的，暑假工的。。。。。）
        /// </summary>
        public int siPostType
        {
            get { return _siposttype; }
            set { _siposttype = value; }
        }

        public System.DateTime datepostupdate
        {
            get { return _datepostupdate; }
            set { _datepostupdate = value; }
        }

        #endregion
    }
}
