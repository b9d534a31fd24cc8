/*
 * Holds one category record as seven strings that are set only through the seven-argument
 * constructor and then exposed through get-only properties, so an instance cannot change after it
 * is built. It is marked Serializable, so serializers that honor that attribute can copy all seven
 * fields.
 */
using System;

namespace Model
{
    [Serializable]
   public class CategoryInfo
    {
        /// <summary>
        /// Every field is a string, including depth and order, so callers must parse them before
        /// comparing as numbers; compared as text, "10" sorts before "9".
        /// </summary>
        private string column_ID;
        private string column_Name;
        private string parent_ID;
        private string column_Path;
        private string column_Depth;
        private string column_Order;
        private string column_Intro;

        /// <summary>
        /// Leaves every field null, and because no property has a setter, an instance built this
        /// way stays all-null.
        /// </summary>
        public CategoryInfo()
        {
        }

        public CategoryInfo(string column_ID, string column_Name, string parent_ID, string column_Path, string column_Depth, string column_Order, string column_Intro)
        {
            this.column_ID = column_ID;
            this.column_Name = column_Name;
            this.parent_ID = parent_ID;
            this.column_Path = column_Path;
            this.column_Depth = column_Depth;
            this.column_Order = column_Order;
            this.column_Intro = column_Intro;
        }

        public string Column_ID
        {
            get { return column_ID; }
        }

        public string Column_Name
        {
            get { return column_Name; }
        }

        public string Parent_ID
        {
            get { return parent_ID; }
        }

        /// <summary>
        /// Returned exactly as passed in; nothing here checks it against Parent_ID or Column_Depth.
        /// </summary>
        public string Column_Path
        {
            get { return column_Path; }
        }

        public string Column_Depth
        {
            get { return column_Depth; }
        }

        public string Column_Order
        {
            get { return column_Order; }
        }

        public string Column_Intro
        {
            get { return column_Intro; }
        }
    }

}
