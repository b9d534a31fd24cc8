/*
 * Represents one entry in a member's inbox, carrying sender and receiver Guids, a title, a body, a
 * send time and two bool flags; each property is a plain field accessor.
 */
using System;

namespace Model
{
	/// <summary>
	/// 接收箱实体
	/// </summary>
	public class messagereceive
	{
		/// <summary>
		/// The class has no [Serializable] attribute, so runtime binary serialization of an
		/// instance throws SerializationException, unlike most other models in this namespace.
		/// </summary>
		public messagereceive()
		{}

        private int _imrid;
        /// <summary>
        /// Sender and receiver ids are separate fields; nothing prevents them from being equal.
        /// </summary>
        private System.Guid _suserid;
        private System.Guid _ruserid;
        private string _vcsmessagetitle;
        private string _textsmessagec;
        /// <summary>
        /// _datesmtime is not stamped automatically; it stays DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime _datesmtime;
		private bool _bitwastemessage;
        /// <summary>
        /// _bitnew defaults to false, so a caller creating a message that should show as new must
        /// set bitNew to true explicitly, or it reads as not new.
        /// </summary>
        private bool _bitnew;

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int imrid
        {
            get { return _imrid; }
            set { _imrid = value; }
        }

        /// <summary>
        /// 发件人ID
        /// </summary>
        public System.Guid Suserid
        {
            get { return _suserid; }
            set { _suserid = value; }
        }

        /// <summary>
        /// 接收人ID
        /// </summary>
        public System.Guid Ruserid
        {
            get { return _ruserid; }
            set { _ruserid = value; }
        }

        /// <summary>
        /// 站内信标题
        /// </summary>
        public string vcSmessageTitle
        {
            get { return _vcsmessagetitle; }
            set { _vcsmessagetitle = value; }
        }

        /// <summary>
        /// 站内信内容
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

        /// <summary>
        /// 是否新
        /// </summary>
        public bool bitNew
        {
            get { return _bitnew; }
            set { _bitnew = value; }
        }

        #endregion

	}
}
