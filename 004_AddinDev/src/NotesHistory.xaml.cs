/*
 * Shows a record's note history as one NoteHistory control per Note element, with category and
 * subcategory filter drop-downs above the list. The window does no filtering itself. Filter
 * changes, moves, saves and deletes are raised as events for the host, which can pass a new
 * document to LoadNotes or call RevertNote to undo an edit. The two combo boxes and the stored
 * subcategory document are the shared state. A delete disables both combos, and the next LoadNotes
 * enables them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using Microsoft.Dynamics.GP.Web.Silverlight.Extensions;
// <summary>
//		The Note History window
//		Displays and allows editing of the note history
// </summary>
namespace EnhancedNotesWebClient
{
    public partial class NotesHistory : ExtensionWindow
    {
        public delegate void MovedEvent(object sender, EventArgs e);
        public delegate void SavedSingleNoteEvent(object sender, SaveSingleNoteEventArgs e);
        public delegate void DeleteSingleNoteEvent(object sender, DeleteSingleNoteEventArgs e);
        public delegate void CategoryChangedEvent(object sender, CategoryChangedEventArgs e);
        public delegate void SubcategoryChangedEvent(object sender, SubcategoryChangedEventArgs e);

        /// <summary>
        /// Passed unchanged to every NoteHistory control built in LoadNotes.
        /// </summary>
        private bool allowEdit;
        private bool allowDelete;

        /// <summary>
        /// Starts false, so ExtensionWindow_Closing cancels every close until the host sets it to
        /// true.
        /// </summary>
        public bool CanClose { get; set; }

        public NotesHistory(bool allowEdit, bool allowDelete)
        {
            InitializeComponent();

            this.allowEdit = allowEdit;
            this.allowDelete = allowDelete;

            this.CanClose = false;
        }


        public event MovedEvent Moved;
        public event CategoryChangedEvent CategoryChanged;
        public event SubcategoryChangedEvent SubcategoryChanged;
        public event DeleteSingleNoteEvent DeleteSingleNote;
        public event SavedSingleNoteEvent SavedSingleNote;

        public void LoadNotes(XDocument notesDocument)
        {
            // Descendants matches Note elements at any depth, in document order, so the controls
            // appear in that order.
            var allNotes = from n in notesDocument.Descendants("Note") select n;

            // Removes the previous controls, including any earlier "no notes" label, before
            // rebuilding.
            spNotes.Children.Clear();

            foreach(var n in allNotes)
            {
                NoteHistory nh = new NoteHistory(allowEdit, allowDelete, n);

                spNotes.Children.Add(nh);

                nh.DeleteNote += new NoteHistory.DeleteNoteEvent(nh_DeleteNote);
                nh.SavedNote += new NoteHistory.SavedNoteEvent(nh_SavedNote);

            }

            //No notes were added, there aren't any notes for this record - or this category!
            if (spNotes.Children.Count == 0)
            {
                Label lblNoNotes = new Label();
                // Index 0 is "All Items" and index 1 is "No Category". This branch is taken when a
                // non-default category is selected, or when the combo is still enabled.
                if (cmbCategoryFilter.IsEnabled || cmbCategoryFilter.SelectedIndex > 0) //a category is chosen: name it, and undo nh_DeleteNote's disabling
                {
                    cmbCategoryFilter.IsEnabled = true;
                    // Only a real category (index 2 or higher) has subcategories, which matches
                    // the rule in cmbCategoryFilter_SelectionChanged.
                    cmbSubcategoryFilter.IsEnabled = cmbCategoryFilter.SelectedIndex > 1;
                    lblNoNotes.Content = "No note history for this record with category " + cmbCategoryFilter.SelectedItem.ToString();
                    if (cmbSubcategoryFilter.IsEnabled && cmbSubcategoryFilter.SelectedIndex > 0)
                        lblNoNotes.Content += "\nand a subcategory of " + cmbSubcategoryFilter.SelectedItem.ToString();
                }
                else
                {
                    lblNoNotes.Content = "There is no note history for this record";
                }

                spNotes.Children.Add(lblNoNotes);
            }
            else //Enable the filter
            {
                cmbCategoryFilter.IsEnabled = true;
                cmbSubcategoryFilter.IsEnabled = cmbCategoryFilter.SelectedIndex > 1; //undo nh_DeleteNote's disabling, as cmbCategoryFilter_SelectionChanged sets it
            }
        }

        /// <summary>
        /// Forwards a control's save as SavedSingleNote with its line number and text. Nothing is
        /// raised if no one subscribes or the sender is not a NoteHistory.
        /// </summary>
        void nh_SavedNote(object sender, EventArgs e)
        {
            if (SavedSingleNote != null)
            {
                NoteHistory savedNote = sender as NoteHistory;

                if (savedNote != null)
                {
                    SavedSingleNote(this, new SaveSingleNoteEventArgs(savedNote.LineNumber, savedNote.NoteText));
                }
            }
        }

        /// <summary>
        /// Forwards a delete only when both combos have a CategoryItem selected and
        /// SubcategoryChanged also has a subscriber. Both filters are disabled first, so the
        /// selection cannot change while the host deletes the note and reloads.
        /// </summary>
        void nh_DeleteNote(object sender, EventArgs e)
        {
            if (DeleteSingleNote != null)
            {
                NoteHistory deleteNote = sender as NoteHistory;

                if (deleteNote != null)
                {
                    CategoryItem selectedCategory = cmbCategoryFilter.SelectedItem as CategoryItem;
                    CategoryItem selectedSubcategory = cmbSubcategoryFilter.SelectedItem as CategoryItem;

                    if (selectedCategory != null && selectedSubcategory != null && SubcategoryChanged != null)
                    {
                        lastSubItem = selectedSubcategory.Label;
                        cmbCategoryFilter.IsEnabled = false;
                        cmbSubcategoryFilter.IsEnabled = false;

                        DeleteSingleNote(this, new DeleteSingleNoteEventArgs(deleteNote.LineNumber, selectedCategory.Value, selectedSubcategory.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Blocks the close whenever CanClose is false.
        /// </summary>
        private void ExtensionWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !this.CanClose;
        }

        /// <summary>
        /// The string is parsed as XML, so malformed input makes XDocument.Parse throw before the
        /// combo is cleared. The text of each Category element serves as both the label and the
        /// value.
        /// </summary>
        public void LoadCategories(string categories)
        {
            XDocument xCategories = XDocument.Parse(categories);
            cmbCategoryFilter.Items.Clear();
            cmbCategoryFilter.Items.Add(new CategoryItem { Label = "All Items", Value = String.Empty }); //default index 0
            cmbCategoryFilter.Items.Add(new CategoryItem { Label = "No Category", Value = "No Category" }); //index 1

            foreach(var c in xCategories.Descendants("Category"))
            {
                 cmbCategoryFilter.Items.Add(new CategoryItem {
                     Label = c.Value,
                     Value = c.Value
                 });
            }

            // Changing the selection to index 0 runs cmbCategoryFilter_SelectionChanged, which
            // reports the empty "All Items" value.
            cmbCategoryFilter.SelectedIndex = 0;
        }
        public void LoadSubcategories(string subcategories)
        {
            // The document is kept so ReloadSubcategories can filter it again each time the
            // category changes.
            subCatDoc = XDocument.Parse(subcategories);
            ReloadSubcategories();
        }
        XDocument subCatDoc = null;
        string lastSubItem = String.Empty;
        /// <summary>
        /// Rebuilds the subcategory list with two fixed entries, then adds each Subcategory whose
        /// category attribute matches the selected category after trimming. For example, an
        /// attribute of " Sales " matches the category value "Sales". The comparison is
        /// case-sensitive, and elements without the attribute are skipped.
        /// </summary>
        void ReloadSubcategories()
        {
            cmbSubcategoryFilter.Items.Clear();
            cmbSubcategoryFilter.Items.Add(new CategoryItem { Label = "All Items", Value = String.Empty }); //default index 0
            cmbSubcategoryFilter.Items.Add(new CategoryItem { Label = "No Subcategory", Value = "No Subcategory" }); //index 1

            if(subCatDoc != null)
            {
                CategoryItem ci = cmbCategoryFilter.SelectedItem as CategoryItem;
                if (ci != null)
                {
                    foreach (var s in subCatDoc.Descendants("Subcategory"))
                    {
                        XAttribute subCatAttribute = s.Attribute("category");
                        if (subCatAttribute != null)
                        {
                            if (String.Equals(subCatAttribute.Value.Trim(), ci.Value.Trim()))
                            {
                                cmbSubcategoryFilter.Items.Add(new CategoryItem
                                {
                                    Label = s.Value,
                                    Value = s.Value
                                });
                            }
                        }
                    }
                }
            }
            // Setting index 0 runs cmbSubcategoryFilter_SelectionChanged, which reports the empty
            // "All Items" subcategory.
            cmbSubcategoryFilter.SelectedIndex = 0;
        }
        protected override void OnWindowMoved()
        {
            base.OnWindowMoved();
            // Raised after the base handling so the host can react to the new position.
            if (Moved != null) Moved(this, new EventArgs());
        }
        public string DisplayName
        {
            // Returns null when the label holds content that is not a string.
            get { return lblDisplayName.Content as string; }
            set { lblDisplayName.Content = value; }
        }

        /// <summary>
        /// The host hears about the new category before the subcategory list is rebuilt. The
        /// rebuild happens only when a CategoryChanged handler is attached.
        /// </summary>
        private void cmbCategoryFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CategoryItem ci = cmbCategoryFilter.SelectedItem as CategoryItem;

            if(ci != null && CategoryChanged != null)
            {
                CategoryChangedEventArgs cce = new CategoryChangedEventArgs(ci.Value);
                CategoryChanged(this, cce);
                ReloadSubcategories();
            }

            // Indexes 0 and 1 ("All Items", "No Category") have no subcategories, so the dropdown
            // stays disabled for them.
            if (cmbCategoryFilter.SelectedIndex <= 1)
            {
                //Disable the subcategory dropdown
                cmbSubcategoryFilter.IsEnabled = false;
            }
            else
            {
                //Enable the subcategory dropdown
                cmbSubcategoryFilter.IsEnabled = true;
            }
        }

        /// <summary>
        /// Sends both values together. For example, picking "No Subcategory" under "Sales" reports
        /// ("Sales", "No Subcategory"). Nothing is sent while either combo has no selection.
        /// </summary>
        private void cmbSubcategoryFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CategoryItem ci = cmbCategoryFilter.SelectedItem as CategoryItem;
            CategoryItem si = cmbSubcategoryFilter.SelectedItem as CategoryItem;

            if (ci !=null && si!=null && SubcategoryChanged != null)
            {
                SubcategoryChangedEventArgs sca = new SubcategoryChangedEventArgs(ci.Value, si.Value);
                SubcategoryChanged(this, sca);
            }
        }

        /// <summary>
        /// Reverts only the first NoteHistory with a matching line number and skips the "no notes"
        /// label. If no control matches, nothing happens.
        /// </summary>
        public void RevertNote(int lineNumber)
        {
            foreach (var n in spNotes.Children)
            {
                NoteHistory nh = n as NoteHistory;
                if (nh != null)
                {
                    //Find the note
                    if (nh.LineNumber == lineNumber)
                    {
                        nh.Revert();
                        break;
                    }
                }
            }
        }
    }
}
