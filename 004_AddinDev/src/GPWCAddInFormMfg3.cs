/*
 * Receives custom messages whose payload is UTF-8 text and routes them by Description to the base
 * class's notes-history operations. Edits, deletes and category changes made in the history window
 * go back as messages addressed to TARGET, with this class's full type name as the sender.
 * OpenNotesHistory must arrive first, because most of the other cases dereference notesHistory.
 * Revert handles only SaveSingleNote and rolls that line back in the history window.
 */
using System;
using System.Text;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Dynamics.GP.Web.Silverlight.Extensions;
using Microsoft.Dynamics.GP.Web.UI.Silverlight.Controls;

namespace EnhancedNotesWebClient
{
    [ExtensionInformation("Enhanced Notes")]
    public class GPWCAddInFormMfg3 : GPWCAddIn, IWCCustomAddIn
    {
        /// <summary>
        /// Static, so every instance of this class shares one proxy and the latest Initialize call
        /// sets it.
        /// </summary>
        private static IWCCustomMessagingProxy _proxy;
        public static IWCCustomMessagingProxy Proxy
        {
            get
            {
                return _proxy;
            }
            set
            {
                _proxy = value;
            }
        }

        /// <summary>
        /// Receiver name placed on every outgoing message.
        /// </summary>
        private readonly string TARGET = "EnhancedNotes.GpAddInFormMfg3Shim";

        #region IWCCustomAddIn Members

        public void Initialize(IWCCustomMessagingProxy proxy)
        {
            // Both fields are cleared so no window from an earlier run is reused.
            Proxy = proxy;
            notesHistory = null;
            window = null;
        }

        public void ProcessMessage(WCVstCustomMessage message)
        {
            // The payload is decoded once, whether or not the chosen case uses it.
            string xmlInput = System.Text.Encoding.UTF8.GetString(message.Data, 0, message.Data.Length);

            switch (message.Description)
            {
                case "OpenNotesHistory":
                    OpenNotesHistory(xmlInput);
                    // Handlers go on after OpenNotesHistory because that call replaces
                    // notesHistory with a new window.
                    notesHistory.DeleteSingleNote += new NotesHistory.DeleteSingleNoteEvent(notesHistory_DeleteSingleNote);
                    notesHistory.SavedSingleNote += new NotesHistory.SavedSingleNoteEvent(notesHistory_SavedSingleNote);
                    return;
                case "CloseNotesHistory":
                    CloseNotesHistory();
                    return;
                case "LoadCategories":
                    // The client window is matched before the categories load, picking the
                    // Note_Entry window whose title ends in the DisplayName set at open.
                    GetNoteWindow("Note_Entry", notesHistory.DisplayName);
                    LoadCategories(xmlInput);
                    notesHistory.CategoryChanged += new NotesHistory.CategoryChangedEvent(notesHistory_CategoryChanged);
                    notesHistory.SubcategoryChanged += new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
                    return;
                case "LoadSubcategories":
                    LoadSubcategories(xmlInput);
                    // No title filter here, so the last Note_Entry window found becomes the one
                    // followed.
                    GetNoteWindow("Note_Entry");
                    // Remove-then-add leaves a single SubcategoryChanged subscription however
                    // often this message arrives.
                    notesHistory.SubcategoryChanged -= new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
                    notesHistory.SubcategoryChanged += new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
                    return;
                case "LoadNotes":
                    LoadNotes(xmlInput);
                    return;
                default:
                    return;
            }

        }

        void notesHistory_SavedSingleNote(object sender, SaveSingleNoteEventArgs e)
        {
            XDocument xmlToSend =
                new XDocument(
                new XElement("SaveSingleNote",
                    new XAttribute("LineNumber", e.LineNumber.ToString()),
                    new XCData(e.NoteText)));

            Proxy.SendMessage(new WCVstCustomMessage(GetType().FullName, TARGET, "SaveSingleNote", System.Text.Encoding.UTF8.GetBytes(xmlToSend.ToString())));
        }

        void notesHistory_DeleteSingleNote(object sender, DeleteSingleNoteEventArgs e)
        {
            string lineNumber = e.LineNumber.ToString();
            // The payload is comma-joined text, for example "3,Sales,Follow-up".
            Proxy.SendMessage(new WCVstCustomMessage(GetType().FullName, TARGET, "DeleteSingleNote", System.Text.Encoding.UTF8.GetBytes(lineNumber + "," + e.Category + "," + e.Subcategory)));
        }

        public void Revert(WCVstCustomMessage message)
        {
            // Any description other than SaveSingleNote is ignored.
            switch (message.Description)
            {
                case "SaveSingleNote":
                    XDocument xmlInput = XDocument.Parse(System.Text.Encoding.UTF8.GetString(message.Data, 0, message.Data.Length));

                    // Reads the same LineNumber attribute that notesHistory_SavedSingleNote
                    // writes; a value that is not an integer throws.
                    int lineNumber = int.Parse(xmlInput.Element("SaveSingleNote").Attribute("LineNumber").Value);

                    notesHistory.RevertNote(lineNumber);
                    break;
            }
        }

        protected void notesHistory_CategoryChanged(object sender, CategoryChangedEventArgs e)
        {
            WCVstCustomMessage messageToServer;

            messageToServer = new WCVstCustomMessage(
                GetType().FullName,
                TARGET,
                "CategoryChanged",
                System.Text.Encoding.UTF8.GetBytes(e.Category));

            // Sent as a one-element batch through SendMessages.
            Proxy.SendMessages(new WCVstCustomMessage[] { messageToServer });
        }

        protected void notesHistory_SubcategoryChanged(object sender, SubcategoryChangedEventArgs e)
        {
            WCVstCustomMessage messageToServer;

            messageToServer = new WCVstCustomMessage(
                GetType().FullName,
                TARGET,
                "SubcategoryChanged",
                System.Text.Encoding.UTF8.GetBytes(e.Category + "," + e.Subcategory));

            Proxy.SendMessages(new WCVstCustomMessage[] { messageToServer });
        }

        #endregion
    }
}
