/*
 * Mutable, serializable record keyed by iPerDYID and UserId. It holds mostly string fields plus
 * three bools, two ints and one DateTime. No constructor is declared, so the compiler's default
 * leaves the strings null, the bools false, the ints 0 and the DateTime at DateTime.MinValue.
 * Several prefixes do not match the stored type, so callers must go by the declared types below.
 */
using System;
namespace Model
{
    [Serializable]
    public class comPerDY
    {
        #region Private members

        private int _iperdyid;
        private Guid _userid;
        private string _ipersearchname;
        /// <summary>
        /// Stored as a string despite its prefix, so callers must parse it before any date
        /// comparison.
        /// </summary>
        private string _dateperjltime;
        /// <summary>
        /// An int, unlike iPerSearchName, iPerDYEmail and iPerYear, which are strings despite the
        /// same prefix.
        /// </summary>
        private int _iperdytime;
        private string _iperdyemail;
        private string _vcperaddress;
        private string _vcperkey;
        private string _vcperxl;
        private string _iperyear;
        private string _vcperpost;
        private DateTime _datecpertime;
        /// <summary>
        /// A bool despite the vc prefix that most string fields here share.
        /// </summary>
        private bool _vcpercheck;
        private string _vcworkyear;
        /// <summary>
        /// Both flags default to false.
        /// </summary>
        private bool _bitContainZGXL;
        private bool _bitContainGZJY;

        /// <summary>
        /// These four string fields default to null, unlike the same-named vcPostXZ and
        /// vcPostSalary in searchper, which start as empty strings.
        /// </summary>
        private string _vcPostYY1;
        private string _vcPostYY1class; 
        private string _vcPostXZ;
        private string _vcPostSalary;

        #endregion

        /// <summary>
        /// Property order has no effect on serialization or behavior; each property reads and
        /// writes only its own field.
        /// </summary>
        public string vcPostYY1
        {
            get { return _vcPostYY1; }
            set { _vcPostYY1 = value; }
        }

        public string vcPostYY1class
        {
            get { return _vcPostYY1class; }
            set { _vcPostYY1class = value; }
        }

        public int iPerDYID
        {
            get { return _iperdyid; }
            set { _iperdyid = value; }
        }

        public Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        public string iPerSearchName
        {
            get { return _ipersearchname; }
            set { _ipersearchname = value; }
        }

        public string datePerJLTime
        {
            get { return _dateperjltime; }
            set { _dateperjltime = value; }
        }

        public int iPerDYTime
        {
            get { return _iperdytime; }
            set { _iperdytime = value; }
        }

        public string iPerDYEmail
        {
            get { return _iperdyemail; }
            set { _iperdyemail = value; }
        }

        public string vcPerAddress
        {
            get { return _vcperaddress; }
            set { _vcperaddress = value; }
        }

        public string vcPerKey
        {
            get { return _vcperkey; }
            set { _vcperkey = value; }
        }

        public string vcPerXL
        {
            get { return _vcperxl; }
            set { _vcperxl = value; }
        }

        public string iPerYear
        {
            get { return _iperyear; }
            set { _iperyear = value; }
        }

        public string vcPerPost
        {
            get { return _vcperpost; }
            set { _vcperpost = value; }
        }

        public DateTime datecPerTime
        {
            get { return _datecpertime; }
            set { _datecpertime = value; }
        }

        public bool vcPerCheck
        {
            get { return _vcpercheck; }
            set { _vcpercheck = value; }
        }

        /// <summary>
        /// All lowercase, unlike its neighbors, and because C# is case-sensitive, callers must use
        /// exactly vcworkyear.
        /// </summary>
        public string vcworkyear
        {
            get { return _vcworkyear; }
            set { _vcworkyear = value; }
        }

        public bool bitContainZGXL
        {
            get { return _bitContainZGXL; }
            set { _bitContainZGXL = value; }
        }

        public bool bitContainGZJY
        {
            get { return _bitContainGZJY; }
            set { _bitContainGZJY = value; }
        }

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
    }
}
