/*
 * Mutable, serializable favorite record linking a Guid user to an int jlid. It also carries two
 * cached strings, a time and a bool check flag, all set only through the properties.
 */
using System;

namespace Model
{
    [Serializable]
    public class  comJlFav
	{
		#region Private members

		private int _ipostfavid;
		private Guid _userid;
		private int _jlid;
		/// <summary>
		/// The two strings default to null, not empty, until assigned.
		/// </summary>
		private string _vcjltitle;		
		private string _vcaddjlpername;	
		private DateTime _datepostfavtime;		
		private bool _bitpostcheck;

		#endregion


		#region Constructor

		public comJlFav()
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
		
		public int jlid
		{
			get { return _jlid; }
			set { _jlid = value; }
		}
		
		public string vcJltitle
		{
			get { return _vcjltitle; }
			set { _vcjltitle = value; }
		}			
		
		public string vcAddJlPerName
		{
			get { return _vcaddjlpername; }
			set { _vcaddjlpername = value; }
		}
								
		public DateTime datePostFavTime
		{
			get { return _datepostfavtime; }
			set { _datepostfavtime = value; }
		}
								
		/// <summary>
		/// Defaults to false on a new instance because nothing here sets it.
		/// </summary>
		public bool bitPostCheck
		{
			get { return _bitpostcheck; }
			set { _bitpostcheck = value; }
		}

		#endregion
	}
}
