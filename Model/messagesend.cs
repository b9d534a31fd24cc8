/*
 * Represents one entry in a member's outbox with the inbox model's fields except that its key is
 * named imsid and it has no new-message flag; every property is a direct field accessor.
 */
using System;

namespace Model
{
	/// <summary>
	/// 发件箱实体
	/// </summary>
	public class messagesend
	{
		/// <summary>
		/// Without the [Serializable] attribute, runtime binary serialization of an instance throws
		/// SerializationException.
		/// </summary>
		public messagesend()
		{}

        /// <summary>
        /// _imsid is separate from the inbox model's imrid; nothing in either class links an outbox
        /// row to an inbox row.
        /// </summary>
        private int _imsid;
        private System.Guid _suserid;
        private System.Guid _ruserid;
        private string _vcsmessagetitle;
        private string _textsmessagec;
        private System.DateTime _datesmtime;
        /// <summary>
        /// _bitwastemessage starts false, so a new outbox entry is not flagged until a caller sets
        /// it.
        /// </summary>
        private bool _bitwastemessage;

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int imsid
        {
            get { return _imsid; }
            set { _imsid = value; }
        }

        /// <summary>
        /// 发件人ID，
        /// </summary>
        public System.Guid Suserid
        {
            get { return _suserid; }
            set { _suserid = value; }
        }

        /// <summary>
        /// 收件人ID
        /// </summary>
        public System.Guid Ruserid
        {
            get { return _ruserid; }
            set { _ruserid = value; }
        }

        /// <summary>
        /// 短信息标题
        /// </summary>
        public string vcSmessageTitle
        {
            get { return _vcsmessagetitle; }
            set { _vcsmessagetitle = value; }
        }

        /// <summary>
        /// 短信息内容
        /// </summary>
        public string textSmessageC
        {
            get { return _textsmessagec; }
            set { _textsmessagec = value; }
        }

        /// <summary>
        /// 发送时间
        /// </summary>
        public System.DateTime dateSMtime
        {
            get { return _datesmtime; }
            set { _datesmtime = value; }
        }

        /// <summary>
        /// 是否垃圾
        /// </summary>
        public bool bitWasteMessage
        {
            get { return _bitwastemessage; }
            set { _bitwastemessage = value; }
        }

        #endregion

	}
}
