/*
 * Records one job application by a member: the applicant's Guid, a job id, a resume id, two bool
 * flags, two timestamps, a note, and two title strings grouped in their own region.
 */
using System;

namespace Model
{
    /// <summary>
    /// perpostapply
    /// </summary>
    [Serializable]
    public class perpostapply
    {
        public perpostapply()
        { }

        private int _iapplyid;
        private System.Guid _userid;
        /// <summary>
        /// _izpid and _ijlid share the int type of the job and resume keys on the other models, and
        /// an unset id reads 0.
        /// </summary>
        private int _izpid;
        /// <summary>
        /// _bitzp and _bitjl both start false, so a new application shows neither the job nor the
        /// resume as flagged until a caller sets them.
        /// </summary>
        private bool _bitzp;
        private int _ijlid;
        private bool _bitjl;
        private System.DateTime _dateapplytime;
        private string _textapply;
        /// <summary>
        /// _vczptitle and _vcjltitle are copies stored on the application; nothing here reloads
        /// them from the job or resume, so they keep whatever text was set.
        /// </summary>
        private string _vczptitle;
        private string _vcjltitle;
        /// <summary>
        /// _dateHfTime is separate from _dateapplytime and stays DateTime.MinValue until assigned,
        /// so readers can't rely on it being later than the application time.
        /// </summary>
        private System.DateTime _dateHfTime;

        public System.DateTime dateHfTime
        {
            get { return _dateHfTime; }
            set { _dateHfTime = value; }
        }

        #region 补充属性（需要传值的字段）
        /// <summary>
        ///  补充属性 职位标题
        /// </summary>
        public string vczptitle
        {
            get { return _vczptitle; }
            set { _vczptitle = value; }
        }
        /// <summary>
        ///  补充属性 简历标题
        /// </summary>
        public string vcjltitle
        {
            get { return _vcjltitle; }
            set { _vcjltitle = value; }
        }
        #endregion
        
        /// <summary>
        /// 主键
        /// </summary>
        public int iApplyId
        {
            get{ return _iapplyid;}
            set{ _iapplyid=value;}
        }
        /// <summary>
        /// 申请用户ID
        /// </summary>
        public System.Guid UserId
        {
            get{ return _userid;}
            set{ _userid=value;}
        }
        /// <summary>
        /// 申请职位ID
        /// </summary>
        public int iZPId
        {
            get{ return _izpid;}
            set{ _izpid=value;}
        }
        /// <summary>
        /// 该职位是否有企业删除
        /// </summary>
        public bool bitzp
        {
            get{ return _bitzp;}
            set{ _bitzp=value;}
        }
        /// <summary>
        /// 申请简历ID
        /// </summary>
        public int iJLId
        {
            get{ return _ijlid;}
            set{ _ijlid=value;}
        }
        /// <summary>
        /// 该简历是否有企业删除
        /// </summary>
        public bool bitjl
        {
            get{ return _bitjl;}
            set{ _bitjl=value;}
        }
        /// <summary>
        /// 申请时间
        /// </summary>
        public System.DateTime dateApplyTime
        {
            get{ return _dateapplytime;}
            set{ _dateapplytime=value;}
        }
        /// <summary>
        /// 个人定义的职位申请备注
        /// </summary>
        public string textapply
        {
            get{ return _textapply;}
            set{ _textapply=value;}
        }
        
    }
}
