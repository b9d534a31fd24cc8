/*
 * Serializable set of search criteria in which every string field starts as an empty string and
 * both bools start as false. An untouched instance therefore never returns null from a getter.
 * Callers can treat "" as "criterion not given" unless they assign null themselves, because the
 * setters accept any value.
 */
using System;
namespace Model
{
    [Serializable]
    public class searchper
    {
        #region Private members

        /// <summary>
        /// The empty-string initializers run on construction, so a new searchper has all string
        /// values at "", not null.
        /// </summary>
        private string _jlupdate = "";
        private string _jlzw = "";
        private string _xl = "";
        private bool _checkGXL;
        private string _jlarea = "";
        private string _keyvalues = "";
        private string _workjy = "";
        /// <summary>
        /// peryear and peryear2 are stored separately, and nothing checks that one is below the
        /// other or that either is numeric.
        /// </summary>
        private string _peryear = "";
        private string _peryear2 = "";
        /// <summary>
        /// Defaults to false, like checkGXL.
        /// </summary>
        private bool _checkMoreJy;
        private string _yynl = "";
        private string _zwcd = "";
        /// <summary>
        /// These two start as "", whereas comPerDY fields of the same names start as null; copy
        /// between them with that difference in mind.
        /// </summary>
        private string _vcPostXZ = "";
        private string _vcPostSalary = "";

        #endregion

        public string vcPostXZ
        {
            get { return _vcPostXZ; }
            set { _vcPostXZ = value; }
        }

        public string vcPostSalary
        {
            get { return _vcPostSalary; }
            set { _vcPostSalary = value; }
        }

        public string jlupdate
        {
            get { return _jlupdate; }
            set { _jlupdate = value; }
        }

        public string jlzw
        {
            get { return _jlzw; }
            set { _jlzw = value; }
        }

        public string xl
        {
            get { return _xl; }
            set { _xl = value; }
        }

        public bool checkGXL
        {
            get { return _checkGXL; }
            set { _checkGXL = value; }
        }

        public string jlarea
        {
            get { return _jlarea; }
            set { _jlarea = value; }
        }

        /// <summary>
        /// Stored as one raw string; any splitting into several keys happens outside this class.
        /// </summary>
        public string keyvalues
        {
            get { return _keyvalues; }
            set { _keyvalues = value; }
        }

        public string workjy
        {
            get { return _workjy; }
            set { _workjy = value; }
        }

        public string peryear
        {
            get { return _peryear; }
            set { _peryear = value; }
        }

        public string peryear2
        {
            get { return _peryear2; }
            set { _peryear2 = value; }
        }

        public bool checkMoreJy
        {
            get { return _checkMoreJy; }
            set { _checkMoreJy = value; }
        }

        public string yynl
        {
            get { return _yynl; }
            set { _yynl = value; }
        }

        public string zwcd
        {
            get { return _zwcd; }
            set { _zwcd = value; }
        }
    }
}
