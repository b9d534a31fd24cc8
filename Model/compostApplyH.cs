/*
 * Mutable, serializable record tying a Guid user to two items. Each item has a title, an int id
 * and a bool flag, and the record also holds an apply time, a text body and a second time. Every
 * field is set only through its property.
 */
using System;
namespace Model
{
    [Serializable]
    public class compostApplyH
    {
        #region Private members

        private int _icapplyid;
        private Guid _userid;
        private string _vczptitle;
        /// <summary>
        /// Both int ids default to 0, so a record that has never been filled cannot be told apart
        /// from one pointing at id 0.
        /// </summary>
        private int _izpid;
        private bool _bitzp;
        private string _vcjltitle;
        private int _ijlid;
        private bool _bitjl;
        /// <summary>
        /// Both times default to DateTime.MinValue; nothing here sets dateHfTime when dateApplyTime
        /// is set.
        /// </summary>
        private DateTime _dateapplytime;
        private string _textapply;
        private DateTime _datehftime;

        #endregion

        #region Constructor

        public compostApplyH()
        {
        }

        #endregion

        #region Public members

        public int iCApplyId
        {
            get { return _icapplyid; }
            set { _icapplyid = value; }
        }

        public Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        public string vczptitle
        {
            get { return _vczptitle; }
            set { _vczptitle = value; }
        }

        public int iZPId
        {
            get { return _izpid; }
            set { _izpid = value; }
        }

        /// <summary>
        /// bitzp and bitjl are independent flags; nothing here ties either one to its id or title.
        /// </summary>
        public bool bitzp
        {
            get { return _bitzp; }
            set { _bitzp = value; }
        }

        public string vcjltitle
        {
            get { return _vcjltitle; }
            set { _vcjltitle = value; }
        }

        public int iJLId
        {
            get { return _ijlid; }
            set { _ijlid = value; }
        }

        public bool bitjl
        {
            get { return _bitjl; }
            set { _bitjl = value; }
        }

        public DateTime dateApplyTime
        {
            get { return _dateapplytime; }
            set { _dateapplytime = value; }
        }

        /// <summary>
        /// Null until assigned, so callers should handle a missing body.
        /// </summary>
        public string textapply
        {
            get { return _textapply; }
            set { _textapply = value; }
        }

        public DateTime dateHfTime
        {
            get { return _datehftime; }
            set { _datehftime = value; }
        }

        #endregion
    }
}
