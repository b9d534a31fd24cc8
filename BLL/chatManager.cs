/*
 * Keeps two process-wide, in-memory registries keyed by a pair of user Guids joined as
 * "first_second": chats holds one chatModel per pair, and newChatQue holds a pending text per
 * pair. The key is ordered, so (A,B) and (B,A) are separate entries. Adding, removing and scanning
 * lock the collection they touch, and callers receive either the stored chatModel or a Hashtable
 * copy of the queue, so later changes don't show in a copy already returned.
 */
using System;
using System.Collections.Generic;
using Model;
using System.Collections;
namespace BLL
{
    public class chatManager
    {
        /// <summary>
        /// Shared by every caller in the process; each key appears at most once, and an entry stays
        /// until one of the delChatManager overloads removes it.
        /// </summary>
        public static Dictionary<String, chatModel> chats = new Dictionary<string, chatModel>();

        public static chatModel getChatManager(Guid comuserid, Guid peruserid)
        {
            string str_comperuid = comuserid.ToString() + "_" + peruserid.ToString();
            // Checking and adding inside one lock means two concurrent callers for the same pair
            // get the same chatModel, instead of the second Add throwing on a duplicate key.
            lock (chats)
            {
                if (chats.ContainsKey(str_comperuid))
                {
                    return chats[str_comperuid];
                }

                chats.Add(str_comperuid, new chatModel(comuserid,peruserid));
                return chats[str_comperuid];
            }
        }

        public static void delChatManager(Guid comuserid, Guid peruserid)
        {
            string str_comperuid = comuserid.ToString() + "_" + peruserid.ToString();
            lock (chats)
            {
                if (chats.ContainsKey(str_comperuid))
                {
                    chats.Remove(str_comperuid);
                }
            }
        }
        /// <summary>
        /// 删除该用户的所有聊天
        /// </summary>
        /// <param name="userid"></param>
        public static void delChatManager(Guid userid)
        {
           
            string struserid = userid.ToString();
            lock (chats)
            {
                Dictionary<String, chatModel >.Enumerator tmpiterchat = BLL.chatManager.chats.GetEnumerator();
                while (tmpiterchat.MoveNext())
                {
                    // Matches the Guid text anywhere in the key, so the user's chats are removed
                    // whether they were the first or the second Guid.
                    if (tmpiterchat.Current.Key.Contains(struserid))
                    {
                        BLL.chatManager.chats.Remove(tmpiterchat.Current.Key);
                        // Removing from a Dictionary invalidates its enumerator, so the scan
                        // restarts from the beginning after each removal; it ends once a full pass
                        // finds no match.
                        tmpiterchat = BLL.chatManager.chats.GetEnumerator();
                    }
                }
            }
        }
        public static bool boolChatMAnager(Guid comuserid, Guid peruserid)
        {
            string str_comperuid = comuserid.ToString() + "_" + peruserid.ToString();
            lock (chats)
            {
                if (chats.ContainsKey(str_comperuid))
                {
                    return true;
                }
            }

            return false;
        }

        

        public static int ChatManagerCount()
        {
            return chats.Count;
        }

        //添加新的华人ID
        public static Hashtable newChatQue = new Hashtable();
        public static Hashtable addnewChatQue(Guid comuserid, Guid peruserid,string yqcontent)
        {
            string str_comperuid = comuserid.ToString().Trim()+ "_" +peruserid.ToString().Trim();
            lock (newChatQue)
            {
                // An existing entry for the pair is kept, so a second call does not replace the
                // first text.
                if (!newChatQue.Contains(str_comperuid))
                {
                    newChatQue.Add(str_comperuid, yqcontent);
                }
                return (Hashtable)newChatQue.Clone();
            }
        }

        public static bool checknewChatQue(Guid comuserid, Guid peruserid)
        {
            string str_comperuid = comuserid.ToString().Trim() + "_" + peruserid.ToString().Trim();
            return newChatQue.Contains(str_comperuid);
        }

        public static Hashtable delnewChatQue(Guid comuserid, Guid peruserid)
        {
            string str_comperuid = comuserid.ToString().Trim() + "_" + peruserid.ToString().Trim();
            lock (newChatQue)
            {
                newChatQue.Remove(str_comperuid);

                return (Hashtable)newChatQue.Clone();
            }
        }
        public static Hashtable delnewChatQue(Guid userid)
        {
     
            string struserid = userid.ToString();

            lock (newChatQue)
            {
                System.Collections.IDictionaryEnumerator tmpid = newChatQue.GetEnumerator();
                while (tmpid.MoveNext())
                {
                    if (tmpid.Key.ToString().Contains(struserid))
                    {
                        newChatQue.Remove(tmpid.Key);
                        tmpid = newChatQue.GetEnumerator();
                    }
                }
                return (Hashtable)newChatQue.Clone();
            }
        }
        public static Guid returnGuidque(System.Guid userid)
        {
            string struserid = userid.ToString().Trim();
            lock (newChatQue)
            {
                System.Collections.IDictionaryEnumerator tmpid = newChatQue.GetEnumerator();
                while (tmpid.MoveNext())
                {
                    // Guid text contains hyphens but no underscore, so splitting the key on '_'
                    // gives exactly the two Guids; when the given user is the second, the first is
                    // returned. If several entries match, Hashtable order decides which comes
                    // first; with none, Guid.Empty is returned.
                    if (struserid == tmpid.Key.ToString().Split('_')[1].Trim())
                    {
                        return new Guid(tmpid.Key.ToString().Split('_')[0].Trim());
                    }
                }
            }
            return Guid.Empty;

        }

        public static String returnYQcontent(System.Guid fromid ,System.Guid toid)
        {
            string str_comperuid = fromid.ToString().Trim()+"_"+toid.ToString().Trim();
            return newChatQue[str_comperuid].ToString();
            
        }
      
        public static int newChatQueCount()
        {
            return newChatQue.Count;
        
        }
    }
}
