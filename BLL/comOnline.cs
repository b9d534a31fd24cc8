/*
 * Tracks the Guids of users added as online in one process-wide list and records when that list
 * last changed; additions and removals lock the list and return a copy, so callers can iterate
 * without seeing later changes.
 */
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
            lock (comlist)
            {
                if (!comlist.Contains(userid))
                {
                    comlist.Add(userid);
                    // Only a newly added Guid updates the time; a repeat call changes nothing.
                    publiccomActiveTime = DateTime.Now;
                }

                return (ArrayList)comlist.Clone();
            }
        }

        public static ArrayList comOnlineDel(Guid userid)
        {
            lock (comlist)
            {
                comlist.Remove(userid);
                // The time is set even when the Guid was not in the list.
                publiccomActiveTime = DateTime.Now;
                return (ArrayList)comlist.Clone();
            }
        }

        public static int comOnlineCount()
        {
            return comlist.Count;
        }

        public static ArrayList getComOnlineList()
        {
            lock (comlist)
            {
                return (ArrayList)comlist.Clone();
            }
        }
	}
}
