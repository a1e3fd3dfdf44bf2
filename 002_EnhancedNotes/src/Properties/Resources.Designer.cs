namespace EnhancedNotes.Properties {
    
    /// <summary>
    /// A strongly-typed resource class for the add-in's texts (Resources.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EnhancedNotes.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AddTaskAssignedBy {
            get { return ResourceManager.GetString("AddTaskAssignedBy", resourceCulture); }
        }

        internal static string AddTaskAssignedCategory {
            get { return ResourceManager.GetString("AddTaskAssignedCategory", resourceCulture); }
        }

        internal static string AddTaskAssignedFrom {
            get { return ResourceManager.GetString("AddTaskAssignedFrom", resourceCulture); }
        }

        internal static string ApplicationTitle {
            get { return ResourceManager.GetString("ApplicationTitle", resourceCulture); }
        }

        internal static string CategoryRequired {
            get { return ResourceManager.GetString("CategoryRequired", resourceCulture); }
        }

        internal static string EditingMessage {
            get { return ResourceManager.GetString("EditingMessage", resourceCulture); }
        }

        internal static string EmailNote_DueDateError {
            get { return ResourceManager.GetString("EmailNote_DueDateError", resourceCulture); }
        }

        internal static string EnhancedNoteController_Subject {
            get { return ResourceManager.GetString("EnhancedNoteController_Subject", resourceCulture); }
        }

        internal static string EnhancedNoteController_TaskSummary {
            get { return ResourceManager.GetString("EnhancedNoteController_TaskSummary", resourceCulture); }
        }

        internal static string EnhancedNoteController_YourMessageHasBeenSent {
            get { return ResourceManager.GetString("EnhancedNoteController_YourMessageHasBeenSent", resourceCulture); }
        }

        internal static string EnhancedNoteController_YourTaskHasBeenAssignedToRole {
            get { return ResourceManager.GetString("EnhancedNoteController_YourTaskHasBeenAssignedToRole", resourceCulture); }
        }

        internal static string EnhancedNoteController_YourTaskHasBeenAssignedToUser {
            get { return ResourceManager.GetString("EnhancedNoteController_YourTaskHasBeenAssignedToUser", resourceCulture); }
        }

        internal static string HelpWindow {
            get { return ResourceManager.GetString("HelpWindow", resourceCulture); }
        }

        internal static string NoteHistory_DeletePrompt {
            get { return ResourceManager.GetString("NoteHistory_DeletePrompt", resourceCulture); }
        }

        internal static string RecordChangedError {
            get { return ResourceManager.GetString("RecordChangedError", resourceCulture); }
        }

        internal static string SubcategoryRequired {
            get { return ResourceManager.GetString("SubcategoryRequired", resourceCulture); }
        }

        internal static string UnexpectedException {
            get { return ResourceManager.GetString("UnexpectedException", resourceCulture); }
        }
    }
}
