/*
 * Event data naming one note by its line number, category and subcategory; all three are set by
 * the constructor and cannot change afterwards.
 */
using System;

namespace EnhancedNotesWebClient
{
    public class DeleteSingleNoteEventArgs : EventArgs
    {
        public DeleteSingleNoteEventArgs(int lineNumber, string category, string subcategory)
        {
            LineNumber = lineNumber;
            Category = category;
            Subcategory = subcategory;
        }

        public int LineNumber { get; private set; }
        public string Category { get; private set; }
        public string Subcategory { get; private set; }
    }
}
