/*
 * Carries a single chat message, keyed by an int and linking two Guid user ids; every property
 * simply reads or writes its backing field.
 */
using System;

namespace Model
{
    /// <summary>
    /// 聊天工具记录
    /// </summary>
    [Serializable]
    public class chatlog
    {
        public chatlog()
        { }

        private int _intchatlog;
        /// <summary>
        /// comuserid and peruserid are independent Guids; nothing here ties them to the direction
        /// of the message or checks that they differ.
        /// </summary>
        private System.Guid _comuserid;
        private System.Guid _peruserid;
        private string _chatcontent;
        /// <summary>
        /// addlogtime is a DateTime value type, so an unset log reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        private System.DateTime _addlogtime;

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int intchatlog
        {
            get { return _intchatlog; }
            set{ _intchatlog = value;}
        }

        /// <summary>
        /// 企业会员
        /// </summary>
        public System.Guid comuserid
        {
            get { return _comuserid; }
            set{ _comuserid = value;}
        }

        /// <summary>
        /// 个人会员
        /// </summary>
        public System.Guid peruserid
        {
            get { return _peruserid; }
            set{ _peruserid = value;}
        }

        /// <summary>
        /// 聊天内容
        /// </summary>
        public string chatcontent
        {
            get { return _chatcontent; }
            set{ _chatcontent = value;}
        }

        /// <summary>
        /// 日期
        /// </summary>
        public System.DateTime addlogtime
        {
            get { return _addlogtime; }
            set{ _addlogtime = value;}
        }

        #endregion

    }
}
