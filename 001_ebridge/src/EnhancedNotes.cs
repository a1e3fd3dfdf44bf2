/*
 * Gives callers one static entry point to the resources of a Dexterity dictionary, split into
 * tables, globals, procedures, functions and forms, each group reached through a property on the
 * sealed outer class. The outer class cannot be instantiated. It keeps one object of each nested
 * group class in a static field and hands that same object back on every read. Each group object
 * has properties that read a static member of a matching type in EnhancedNotesDictionary, so
 * EnhancedNotes.Procedures.Startup goes from the outer class to the group object to the dictionary
 * type. OriginalNameAttribute on each resource accessor records the name as written in the
 * dictionary, which often differs from the C# property name.
 */
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications.DynamicsDictionary;

namespace Microsoft.Dexterity.Applications {
    /// <summary>
    /// Being sealed, with a private constructor, makes the type a pure static holder: nothing can
    /// derive from it or create it, so the five static properties are the only way in.
    /// </summary>
    public sealed class EnhancedNotes {
        
        /// <summary>
        /// Static field initializers run once, before the first read of any static property, so
        /// each group object already exists when a property returns it. The group constructors are
        /// empty, so the order of these five fields has no effect on the result.
        /// </summary>
        private static EnhancedNotes.EnhancedNotesTables tables = new EnhancedNotes.EnhancedNotesTables();
        
        /// <summary>
        /// Built like the other groups even though its class declares no accessors, so reading
        /// Globals yields a non-null object with nothing resource-specific on it.
        /// </summary>
        private static EnhancedNotes.EnhancedNotesGlobals globals = new EnhancedNotes.EnhancedNotesGlobals();
        
        private static EnhancedNotes.EnhancedNotesProcedures procedures = new EnhancedNotes.EnhancedNotesProcedures();
        
        private static EnhancedNotes.EnhancedNotesFunctions functions = new EnhancedNotes.EnhancedNotesFunctions();
        
        /// <summary>
        /// The forms group differs from the other populated groups only in which static member its
        /// getters read; see the forms class below.
        /// </summary>
        private static EnhancedNotes.EnhancedNotesForms forms = new EnhancedNotes.EnhancedNotesForms();
        
        /// <summary>
        /// Empty and private: it exists only to block instances, because all state lives in the
        /// static fields.
        /// </summary>
        private EnhancedNotes() {
        }

        /// <summary>
        /// Returns the stored object rather than building a new one, so two reads compare equal by
        /// reference. No code in this class writes the field after initialization, so the result is
        /// never null.
        /// </summary>
        public static EnhancedNotes.EnhancedNotesTables Tables {
            get {
                return EnhancedNotes.tables;
            }
        }
        
        /// <summary>
        /// The returned group exposes nothing beyond what object provides, so code that reaches for
        /// a global through it will not compile until an accessor is added to that class.
        /// </summary>
        public static EnhancedNotes.EnhancedNotesGlobals Globals {
            get {
                return EnhancedNotes.globals;
            }
        }
        
        /// <summary>
        /// Worked path: EnhancedNotes.Procedures.Startup first returns this field's object, and
        /// then that object's Startup getter returns the static _Instance of StartupProcedure.
        /// </summary>
        public static EnhancedNotes.EnhancedNotesProcedures Procedures {
            get {
                return EnhancedNotes.procedures;
            }
        }
        
        /// <summary>
        /// Same path as the procedures group: EnhancedNotes.Functions.CheckTables returns the
        /// static _Instance of CheckTablesFunction through the object held in the functions field.
        /// </summary>
        public static EnhancedNotes.EnhancedNotesFunctions Functions {
            get {
                return EnhancedNotes.functions;
            }
        }
        
        /// <summary>
        /// Unlike the other groups, the forms group's getters read a member named Instance on each
        /// dictionary type, not _Instance.
        /// </summary>
        public static EnhancedNotes.EnhancedNotesForms Forms {
            get {
                return EnhancedNotes.forms;
            }
        }
        
        /// <summary>
        /// One read-only property per table. Each getter is a direct read of a static member, so
        /// the group object carries no state of its own, and any two objects of this class would
        /// return identical results.
        /// </summary>
        public class EnhancedNotesTables {
            
            /// <summary>
            /// protected internal lets code in this assembly, or a subclass, construct the group.
            /// Callers normally use the single object held by the outer class.
            /// </summary>
            protected internal EnhancedNotesTables() {
            }
            
            /// <summary>
            /// The attribute keeps the dictionary name with its underscores and original case. The
            /// property name is a recased, underscore-free form of it: EN_Notes_Category becomes
            /// EnNotesCategory. The later entries show that the property name alone cannot be used
            /// to rebuild the dictionary name.
            /// </summary>
            [OriginalNameAttribute("EN_Notes_Category")]
            public EnhancedNotesDictionary.EnNotesCategoryTable EnNotesCategory {
                get {
                    // Returns the static _Instance of the table type, so every caller shares
                    // whatever object that member holds. This getter creates nothing itself.
                    return EnhancedNotesDictionary.EnNotesCategoryTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Setup")]
            public EnhancedNotesDictionary.EnSetupTable EnSetup {
                get {
                    return EnhancedNotesDictionary.EnSetupTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_WinNotes_Extension")]
            public EnhancedNotesDictionary.EnWinNotesExtensionTable EnWinNotesExtension {
                get {
                    return EnhancedNotesDictionary.EnWinNotesExtensionTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Notes_Notified")]
            public EnhancedNotesDictionary.EnNotesNotifiedTable EnNotesNotified {
                get {
                    return EnhancedNotesDictionary.EnNotesNotifiedTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_WinNotes_Task")]
            public EnhancedNotesDictionary.EnWinNotesTaskTable EnWinNotesTask {
                get {
                    return EnhancedNotesDictionary.EnWinNotesTaskTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_WinNotes_Notified")]
            public EnhancedNotesDictionary.EnWinNotesNotifiedTable EnWinNotesNotified {
                get {
                    return EnhancedNotesDictionary.EnWinNotesNotifiedTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_AllowSwitch")]
            public EnhancedNotesDictionary.EnAllowSwitchTable EnAllowSwitch {
                get {
                    return EnhancedNotesDictionary.EnAllowSwitchTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_NoteDelete")]
            public EnhancedNotesDictionary.EnNoteDeleteTable EnNoteDelete {
                get {
                    return EnhancedNotesDictionary.EnNoteDeleteTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Notes_Extension")]
            public EnhancedNotesDictionary.EnNotesExtensionTable EnNotesExtension {
                get {
                    return EnhancedNotesDictionary.EnNotesExtensionTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Notes_Task")]
            public EnhancedNotesDictionary.EnNotesTaskTable EnNotesTask {
                get {
                    return EnhancedNotesDictionary.EnNotesTaskTable._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Notes_Subcategory")]
            public EnhancedNotesDictionary.EnNotesSubcategoryTable EnNotesSubcategory {
                get {
                    return EnhancedNotesDictionary.EnNotesSubcategoryTable._Instance;
                }
            }
            
            [OriginalNameAttribute("BELVETRA_Registration")]
            public EnhancedNotesDictionary.BelvetraRegistrationTable BelvetraRegistration {
                get {
                    return EnhancedNotesDictionary.BelvetraRegistrationTable._Instance;
                }
            }
            
            /// <summary>
            /// All-capital parts are recased in the property: SY_Notes_MSTR becomes SyNotesMstr,
            /// with SY turned into Sy and MSTR into Mstr, while Notes is kept as written.
            /// </summary>
            [OriginalNameAttribute("SY_Notes_MSTR")]
            public EnhancedNotesDictionary.SyNotesMstrTable SyNotesMstr {
                get {
                    return EnhancedNotesDictionary.SyNotesMstrTable._Instance;
                }
            }
            
            [OriginalNameAttribute("SY_Record_Notes_MSTR")]
            public EnhancedNotesDictionary.SyRecordNotesMstrTable SyRecordNotesMstr {
                get {
                    return EnhancedNotesDictionary.SyRecordNotesMstrTable._Instance;
                }
            }
            
            [OriginalNameAttribute("SY_User_Notes_MSTR")]
            public EnhancedNotesDictionary.SyUserNotesMstrTable SyUserNotesMstr {
                get {
                    return EnhancedNotesDictionary.SyUserNotesMstrTable._Instance;
                }
            }
            
            [OriginalNameAttribute("SY_Users_MSTR")]
            public EnhancedNotesDictionary.SyUsersMstrTable SyUsersMstr {
                get {
                    return EnhancedNotesDictionary.SyUsersMstrTable._Instance;
                }
            }
            
            /// <summary>
            /// This original name starts in lower case and has no underscores, so the property
            /// differs by more than underscore removal. sySecurityMSTRRole becomes
            /// SySecurityMstrRole: the first letter is raised and the MSTR run inside the word is
            /// recased.
            /// </summary>
            [OriginalNameAttribute("sySecurityMSTRRole")]
            public EnhancedNotesDictionary.SySecurityMstrRoleTable SySecurityMstrRole {
                get {
                    return EnhancedNotesDictionary.SySecurityMstrRoleTable._Instance;
                }
            }
            
            /// <summary>
            /// Here the only change is the raised first letter: sySecurityAssignUserRole becomes
            /// SySecurityAssignUserRole.
            /// </summary>
            [OriginalNameAttribute("sySecurityAssignUserRole")]
            public EnhancedNotesDictionary.SySecurityAssignUserRoleTable SySecurityAssignUserRole {
                get {
                    return EnhancedNotesDictionary.SySecurityAssignUserRoleTable._Instance;
                }
            }
        }
        
        /// <summary>
        /// Declares only a constructor, so callers reach it through EnhancedNotes.Globals but find
        /// no resource accessors on it.
        /// </summary>
        public class EnhancedNotesGlobals {
            
            protected internal EnhancedNotesGlobals() {
            }
        }
        
        /// <summary>
        /// The largest group. Each property returns the static _Instance of its procedure type, in
        /// the same pattern as the tables group. Each Win-suffixed procedure here has a counterpart
        /// without the suffix in this class, and the two members of each pair return different
        /// dictionary types.
        /// </summary>
        public class EnhancedNotesProcedures {
            
            protected internal EnhancedNotesProcedures() {
            }
            
            [OriginalNameAttribute("EN_AddNotified")]
            public EnhancedNotesDictionary.EnAddNotifiedProcedure EnAddNotified {
                get {
                    return EnhancedNotesDictionary.EnAddNotifiedProcedure._Instance;
                }
            }
            
            /// <summary>
            /// The attribute value and the property name are identical here, so no renaming is
            /// visible. The attribute is still present, as it is on every resource accessor in the
            /// nested groups.
            /// </summary>
            [OriginalNameAttribute("Startup")]
            public EnhancedNotesDictionary.StartupProcedure Startup {
                get {
                    return EnhancedNotesDictionary.StartupProcedure._Instance;
                }
            }
            
            /// <summary>
            /// The original name contains a space, which a C# identifier cannot hold. The property
            /// drops the space, so the attribute is the only place where the exact dictionary name
            /// is kept.
            /// </summary>
            [OriginalNameAttribute("Table Creation")]
            public EnhancedNotesDictionary.TableCreationProcedure TableCreation {
                get {
                    return EnhancedNotesDictionary.TableCreationProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EnhancedNotes_Report")]
            public EnhancedNotesDictionary.EnhancedNotesReportProcedure EnhancedNotesReport {
                get {
                    return EnhancedNotesDictionary.EnhancedNotesReportProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("GetCategoryPosition")]
            public EnhancedNotesDictionary.GetCategoryPositionProcedure GetCategoryPosition {
                get {
                    return EnhancedNotesDictionary.GetCategoryPositionProcedure._Instance;
                }
            }
            
            /// <summary>
            /// This trigger procedure is paired with an EN_NoteRemovedTriggerWin accessor further
            /// down, and the two getters read separate types.
            /// </summary>
            [OriginalNameAttribute("EN_NoteRemovedTrigger")]
            public EnhancedNotesDictionary.EnNoteRemovedTriggerProcedure EnNoteRemovedTrigger {
                get {
                    return EnhancedNotesDictionary.EnNoteRemovedTriggerProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EnhancedNotes_OpenCommand")]
            public EnhancedNotesDictionary.EnhancedNotesOpenCommandProcedure EnhancedNotesOpenCommand {
                get {
                    return EnhancedNotesDictionary.EnhancedNotesOpenCommandProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("ShowWarning")]
            public EnhancedNotesDictionary.ShowWarningProcedure ShowWarning {
                get {
                    return EnhancedNotesDictionary.ShowWarningProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EnhancedNotes_CloseCommand")]
            public EnhancedNotesDictionary.EnhancedNotesCloseCommandProcedure EnhancedNotesCloseCommand {
                get {
                    return EnhancedNotesDictionary.EnhancedNotesCloseCommandProcedure._Instance;
                }
            }
            
            /// <summary>
            /// An accessor in the forms group uses the same original name. The two do not clash
            /// because they sit in different nested classes and return different dictionary types.
            /// </summary>
            [OriginalNameAttribute("BELVETRA_About")]
            public EnhancedNotesDictionary.BelvetraAboutProcedure BelvetraAbout {
                get {
                    return EnhancedNotesDictionary.BelvetraAboutProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("AddShortcuts")]
            public EnhancedNotesDictionary.AddShortcutsProcedure AddShortcuts {
                get {
                    return EnhancedNotesDictionary.AddShortcutsProcedure._Instance;
                }
            }
            
            /// <summary>
            /// Another original name with a space. The property joins the words, as with Table
            /// Creation above.
            /// </summary>
            [OriginalNameAttribute("Create Security")]
            public EnhancedNotesDictionary.CreateSecurityProcedure CreateSecurity {
                get {
                    return EnhancedNotesDictionary.CreateSecurityProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_AddDueDate")]
            public EnhancedNotesDictionary.EnAddDueDateProcedure EnAddDueDate {
                get {
                    return EnhancedNotesDictionary.EnAddDueDateProcedure._Instance;
                }
            }
            
            /// <summary>
            /// Same space-joining rule: Command Triggers becomes CommandTriggers.
            /// </summary>
            [OriginalNameAttribute("Command Triggers")]
            public EnhancedNotesDictionary.CommandTriggersProcedure CommandTriggers {
                get {
                    return EnhancedNotesDictionary.CommandTriggersProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_AddTask")]
            public EnhancedNotesDictionary.EnAddTaskProcedure EnAddTask {
                get {
                    return EnhancedNotesDictionary.EnAddTaskProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_DeleteNoteHistory")]
            public EnhancedNotesDictionary.EnDeleteNoteHistoryProcedure EnDeleteNoteHistory {
                get {
                    return EnhancedNotesDictionary.EnDeleteNoteHistoryProcedure._Instance;
                }
            }
            
            /// <summary>
            /// First of the Win-suffixed procedures. Its counterpart EN_AddDueDate sits above, and
            /// EnAddDueDate and EnAddDueDateWin return EnAddDueDateProcedure and
            /// EnAddDueDateWinProcedure respectively.
            /// </summary>
            [OriginalNameAttribute("EN_AddDueDateWin")]
            public EnhancedNotesDictionary.EnAddDueDateWinProcedure EnAddDueDateWin {
                get {
                    return EnhancedNotesDictionary.EnAddDueDateWinProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_AddNotifiedWin")]
            public EnhancedNotesDictionary.EnAddNotifiedWinProcedure EnAddNotifiedWin {
                get {
                    return EnhancedNotesDictionary.EnAddNotifiedWinProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_AddTaskWin")]
            public EnhancedNotesDictionary.EnAddTaskWinProcedure EnAddTaskWin {
                get {
                    return EnhancedNotesDictionary.EnAddTaskWinProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_DeleteNoteHistoryWin")]
            public EnhancedNotesDictionary.EnDeleteNoteHistoryWinProcedure EnDeleteNoteHistoryWin {
                get {
                    return EnhancedNotesDictionary.EnDeleteNoteHistoryWinProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_NoteRemovedTriggerWin")]
            public EnhancedNotesDictionary.EnNoteRemovedTriggerWinProcedure EnNoteRemovedTriggerWin {
                get {
                    return EnhancedNotesDictionary.EnNoteRemovedTriggerWinProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EnhancedWindowNotes_Report")]
            public EnhancedNotesDictionary.EnhancedWindowNotesReportProcedure EnhancedWindowNotesReport {
                get {
                    return EnhancedNotesDictionary.EnhancedWindowNotesReportProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_SwitchCompany")]
            public EnhancedNotesDictionary.EnSwitchCompanyProcedure EnSwitchCompany {
                get {
                    return EnhancedNotesDictionary.EnSwitchCompanyProcedure._Instance;
                }
            }
            
            /// <summary>
            /// Each underscore-separated word becomes a capitalized part, so EN_Check_Last_Note
            /// becomes EnCheckLastNote. Its Win counterpart follows directly.
            /// </summary>
            [OriginalNameAttribute("EN_Check_Last_Note")]
            public EnhancedNotesDictionary.EnCheckLastNoteProcedure EnCheckLastNote {
                get {
                    return EnhancedNotesDictionary.EnCheckLastNoteProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Check_Last_Note_Win")]
            public EnhancedNotesDictionary.EnCheckLastNoteWinProcedure EnCheckLastNoteWin {
                get {
                    return EnhancedNotesDictionary.EnCheckLastNoteWinProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_CheckNoteDelete")]
            public EnhancedNotesDictionary.EnCheckNoteDeleteProcedure EnCheckNoteDelete {
                get {
                    return EnhancedNotesDictionary.EnCheckNoteDeleteProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_AddDeleteRecord")]
            public EnhancedNotesDictionary.EnAddDeleteRecordProcedure EnAddDeleteRecord {
                get {
                    return EnhancedNotesDictionary.EnAddDeleteRecordProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_RmvNoteDelete")]
            public EnhancedNotesDictionary.EnRmvNoteDeleteProcedure EnRmvNoteDelete {
                get {
                    return EnhancedNotesDictionary.EnRmvNoteDeleteProcedure._Instance;
                }
            }
            
            /// <summary>
            /// The mixed-case word LaunchSopHeaderAdded is kept exactly as written. Only the
            /// leading EN part is recased and the underscore dropped.
            /// </summary>
            [OriginalNameAttribute("EN_LaunchSopHeaderAdded")]
            public EnhancedNotesDictionary.EnLaunchSopHeaderAddedProcedure EnLaunchSopHeaderAdded {
                get {
                    return EnhancedNotesDictionary.EnLaunchSopHeaderAddedProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_SopHeaderAdded")]
            public EnhancedNotesDictionary.EnSopHeaderAddedProcedure EnSopHeaderAdded {
                get {
                    return EnhancedNotesDictionary.EnSopHeaderAddedProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Build_Menu")]
            public EnhancedNotesDictionary.EnBuildMenuProcedure EnBuildMenu {
                get {
                    return EnhancedNotesDictionary.EnBuildMenuProcedure._Instance;
                }
            }
            
            /// <summary>
            /// The two-letter IC part becomes Ic, so EnhancedNotes_IC_Open_Note becomes the
            /// property EnhancedNotesIcOpenNote.
            /// </summary>
            [OriginalNameAttribute("EnhancedNotes_IC_Open_Note")]
            public EnhancedNotesDictionary.EnhancedNotesIcOpenNoteProcedure EnhancedNotesIcOpenNote {
                get {
                    return EnhancedNotesDictionary.EnhancedNotesIcOpenNoteProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("ValidateVersionPostLogin")]
            public EnhancedNotesDictionary.ValidateVersionPostLoginProcedure ValidateVersionPostLogin {
                get {
                    return EnhancedNotesDictionary.ValidateVersionPostLoginProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("PostLogin")]
            public EnhancedNotesDictionary.PostLoginProcedure PostLogin {
                get {
                    return EnhancedNotesDictionary.PostLoginProcedure._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_NoteRemoved")]
            public EnhancedNotesDictionary.EnNoteRemovedProcedure EnNoteRemoved {
                get {
                    return EnhancedNotesDictionary.EnNoteRemovedProcedure._Instance;
                }
            }
            
            /// <summary>
            /// The order of properties in this class has no effect on what any getter returns; each
            /// is reached by name at the call site.
            /// </summary>
            [OriginalNameAttribute("UpgradeTables")]
            public EnhancedNotesDictionary.UpgradeTablesProcedure UpgradeTables {
                get {
                    return EnhancedNotesDictionary.UpgradeTablesProcedure._Instance;
                }
            }
        }
        
        /// <summary>
        /// Same shape as the procedures group, but its getters return function types. As elsewhere,
        /// each getter only reads the dictionary type's static _Instance.
        /// </summary>
        public class EnhancedNotesFunctions {
            
            protected internal EnhancedNotesFunctions() {
            }
            
            /// <summary>
            /// The attribute value matches the property name, which is the simple case of the
            /// renaming.
            /// </summary>
            [OriginalNameAttribute("CheckTables")]
            public EnhancedNotesDictionary.CheckTablesFunction CheckTables {
                get {
                    return EnhancedNotesDictionary.CheckTablesFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("CheckRegistration")]
            public EnhancedNotesDictionary.CheckRegistrationFunction CheckRegistration {
                get {
                    return EnhancedNotesDictionary.CheckRegistrationFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_MailEnabled")]
            public EnhancedNotesDictionary.EnMailEnabledFunction EnMailEnabled {
                get {
                    return EnhancedNotesDictionary.EnMailEnabledFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("UserHasRole")]
            public EnhancedNotesDictionary.UserHasRoleFunction UserHasRole {
                get {
                    return EnhancedNotesDictionary.UserHasRoleFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("CanLaunch")]
            public EnhancedNotesDictionary.CanLaunchFunction CanLaunch {
                get {
                    return EnhancedNotesDictionary.CanLaunchFunction._Instance;
                }
            }
            
            /// <summary>
            /// The original name spells EMail with two capitals, and the property keeps that casing
            /// as EnEMailNote.
            /// </summary>
            [OriginalNameAttribute("EN_EMailNote")]
            public EnhancedNotesDictionary.EnEMailNoteFunction EnEMailNote {
                get {
                    return EnhancedNotesDictionary.EnEMailNoteFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("IsSuperUser")]
            public EnhancedNotesDictionary.IsSuperUserFunction IsSuperUser {
                get {
                    return EnhancedNotesDictionary.IsSuperUserFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("Registration")]
            public EnhancedNotesDictionary.RegistrationFunction Registration {
                get {
                    return EnhancedNotesDictionary.RegistrationFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_AssignNote")]
            public EnhancedNotesDictionary.EnAssignNoteFunction EnAssignNote {
                get {
                    return EnhancedNotesDictionary.EnAssignNoteFunction._Instance;
                }
            }
            
            /// <summary>
            /// Win-suffixed counterpart of EN_AssignNote above, with its own return type.
            /// </summary>
            [OriginalNameAttribute("EN_AssignNoteWin")]
            public EnhancedNotesDictionary.EnAssignNoteWinFunction EnAssignNoteWin {
                get {
                    return EnhancedNotesDictionary.EnAssignNoteWinFunction._Instance;
                }
            }
            
            /// <summary>
            /// The casing differs from the non-Win function above (Email here, EMail there). Each
            /// property keeps its own source casing, so EnEMailNote and EnEmailNoteWin are not a
            /// plain suffix pair when names are compared.
            /// </summary>
            [OriginalNameAttribute("EN_EmailNoteWin")]
            public EnhancedNotesDictionary.EnEmailNoteWinFunction EnEmailNoteWin {
                get {
                    return EnhancedNotesDictionary.EnEmailNoteWinFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_CheckCategoryTable")]
            public EnhancedNotesDictionary.EnCheckCategoryTableFunction EnCheckCategoryTable {
                get {
                    return EnhancedNotesDictionary.EnCheckCategoryTableFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_CheckSetupTable")]
            public EnhancedNotesDictionary.EnCheckSetupTableFunction EnCheckSetupTable {
                get {
                    return EnhancedNotesDictionary.EnCheckSetupTableFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("CheckVersion")]
            public EnhancedNotesDictionary.CheckVersionFunction CheckVersion {
                get {
                    return EnhancedNotesDictionary.CheckVersionFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("IsSelfService")]
            public EnhancedNotesDictionary.IsSelfServiceFunction IsSelfService {
                get {
                    return EnhancedNotesDictionary.IsSelfServiceFunction._Instance;
                }
            }
            
            /// <summary>
            /// The capital run NTEX is recased to Ntex while Table stays as written, so
            /// EN_CheckNTEXTable becomes EnCheckNtexTable. The WNTEX entry below follows the same
            /// rule and becomes EnCheckWntexTable.
            /// </summary>
            [OriginalNameAttribute("EN_CheckNTEXTable")]
            public EnhancedNotesDictionary.EnCheckNtexTableFunction EnCheckNtexTable {
                get {
                    return EnhancedNotesDictionary.EnCheckNtexTableFunction._Instance;
                }
            }
            
            /// <summary>
            /// A short original name that needs no conversion, so the attribute value and the
            /// property name match.
            /// </summary>
            [OriginalNameAttribute("RegDate")]
            public EnhancedNotesDictionary.RegDateFunction RegDate {
                get {
                    return EnhancedNotesDictionary.RegDateFunction._Instance;
                }
            }
            
            [OriginalNameAttribute("EN_CheckWNTEXTable")]
            public EnhancedNotesDictionary.EnCheckWntexTableFunction EnCheckWntexTable {
                get {
                    return EnhancedNotesDictionary.EnCheckWntexTableFunction._Instance;
                }
            }
        }
        
        /// <summary>
        /// Unlike the other groups, these getters read Instance, not _Instance. When adding a form
        /// accessor, keep to Instance so it matches the getters here.
        /// </summary>
        public class EnhancedNotesForms {
            
            protected internal EnhancedNotesForms() {
            }
            
            [OriginalNameAttribute("EN_UtilityWindows")]
            public EnhancedNotesDictionary.EnUtilityWindowsForm EnUtilityWindows {
                get {
                    // Returns the form type's static Instance. Like every other getter here it
                    // builds nothing and holds no state.
                    return EnhancedNotesDictionary.EnUtilityWindowsForm.Instance;
                }
            }
            
            [OriginalNameAttribute("EN_CompleteInstall")]
            public EnhancedNotesDictionary.EnCompleteInstallForm EnCompleteInstall {
                get {
                    return EnhancedNotesDictionary.EnCompleteInstallForm.Instance;
                }
            }
            
            /// <summary>
            /// Both parts already start with a capital, so the property only drops the underscore:
            /// Command_EnhancedNotes becomes CommandEnhancedNotes.
            /// </summary>
            [OriginalNameAttribute("Command_EnhancedNotes")]
            public EnhancedNotesDictionary.CommandEnhancedNotesForm CommandEnhancedNotes {
                get {
                    return EnhancedNotesDictionary.CommandEnhancedNotesForm.Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Registration")]
            public EnhancedNotesDictionary.EnRegistrationForm EnRegistration {
                get {
                    return EnhancedNotesDictionary.EnRegistrationForm.Instance;
                }
            }
            
            /// <summary>
            /// EN_Setup is also the original name of a table accessor above. The form version
            /// returns EnSetupForm and the table version returns EnSetupTable, so the group the
            /// caller goes through decides which resource it gets.
            /// </summary>
            [OriginalNameAttribute("EN_Setup")]
            public EnhancedNotesDictionary.EnSetupForm EnSetup {
                get {
                    return EnhancedNotesDictionary.EnSetupForm.Instance;
                }
            }
            
            /// <summary>
            /// Reached as EnhancedNotes.Forms.BelvetraAbout, which is separate from the procedure
            /// accessor with the same original name reached through EnhancedNotes.Procedures.
            /// </summary>
            [OriginalNameAttribute("BELVETRA_About")]
            public EnhancedNotesDictionary.BelvetraAboutForm BelvetraAbout {
                get {
                    return EnhancedNotesDictionary.BelvetraAboutForm.Instance;
                }
            }
            
            [OriginalNameAttribute("EN_PurgeDelete")]
            public EnhancedNotesDictionary.EnPurgeDeleteForm EnPurgeDelete {
                get {
                    return EnhancedNotesDictionary.EnPurgeDeleteForm.Instance;
                }
            }
            
            [OriginalNameAttribute("EN_Subcategory")]
            public EnhancedNotesDictionary.EnSubcategoryForm EnSubcategory {
                get {
                    return EnhancedNotesDictionary.EnSubcategoryForm.Instance;
                }
            }
            
            /// <summary>
            /// Last of the nine form accessors. All nine read Instance and carry an attribute with
            /// the dictionary name.
            /// </summary>
            [OriginalNameAttribute("EN_Category_Lookup")]
            public EnhancedNotesDictionary.EnCategoryLookupForm EnCategoryLookup {
                get {
                    return EnhancedNotesDictionary.EnCategoryLookupForm.Instance;
                }
            }
        }
    }
}
