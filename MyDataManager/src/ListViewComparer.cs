/*
 * Orders ListView items by the text of one column, either as whole numbers or as strings, in
 * ascending or descending order. Compare reads the column, mode and direction fields, so the three
 * properties are set before any comparison runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MyDataManager {
    class ListViewComparer : IComparer {
        /// <summary>
        /// Index into SubItems; index 0 is the item's own text.
        /// </summary>
        private int m_Column;
        private bool m_bNumeric;
        private bool b_Ascending;

        public int Compare(Object Object1, Object Object2) {
            if (!(Object1 is ListViewItem) && !(Object2 is ListViewItem))
                return 0;

            ListViewItem o_LI1 = (ListViewItem)Object1;
            ListViewItem o_LI2 = (ListViewItem)Object2;

            if (b_Ascending) {
                // Numeric mode parses both texts as Int32 and subtracts: "10" against "3" gives 7,
                // so 10 sorts after 3, whereas string comparison would put "10" first.
                if (m_bNumeric)
                    return Convert.ToInt32(o_LI1.SubItems[m_Column].Text) -
                        Convert.ToInt32(o_LI2.SubItems[m_Column].Text);
                else
                    return string.Compare(o_LI1.SubItems[m_Column].Text,
                        o_LI2.SubItems[m_Column].Text);
            } else {
                // Descending order swaps the operands rather than negating the result.
                if (m_bNumeric)
                    return Convert.ToInt32(o_LI2.SubItems[m_Column].Text) -
                        Convert.ToInt32(o_LI1.SubItems[m_Column].Text);
                else
                    return string.Compare(o_LI2.SubItems[m_Column].Text,
                        o_LI1.SubItems[m_Column].Text);
            }
        }

        public bool bNumeric {
            set {
                m_bNumeric = value;
            }
        }

        public int Column {
            set {
                m_Column = value;
            }
        }

        public bool Ascending {
            get {
                return b_Ascending;
            }
            set {
                b_Ascending = value;
            }
        }
    }
}
