using System;
using System.Collections;
using System.Windows.Forms;

namespace IxteRen
{
    /// <summary>
    /// Compares two list items by the text of column ColumnToSort, ignoring case. It starts on
    /// column 0 with no order, so the first click on any column sorts ascending.
    /// </summary>
    class LVSort : IComparer
    {
        public int ColumnToSort { get; set; }
        public SortOrder OrderOfSort { get; set; }

        public int Compare(object x, object y)
        {
            int nResult = String.Compare(((ListViewItem)x).SubItems[ColumnToSort].Text, ((ListViewItem)y).SubItems[ColumnToSort].Text, true);

            if (OrderOfSort == SortOrder.Ascending)
                return nResult;
            if (OrderOfSort == SortOrder.Descending)
                return -nResult;
            return 0;
        }
    }
}
