using System;
using System.Collections.Generic;
using System.Collections;

namespace BLL
{
	/// <summary>
	/// perOnline
	/// </summary>
	public class perOnline
    {
        static ArrayList perlist = new ArrayList();
        public static DateTime publicperActiveTime;

        public static ArrayList perOnlineAdd(Guid userid)
        {
            if (!perlist.Contains(userid))
            {
                perlist.Add(userid);
                publicperActiveTime = DateTime.Now;
            }
            return perlist;
        }

        public static ArrayList perOnlineDel(Guid userid)
        {
            perlist.Remove(userid);
            publicperActiveTime = DateTime.Now;
            return perlist;
        }

        public static int perOnlineCount()
        {
            return perlist.Count;
        }

        public static ArrayList getPerOnlineList()
        {
            return perlist;
        }
	}
}
