/*
 * Event data carrying one category string, set by the constructor and read-only afterwards.
 */
using System;

namespace EnhancedNotesWebClient
{
    public class CategoryChangedEventArgs : EventArgs
    {
        public CategoryChangedEventArgs(string category)
        {
            Category = category;
        }

        public string Category { get; private set; }
    }
}
