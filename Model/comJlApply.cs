/*
 * Records one resume submitted to a company, keyed by iApplyId and tying the receiving account,
 * the sending account and the submitted resume id together; properties only read and write their
 * fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// comJlApply
    /// </summary>
    [Serializable]
    public class comJlApply
    {
        public comJlApply()
        { }

        private int _iapplyid;
        private System.Guid _userid;
        /// <summary>
        /// The resume title is stored here alongside the resume id, so it is a separate copy that
        /// nothing in this class keeps in step with the resume it points to.
        /// </summary>
        private string _vctjltitle;
        private int _ijlid;
        private System.Guid _adduserid;
        /// <summary>
        /// _bitjl is false until set, so a new record starts out unflagged.
        /// </summary>
        private bool _bitjl;
        /// <summary>
        /// _dateapplytime is not stamped on construction; it reads DateTime.MinValue until a caller
        /// assigns it.
        /// </summary>
        private System.DateTime _dateapplytime;
        private string _textpj;

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int iApplyId
        {
            get { return _iapplyid; }
            set { _iapplyid = value; }
        }

        /// <summary>
        /// 引用公司简历表
        /// </summary>
        public System.Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        /// <summary>
        /// 简历标题
        /// </summary>
        public string vctjlTitle
        {
            get { return _vctjltitle; }
            set { _vctjltitle = value; }
        }

        /// <summary>
        /// 投递的简历
        /// </summary>
        public int ijlid
        {
            get { return _ijlid; }
            set { _ijlid = value; }
        }

        /// <summary>
        /// 投递简历人ID（引用个人简历表的ID）
        /// </summary>
        public System.Guid AddUserId
        {
            get { return _adduserid; }
            set { _adduserid = value; }
        }

        /// <summary>
        /// 是否垃圾简历
        /// </summary>
        public bool bitjl
        {
            get { return _bitjl; }
            set { _bitjl = value; }
        }

        /// <summary>
        /// 申请时间
        /// </summary>
        public System.DateTime dateApplyTime
        {
            get { return _dateapplytime; }
            set { _dateapplytime = value; }
        }

        /// <summary>
        /// 简历评价
        /// </summary>
        public string textPJ
        {
            get { return _textpj; }
            set { _textpj = value; }
        }
        #endregion
    }
}
