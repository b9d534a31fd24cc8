/*
 * Serializable pair of user Guids with a content string and an activity time. Its only constructor
 * needs both Guids, so no instance exists without them.
 */
using System;
namespace Model
{
    [Serializable]
    public class chatModel
    {
        #region Private members

        private Guid _comUserid;
        private Guid _perUserid;
        /// <summary>
        /// Starts as an empty string rather than null, so reading ctopContent before any assignment
        /// is never null.
        /// </summary>
        private string _ctopContent = "";
        /// <summary>
        /// Field initializers run before the constructor body, so activetime holds the local clock
        /// time at construction until it is reassigned.
        /// </summary>
        private DateTime _activetime = DateTime.Now;

        #endregion

        #region Constructor
        public chatModel(Guid comUserid, Guid perUserid)
        {
            _comUserid = comUserid;
            _perUserid = perUserid;
        }
        #endregion

        #region Public members

        public Guid comUserid
        {
            get { return _comUserid; }
            set { _comUserid = value; }
        }

        public Guid perUserid
        {
            get { return _perUserid; }
            set { _perUserid = value; }
        }

        public string ctopContent
        {
            get { return _ctopContent; }
            set { _ctopContent = value; }
        }

        public DateTime activetime
        {
            get { return _activetime; }
            set { _activetime = value; }
        }


        #endregion
    }
}
