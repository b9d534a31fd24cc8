/*
 * Turns users and page keys into role labels, and checks whether a user's roles fall within a
 * given set of roles. comRoleN and getCuserRole read a user's roles from the ASP.NET role provider
 * and test them with checkURole, against either a comma-separated list or the keys of a Hashtable.
 * loginuser is a fixed map from page or area keys to comma-separated role lists. getCuserRole
 * reads its "percommon" and "comcommon" entries, so editing those cases changes how users are
 * classified. The other methods update a membership e-mail and build SQL filters on the aspnet
 * role tables, which perCommonData uses to list and count users page by page.
 */
namespace BLL {

    using System;
    using System.Collections;
    using System.Data;
    using System.Web.Security;

    /// <summary>
    /// Role helpers: role labels, role-set checks, e-mail updates and the page-to-role map.
    /// </summary>
    public class userHelp {
        /// <summary>
        /// 获取用户角色
        /// </summary>
        /// <param name="comName">用户名称</param>
        public string comRoleN(string comName) {
            // Initial value is overwritten by both branches, so a company name always gets "会员" or
            // "企业".
            string rnames = "个人";
            // GetRolesForUser asks the configured role provider for the role names of comName,
            // passed exactly as received.
            string[] roles = Roles.GetRolesForUser(comName);

            // The user gets "会员" when any of their roles is a key in the table from
            // hashTablev.getComSupUser; the Hashtable overload trims each role before looking it
            // up.
            Hashtable comSupUserH = hashTablev.getComSupUser();
            if (this.checkURole(comSupUserH, roles)) {
                rnames = "会员";
            }
            else {
                // Every other case, including a user with no roles at all, yields "企业".
                rnames = "企业";
            }
            return rnames;
        }
        /// <summary>
        /// Always returns the individual label; perName is not used.
        /// </summary>
        public string perRoleN(string perName) {
            return "个人";
        }


        /// <summary>
        /// 判断登录用户角色是否在此用户集合里
        /// </summary>
        public bool checkURole(string rolesList, string[] roles) {
            // Matching is exact and case-sensitive; entries around commas are not trimmed, so "a,
            // b" holds the role " b".
            string[] comrol = rolesList.Split(',');
            // Null roles throw here; an empty array returns false.
            for (int i = 0; i < roles.Length; i++) {
                // Every user role is compared with every list entry; for example, roles {"企业会员"}
                // against "企业,企业会员" matches at j = 1 and returns at once.
                for (int j = 0; j < comrol.Length; j++) {
                    if (roles[i] == comrol[j]) {
                        //如果有一个存在就跳出
                        return true;
                    }
                }
            }
            // Reached when nothing matches; an empty rolesList splits into one empty entry, which
            // matches only an empty role name.
            return false;
        }
        /// <summary>
        /// 判断登录用户角色是否在此用户集合里
        /// </summary>
        public bool checkURole(Hashtable rolesList, string[] roles) {
            // Hashtable.Contains tests keys, not values; a null roles array throws, an empty one
            // returns false, and a null element throws at Trim.
            for (int i = 0; i < roles.Length; i++) {
                // Only the user's role is trimmed; the table keys must match exactly.
                if (rolesList.Contains(roles[i].Trim())) {
                    return true;
                }
            }
            return false;
        }
        public bool updateUserEmail(MembershipUser mymemberU, string emails) {
            // Returns false on any exception from UpdateUser; the Email property is already
            // changed on the object either way.
            bool b = true;
            // Email is set before the update so that UpdateUser saves the new address.
            mymemberU.Email = emails;
            try {
                // UpdateUser writes the changed user through the membership provider; any provider
                // error comes back as an exception.
                Membership.UpdateUser(mymemberU);
            }
            catch {
                // The bare catch drops the exception details, so callers can tell only that the
                // update failed.
                b = false;
            }
            return b;
        }

        /// <summary>
        /// This filter has no leading "where", unlike the count filter; a role such as O'Neil
        /// becomes 'O''Neil' in the literal, and a role name that does not exist makes the subquery
        /// NULL, so no rows match.
        /// </summary>
        public DataSet getDSUserName(string role, int PageSize, int PageIndex) {
            // Quotes are doubled for the SQL literal, and null becomes an empty role name.
            string w = " UserId in (select UserId from aspnet_UsersInRoles where RoleId= (select RoleId FROM  aspnet_Roles where RoleName ='" + (role ?? string.Empty).Replace("'", "''") + "'))";
            perCommonData pcdata = new perCommonData();
            return pcdata.GetListRole(PageSize, PageIndex, w, 1);
        }

        /// <summary>
        /// The counts agree with getDSUserName only while both filter strings stay identical apart
        /// from the "where".
        /// </summary>
        public int GetListCountUINroles(string role) {
            // Same filter as getDSUserName but with a leading "where" for the count query.
            string w = " where UserId in (select UserId from aspnet_UsersInRoles where RoleId= (select RoleId FROM  aspnet_Roles where RoleName ='" + (role ?? string.Empty).Replace("'", "''") + "'))";
            perCommonData pcdata = new perCommonData();
            return pcdata.GetListCountRole(w);
        }


        //处理登录显示不同角色
        public static string loginuser(string v) {
            // Every case below assigns str, so this empty initial value never reaches the caller.
            string str = "";
            switch (v) {
                // These two keys return an empty string, which is not the same as the default set
                // of non-admin roles.
                case "hr_commpany_viewzp":
                case "hr_person_viewresume":
                    str = "";
                    break;

                // Keys fall through into shared groups; C# rejects duplicate case labels, so each
                // key belongs to exactly one group.
                case "hr_commpany_viewzpuser":
                case "hr_message_sendMessage":
                case "hr_message_receiveMessage":
                case "hr_message_wasteMessage":
                case "hr_message_senddata":
                case "hr_message_viewMessageR":
                case "hr_message_viewMessageS":
                    str = "企业,企业会员,个人";
                    break;
                case "hr_person_getImgPer":
                case "chat":
                    str = "企业会员,个人";
                    break;
                case "hr_commpany_bindCard":
                case "hr_commpany_comHrZP":
                case "hr_commpany_comHrZPAdd":
                case "hr_commpany_comupdatePwd":
                case "hr_commpany_hrupdatezp":
                case "hr_commpany_updatecomEmail":
                case "hr_commpany_updateperCommonData":
                case "comcommon":
                case "hr_commpany_comupdateanswer":
                case "hr_commpany_comcenter":
                    // "comcommon" lives in this group, so getCuserRole treats both "企业" and "企业会员"
                    // as company roles.
                    str = "企业,企业会员";
                    break;
                case "hr_commpany_member":
                case "hr_commpany_search_autopp":
                case "hr_commpany_search_search":
                case "hr_commpany_search_searchlist":
                case "hr_commpany_search_searchcenter":
                case "hr_commpany_comPostApply":
                case "hr_commpany_insertapplyfk":
                case "hr_commpany_ckfktext":
                case "hr_commpany_favhistory":
                case "comjlapply":
                case "hr_commpany_comhrs":
                case "hr_commpany_viewjlpy":
                case "comcommonmem":
                case "hr_commpany_comjlapply":
                    // Keys here allow only "企业会员"; a plain "企业" user is not included.
                    str = "企业会员";
                    break;

                case "hr_person_search_autopp":
                case "hr_person_search_search":
                case "hr_person_search_searchcenter":
                case "hr_person_search_searchlist":
                case "hr_person_favhistory":
                case "hr_person_hraddresume":
                case "hr_person_hrupdateResume":
                case "hr_person_photoCommonData":
                case "hr_person_resumecenter":
                case "hr_person_ResumePage":
                case "hr_person_updateperCommonData":
                case "hr_person_updateperEmail":
                case "hr_person_updatePwd":
                case "hr_person_updateresumepage":
                // "percommon" lives in this group and gives getCuserRole its individual role set.
                case "percommon":
                case "hr_person_perpostapply":
                case "hr_person_viewapplyfk":
                case "hr_person_viewNotify":
                case "hr_person_receiveNotify":
                case "hr_person_updateanswer":
                    str = "个人";
                    break;

                case "system_admin_admin_person":
                case "hr_sys_adminupdate_email":
                case "hr_sys_adminupdate_pwd":
                case "hr_sys_admin_persondata":
                case "hr_sys_adminupdate_perdata":
                case "hr_sys_admin_personjl":
                case "hr_sys_admin_leftzp":
                case "hr_sys_admin_commpanyzp":
                case "hr_sys_admin_commpanydata":
                case "hr_sys_admin_commpany":
                case "hr_sys_adminupdate_comdata":
                case "hr_sys_adminupdate_prid":
                case "hr_sys_admin_groupShortXX":
                case "hr_sys_admin_groupShortXXr":
                case "hr_sys_admin_chat":
                case "hr_sys_admin_backupdata":
                case "hr_sys_admin_xxclass":
                case "hr_sys_admin_xxadmin":
                case "hr_sys_admin_xxupdate":
                case "hr_sys_admin_linkadd":
                case "hr_sys_admin_linkadmin":
                case "hr_sys_admin_linkadminupdate":
                case "hr_sys_logs_logsview":
                case "hr_sys_admin_analyze_ulogintimea":
                case "hr_sys_admin_analyze_ulogintime":
                case "hr_sys_admin_analyze_uregtime":
                case "hr_sys_admin_analyze_comyesno":
                case "hr_sys_admin_analyze_card":
                case "hr_sys_admin_analyze_memdate":
                case "hr_sys_admin_analyze_cardgq":
                case "hr_sys_clearsystemfile":
                case "hr_sys_admin_analyze_perjl":
                case "hr_sys_admin_analyze_post":
                case "hr_sys_admin_ads":
                    // The administration and analysis pages allow only "管理员".
                    str = "管理员";
                    break;
                // The short keys p1, c1 and c2 each map to a single role, and adminCommon maps to
                // the administrator role.
                case "p1":
                    str = "个人";
                    break;
                case "c1":
                    str = "企业";
                    break;
                case "c2":
                    str = "企业会员";
                    break;
                case "adminCommon":
                    str = "管理员";
                    break;
                default:
                    // Unlisted keys fall back to every non-admin role.
                    str = "企业,企业会员,个人";
                    break;
            }
            return str;
        }

        /// <summary>
        /// 获取角色类型：1 个人，2 企业，0 其他
        /// </summary>
        public static short getCuserRole(string[] roles) {
            // Individual is tested first, so a user with both kinds of role gets 1.
            short s = 0;
            // Role sets come from the page map ("个人" and "企业,企业会员").
            string comP = userHelp.loginuser("percommon");
            // comP comes out as "个人" and comC as "企业,企业会员", each passed to the string overload of
            // checkURole.
            string comC = userHelp.loginuser("comcommon");

            // An instance is needed here only because checkURole is an instance method.
            userHelp uh = new userHelp();
            // Examples: roles {"企业会员"} are not in comP but are in comC, giving 2; roles {"管理员"}
            // match neither, leaving 0.
            if (uh.checkURole(comP, roles)) {
                s = 1;
            }
            else {
                if (uh.checkURole(comC, roles)) {
                    s = 2;
                }
            }

            // Because the role sets come from loginuser, moving "percommon" or "comcommon" to
            // another case group changes the value returned here.
            return s;
        }
    }
}
