/*
 * Exposes nine tables of a Dexterity dictionary as typed proxies derived from TableProxy, and
 * every class follows the same pattern. A proxy finds its Table by a fixed table name on first
 * use, either in the dictionary's global table list or, when built with a form name, in that
 * form's tables, and then keeps it for the life of the proxy. Field properties look up their field
 * by dictionary name on every access and cast it to a typed FieldReadWrite wrapper. The static
 * _Instance of each class is one shared proxy over the global table, and Clone returns a separate
 * proxy over a cloned Table.
 */
namespace Microsoft.Dexterity.Applications.EnhancedNotesDictionary {
    using Microsoft.Dexterity.Applications;
    using Microsoft.Dexterity.Applications.DynamicsDictionary;
    using Microsoft.Dexterity.Bridge;
    using System;
    
    
    /// <summary>
    /// Typed proxy over the EN_Notes_Extension table, whose fields are listed as properties below.
    /// It is the most complete example of the pattern, so the notes here apply to the other classes
    /// as well.
    /// </summary>
    public class EnNotesExtensionTable : TableProxy {
        
        /// <summary>
        /// Set only by the internal constructor. Null means WrappedTable resolves the table from
        /// the dictionary's global list, and non-null means it resolves from this form's tables. It
        /// is read only while wrappedTable is still null.
        /// </summary>
        private string formName;
        
        /// <summary>
        /// Backing field for _Instance. It stays null until the first _Instance read, then holds
        /// one proxy that every later read returns.
        /// </summary>
        private static EnNotesExtensionTable instance;
        
        /// <summary>
        /// Cached Table. It is filled by WrappedTable on first access, or set directly by Clone,
        /// and once set it is never resolved again.
        /// </summary>
        private Table wrappedTable;

        /// <summary>
        /// Builds the copy with the private constructor, so its formName is null. That has no
        /// effect because wrappedTable is assigned at once and the lazy lookup never runs. Reading
        /// this.WrappedTable first makes sure the source table is resolved before it is cloned,
        /// even if this proxy had not yet been used.
        /// </summary>
        public EnNotesExtensionTable Clone() {
            EnNotesExtensionTable toReturn = new EnNotesExtensionTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        /// <summary>
        /// Same as the parameterless Clone, except that arg is passed through to Table.Clone. The
        /// copy's table comes entirely from that call, whatever arg is.
        /// </summary>
        public EnNotesExtensionTable Clone(TableReferenceValue arg) {
            EnNotesExtensionTable toReturn = new EnNotesExtensionTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        /// <summary>
        /// Internal constructor that ties the proxy to one form's copy of the table instead of the
        /// global one. For example, new EnNotesExtensionTable("X") later resolves
        /// Forms["X"].Tables["EN_Notes_Extension"].
        /// </summary>
        internal EnNotesExtensionTable(string formName) {
            this.formName = formName;
        }
        
        /// <summary>
        /// Used by _Instance and Clone. It leaves formName null, so without a cloned table the
        /// proxy binds to the global table.
        /// </summary>
        private EnNotesExtensionTable() {
        }

        /// <summary>
        /// Lazily resolves the underlying Table through the inherited root dictionary and caches
        /// it. Every field property and both Clone methods read the table through here, so the
        /// first one of them to be called decides when the lookup happens.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    // The branch is chosen once. After wrappedTable is cached, formName is no
                    // longer read.
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["EN_Notes_Extension"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_Notes_Extension"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy over the global EN_Notes_Extension table, created on the first read. Every
        /// caller gets the same object, so they all share its cached Table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnNotesExtensionTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnNotesExtensionTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Each read indexes Fields by the dictionary name again and casts the result. If that
        /// field object is not a FieldReadWrite&lt;decimal&gt;, the cast throws
        /// InvalidCastException. The other typed properties behave the same way for their own
        /// types.
        /// </summary>
        [OriginalName("Note Index")]
        public FieldReadWrite<decimal> NoteIndex {
            get {
                return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields["Note Index"]));
            }
        }

        [OriginalName("Line Item Sequence")]
        public FieldReadWrite<int> LineItemSequence {
            get {
                return ((FieldReadWrite<int>)(this.WrappedTable.Fields["Line Item Sequence"]));
            }
        }

        /// <summary>
        /// Date and Time are separate fields, and both are exposed as System.DateTime.
        /// </summary>
        [OriginalName("Date")]
        public FieldReadWrite<System.DateTime> Date {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Date"]));
            }
        }

        [OriginalName("Time")]
        public FieldReadWrite<System.DateTime> Time {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Time"]));
            }
        }

        [OriginalName("User Name")]
        public FieldReadWrite<string> UserName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["User Name"]));
            }
        }

        [OriginalName("Modified Date")]
        public FieldReadWrite<System.DateTime> ModifiedDate {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Modified Date"]));
            }
        }

        [OriginalName("Modified Time")]
        public FieldReadWrite<System.DateTime> ModifiedTime {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Modified Time"]));
            }
        }

        [OriginalName("Modified User Name")]
        public FieldReadWrite<string> ModifiedUserName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Modified User Name"]));
            }
        }

        [OriginalName("Due Date")]
        public FieldReadWrite<System.DateTime> DueDate {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Due Date"]));
            }
        }

        [OriginalName("Category")]
        public FieldReadWrite<string> Category {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Category"]));
            }
        }

        [OriginalName("Subcategory")]
        public FieldReadWrite<string> Subcategory {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Subcategory"]));
            }
        }

        [OriginalName("Text Field")]
        public FieldReadWrite<string> TextField {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Text Field"]));
            }
        }

        /// <summary>
        /// The last field of this table. Like Text Field it is typed as a string.
        /// </summary>
        [OriginalName("Open Parms")]
        public FieldReadWrite<string> OpenParms {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Open Parms"]));
            }
        }
    }

    /// <summary>
    /// Typed proxy over the EN_Notes_Task table. Its constructors, caching and cloning work exactly
    /// as in EnNotesExtensionTable.
    /// </summary>
    public class EnNotesTaskTable : TableProxy {
        
        private string formName;
        
        private static EnNotesTaskTable instance;
        
        private Table wrappedTable;

        /// <summary>
        /// The copy gets a cloned Table directly, so its null formName is never consulted.
        /// </summary>
        public EnNotesTaskTable Clone() {
            EnNotesTaskTable toReturn = new EnNotesTaskTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        public EnNotesTaskTable Clone(TableReferenceValue arg) {
            EnNotesTaskTable toReturn = new EnNotesTaskTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        internal EnNotesTaskTable(string formName) {
            this.formName = formName;
        }
        
        /// <summary>
        /// Private constructor that leaves formName null, so a proxy without an assigned table
        /// binds to the global table.
        /// </summary>
        private EnNotesTaskTable() {
        }

        /// <summary>
        /// Resolves EN_Notes_Task once, globally or from the named form, and then returns the
        /// cached Table.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["EN_Notes_Task"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_Notes_Task"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// One shared proxy over the global EN_Notes_Task table, created on first use.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnNotesTaskTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnNotesTaskTable();
                }
                return instance;
            }
        }

        [OriginalName("Note Index")]
        public FieldReadWrite<decimal> NoteIndex {
            get {
                return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields["Note Index"]));
            }
        }

        [OriginalName("Line Item Sequence")]
        public FieldReadWrite<int> LineItemSequence {
            get {
                return ((FieldReadWrite<int>)(this.WrappedTable.Fields["Line Item Sequence"]));
            }
        }

        /// <summary>
        /// Record Number is read as decimal, the same type used for Note Index. A field whose
        /// dictionary type does not match fails at the cast.
        /// </summary>
        [OriginalName("Record Number")]
        public FieldReadWrite<decimal> RecordNumber {
            get {
                return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields["Record Number"]));
            }
        }

        [OriginalName("User Name")]
        public FieldReadWrite<string> UserName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["User Name"]));
            }
        }
    }

    /// <summary>
    /// Typed proxy over the EN_Notes_Subcategory table, which holds Category, Subcategory and
    /// Subject text fields.
    /// </summary>
    public class EnNotesSubcategoryTable : TableProxy {
        
        private string formName;
        
        private static EnNotesSubcategoryTable instance;
        
        private Table wrappedTable;

        /// <summary>
        /// Clones the resolved table into a new proxy that leaves this proxy's cached Table
        /// untouched.
        /// </summary>
        public EnNotesSubcategoryTable Clone() {
            EnNotesSubcategoryTable toReturn = new EnNotesSubcategoryTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        public EnNotesSubcategoryTable Clone(TableReferenceValue arg) {
            EnNotesSubcategoryTable toReturn = new EnNotesSubcategoryTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        internal EnNotesSubcategoryTable(string formName) {
            this.formName = formName;
        }
        
        private EnNotesSubcategoryTable() {
        }

        /// <summary>
        /// Resolves EN_Notes_Subcategory once and reuses the cached Table after that.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["EN_Notes_Subcategory"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["EN_Notes_Subcategory"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy over the global EN_Notes_Subcategory table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static EnNotesSubcategoryTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new EnNotesSubcategoryTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Category and Subcategory share their dictionary names with fields of EN_Notes_Extension,
        /// but each proxy resolves them from its own table.
        /// </summary>
        [OriginalName("Category")]
        public FieldReadWrite<string> Category {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Category"]));
            }
        }

        [OriginalName("Subcategory")]
        public FieldReadWrite<string> Subcategory {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Subcategory"]));
            }
        }

        [OriginalName("Subject")]
        public FieldReadWrite<string> Subject {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Subject"]));
            }
        }
    }

    /// <summary>
    /// Typed proxy over the BELVETRA_Registration table. It is the only class here that exposes an
    /// array field.
    /// </summary>
    public class BelvetraRegistrationTable : TableProxy {
        
        private string formName;
        
        private static BelvetraRegistrationTable instance;
        
        private Table wrappedTable;

        /// <summary>
        /// Clones the resolved BELVETRA_Registration table into a separate proxy.
        /// </summary>
        public BelvetraRegistrationTable Clone() {
            BelvetraRegistrationTable toReturn = new BelvetraRegistrationTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        public BelvetraRegistrationTable Clone(TableReferenceValue arg) {
            BelvetraRegistrationTable toReturn = new BelvetraRegistrationTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        internal BelvetraRegistrationTable(string formName) {
            this.formName = formName;
        }
        
        private BelvetraRegistrationTable() {
        }

        /// <summary>
        /// Resolves BELVETRA_Registration once, globally or from the named form, and then returns
        /// the cached Table.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["BELVETRA_Registration"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["BELVETRA_Registration"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy over the global BELVETRA_Registration table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static BelvetraRegistrationTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new BelvetraRegistrationTable();
                }
                return instance;
            }
        }

        [OriginalName("Site Name")]
        public FieldReadWrite<string> SiteName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Site Name"]));
            }
        }

        /// <summary>
        /// Product ID is read as short, not int, so the field object must be a
        /// FieldReadWrite&lt;short&gt; or the cast throws.
        /// </summary>
        [OriginalName("Product ID")]
        public FieldReadWrite<short> ProductId {
            get {
                return ((FieldReadWrite<short>)(this.WrappedTable.Fields["Product ID"]));
            }
        }

        /// <summary>
        /// Unlike the scalar properties, this getter casts the field to ArrayField and wraps it in
        /// a new FieldArrayReadWrite&lt;string&gt; on every read. Two reads therefore return two
        /// wrapper objects over the same field.
        /// </summary>
        [OriginalName("BELVETRA_Reg_Keys")]
        public FieldArrayReadWrite<string> BelvetraRegKeys {
            get {
                return new FieldArrayReadWrite<string>(((ArrayField)(this.WrappedTable.Fields["BELVETRA_Reg_Keys"])));
            }
        }
    }

    /// <summary>
    /// Typed proxy over the SY_Notes_MSTR table. It is keyed by a string Note Name, not by the
    /// decimal Note Index used by the other note tables.
    /// </summary>
    public class SyNotesMstrTable : TableProxy {
        
        private string formName;
        
        private static SyNotesMstrTable instance;
        
        private Table wrappedTable;

        /// <summary>
        /// Clones the resolved SY_Notes_MSTR table into a separate proxy.
        /// </summary>
        public SyNotesMstrTable Clone() {
            SyNotesMstrTable toReturn = new SyNotesMstrTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        public SyNotesMstrTable Clone(TableReferenceValue arg) {
            SyNotesMstrTable toReturn = new SyNotesMstrTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        internal SyNotesMstrTable(string formName) {
            this.formName = formName;
        }
        
        private SyNotesMstrTable() {
        }

        /// <summary>
        /// Resolves SY_Notes_MSTR once and reuses the cached Table after that.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["SY_Notes_MSTR"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SY_Notes_MSTR"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy over the global SY_Notes_MSTR table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static SyNotesMstrTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new SyNotesMstrTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Read as a string. The lookup uses the dictionary name "Note Name", with its space.
        /// </summary>
        [OriginalName("Note Name")]
        public FieldReadWrite<string> NoteName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Note Name"]));
            }
        }

        [OriginalName("Date")]
        public FieldReadWrite<System.DateTime> Date {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Date"]));
            }
        }

        [OriginalName("Time")]
        public FieldReadWrite<System.DateTime> Time {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Time"]));
            }
        }

        [OriginalName("Display Name")]
        public FieldReadWrite<string> DisplayName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Display Name"]));
            }
        }

        [OriginalName("Text Field")]
        public FieldReadWrite<string> TextField {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Text Field"]));
            }
        }
    }

    /// <summary>
    /// Typed proxy over the SY_Record_Notes_MSTR table, which has Note Index, Date, Time and Text
    /// Field.
    /// </summary>
    public class SyRecordNotesMstrTable : TableProxy {
        
        private string formName;
        
        private static SyRecordNotesMstrTable instance;
        
        private Table wrappedTable;

        /// <summary>
        /// Clones the resolved SY_Record_Notes_MSTR table into a separate proxy.
        /// </summary>
        public SyRecordNotesMstrTable Clone() {
            SyRecordNotesMstrTable toReturn = new SyRecordNotesMstrTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        public SyRecordNotesMstrTable Clone(TableReferenceValue arg) {
            SyRecordNotesMstrTable toReturn = new SyRecordNotesMstrTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        internal SyRecordNotesMstrTable(string formName) {
            this.formName = formName;
        }
        
        private SyRecordNotesMstrTable() {
        }

        /// <summary>
        /// Resolves SY_Record_Notes_MSTR once and reuses the cached Table after that.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["SY_Record_Notes_MSTR"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SY_Record_Notes_MSTR"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy over the global SY_Record_Notes_MSTR table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static SyRecordNotesMstrTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new SyRecordNotesMstrTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Read as decimal, matching the Note Index type in the EN_Notes tables.
        /// </summary>
        [OriginalName("Note Index")]
        public FieldReadWrite<decimal> NoteIndex {
            get {
                return ((FieldReadWrite<decimal>)(this.WrappedTable.Fields["Note Index"]));
            }
        }

        [OriginalName("Date")]
        public FieldReadWrite<System.DateTime> Date {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Date"]));
            }
        }

        [OriginalName("Time")]
        public FieldReadWrite<System.DateTime> Time {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Time"]));
            }
        }

        [OriginalName("Text Field")]
        public FieldReadWrite<string> TextField {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Text Field"]));
            }
        }
    }
    
    /// <summary>
    /// Typed proxy over the SY_User_Notes_MSTR table. It is the only class here with a bool field.
    /// </summary>
    public class SyUserNotesMstrTable : TableProxy {
        
        private string formName;
        
        private static SyUserNotesMstrTable instance;
        
        private Table wrappedTable;

        /// <summary>
        /// Clones the resolved SY_User_Notes_MSTR table into a separate proxy.
        /// </summary>
        public SyUserNotesMstrTable Clone() {
            SyUserNotesMstrTable toReturn = new SyUserNotesMstrTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        public SyUserNotesMstrTable Clone(TableReferenceValue arg) {
            SyUserNotesMstrTable toReturn = new SyUserNotesMstrTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        internal SyUserNotesMstrTable(string formName) {
            this.formName = formName;
        }
        
        private SyUserNotesMstrTable() {
        }

        /// <summary>
        /// Resolves SY_User_Notes_MSTR once and reuses the cached Table after that.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["SY_User_Notes_MSTR"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SY_User_Notes_MSTR"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy over the global SY_User_Notes_MSTR table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static SyUserNotesMstrTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new SyUserNotesMstrTable();
                }
                return instance;
            }
        }

        [OriginalName("User ID")]
        public FieldReadWrite<string> UserId {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["User ID"]));
            }
        }

        [OriginalName("Date")]
        public FieldReadWrite<System.DateTime> Date {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Date"]));
            }
        }

        [OriginalName("Time")]
        public FieldReadWrite<System.DateTime> Time {
            get {
                return ((FieldReadWrite<System.DateTime>)(this.WrappedTable.Fields["Time"]));
            }
        }

        /// <summary>
        /// The field object must be a FieldReadWrite&lt;bool&gt;. Any other type makes the cast
        /// throw on access.
        /// </summary>
        [OriginalName("User Note Flag")]
        public FieldReadWrite<bool> UserNoteFlag {
            get {
                return ((FieldReadWrite<bool>)(this.WrappedTable.Fields["User Note Flag"]));
            }
        }

        [OriginalName("Text Field")]
        public FieldReadWrite<string> TextField {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Text Field"]));
            }
        }
    }
    
    /// <summary>
    /// Typed proxy over the SY_Users_MSTR table, with only User ID and User Name.
    /// </summary>
    public class SyUsersMstrTable : TableProxy {
        
        private string formName;
        
        private static SyUsersMstrTable instance;
        
        private Table wrappedTable;

        /// <summary>
        /// Clones the resolved SY_Users_MSTR table into a separate proxy.
        /// </summary>
        public SyUsersMstrTable Clone() {
            SyUsersMstrTable toReturn = new SyUsersMstrTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        public SyUsersMstrTable Clone(TableReferenceValue arg) {
            SyUsersMstrTable toReturn = new SyUsersMstrTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        internal SyUsersMstrTable(string formName) {
            this.formName = formName;
        }
        
        private SyUsersMstrTable() {
        }

        /// <summary>
        /// Resolves SY_Users_MSTR once and reuses the cached Table after that.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["SY_Users_MSTR"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["SY_Users_MSTR"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy over the global SY_Users_MSTR table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static SyUsersMstrTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new SyUsersMstrTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// The same dictionary name as the User ID field of SY_User_Notes_MSTR, but it is resolved
        /// against this table.
        /// </summary>
        [OriginalName("User ID")]
        public FieldReadWrite<string> UserId {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["User ID"]));
            }
        }

        [OriginalName("User Name")]
        public FieldReadWrite<string> UserName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["User Name"]));
            }
        }
    }
    
    /// <summary>
    /// Typed proxy over the sySecurityMSTRRole table. Its table name is mixed-case, unlike the
    /// others, and the lookup uses it exactly as written.
    /// </summary>
    public class SySecurityMstrRoleTable : TableProxy {
        
        private string formName;
        
        private static SySecurityMstrRoleTable instance;
        
        private Table wrappedTable;

        /// <summary>
        /// Clones the resolved sySecurityMSTRRole table into a separate proxy.
        /// </summary>
        public SySecurityMstrRoleTable Clone() {
            SySecurityMstrRoleTable toReturn = new SySecurityMstrRoleTable();
            toReturn.wrappedTable = this.WrappedTable.Clone();
            return toReturn;
        }
        
        public SySecurityMstrRoleTable Clone(TableReferenceValue arg) {
            SySecurityMstrRoleTable toReturn = new SySecurityMstrRoleTable();
            toReturn.wrappedTable = this.WrappedTable.Clone(arg);
            return toReturn;
        }
        
        internal SySecurityMstrRoleTable(string formName) {
            this.formName = formName;
        }
        
        private SySecurityMstrRoleTable() {
        }

        /// <summary>
        /// Resolves sySecurityMSTRRole once, globally or from the named form, and then returns the
        /// cached Table.
        /// </summary>
        protected override Table WrappedTable {
            get {
                if ((this.wrappedTable == null)) {
                    if ((this.formName == null)) {
                        this.wrappedTable = root.Dictionary.Tables["sySecurityMSTRRole"];
                    }
                    else {
                        this.wrappedTable = root.Dictionary.Forms[this.formName].Tables["sySecurityMSTRRole"];
                    }
                }
                return this.wrappedTable;
            }
        }

        /// <summary>
        /// Shared proxy over the global sySecurityMSTRRole table.
        /// </summary>
        [System.CLSCompliant(false)]
        public static SySecurityMstrRoleTable _Instance {
            get {
                if ((instance == null)) {
                    instance = new SySecurityMstrRoleTable();
                }
                return instance;
            }
        }

        /// <summary>
        /// Read as a string, like Security Role Name below. Both are looked up by their dictionary
        /// names on every access.
        /// </summary>
        [OriginalName("Security Role ID")]
        public FieldReadWrite<string> SecurityRoleId {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Security Role ID"]));
            }
        }

        [OriginalName("Security Role Name")]
        public FieldReadWrite<string> SecurityRoleName {
            get {
                return ((FieldReadWrite<string>)(this.WrappedTable.Fields["Security Role Name"]));
            }
        }
    }
}
