/*
 * Mutable, serializable favorite record linking a Guid user to an int postId. It also carries the
 * post name, company name, the time it was saved and a bool check flag. It has the same shape and
 * id and time names as comJlFav, but a different target id and different cached strings.
 */
using System;

namespace Model
{
    [Serializable]
    public class perPostFav
    {
        #region Private members

        private int _ipostfavid;
        private Guid _userid;
        /// <summary>
        /// Defaults to 0, so an unassigned record cannot be told apart from one pointing at post 0.
        /// </summary>
        private int _postid;
        private string _vcpostname;
        private string _vcpostcomname;
        private DateTime _datepostfavtime;
        private bool _bitpostcheck;

        #endregion

        #region Constructor

        public perPostFav()
        {
        }

        #endregion

        #region Public members

        public int iPostFavId
        {
            get { return _ipostfavid; }
            set { _ipostfavid = value; }
        }

        public Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        public int postId
        {
            get { return _postid; }
            set { _postid = value; }
        }

        /// <summary>
        /// Both cached strings keep whatever was assigned, and nothing here refreshes them from the
        /// post they describe.
        /// </summary>
        public string vcpostName
        {
            get { return _vcpostname; }
            set { _vcpostname = value; }
        }

        public string vcpostComName
        {
            get { return _vcpostcomname; }
            set { _vcpostcomname = value; }
        }

        public DateTime datePostFavTime
        {
            get { return _datepostfavtime; }
            set { _datepostfavtime = value; }
        }

        /// <summary>
        /// Defaults to false on a new instance.
        /// </summary>
        public bool bitPostCheck
        {
            get { return _bitpostcheck; }
            set { _bitpostcheck = value; }
        }

        #endregion
    }
}
