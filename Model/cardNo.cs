/*
 * Mutable, serializable record for one card: an int id, number and password strings, two int
 * values, an add time and two period fields. The three-argument constructor fills only the id,
 * number and password. The other fields keep their defaults of 0 and DateTime.MinValue until they
 * are assigned through the properties.
 */
using System;

namespace Model
{
    [Serializable]
    public class cardNo
    {
        #region Private members

        private int _icardid;
        private string _vccardno;
        private string _vccardpwd;
        private int _vccardcommerce;
        private int _vccardcorrect;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue rather than null, so code testing
        /// whether a time was recorded must compare against that value.
        /// </summary>
        private DateTime _vccardadddate;
        private int _icardperiod;
        private DateTime _datecardperiod;

        #endregion

        #region Constructor

        public cardNo()
        {
        }

        /// <summary>
        /// Parameter names differ from the property names only in letter case, and the constructor
        /// assigns the backing fields directly.
        /// </summary>
        public cardNo(int iCardId, string vccardno, string vccardpwd)
        {
            _icardid = iCardId;
            _vccardno = vccardno;
            _vccardpwd = vccardpwd;
        }

        #endregion

        #region Public members

        public int iCardId
        {
            get { return _icardid; }
            set { _icardid = value; }
        }

        public string vcCardNo
        {
            get { return _vccardno; }
            set { _vccardno = value; }
        }

        /// <summary>
        /// The getter and setter store and return the string unchanged; no hashing or validation
        /// happens in this class.
        /// </summary>
        public string vcCardPwd
        {
            get { return _vccardpwd; }
            set { _vccardpwd = value; }
        }

        public int vcCardCommerce
        {
            get { return _vccardcommerce; }
            set { _vccardcommerce = value; }
        }

        public int vcCardCorrect
        {
            get { return _vccardcorrect; }
            set { _vccardcorrect = value; }
        }

        public DateTime vcCardAddDate
        {
            get { return _vccardadddate; }
            set { _vccardadddate = value; }
        }

        /// <summary>
        /// iCardPeriod and dateCardPeriod are separate fields, and setting one never updates the
        /// other.
        /// </summary>
        public int iCardPeriod
        {
            get { return _icardperiod; }
            set { _icardperiod = value; }
        }

        public DateTime dateCardPeriod
        {
            get { return _datecardperiod; }
            set { _datecardperiod = value; }
        }

        #endregion
    }
}
