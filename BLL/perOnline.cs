/*
 * Holds the Guids of users added as online in one process-wide list, plus the time it last
 * changed; add, remove and list calls lock it and hand back a shallow copy, so later changes don't
 * reach a returned list.
 */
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
            lock (perlist)
            {
                if (!perlist.Contains(userid))
                {
                    perlist.Add(userid);
                    // A Guid already present is not added again and leaves the time unchanged.
                    publicperActiveTime = DateTime.Now;
                }
                return (ArrayList)perlist.Clone();
            }
        }

        public static ArrayList perOnlineDel(Guid userid)
        {
            lock (perlist)
            {
                perlist.Remove(userid);
                // Set on every call, even if the Guid was absent.
                publicperActiveTime = DateTime.Now;
                return (ArrayList)perlist.Clone();
            }
        }

        public static int perOnlineCount()
        {
            return perlist.Count;
        }

        public static ArrayList getPerOnlineList()
        {
            lock (perlist)
            {
                return (ArrayList)perlist.Clone();
            }
        }
	}
}
