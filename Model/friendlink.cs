/*
 * Mutable, serializable record for one link: an int id, name, url, logo url and an add time, all
 * set through plain properties.
 */
using System;

namespace Model
{
    [Serializable]
    public class friendlink
    {
        #region Private members

        private int _flid;
        private string _flwebname;
        /// <summary>
        /// Both URLs are plain strings, and nothing checks that they parse as a Uri.
        /// </summary>
        private string _flweburl;
        private string _flweblogourl;
        private DateTime _flwebadddate;

        #endregion

        #region Constructor

        public friendlink()
        {
        }

        #endregion

        #region Public members

        public int flid
        {
            get { return _flid; }
            set { _flid = value; }
        }

        public string flwebname
        {
            get { return _flwebname; }
            set { _flwebname = value; }
        }

        public string flweburl
        {
            get { return _flweburl; }
            set { _flweburl = value; }
        }

        public string flweblogourl
        {
            get { return _flweblogourl; }
            set { _flweblogourl = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue until assigned.
        /// </summary>
        public DateTime flwebadddate
        {
            get { return _flwebadddate; }
            set { _flwebadddate = value; }
        }

        #endregion
    }
}
