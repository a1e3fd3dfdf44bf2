/*
 * Base class for an add-in that keeps one NotesHistory window beside a matching web client window.
 * OpenNotesHistory creates the history window and must run first, because every other helper does
 * nothing while notesHistory is null. GetNoteWindow then picks the client window to follow and
 * hooks the events that reposition the history window and pass focus between the two. The Load
 * methods fill the open history window with categories, subcategories and notes. CloseNotesHistory
 * closes it, unhooks the client window and clears both fields so a later open starts fresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Dynamics.GP.Web.Silverlight.Extensions;
using Microsoft.Dynamics.GP.Web.Silverlight.Momm;
using Microsoft.Dynamics.GP.Web.UI.Silverlight.Controls;
using Microsoft.Dynamics.GP.Web.UI.Silverlight.ViewModels;

namespace EnhancedNotesWebClient
{
    public abstract class GPWCAddIn
    {
        /// <summary>
        /// The history window this add-in owns: null before OpenNotesHistory and after
        /// CloseNotesHistory, so every helper checks it first.
        /// </summary>
        protected NotesHistory notesHistory;
        /// <summary>
        /// Client window the history window follows; only GetNoteWindow sets it, and only while
        /// notesHistory exists.
        /// </summary>
        protected VMWindow window;
        /// <summary>
        /// One-shot skip flag: set when the history window's focus handler brings the client window
        /// forward, so the next focus event there is ignored instead of bouncing focus back and
        /// forth.
        /// </summary>
        protected bool ignoreNote;
        protected bool ignoreWindow;

        protected void LoadCategories(string categories)
        {
            if (notesHistory != null)
                notesHistory.LoadCategories(categories);
        }

        protected void LoadSubcategories(string subcategories)
        {
            if (notesHistory != null)
                notesHistory.LoadSubcategories(subcategories);
        }

        protected void LoadNotes(string notes)
        {
            if (notesHistory != null)
            {
                // The whole payload is parsed as XML, so malformed text throws from
                // XDocument.Parse before anything is loaded.
                notesHistory.LoadNotes(XDocument.Parse(notes));
            }
        }

        protected void notesHistory_Moved(object sender, EventArgs e)
        {
            if (window != null && notesHistory != null)
            {
                RepositionNotesHistory();
            }
        }

        protected void CloseNotesHistory()
        {
            if (notesHistory != null)
            {
                notesHistory.CanClose = true;
                notesHistory.Close();
                notesHistory = null;
            }
            if (window != null)
                window.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(window_PropertyChanged);
            window = null;
        }

        protected void OpenNotesHistory(string xmlInput)
        {
            XDocument document = XDocument.Parse(xmlInput);
            // The payload's last node is read as an element holding the AllowEdit and AllowDelete
            // flags and the display text; a missing attribute throws here. Example:
            // AllowEdit="true", AllowDelete="False" and text "ACME" give edit on, delete off and
            // DisplayName "ACME".
            XElement lastNode = document.LastNode as XElement;

            bool allowEdit = Boolean.Parse(lastNode.Attribute("AllowEdit").Value);
            bool allowDelete = Boolean.Parse(lastNode.Attribute("AllowDelete").Value);

            notesHistory = new NotesHistory(allowEdit, allowDelete);

            // GetNoteWindow later matches the client window whose title ends with this
            // DisplayName.
            notesHistory.DisplayName = lastNode.Value;

            notesHistory.Show();
            // Both skip flags are reset so the first focus event on the new window is handled.
            ignoreNote = false;
            ignoreWindow = false;
        }

        protected void RepositionNotesHistory()
        {
            if (window != null && notesHistory != null)
            {
                double top = window.Location.Y;
                // Example: a window at X 100, Y 200 and 500 wide gives left 616, and top 160
                // unless the window is Note_Entry, which keeps top 200.
                if (!window.Name.Equals("Note_Entry")) top = top - 40;
                double left = window.Location.X + window.Size.Width + 16;
                // Values are written only when they differ, so a reposition triggered by Moved
                // does not rewrite equal values again.
                if (top != notesHistory.Top) notesHistory.Top = top;
                if (left != notesHistory.Left) notesHistory.Left = left;
            }
        }

        protected void window_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Location" || e.PropertyName == "Size")
            {
                RepositionNotesHistory();
            }
        }

        private void NotesWindowFocused()
        {
            if (notesHistory != null)
            {
                // Alternates on each call: the first call focuses the history window and arms the
                // flag, and the next call only clears it.
                if (!ignoreWindow)
                {
                    ignoreWindow = true;
                    notesHistory.Focus();
                }
                else
                {
                    ignoreWindow = false;
                }
            }
        }

        protected void notesHistory_GotFocus(object sender, RoutedEventArgs e)
        {
            if (window != null)
            {
                if (!ignoreNote)
                {
                    ignoreNote = true;
                    window.Show();
                }
                else
                {
                    ignoreNote = false;
                }
            }
        }

        protected void GetNoteWindow(string windowName)
        {
            // An empty title matches any window with this name.
            GetNoteWindow(windowName, string.Empty);
        }

        protected void GetNoteWindow(string windowName, string title)
        {
            // The loop does not stop at the first hit, so when several windows match, the last one
            // wins.
            foreach (VMWindow tmpWindow in WebClientDexWindows.AllWindows)
            {
                if (tmpWindow.Name == windowName && (String.IsNullOrEmpty(title) || tmpWindow.Title.EndsWith(title)))
                {
                    if (notesHistory != null)
                    {
                        window = tmpWindow;
                        RepositionNotesHistory();
                        // Removing before adding keeps each handler subscribed once when this runs
                        // again for the same objects.
                        window.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(window_PropertyChanged);
                        window.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(window_PropertyChanged);
                        notesHistory.Moved -= new NotesHistory.MovedEvent(notesHistory_Moved);
                        notesHistory.Moved += new NotesHistory.MovedEvent(notesHistory_Moved);
                        notesHistory.GotFocus -= new RoutedEventHandler(notesHistory_GotFocus);
                        notesHistory.GotFocus += new RoutedEventHandler(notesHistory_GotFocus);
                    }
                }
            }
        }
    }
}
