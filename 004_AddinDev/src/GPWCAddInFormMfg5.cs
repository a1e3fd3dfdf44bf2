/*
 * Exchanges messages between a notes-history view for the Note_Entry window and the counterpart
 * named by TARGET. ProcessMessage decodes each message as UTF-8 and, by Description, calls an
 * inherited action and subscribes to notesHistory events. Those handlers send edits through the
 * static Proxy, and Revert restores a saved line from the SaveSingleNote payload. Unlike the
 * numbered forms, the category step also passes the view's DisplayName.
 */
namespace EnhancedNotesWebClient
{
    using Microsoft.Dynamics.GP.Web.Silverlight.Extensions;
    using System;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    [ExtensionInformation("Enhanced Notes")]
    public class GPWCAddInFormMfg5 : GPWCAddIn, IWCCustomAddIn
    {
        /// <summary>
        /// Destination of every message this class sends.
        /// </summary>
        private readonly string TARGET = "EnhancedNotes.GpAddInFormMfg5Shim";

        /// <summary>
        /// Static, so all instances use the proxy handed to the most recent Initialize.
        /// </summary>
        private static IWCCustomMessagingProxy proxy;

        public static IWCCustomMessagingProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        /// <summary>
        /// Sets the proxy for all handlers; notesHistory and window are null afterwards.
        /// </summary>
        public void Initialize(IWCCustomMessagingProxy proxy)
        {
            Proxy = proxy;
            notesHistory = null;
            window = null;
        }

        public void ProcessMessage(WCVstCustomMessage message)
        {
            // Extract the data from the message.
            string data = System.Text.Encoding.UTF8.GetString(message.Data, 0, message.Data.Length);

            // Determine which action is to be taken based on the message's description.
            switch (message.Description)
            {
                // OpenNotesHistory must set notesHistory, since the save and delete handlers
                // attach to it immediately; repeats add more subscriptions.
                case "OpenNotesHistory":
                    OpenNotesHistory(data);
                    notesHistory.DeleteSingleNote += new NotesHistory.DeleteSingleNoteEvent(notesHistory_DeleteSingleNote);
                    notesHistory.SavedSingleNote += new NotesHistory.SavedSingleNoteEvent(notesHistory_SavedSingleNote);
                    break;

                case "CloseNotesHistory":
                    CloseNotesHistory();
                    break;

                case "LoadCategories":
                    // Reading notesHistory.DisplayName here makes this case fail unless a
                    // notesHistory already exists when LoadCategories arrives.
                    GetNoteWindow("Note_Entry", notesHistory.DisplayName);
                    LoadCategories(data);
                    notesHistory.CategoryChanged += new NotesHistory.CategoryChangedEvent(notesHistory_CategoryChanged);
                    notesHistory.SubcategoryChanged += new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
                    break;

                case "LoadSubcategories":
                    LoadSubcategories(data);
                    GetNoteWindow("Note_Entry");
                    // Removal matches target and method, so one earlier copy is removed, or none,
                    // before the add, and the handler count does not climb across messages.
                    notesHistory.SubcategoryChanged -= new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
                    notesHistory.SubcategoryChanged += new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
                    break;

                case "LoadNotes":
                    LoadNotes(data);
                    break;
                default:
                    break;
            }
        }

        private void notesHistory_SavedSingleNote(object sender, SaveSingleNoteEventArgs e)
        {
            // Wraps the line as <SaveSingleNote LineNumber="6"> with the text in CDATA, so
            // characters such as < and & survive.
            XElement saveNote = new XElement("SaveSingleNote",
                new XAttribute("LineNumber", e.LineNumber.ToString()), new XCData(e.NoteText));

            XDocument document = new XDocument(saveNote);

            // Revert depends on this exact element and attribute naming.
            Proxy.SendMessage(new WCVstCustomMessage(GetType().FullName,
                TARGET, "SaveSingleNote",
                System.Text.Encoding.UTF8.GetBytes(document.ToString())));
        }

        private void notesHistory_DeleteSingleNote(object sender, DeleteSingleNoteEventArgs e)
        {
            string lineNumber = e.LineNumber.ToString();

            Proxy.SendMessage(new WCVstCustomMessage(GetType().FullName,
                TARGET, "DeleteSingleNote",
                System.Text.Encoding.UTF8.GetBytes(lineNumber + "," + e.Category + "," + e.Subcategory)));
        }

        /// <summary>
        /// Acts only on SaveSingleNote, restoring that note line; other descriptions are ignored.
        /// </summary>
        public void Revert(WCVstCustomMessage message)
        {
            switch (message.Description)
            {
                case "SaveSingleNote":
                    XDocument document = XDocument.Parse(System.Text.Encoding.UTF8.GetString(message.Data, 0, message.Data.Length));

                    // LineNumber="6" gives RevertNote(6); a missing node throws
                    // NullReferenceException and a non-numeric value throws FormatException.
                    int lineNumber = int.Parse(document.Element("SaveSingleNote").Attribute("LineNumber").Value);

                    notesHistory.RevertNote(lineNumber);
                    break;
                default:
                    break;
            }
        }

        protected void notesHistory_CategoryChanged(object sender, CategoryChangedEventArgs e)
        {
            // Payload is only the new category, UTF-8 encoded.
            WCVstCustomMessage msg = new WCVstCustomMessage(
                GetType().FullName,
                TARGET,
                "CategoryChanged",
                System.Text.Encoding.UTF8.GetBytes(e.Category));

            // Send the message.
            Proxy.SendMessages(new WCVstCustomMessage[] { msg });
        }

        protected void notesHistory_SubcategoryChanged(object sender, SubcategoryChangedEventArgs e)
        {
            // Both names are sent, e.g. "Setup,Routing".
            WCVstCustomMessage msg = new WCVstCustomMessage(
                GetType().FullName,
                TARGET,
                "SubcategoryChanged",
                System.Text.Encoding.UTF8.GetBytes(e.Category + "," + e.Subcategory));

            // Send the message.
            Proxy.SendMessages(new WCVstCustomMessage[] { msg });
        }
    }
}
