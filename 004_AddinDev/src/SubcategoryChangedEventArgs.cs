/*
 * Event data holding a category string and a subcategory string, both set by the constructor and
 * read-only afterwards.
 */
using System;

namespace EnhancedNotesWebClient
{
    public class SubcategoryChangedEventArgs : EventArgs
    {
        public SubcategoryChangedEventArgs(string category, string subcategory)
        {
            Category = category;
            Subcategory = subcategory;
        }

        public string Category { get; private set; }
        public string Subcategory { get; private set; }
    }
}
