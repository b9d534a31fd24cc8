/*
 * Holds one work-history entry linked to a resume by the int iJLId, with a company name, a
 * DateTime range and free-text details; all properties are plain field accessors.
 */
using System;

namespace Model
{
    /// <summary>
    /// perJobJY
    /// </summary>
    [Serializable]
    public class perJobJY
    {
        public perJobJY()
        { }

        private int _ijobid;
        private string _vccommpanyn;
        /// <summary>
        /// dateJobTimeS and dateJobTimeE are not checked against each other, and an unset end stays
        /// DateTime.MinValue, so end minus start on such an entry gives a negative TimeSpan.
        /// </summary>
        private System.DateTime _datejobtimes;
        private System.DateTime _datejobtimee;
        private string _vcjobzw;
        /// <summary>
        /// _vccityid is a string, like the city fields on the other models, so no conversion is
        /// needed to compare them.
        /// </summary>
        private string _vccityid;
        private string _textjobzz;
        private int _ijlid;
        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int iJobId
        {
            get{ return _ijobid;}
            set{ _ijobid=value;}
        }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string vcCommpanyN
        {
            get{ return _vccommpanyn;}
            set{ _vccommpanyn=value;}
        }

        /// <summary>
        /// 工作开始时间
        /// </summary>
        public System.DateTime dateJobTimeS
        {
            get{ return _datejobtimes;}
            set{ _datejobtimes=value;}
        }

        /// <summary>
        /// 工作结束时间
        /// </summary>
        public System.DateTime dateJobTimeE
        {
            get{ return _datejobtimee;}
            set{ _datejobtimee=value;}
        }

        /// <summary>
        /// 工作职位
        /// </summary>
        public string vcJobZW
        {
            get{ return _vcjobzw;}
            set{ _vcjobzw=value;}
        }

        /// <summary>
        /// 工作城市
        /// </summary>
        public string vcCityId
        {
            get{ return _vccityid;}
            set{ _vccityid=value;}
        }

        /// <summary>
        /// 工作职责
        /// </summary>
        public string textJobZZ
        {
            get{ return _textjobzz;}
            set{ _textjobzz=value;}
        }

        /// <summary>
        /// 外键
        /// </summary>
        public int iJLId
        {
            get{ return _ijlid;}
            set{ _ijlid=value;}
        }
        #endregion
    }
}
