/*
 * Holds one member's personal details and photo, with a parameterless constructor for piecemeal
 * filling and a 16-argument constructor that sets every field at once. The photo is kept as raw
 * bytes plus separate name and type strings, which travel together but are not checked against
 * each other. Properties are plain accessors; vcMarriage and dateShool are declared ahead of the
 * fields but behave the same as the rest.
 */
using System;

namespace Model
{
    /// <summary>
    /// perCommonData
    /// </summary>
    [Serializable]
    public class perCommonData
    {
        public perCommonData()
        { }

        // 带图片参数的构造函数
        public perCommonData(byte[] imgPhotoData,string vcPhotoName,string vcPhotoType,string vcMarriage,  System.DateTime dateShool,string vccontacttype2, string vccontactcontent2,int ipercdid, System.Guid userid, string vcpername, string chpersex, System.DateTime dateperbir, string vcedu, string vcaddress, string vccontacttype, string vccontactcontent)
        {
            // The parameter list starts with the photo, marriage, date and second contact pair
            // before the key and basic details, so positional calls must follow this order; for
            // example the eighth argument is the int key and the ninth the user Guid.
            this._ipercdid = ipercdid;
            this._userid = userid;
            this._vcpername = vcpername;
            this._chpersex = chpersex;
            this._dateperbir = dateperbir;
            this._vcedu = vcedu;
            this._vcaddress = vcaddress;
            this._vccontacttype = vccontacttype;
            this._vccontactcontent = vccontactcontent;
            this._vccontacttype2 = vccontacttype2;
            this._vccontactcontent2 = vccontactcontent2;
            this._vcphotoname = vcPhotoName;
            // The byte array is stored by reference, not copied, so later changes to the caller's
            // array show up in this object.
            this._imgphotodata = imgPhotoData;
            this._vcphototype = vcPhotoType;
            this._dateShool = dateShool;
            this._vcMarriage = vcMarriage;
        }

        /// <summary>
        /// vcMarriage is a free string; no fixed set of values is enforced.
        /// </summary>
        public string vcMarriage
        {
            get{ return _vcMarriage;}
            set{ _vcMarriage=value;}
        }

        /// <summary>
        /// dateShool is a DateTime, so when left unset it reads DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime dateShool
        {
            get{ return _dateShool;}
            set{ _dateShool=value;}
        }
        
        private int _ipercdid;
        private System.Guid _userid;
        private string _vcpername;
        /// <summary>
        /// _chpersex is a string, so any text is accepted as the value.
        /// </summary>
        private string _chpersex;
        private System.DateTime _dateperbir;
        private string _vcedu;
        private string _vcaddress;
        private string _vccontacttype;
        private string _vccontactcontent;
        private string _vcphotoname;
        /// <summary>
        /// _imgphotodata is null until set, so readers should expect no photo bytes on a new
        /// instance.
        /// </summary>
        private byte[] _imgphotodata;
        private string _vcphototype;
        /// <summary>
        /// The second contact pair mirrors the first; each type string goes with the content string
        /// beside it, but nothing checks that both halves of a pair are filled.
        /// </summary>
        private string _vccontacttype2;
        private string _vccontactcontent2;
        private System.DateTime _dateShool;
        private string _vcMarriage;

        #region 属性

        /// <summary>
        /// 主键
        /// </summary>
        public int iPerCDId
        {
            get { return _ipercdid; }
            set { _ipercdid = value; }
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
        /// 姓名
        /// </summary>
        public string vcPerName
        {
            get { return _vcpername; }
            set { _vcpername = value; }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public string chPerSex
        {
            get { return _chpersex; }
            set { _chpersex = value; }
        }

        /// <summary>
        /// 生日
        /// </summary>
        public System.DateTime datePerBir
        {
            get { return _dateperbir; }
            set { _dateperbir = value; }
        }

        /// <summary>
        /// 最高学历
        /// </summary>
        public string vcEdu
        {
            get { return _vcedu; }
            set { _vcedu = value; }
        }

        /// <summary>
        /// 通讯地址
        /// </summary>
        public string vcAddress
        {
            get { return _vcaddress; }
            set { _vcaddress = value; }
        }
        /// <summary>
        /// 联系方式2类型
        /// </summary>
        public string vcContactType2
        {
            get { return _vccontacttype2; }
            set { _vccontacttype2 = value; }
        }

        /// <summary>
        /// 联系方式2内容
        /// </summary>
        public string vcContactContent2
        {
            get { return _vccontactcontent2; }
            set { _vccontactcontent2 = value; }
        }


        /// <summary>
        /// 联系方式类型
        /// </summary>
        public string vcContactType
        {
            get { return _vccontacttype; }
            set { _vccontacttype = value; }
        }

        /// <summary>
        /// 联系方式内容
        /// </summary>
        public string vcContactContent
        {
            get { return _vccontactcontent; }
            set { _vccontactcontent = value; }
        }

        /// <summary>
        /// 图片名称
        /// </summary>
        public string vcPhotoName
        {
            get { return _vcphotoname; }
            set { _vcphotoname = value; }
        }

        /// <summary>
        /// 图片
        /// </summary>
        public byte[] imgPhotoData
        {
            // The getter hands out the stored array itself, so a caller writing into it changes
            // this object's photo.
            get { return _imgphotodata; }
            set { _imgphotodata = value; }
        }

        /// <summary>
        /// 图片类型
        /// </summary>
        public string vcPhotoType
        {
            get { return _vcphototype; }
            set { _vcphototype = value; }
        }

        #endregion

    }
}
