/*
 * Holds the profile of one company account, linked to a user by the Guid UserId and keyed by the
 * int iComCDID. Every property is a direct read or write of its private field, with no checks,
 * trimming or defaults beyond the CLR ones, so strings start as null, ints as 0 and the Guid as
 * Guid.Empty. The class is [Serializable], so runtime serialization carries every private field as
 * stored.
 */
using System;

namespace Model
{
    /// <summary>
    /// comCommonData
    /// </summary>
    [Serializable]
    public class comCommonData
    {
        public comCommonData()
        { }

        private int _icomcdid;
        private System.Guid _userid;
        private string _vccomname;
        /// <summary>
        /// _vccomno is kept separately from _vccomname; neither is derived from the other.
        /// </summary>
        private string _vccomno;
        private string _vccomaddressarea;
        /// <summary>
        /// _vccityid is a string, the same type as the city field on job postings, so the two can
        /// be compared without conversion.
        /// </summary>
        private string _vccityid;
        /// <summary>
        /// _chcomcode is a string like the rest, so its length or character set is not enforced by
        /// this class.
        /// </summary>
        private string _chcomcode;
        private string _vccomtel;
        private string _vccomcontactp;
        /// <summary>
        /// _vccomcontactsex is stored as a string rather than an enum, so any text is accepted.
        /// </summary>
        private string _vccomcontactsex;
        private string _vccomcontactppost;
        private string _textcomcontent;
        private string _vcxzid;
        private string _vccomgm;
        /// <summary>
        /// The URL, telephone and fax values are free strings; nothing here checks their format, so
        /// malformed entries pass through unchanged.
        /// </summary>
        private string _vccomurl;
        private string _vccomfax;
        /// <summary>
        /// _vchyid is a string, so whatever coding scheme callers use for it is not checked here.
        /// </summary>
        private string _vchyid;
        //0 企业 1 猎头
        private int _sicomtype; 

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int iComCDID
        {
            get { return _icomcdid; }
            set { _icomcdid = value; }
        }

        /// <summary>
        /// 引用用户表
        /// </summary>
        public System.Guid UserId
        {
            get { return _userid; }
            set { _userid = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string vcComName
        {
            get { return _vccomname; }
            set { _vccomname = value; }
        }

        /// <summary>
        /// 公司缩写
        /// </summary>
        public string vcComNo
        {
            get { return _vccomno; }
            set { _vccomno = value; }
        }

        /// <summary>
        /// 公司地址
        /// </summary>
        public string vcComAddressArea
        {
            get { return _vccomaddressarea; }
            set { _vccomaddressarea = value; }
        }

        /// <summary>
        /// 所在城市
        /// </summary>
        public string vcCityId
        {
            get { return _vccityid; }
            set { _vccityid = value; }
        }

        /// <summary>
        /// 反查代码
        /// </summary>
        public string chComCode
        {
            get { return _chcomcode; }
            set { _chcomcode = value; }
        }

        /// <summary>
        /// 公司电话
        /// </summary>
        public string vcComTel
        {
            get { return _vccomtel; }
            set { _vccomtel = value; }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public string vcComContactP
        {
            get { return _vccomcontactp; }
            set { _vccomcontactp = value; }
        }

        /// <summary>
        /// 联系人性别
        /// </summary>
        public string vcComContactSex
        {
            get { return _vccomcontactsex; }
            set { _vccomcontactsex = value; }
        }

        /// <summary>
        /// 联系人职位
        /// </summary>
        public string vcComContactPPost
        {
            get { return _vccomcontactppost; }
            set { _vccomcontactppost = value; }
        }

        /// <summary>
        /// 公司简介
        /// </summary>
        public string textComContent
        {
            get { return _textcomcontent; }
            set { _textcomcontent = value; }
        }

        /// <summary>
        /// 企业性质
        /// </summary>
        public string vcXZId
        {
            get { return _vcxzid; }
            set { _vcxzid = value; }
        }

        /// <summary>
        /// 公司规模
        /// </summary>
        public string vcComGM
        {
            get { return _vccomgm; }
            set { _vccomgm = value; }
        }

        /// <summary>
        /// URL
        /// </summary>
        public string vcComUrl
        {
            get { return _vccomurl; }
            set { _vccomurl = value; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        public string vcComFax
        {
            get { return _vccomfax; }
            set { _vccomfax = value; }
        }

        /// <summary>
        /// 公司所在行业
        /// </summary>
        public string vcHYId
        {
            get { return _vchyid; }
            set { _vchyid = value; }
        }

        /// <summary>
        /// 企业类型（个人）
        /// </summary>
        public int siComType
        {
            get { return _sicomtype; }
            set { _sicomtype = value; }
        }

        #endregion
    }
}
