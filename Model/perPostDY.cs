/*
 * Stores one saved job-search subscription for a user: a name, a set of string filter criteria, a
 * bool check flag, a timing int and the time of the last query. The criteria share names and
 * string types with the fields of searchpost, but here they start as null while searchpost starts
 * them as empty strings, so values copied across from an unset subscription arrive as null.
 * Properties only read and write their fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// perPostDY
    /// </summary>
    [Serializable]
    public class perPostDY
    {
        public perPostDY()
        { }

        private int _ipostdyid;
        private System.Guid _userid;
        private string _ipostsearchname;
        /// <summary>
        /// _ipostdytime is an int with no unit or range enforced here; it reads 0 when unset.
        /// </summary>
        private int _ipostdytime;
        /// <summary>
        /// _ipostdyemail is a string rather than a bool, so callers read and write it as text.
        /// </summary>
        private string _ipostdyemail;
        private string _vcpostclass;
        private string _vcposthyclass;
        private string _vcpostaddress;
        private string _vcpostkey;
        /// <summary>
        /// _vcposttime is a string, not a DateTime, so date filtering based on it needs parsing by
        /// the caller.
        /// </summary>
        private string _vcposttime;
        /// <summary>
        /// _vcpostcheck is a bool that starts false, so a new subscription is unchecked until set.
        /// </summary>
        private bool _vcpostcheck;
        /// <summary>
        /// _vcxzid has no same-named field in searchpost, while searchpost's vcRoles has none here.
        /// </summary>
        private string _vcxzid;
        private string _vccomgm;
        private string _vcpostsalary;
        private string _vcpostxz;
        private string _vcpostworkhis;
        private string _vcxlid;
        /// <summary>
        /// _dateUpdateTime is not refreshed by this class; whoever runs the query must write the
        /// new time back, or it keeps its old value (DateTime.MinValue if never set).
        /// </summary>
        private System.DateTime _dateUpdateTime;
        /// <summary>
        /// 上次查询的时间
        /// </summary>
        public System.DateTime dateUpdateTime
        {
            get { return _dateUpdateTime; }
            set { _dateUpdateTime = value; }
        }
 
        /// <summary>
        /// 主键
        /// </summary>
        public int iPostDYID
        {
            get{ return _ipostdyid;}
            set{ _ipostdyid=value;}
        }
        /// <summary>
        /// 引用简历表
        /// </summary>
        public System.Guid UserId
        {
            get{ return _userid;}
            set{ _userid=value;}
        }
        /// <summary>
        /// 订阅名称
        /// </summary>
        public string iPostSearchName
        {
            get{ return _ipostsearchname;}
            set{ _ipostsearchname=value;}
        }
        /// <summary>
        /// 查询用时
        /// </summary>
        public int iPostDYTime
        {
            get{ return _ipostdytime;}
            set{ _ipostdytime=value;}
        }
        /// <summary>
        /// 是否通过邮件订阅职位
        /// </summary>
        public string iPostDYEmail
        {
            get{ return _ipostdyemail;}
            set{ _ipostdyemail=value;}
        }
        /// <summary>
        /// 职位类别
        /// </summary>
        public string vcPostClass
        {
            get{ return _vcpostclass;}
            set{ _vcpostclass=value;}
        }
        /// <summary>
        /// 行业类别
        /// </summary>
        public string vcPostHYClass
        {
            get{ return _vcposthyclass;}
            set{ _vcposthyclass=value;}
        }
        /// <summary>
        /// 工作地点
        /// </summary>
        public string vcPostAddress
        {
            get{ return _vcpostaddress;}
            set{ _vcpostaddress=value;}
        }
        /// <summary>
        /// 关键字
        /// </summary>
        public string vcPostKey
        {
            get{ return _vcpostkey;}
            set{ _vcpostkey=value;}
        }
        /// <summary>
        /// 发布日期
        /// </summary>
        public string vcPostTime
        {
            get{ return _vcposttime;}
            set{ _vcposttime=value;}
        }
        public bool vcPostCheck
        {
            get { return _vcpostcheck; }
            set { _vcpostcheck = value; }
        }
        /// <summary>
        /// 企业性质
        /// </summary>
        public string vcXZId
        {
            get{ return _vcxzid;}
            set{ _vcxzid=value;}
        }
        /// <summary>
        /// 公司规模
        /// </summary>
        public string vcComGM
        {
            get{ return _vccomgm;}
            set{ _vccomgm=value;}
        }
        /// <summary>
        /// 职位薪资
        /// </summary>
        public string vcPostSalary
        {
            get{ return _vcpostsalary;}
            set{ _vcpostsalary=value;}
        }
        /// <summary>
        /// 职位性质
        /// </summary>
        public string vcPostXZ
        {
            get{ return _vcpostxz;}
            set{ _vcpostxz=value;}
        }
        /// <summary>
        /// 职位经验
        /// </summary>
        public string vcPostWorkHis
        {
            get{ return _vcpostworkhis;}
            set{ _vcpostworkhis=value;}
        }
        /// <summary>
        /// 学历
        /// </summary>
        public string vcXLId
        {
            get{ return _vcxlid;}
            set{ _vcxlid=value;}
        }
        
    }
}
