/*
 * Event data pairing a note's line number with its new text; both are fixed once constructed.
 */
using System;

namespace EnhancedNotesWebClient
{
    public class SaveSingleNoteEventArgs : EventArgs
    {
        public SaveSingleNoteEventArgs(int lineNumber, string noteText)
        {
            LineNumber = lineNumber;
            NoteText = noteText;
        }

        public int LineNumber { get; private set; }
        public string NoteText { get; private set; }
    }
}
