/*
 * Collects the criteria of one job search as strings, each starting as an empty string so reads
 * never return null unless a caller stores one. Properties just read and write their fields; the
 * class itself builds no query.
 */
using System;

namespace Model
{
    /// <summary>
    /// 职位搜索搜索类
    /// </summary>
    [Serializable]
    public class searchpost
    {
        public searchpost()
        { }

        /// <summary>
        /// Field initializers run before the constructor body, so even the parameterless
        /// constructor yields eleven non-null criteria.
        /// </summary>
        private string _vcPostClass = "";
        private string _vcPostHYClass = "";
        private string _vcPostAddress = "";
        private string _vcPostKey = "";
        /// <summary>
        /// _vcPostTime holds its value as text, not as a DateTime.
        /// </summary>
        private string _vcPostTime = ""; 
        private string _vcComGM = "";
        /// <summary>
        /// _vcPostSalary is also text, so any range it describes has to be parsed by the caller.
        /// </summary>
        private string _vcPostSalary = "";
        private string _vcPostXZ = "";
        private string _vcPostWorkHis = "";
        private string _vcXLId = "";
        /// <summary>
        /// _vcRoles has no same-named field in perPostDY, so it is the one criterion that
        /// subscription model cannot supply by name.
        /// </summary>
        private string _vcRoles = "";

        public string vcRoles
        {
            get { return _vcRoles; }
            set { _vcRoles = value; }
        }


        #region 属性
        /// <summary>
        /// 职位类别
        /// </summary>
        public string vcPostClass
        {
            get { return _vcPostClass; }
            // Setters do not replace null with an empty string, so assigning null here undoes the
            // non-null default.
            set {_vcPostClass = value;}
        }

        /// <summary>
        /// 行业类别
        /// </summary>
        public string vcPostHYClass
        {
            get { return _vcPostHYClass; }
            set {_vcPostHYClass = value;}
		}

        /// <summary>
        /// 工作地点
        /// </summary>
        public string vcPostAddress
        {
            get { return _vcPostAddress; }
            set {_vcPostAddress = value;}
        }

        /// <summary>
        /// 关键字
        /// </summary>
        public string vcPostKey
        {
            get { return _vcPostKey; }
            set {_vcPostKey = value;}
        }

        /// <summary>
        /// 发布日期
        /// </summary>
        public string vcPostTime
        {
            get { return _vcPostTime; }
            set {_vcPostTime = value;}
        }
        #endregion


        /// <summary>
        /// 公司规模
        /// </summary>
        public string vcComGM
        {
            get { return _vcComGM; }
            set { _vcComGM = value; }
        }

        /// <summary>
        /// 薪资类型
        /// </summary>
        public string vcPostSalary
        {
            get { return _vcPostSalary; }
            set { _vcPostSalary = value; }
        }

        /// <summary>
        /// 职位性质
        /// </summary>
        public string vcPostXZ
        {
            get { return _vcPostXZ; }
            set { _vcPostXZ = value; }
        }

        /// <summary>
        /// 工作经验
        /// </summary>
        public string vcPostWorkHis
        {
            get { return _vcPostWorkHis; }
            set { _vcPostWorkHis = value; }
        }

        /// <summary>
        /// 学历
        /// </summary>
        public string vcXLId
        {
            get { return _vcXLId; }
            set { _vcXLId = value; }
        }
    }
}
