/*
 * Gives site statistics by passing dates, flags or a time string to a shared data-access object.
 * For the member and company totals, it combines several of that object's counts by subtraction.
 */
namespace BLL {

    using System;
    using System.Data;

    public class analyzeData {

        private static IDAL.IanalyzeData dal = DALFactory.DataAccess.CreateanalyzeData();

        public int getRegUCurDate(DateTime dt) {
            return dal.getRegUCurDate(dt);
        }

        public int getLoginUCurDate(string tm) {
            return dal.getLoginUCurDate(tm);
        }

        public int getLoginUDate(DateTime dt) {
            return dal.getLoginUDate(dt);
        }

        public int getCardPried(DateTime dt) {
            return dal.getCardPried(dt);
        }
        public int getMemCom(DateTime dt) {
            return dal.getMemCom(dt);
        }

        public int getCardYesToNo(bool b) {
            return dal.getCardYesToNo(b);
        }


        /// <summary>
        /// The true-flag count, which is also subtracted in getNOmemcomcountnocom.
        /// </summary>
        public int getNOmemcomcountcom() {
            return dal.getNOmemcomcount(true);
        }

        //获得免费会员的个人
        public int getNOmemcomcountnocom() {
            // Three separate counts are read here. With a total of 100, a false-flag count of 30
            // and a true-flag count of 20, the result is 100 - 30 - 20 = 50.
            int per = dal.getNOmemcomcount(false);
            int count = dal.getNOmemcomcount();
            return count - per - this.getNOmemcomcountcom();
        }

        //个人的数量
        public int getpercount() {
            return dal.getNOmemcomcount(false);
        }

        //企业的数量＝企业会员数量＋企业免费会员
        public int getcomcount() {
            // Total minus the false-flag count, e.g. 100 - 30 = 70.
            int count = dal.getNOmemcomcount();
            int per = this.getpercount();
            return count - per;
        }


        public DataSet getPerAddJlcount() {
            return dal.getPerAddJlcount();
        }

        public DataSet getComAddPostCount() {
            return dal.getComAddPostCount();
        }
    }
}
