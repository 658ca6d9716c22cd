/*
 * Keeps fixed address masks and carries a grid's sort column and direction across reloads.
 * SaveSorting records them in static fields and, when a column is sorted, in the application
 * settings; RestoreSorting reapplies the static copy if one exists, otherwise the column index and
 * direction last saved in settings.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace IQFinder.utilities
{
    internal class utility
    {
        public static readonly IPAddress ClassA = IPAddress.Parse("255.0.0.0");
        public static readonly IPAddress ClassB = IPAddress.Parse("255.255.0.0");
        public static readonly IPAddress ClassC = IPAddress.Parse("255.255.255.0");

        private static System.ComponentModel.ListSortDirection oldSortOrder;
        private static DataGridViewColumn oldSortCol;



        /// <summary>
        /// A grid with no sorted column keeps the saved column and direction.
        /// </summary>
        public static void SaveSorting(DataGridView grid)
        {
            // Any order other than ascending is saved as descending.
            oldSortOrder = grid.SortOrder == SortOrder.Ascending
                       ? System.ComponentModel.ListSortDirection.Ascending
                       : System.ComponentModel.ListSortDirection.Descending;
            oldSortCol = grid.SortedColumn;
            if (oldSortCol != null)
            {
                Properties.Settings.Default.dataGridSort.Add(oldSortCol);
                Properties.Settings.Default.SortCol = oldSortCol.Index;
                Properties.Settings.Default.SortDir = oldSortOrder;
            }

            Properties.Settings.Default.Save();
        }

        public static void RestoreSorting(DataGridView grid)
        {
            if (oldSortCol != null)
            {
                // The column is found by name, so a column saved from an earlier grid instance
                // maps onto this grid's matching column.
                DataGridViewColumn newCol = grid.Columns[oldSortCol.Name];
                grid.Sort(newCol, oldSortOrder);
            }
            else
            {
                // Reached when no sorted column is held in memory, such as before any SaveSorting
                // call in this run.
                oldSortOrder = Properties.Settings.Default.SortDir;
                int resortCol = Properties.Settings.Default.SortCol;
                grid.Sort(grid.Columns[resortCol], oldSortOrder);
            }
        }

        public static void AddContentRoute()
        {

        }
    }
}
