/*
 * Holds one user notice with an int id, a user Guid, title and content strings, an int class code
 * and a start time, each behind a plain property.
 */
using System;

namespace Model
{
    /// <summary>
    /// 用户通知实体
    /// </summary>
    public class tzx
    {
        /// <summary>
        /// The class lacks [Serializable], so runtime binary serialization of an instance throws
        /// SerializationException.
        /// </summary>
        public tzx()
        { }

        private int _tzid;
        private System.Guid _tuid;
        private string _tztitle;
        private string _tzcontent;
        /// <summary>
        /// _tzclassid accepts any int and reads 0 when unset.
        /// </summary>
        private int _tzclassid;
        /// <summary>
        /// _tzstarttime stays DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime _tzstarttime;

        #region 属性

        public int tzid
        {
            get { return _tzid; }
            set { _tzid = value; }
        }

        public System.Guid tuid
        {
            get { return _tuid; }
            set { _tuid = value; }
        }

        public string tzTitle
        {
            get { return _tztitle; }
            set { _tztitle = value; }
        }

        public string tzContent
        {
            get { return _tzcontent; }
            set { _tzcontent = value; }
        }

        public int tzclassid
        {
            get { return _tzclassid; }
            set { _tzclassid = value; }
        }

        public System.DateTime tzStartTime
        {
            get { return _tzstarttime; }
            set { _tzstarttime = value; }
        }
        #endregion
    }
}
