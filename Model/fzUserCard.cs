/*
 * Serializable link between a Guid user and an int card id, with the same name and type as
 * cardNo.iCardId, plus a time.
 */
using System;

namespace Model
{
    [Serializable]
    public class fzUserCard
    {
        #region Private members

        private int _iucfzid;
        private Guid _userid;
        private int _icardid;
        private DateTime _datecarddate;

        #endregion

        #region Constructor

        public fzUserCard()
        {
        }

        /// <summary>
        /// Fills the id, user and card; dateCarddate stays at DateTime.MinValue until set through
        /// its property.
        /// </summary>
        public fzUserCard(int iucfzid, Guid userid, int icardid)
        {
            _iucfzid = iucfzid;
            _userid = userid;
            _icardid = icardid;
        }

        #endregion

        #region Public members

        public int iUCFZId
        {
            get { return _iucfzid; }
            set { _iucfzid = value; }
        }

        public Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        public int iCardId
        {
            get { return _icardid; }
            set { _icardid = value; }
        }

        public DateTime dateCarddate
        {
            get { return _datecarddate; }
            set { _datecarddate = value; }
        }

        #endregion
    }
}
