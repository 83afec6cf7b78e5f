using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls
{
   /// <summary>
   /// Represents the items source object for the db selector tag.
   /// </summary>
   public class SelectorList
   {
      private int _itemsCount;
      private int _selectedIndex;

      /// <summary>
      /// Initializes a new instance of the <see cref="SelectorList"/> class.
      /// </summary>
      public SelectorList(IEnumerable<string> itemsSource, int selectedItemIndex = 0)
      {
         ItemsSource = itemsSource;
         _itemsCount = itemsSource.Count();
         // An index past the end falls back to the first item, but a negative index is kept as
         // given.
         _selectedIndex = selectedItemIndex < _itemsCount ? selectedItemIndex : 0;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="SelectorList"/> class.
      /// </summary>
      public SelectorList(IEnumerable<string> itemsSource, string selectedItem = "")
         : this(itemsSource, 0)
      {
         // IndexOf is an extension on IEnumerable; a missing item yields a negative index and the
         // selection falls back to the first item.
         var foundIndex = ItemsSource.IndexOf(selectedItem);
         // A match at index 0 also lands on 0, so only positive indexes need to be taken from the
         // search.
         _selectedIndex = foundIndex > 0 ? foundIndex : 0;
      }

      /// <summary>
      /// Gets the items source collection.
      /// </summary>
      public IEnumerable<string> ItemsSource { get; }
      /// <summary>
      /// Gets or sets the selected index.
      /// </summary>
      public int SelectedIndex
      {
         get { return _selectedIndex; }
         // Clamped to 0..count-1; with an empty list this gives -1, and SelectedItem then throws.
         set { _selectedIndex = System.Math.Min(System.Math.Max(value, 0), _itemsCount - 1); }
      }

      /// <summary>
      /// Gets or sets the selected name.
      /// </summary>
      public string SelectedItem
      {
         get { return ItemsSource.ElementAt(SelectedIndex); }
         set
         {
            // A name not in the list leaves the selection unchanged instead of resetting it.
            var foundIndex = ItemsSource.IndexOf(value);
           if (foundIndex >= 0)
            {
               _selectedIndex = foundIndex;
            }
         }
      }
   }
}
