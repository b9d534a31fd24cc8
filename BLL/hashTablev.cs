/*
 * Supplies fixed option lists, each built fresh on every call as a SortedList from a stored key to
 * a display label. SortedList orders entries by comparing keys as text, not as numbers, so most
 * keys begin with a letter that sets the order in which entries come out; changing or adding a key
 * means choosing its prefix with that order in mind. Calling Add twice with the same key throws,
 * so every key in one list must be distinct.
 */
using System.Collections.Generic;
using System.Collections;

namespace  BLL
{

    public class hashTablev
    {
        /// <summary>
        /// The single-digit keys "0" to "6" already sort in label order, so no letter prefix is
        /// needed; "0" is the prompt entry.
        /// </summary>
        public static SortedList nowZWclass()
        {
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("0", "请选择");
            tmpArrayList.Add("1", "高级决策层(CE0,EVP,GM…)");
            tmpArrayList.Add("2", "高级职位(管理类)");
            tmpArrayList.Add("3", "高级职位(非管理类)");
            tmpArrayList.Add("4", "中级职位(两年以上工作经验)");
            tmpArrayList.Add("5", "初级职位(两年以下工作经验)");
            tmpArrayList.Add("6", "学生");
            return tmpArrayList;
        }
        /// <summary>
        /// Two entries keyed "0" and "1", which come out in that order.
        /// </summary>
        public static SortedList salaryClass()
        {
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("0", "月薪");
            tmpArrayList.Add("1", "年薪");

            return tmpArrayList;
        }
        /// <summary>
        /// The letter before each label fixes the order a, b, c, d, so the entry keyed "a保密" always
        /// comes first, whatever order the labels alone would take.
        /// </summary>
        public static SortedList MarriageClass()
        {
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a保密", "保密");
            tmpArrayList.Add("b未婚", "未婚");
            tmpArrayList.Add("c已婚", "已婚");
            tmpArrayList.Add("d离异", "离异");
            return tmpArrayList;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="博士">博士</param>
        /// <param name="MBA">MBA</param>
        /// <param name="硕士">硕士</param>
        /// <param name="本科">本科</param>
        /// <param name="大专">大专</param>
        /// <param name="中专">中专</param>
        /// <param name="中技">中技</param>
        /// <param name="高中">高中</param>
        /// <param name="初中">初中</param>
        public static SortedList EduClass()
        {
            // The letters a to i set the order from the first character on, so the numeric text
            // after them, including the negative values, never affects the order.
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a6", "博士");
            tmpArrayList.Add("b5", "MBA");
            tmpArrayList.Add("c4", "硕士");
            tmpArrayList.Add("d3", "本科");
            tmpArrayList.Add("e2", "大专");
            tmpArrayList.Add("f1", "中专");
            tmpArrayList.Add("g-5", "中技");
            tmpArrayList.Add("h-10", "高中");
            tmpArrayList.Add("i-15", "初中");
            return tmpArrayList;
        }



        /// <summary>
        /// 
        /// </summary>
        /// <param name="手机">手机</param>
        /// <param name="家庭电话">家庭电话</param>
        /// <param name="工作电话">工作电话</param>
        /// <param name="宿舍电话">宿舍电话</param>
        /// <param name="MSN">MSN</param>
        /// <param name="yahoomessenger">yahoomessenger</param>
        /// <param name="QQ">QQ</param>
        /// <param name="其他">其他</param>
        public static SortedList ContactClass()
        {
            // These keys have no letter prefix, so they sort as text: "10", "15", "20", "252",
            // "35", "40", "45", "5". The entry keyed "5" therefore comes out last, not first, and
            // "252" falls between "20" and "35".
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("5", "手机");
            tmpArrayList.Add("10", "家庭电话");
            tmpArrayList.Add("15", "工作电话");
            tmpArrayList.Add("20", "宿舍电话");
            tmpArrayList.Add("35", "MSN Messenger");
            tmpArrayList.Add("40", "Yahoo Messenger");
            tmpArrayList.Add("45", "QQ");
            tmpArrayList.Add("252", "其他");

            return tmpArrayList;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ZWCP">中文普通话</param>
        /// <param name="YY">粤语</param>
        /// <param name="YW">英语</param>
        /// <param name="RY">日语</param>
        /// <param name="FY">法语</param>
        /// <param name="DY">德语</param>
        /// <param name="EY">俄语</param>
        /// <param name="QT">其它</param>
        public static SortedList YYClass()
        {
            // Each key is the label with a letter a to h put in front, so the entries come out in
            // the order they are added here, not in the order the labels alone would sort.
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a中文普通话", "中文普通话");
            tmpArrayList.Add("b粤语", "粤语");
            tmpArrayList.Add("c英语", "英语");
            tmpArrayList.Add("d日语", "日语");
            tmpArrayList.Add("e法语", "法语");
            tmpArrayList.Add("f德语", "德语");
            tmpArrayList.Add("g俄语", "俄语");
            tmpArrayList.Add("h其它", "其它");
            return tmpArrayList;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="YB">一般</param>
        /// <param name="LH">良好</param>
        /// <param name="SL">熟练</param>
        /// <param name="MY">母语</param>
        public static SortedList YYClassC()
        {
            // Same pattern: the letters a to d keep the entries in the order written.
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a一般", "一般");
            tmpArrayList.Add("b良好", "良好");
            tmpArrayList.Add("c熟练", "熟练");
            tmpArrayList.Add("d母语", "母语");
            return tmpArrayList;
        }
        /// <summary>
        /// The letters a to f keep the six entries in the order written; each key is the label with
        /// its letter in front.
        /// </summary>
        public static SortedList EnglishYYClass()
        {
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a大学英语四级", "大学英语四级");
            tmpArrayList.Add("b大学英语六级", "大学英语六级");
            tmpArrayList.Add("c专业英语四级", "专业英语四级");
            tmpArrayList.Add("d专业英语八级", "专业英语八级");
            tmpArrayList.Add("e未参加", "未参加");
            tmpArrayList.Add("f未通过", "未通过");
            return tmpArrayList;
        }

        /// <summary>
        /// Starts with the prompt entry under "a请选择", so it is always first; keys b to h follow,
        /// each repeating its label after the letter.
        /// </summary>
        public static SortedList CommpanyXZ()
        {
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a请选择","请选择");
            tmpArrayList.Add("b外商独资.外企办事处", "外商独资.外企办事处");
            tmpArrayList.Add("c中外合营(合资,合作)", "中外合营(合资,合作)");
            tmpArrayList.Add("d私营.民营企业", "私营.民营企业");
            tmpArrayList.Add("e国有企业", "国有企业");
            tmpArrayList.Add("f国内上市公司", "国内上市公司");
            tmpArrayList.Add("g政府机关/非盈利机构", "政府机关/非盈利机构");
            tmpArrayList.Add("h事业单位", "事业单位");
            return tmpArrayList;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="a1">1-49人</param>
        /// <param name="a2">50-99人</param>
        /// <param name="a3">100-499人</param>
        /// <param name="a4">500-999人</param>
        /// <param name="a5">1000人以上</param>
        public static SortedList CommpanyGM()
        {
            // Keys repeat the size label after a letter; without the letters, "1000人以上" would sort
            // before "50-99人" because "1" comes before "5" as text.
            SortedList tmpArrayList = new SortedList();

            tmpArrayList.Add("a请选择", "请选择");
            tmpArrayList.Add("b1-49人", "1-49人");
            tmpArrayList.Add("c50-99人", "50-99人");
            tmpArrayList.Add("d100-499人", "100-499人");
            tmpArrayList.Add("e500-999人", "500-999人");
            tmpArrayList.Add("f1000人以上", "1000人以上");
            return tmpArrayList;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="w1">1000以下</param>
        /// <param name="w2">1000-1999</param>
        /// <param name="w3">2000-2999</param>
        /// <param name="w4">3000-3999</param>
        /// <param name="w5">4000-5999</param>
        /// <param name="w6">6000-7999</param>
        /// <param name="w7">8000-9999</param>
        /// <param name="w8">10000-14999</param>
        /// <param name="w9">15000-19999</param>
        /// <param name="w10">20000-29999</param>
        /// <param name="w11">30000-+</param>
        public static SortedList yxfw()
        {
            // After the leading letter, each key holds the lower and upper bound of the label's
            // range joined by a hyphen, for example "c1000-1999" for 1000-1999; the last key ends
            // in "+" where the label has no upper bound, and "a0-0" is the prompt entry. The
            // letters a to l carry the order, since "10000-14999" would otherwise sort before
            // "2000-2999".
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a0-0", "请选择");
            tmpArrayList.Add("b0-1000", "1000以下");
            tmpArrayList.Add("c1000-1999", "1000-1999");
            tmpArrayList.Add("d2000-2999", "2000-2999");
            tmpArrayList.Add("e3000-3999", "3000-3999");
            tmpArrayList.Add("f4000-5999", "4000-5999");
            tmpArrayList.Add("g6000-7999", "6000-7999");
            tmpArrayList.Add("h8000-9999", "8000-9999");
            tmpArrayList.Add("i10000-14999", "10000-14999");
            tmpArrayList.Add("j15000-19999", "15000-19999");
            tmpArrayList.Add("k20000-29999", "20000-29999");
            tmpArrayList.Add("l30000-+", "30000+");
            return tmpArrayList;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="f0">不限</param>
        /// <param name="f1">1年以下</param>
        /// <param name="f2">1-2年</param>
        /// <param name="f3">3-5年</param>
        /// <param name="f4">6-7年</param>
        /// <param name="f5">8年及以上</param>
        public static SortedList gzjy()
        {
            // Same key shape as yxfw: a letter, then the low and high bound; "f8-+" has no upper
            // bound, matching its label, and "a0-0" is the no-limit entry.
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a0-0", "不限");
            tmpArrayList.Add("b0-1", "一年以下");
            tmpArrayList.Add("c1-2", "1-2年");
            tmpArrayList.Add("d3-5", "3-5年");
            tmpArrayList.Add("e6-7", "6-7年");
            tmpArrayList.Add("f8-+", "8年及以上");
            return tmpArrayList;
        }

        /// <summary>
        /// Keys hold a single number after the letter; the letters matter here, because as plain
        /// text "10" would sort between "1" and "2", while "l10" comes after "k9".
        /// </summary>
        public static SortedList gzjy2()
        {
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a不限", "不限");
            tmpArrayList.Add("b0", "一年以下");
            tmpArrayList.Add("c1", "1年");
            tmpArrayList.Add("d2", "2年");
            tmpArrayList.Add("e3", "3年");
            tmpArrayList.Add("f4", "4年");
            tmpArrayList.Add("g5", "5年");
            tmpArrayList.Add("h6", "6年");
            tmpArrayList.Add("i7", "7年");
            tmpArrayList.Add("j8", "8年");
            tmpArrayList.Add("k9", "9年");
            tmpArrayList.Add("l10", "10年");
            return tmpArrayList;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="a0">不限</param>
        /// <param name="a3">3天内</param>
        /// <param name="a7">7天内</param>
        /// <param name="a15">15天内</param>
        /// <param name="a30">30天内</param>
        /// <param name="a90">90天内</param>
        /// <param name="a180">180天内</param>
        public static SortedList JLupdateDate()
        {
            // The number after each letter matches the day count in its label, for instance "d15"
            // for 15天内; "g180" carries the 半年内 label, and "a0" is the no-limit entry.
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a0", "不限");
            tmpArrayList.Add("b3", "3天内");
            tmpArrayList.Add("c7", "7天内");
            tmpArrayList.Add("d15", "15天内");
            tmpArrayList.Add("e30", "30天内");
            tmpArrayList.Add("f90", "90天内");
            tmpArrayList.Add("g180", "半年内");
         
            return tmpArrayList;
        }


        /// <summary>
        /// Same key shape as JLupdateDate, but the sixth and seventh entries are "f60" and "g90",
        /// so the same letter carries a different number in the two lists.
        /// </summary>
        public static SortedList PerupdateDate()
        {
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a0", "不限");
            tmpArrayList.Add("b3", "3天内");
            tmpArrayList.Add("c7", "7天内");
            tmpArrayList.Add("d15", "15天内");
            tmpArrayList.Add("e30", "30天内");
            tmpArrayList.Add("f60", "60天内");
            tmpArrayList.Add("g90", "90天内");

            return tmpArrayList;
        }

        /// <summary>
        /// Age ranges in the yxfw key shape of letter, low bound, hyphen and high bound; "b0-20"
        /// has 0 as its low bound and "h50-+" has no high bound.
        /// </summary>
        public static SortedList searchYear()
        {
            SortedList tmpArrayList = new SortedList();
            tmpArrayList.Add("a0-0", "不限");
            tmpArrayList.Add("b0-20", "20岁以下");
            tmpArrayList.Add("c20-25", "20-25");
            tmpArrayList.Add("d25-30", "25-30");
            tmpArrayList.Add("e30-35", "30-35");
            tmpArrayList.Add("f35-40", "35-40");
            tmpArrayList.Add("g40-50", "40-50");
            tmpArrayList.Add("h50-+", "50以上");


            return tmpArrayList;
        }

        public static Hashtable getComSupUser()
        {
            // A Hashtable, not a SortedList, so it has no defined order; with a single entry that
            // makes no difference.
            Hashtable hashtable = new Hashtable();

            hashtable.Add("企业会员", "会员");
            return hashtable;
        }
    }
}
