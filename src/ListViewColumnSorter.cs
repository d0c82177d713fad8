using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Comparer for ListView.ListViewItemSorter; set SortColumn and Order, then call Sort on the list.
/// </summary>
public class ListViewColumnSorter : IComparer
{
  /// <summary>
  /// Specifies the column to be sorted
  /// </summary>
  private int ColumnToSort;
  /// <summary>
  /// Specifies the order in which to sort (i.e. 'Ascending').
  /// </summary>
  private SortOrder OrderOfSort;
  /// <summary>
  /// Case insensitive comparer object
  /// </summary>
  private CaseInsensitiveComparer ObjectCompare;

  /// <summary>
  /// Class constructor.  Initializes various elements
  /// </summary>
  public ListViewColumnSorter()
  {
    // Initialize the column to '0'
    ColumnToSort = 0;

    // Initialize the sort order to 'none'
    OrderOfSort = SortOrder.None;

    // Initialize the CaseInsensitiveComparer object
    ObjectCompare = new CaseInsensitiveComparer();
  }

  /// <summary>
  /// Compare
  /// The Compare method is the most important element of the IComparer interface. 
  /// When the control wants to sort its list of items, it does so by calling the 
  /// Compare method into the column's class.
  /// The code below assumes you're sorting a ListView containing 
  /// ListViewItem objects, however you should be able to sort any kind 
  /// of data simply by modifying the code that uses the ListViewItem class.
  /// </summary> 
  /// <param name="x">Variant for the first node.</param>
  /// <param name="y">Variant for the second node.</param>
  /// <returns>Returns an integer indicating whether the node passed as 
  /// the first parameter comes before the node passed as the second 
  /// parameter. 
  /// Because this function can sort in an ascending or descending order, 
  /// you need to alter the sign (positive or negative) of the value 
  /// returned. When the first node is to appear before the second node 
  /// in the tree control, Compare returns a negative number; 
  /// when the two nodes are equal, Compare returns 0; 
  /// when the first node should appear after the second node, 
  /// Compare returns a positive number.</returns>
  public int Compare(object x, object y) 
  {
    // Result before the sort direction is applied; negative means x comes first.
    int compareResult;
    ListViewItem listviewX, listviewY;

    // Column 0 is compared as integers, so "10" sorts after "9"; its text must parse as int or
    // int.Parse throws and sorting fails.
    if (ColumnToSort == 0)
    {
      // The "as" cast yields null for a non-ListViewItem, which throws NullReferenceException here
      // instead of InvalidCastException.
      var int1 = int.Parse((x as ListViewItem).SubItems[ColumnToSort].Text);
      var int2 = int.Parse((y as ListViewItem).SubItems[ColumnToSort].Text);

      compareResult = int1.CompareTo(int2);
    }
    else
    {
      // Cast the objects to be compared to ListViewItem objects
      listviewX = (ListViewItem)x;
      listviewY = (ListViewItem)y;

      // Compare the two items
      compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
    }

    // Calculate correct return value based on object comparison
    if (OrderOfSort == SortOrder.Ascending)
    {
      // Ascending sort is selected, return normal result of compare operation
      return compareResult;
    }
    else if (OrderOfSort == SortOrder.Descending)
    {
      // Descending sort is selected, return negative result of compare operation
      return (-compareResult);
    }
    else
    {
      // Return '0' to indicate they are equal
      return 0;
    }
  }

  /// <summary>
  /// Gets or sets the number of the column to which to apply the sorting 
  /// operation (Defaults to '0').
  /// </summary>
  public int SortColumn
  {
    // Must be a valid subitem index for every item, or SubItems throws on compare.
    set
    {
      ColumnToSort = value;
    }
    get
    {
      return ColumnToSort;
    }
  }

  /// <summary>
  /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
  /// </summary>
  public SortOrder Order
  {
    // With SortOrder.None, Compare always returns 0, so Sort leaves no defined order.
    set
    {
      OrderOfSort = value;
    }
    get
    {
      return OrderOfSort;
    }
  }

}
