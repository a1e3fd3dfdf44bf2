/*
 * Bridges a notes history component and a host through custom messages. Incoming messages are
 * decoded as UTF-8 text and dispatched by their description. Events raised by notesHistory are
 * encoded as XML or comma-joined text and sent to TARGET through the static Proxy. Proxy is shared
 * by every instance and must be set by Initialize before any handler sends a message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Dynamics.GP.Web.Silverlight.Extensions;
using System.Text;
using System.Xml.Linq;
using Microsoft.Dynamics.GP.Web.UI.Silverlight.Controls;

namespace EnhancedNotesWebClient
{
	[ExtensionInformation("Enhanced Notes")]
	public class GPWCAddInForm5 : GPWCAddIn, IWCCustomAddIn
    {
		#region Members

		/// <summary>
		/// Static, so the last Initialize call on any instance sets the proxy used by all
		/// instances.
		/// </summary>
		static IWCCustomMessagingProxy proxy;
		public static IWCCustomMessagingProxy Proxy
		{
			get
			{
				return proxy;
			}

			set
			{
				proxy = value;
			}
		}

        private readonly string TARGET = "EnhancedNotes.GPAddInForm5";

		#endregion

		#region IWCCustomAddIn Members

		public void Initialize(IWCCustomMessagingProxy proxy)
		{
			// Also clears the stored notesHistory and window references.
			Proxy = proxy;
            notesHistory = null;
            window = null;
		}

		public void ProcessMessage(WCVstCustomMessage message)
		{
			// Every message body is read as UTF-8 text, whatever its description; a null Data
			// throws at the Length read.
			string messageText = Encoding.UTF8.GetString(message.Data, 0, message.Data.Length);

			switch (message.Description)
			{
				case "OpenNotesHistory":
					OpenNotesHistory(messageText);
                    notesHistory.DeleteSingleNote += new NotesHistory.DeleteSingleNoteEvent(notesHistory_DeleteSingleNote);
                    notesHistory.SavedSingleNote += new NotesHistory.SavedSingleNoteEvent(notesHistory_SavedSingleNote);
					break;
				case "CloseNotesHistory":
					CloseNotesHistory();
					break;
				case "LoadCategories":
                    GetNoteWindow("Form_Note_5");
					LoadCategories(messageText);
                    notesHistory.CategoryChanged += new NotesHistory.CategoryChangedEvent(notesHistory_CategoryChanged);
                    notesHistory.SubcategoryChanged += new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
					break;
				case "LoadSubcategories":
					LoadSubcategories(messageText);
                    GetNoteWindow("Form_Note_5");
                    // Removing before adding keeps exactly one subscription even when this message
                    // arrives repeatedly, because delegate removal matches on target and method.
                    notesHistory.SubcategoryChanged -= new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
                    notesHistory.SubcategoryChanged += new NotesHistory.SubcategoryChangedEvent(notesHistory_SubcategoryChanged);
					break;
				case "LoadNotes":
					LoadNotes(messageText);
					break;
			}
		}

        private void notesHistory_SavedSingleNote(object sender, SaveSingleNoteEventArgs e)
        {
            // The note text goes into a CDATA section, so characters such as '<' or '&' in it need
            // no escaping.
            XElement xeSingleNote = new XElement("SaveSingleNote",
                new XAttribute("LineNumber", e.LineNumber.ToString()),
                new XCData(e.NoteText)
            );

            XDocument xdSingleNote = new XDocument(
                xeSingleNote
            );

            // The sender name is the full type name, EnhancedNotesWebClient.GPWCAddInForm5.
            Proxy.SendMessage(new WCVstCustomMessage(this.GetType().FullName, TARGET, "SaveSingleNote", Encoding.UTF8.GetBytes(xdSingleNote.ToString())));
        }

        private void notesHistory_DeleteSingleNote(object sender, DeleteSingleNoteEventArgs e)
        {
            String lineNumber = e.LineNumber.ToString();
            Proxy.SendMessage(new WCVstCustomMessage(this.GetType().FullName, TARGET, "DeleteSingleNote", Encoding.UTF8.GetBytes(lineNumber + "," + e.Category + "," + e.Subcategory)));
        }

        public void Revert(WCVstCustomMessage message)
        {
            switch (message.Description)
            {
                case "SaveSingleNote":
                    // Reads back the XML built in notesHistory_SavedSingleNote; LineNumber="7"
                    // leads to RevertNote(7), and a missing element or non-numeric value throws.
                    XDocument document = XDocument.Parse(Encoding.UTF8.GetString(message.Data, 0, message.Data.Length));
                    Int32 lineNumber = Int32.Parse(document.Element("SaveSingleNote").Attribute("LineNumber").Value);
                    notesHistory.RevertNote(lineNumber);
                    break;
            }
        }

        protected void notesHistory_CategoryChanged(object sender, CategoryChangedEventArgs e)
        {
            WCVstCustomMessage msgCategoryChanged = new WCVstCustomMessage(this.GetType().FullName, TARGET, "CategoryChanged", System.Text.Encoding.UTF8.GetBytes(e.Category));

            // Sent as a batch of one message, unlike the single-note handlers, which use
            // SendMessage.
            Proxy.SendMessages(new[] { msgCategoryChanged });
        }

        protected void notesHistory_SubcategoryChanged(object sender, SubcategoryChangedEventArgs e)
        {
            WCVstCustomMessage msgSubcategoryChanged = new WCVstCustomMessage(this.GetType().FullName, TARGET, "SubcategoryChanged", System.Text.Encoding.UTF8.GetBytes(e.Category + "," + e.Subcategory));

            Proxy.SendMessages(new[] { msgSubcategoryChanged });
        }
		#endregion
	}
}
