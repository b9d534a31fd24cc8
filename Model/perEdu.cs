/*
 * Holds one education entry tied to a resume through the int iJLId, with a school name, a level, a
 * date range and several descriptive strings; each property reads or writes its field directly.
 */
using System;

namespace Model
{
    /// <summary>
    /// 个人实体（教育经历）
    /// </summary>
    [Serializable]
    public class perEdu
    {
        public perEdu()
        { }

        private int _ieduid;
        private string _vceduschool;
        /// <summary>
        /// The property for this field is spelled VCXLId, with different casing from the vcXLId
        /// used on other models, so name-based mapping must match that case exactly.
        /// </summary>
        private string _vcxlid;
        /// <summary>
        /// Start and end dates are independent; nothing ensures the end follows the start, and an
        /// unset end reads DateTime.MinValue, which sorts before any real start date.
        /// </summary>
        private System.DateTime _datestarttime;
        private System.DateTime _dateendtime;
        private string _vczytype;
        private string _vczyname;
        private string _vccity;
        private string _textzycontent;
        /// <summary>
        /// _ijlid reads 0 when unset, and nothing here rejects that value.
        /// </summary>
        private int _ijlid;
        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int iEduID
        {
            get { return _ieduid; }
            set { _ieduid = value; }
        }

        /// <summary>
        /// 学校名称
        /// </summary>
        public string vcEduSchool
        {
            get { return _vceduschool; }
            set { _vceduschool = value; }
        }

        /// <summary>
        /// 学历
        /// </summary>
        public string VCXLId
        {
            get { return _vcxlid; }
            set { _vcxlid = value; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public System.DateTime dateStartTime
        {
            get { return _datestarttime; }
            set { _datestarttime = value; }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public System.DateTime dateEndTime
        {
            get { return _dateendtime; }
            set { _dateendtime = value; }
        }

        /// <summary>
        /// 职业类别
        /// </summary>
        public string vcZYType
        {
            get { return _vczytype; }
            set { _vczytype = value; }
        }

        /// <summary>
        /// 职业名称
        /// </summary>
        public string vcZYName
        {
            get { return _vczyname; }
            set { _vczyname = value; }
        }

        /// <summary>
        /// 城市
        /// </summary>
        public string vcCity
        {
            get { return _vccity; }
            set { _vccity = value; }
        }

        /// <summary>
        /// 职业具体描述
        /// </summary>
        public string textZYContent
        {
            get { return _textzycontent; }
            set { _textzycontent = value; }
        }

        /// <summary>
        /// 引用简历ID
        /// </summary>
        public int iJLId
        {
            get { return _ijlid; }
            set { _ijlid = value; }
        }

        #endregion

    }
}
