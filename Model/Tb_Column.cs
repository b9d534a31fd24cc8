/*
 * Holds one category record as plain fields behind get/set properties, with no validation or
 * derived values; the [Serializable] attribute lets runtime serialization carry every private
 * field as stored.
 */
using System;

namespace Model
{
    /// <summary>
    /// 分类实体
    /// </summary>
    [Serializable]
    public class Tb_Column
    {
        public Tb_Column()
        { }

        private int _column_id;
        private string _column_name;
        /// <summary>
        /// Parent_ID, Column_Path and Column_Depth are stored independently, so a caller changing
        /// one must update the others itself; nothing in this class keeps them consistent.
        /// </summary>
        private int _parent_id;
        private string _column_path;
        private int _column_depth;
        /// <summary>
        /// Column_Order is an int that reads 0 when never set, so records never given an order all
        /// tie at 0.
        /// </summary>
        private int _column_order;
        private string _column_intro;

        #region 属性

        public int Column_ID
        {
            get { return _column_id; }
            set { _column_id = value; }
        }

        public string Column_Name
        {
            get { return _column_name; }
            set { _column_name = value; }
        }

        public int Parent_ID
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }

        public string Column_Path
        {
            get { return _column_path; }
            set { _column_path = value; }
        }

        public int Column_Depth
        {
            get { return _column_depth; }
            set { _column_depth = value; }
        }

        public int Column_Order
        {
            get { return _column_order; }
            set { _column_order = value; }
        }

        public string Column_Intro
        {
            get { return _column_intro; }
            set { _column_intro = value; }
        }

        #endregion

    }
}
