/*
 * Holds one notification delivered to a member, naming recipient and sender by Guid, a related int
 * id, a bool kind flag, text, a send time and a new flag; properties are plain accessors.
 */
using System;

namespace Model
{
    /// <summary>
    /// perreceiveNotify
    /// </summary>
    [Serializable]
    public class perreceiveNotify
    {
        public perreceiveNotify()
        { }

        private int _inotifyid;
        private System.Guid _userid;
        /// <summary>
        /// UserId and FromUserId are separate Guids that may be equal; nothing here prevents it.
        /// </summary>
        private System.Guid _fromuserid;
        /// <summary>
        /// _fromjlid is an int that reads 0 when unset; nothing here checks it against the bitjl
        /// flag.
        /// </summary>
        private int _fromjlid;
        /// <summary>
        /// _bitjl and _bitnew both start false; a caller must set bitNew to true for a fresh
        /// notification, or it reads as not new.
        /// </summary>
        private bool _bitjl;
        private string _textnotify;
        /// <summary>
        /// _datenotify is not stamped on construction and stays DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime _datenotify;
        private bool _bitnew;

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int inotifyid
        {
            get { return _inotifyid; }
            set { _inotifyid = value; }
        }

        /// <summary>
        /// 引用个人用户表
        /// </summary>
        public System.Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        /// <summary>
        /// 引用个人用户表
        /// </summary>
        public System.Guid FromUserId
        {
            get { return _fromuserid; }
            set { _fromuserid = value; }
        }

        /// <summary>
        /// 引用公司申请简历表
        /// </summary>
        public int FromJLID
        {
            get { return _fromjlid; }
            set { _fromjlid = value; }
        }

        /// <summary>
        /// 是否简历通知
        /// </summary>
        public bool bitjl
        {
            get { return _bitjl; }
            set { _bitjl = value; }
        }

        /// <summary>
        /// 通知内容
        /// </summary>
        public string textNotify
        {
            get { return _textnotify; }
            set { _textnotify = value; }
        }

        /// <summary>
        /// 发送时间
        /// </summary>
        public System.DateTime dateNotify
        {
            get { return _datenotify; }
            set { _datenotify = value; }
        }

        /// <summary>
        /// 是否新建
        /// </summary>
        public bool bitNew
        {
            get { return _bitnew; }
            set { _bitnew = value; }
        }

        #endregion

    }
}
