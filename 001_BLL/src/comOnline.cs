using System;
using System.Collections.Generic;
using System.Collections;

namespace BLL
{
	/// <summary>
	/// comOnline
	/// </summary>
	public class comOnline
    {
        static ArrayList comlist = new ArrayList();
        public static DateTime publiccomActiveTime;
        public static ArrayList comOnlineAdd(Guid userid)
        {
            if (!comlist.Contains(userid))
            {
                comlist.Add(userid);
                publiccomActiveTime = DateTime.Now;
            }

            return comlist;
        }

        public static ArrayList comOnlineDel(Guid userid)
        {
            comlist.Remove(userid);
            publiccomActiveTime = DateTime.Now;
            return comlist;
        }

        public static int comOnlineCount()
        {
            return comlist.Count;
        }

        public static ArrayList getComOnlineList()
        {
            return comlist;
        }
	}
}
