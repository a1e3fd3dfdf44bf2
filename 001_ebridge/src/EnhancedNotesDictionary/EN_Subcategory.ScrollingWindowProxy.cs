/*
 * Wraps the Subcategories scrolling window of the EN_Subcategory window, giving typed access to
 * its line events, its change flag and its two string fields, Subcategory and Subject. Every
 * member resolves the scrolling window or field by name through root's dictionary at the moment it
 * is used, and nothing is stored in this class. The events attach their handlers straight to the
 * raw scrolling window.
 */
using System;
using System.ComponentModel;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnSubcategoryForm {

                /// <summary>
                /// Scrolling window <c>Subcategories</c>
                /// in window <c>EN_Subcategory</c>
                /// in form <c>EN_Subcategory</c>.
                /// </summary>
                /// 
                [OriginalName("Subcategories")]
                public partial class SubcategoriesScrollingWindow {
                /// <summary>
                /// Created by the window proxy's Subcategories property, which keeps the one it
                /// builds; other code outside the assembly cannot construct it.
                /// </summary>
                protected internal SubcategoriesScrollingWindow() {}

                /// <summary>
                /// Raw <see cref="ScrollingWindow"/> that allows you to
                /// manipulate and query this scrolling window.
                /// </summary>
                /// 
                private ScrollingWindow scroll {
                    // Looked up on each use rather than held, so this proxy follows the
                    // Subcategories scrolling window that the dictionary holds at the time of each
                    // call.
                    get { return root.Dictionary.Forms["EN_Subcategory"].Windows["EN_Subcategory"].ScrollingWindows["Subcategories"]; }
                }

    /// <summary>
    /// The add and remove accessors store nothing locally; a handler must be removed with the same
    /// delegate it was added with, since the raw scrolling window owns the list. Before events
    /// carry CancelEventArgs with a Cancel flag, and After events carry plain EventArgs.
    /// </summary>
    public event System.ComponentModel.CancelEventHandler LineChangeBeforeOriginal {
        add { scroll.LineChangeBeforeOriginal += value; }
        remove { scroll.LineChangeBeforeOriginal -= value; }
    }
    public event System.EventHandler LineChangeAfterOriginal {
        add { scroll.LineChangeAfterOriginal += value; }
        remove { scroll.LineChangeAfterOriginal -= value; }
    }
    public event System.ComponentModel.CancelEventHandler LineDeleteBeforeOriginal {
        add { scroll.LineDeleteBeforeOriginal += value; }
        remove { scroll.LineDeleteBeforeOriginal -= value; }
    }
    public event System.EventHandler LineDeleteAfterOriginal {
        add { scroll.LineDeleteAfterOriginal += value; }
        remove { scroll.LineDeleteAfterOriginal -= value; }
    }
    public event System.ComponentModel.CancelEventHandler LineFillBeforeOriginal {
        add { scroll.LineFillBeforeOriginal += value; }
        remove { scroll.LineFillBeforeOriginal -= value; }
    }
    public event System.EventHandler LineFillAfterOriginal {
        add { scroll.LineFillAfterOriginal += value; }
        remove { scroll.LineFillAfterOriginal -= value; }
    }
    public event System.ComponentModel.CancelEventHandler LineInsertBeforeOriginal {
        add { scroll.LineInsertBeforeOriginal += value; }
        remove { scroll.LineInsertBeforeOriginal -= value; }
    }
    public event System.EventHandler LineInsertAfterOriginal {
        add { scroll.LineInsertAfterOriginal += value; }
        remove { scroll.LineInsertAfterOriginal -= value; }
    }
    public event System.ComponentModel.CancelEventHandler LineLeaveBeforeOriginal {
        add { scroll.LineLeaveBeforeOriginal += value; }
        remove { scroll.LineLeaveBeforeOriginal -= value; }
    }
    public event System.EventHandler LineLeaveAfterOriginal {
        add { scroll.LineLeaveAfterOriginal += value; }
        remove { scroll.LineLeaveAfterOriginal -= value; }
    }
    public event System.ComponentModel.CancelEventHandler LineEnterBeforeOriginal {
        add { scroll.LineEnterBeforeOriginal += value; }
        remove { scroll.LineEnterBeforeOriginal -= value; }
    }
    public event System.EventHandler LineEnterAfterOriginal {
        add { scroll.LineEnterAfterOriginal += value; }
        remove { scroll.LineEnterAfterOriginal -= value; }
    }

    /// <summary>
    /// Indicates whether the <see cref="FieldProxy"/>
    /// instances in the window or scrolling window 
    /// have been changed by user. Changes cannot be detected during
    /// scripts or when <see cref="FieldBase.ChangedByScript">FieldBase.ChangedByScript</see>
    /// is true.
    /// </summary>
    public bool IsChanged {
        // Reads and writes the raw scrolling window's own flag, so a value set here is what every
        // other reader of that window sees.
        get { return scroll.IsChanged; }
        set { scroll.IsChanged = value; }
    }

    /// <summary>
    /// Field <c>Subcategory</c>
    /// in window <c>EN_Subcategory</c>
    /// in form <c>EN_Subcategory</c>.
    /// </summary>
    /// 
    [OriginalName("Subcategory")]
    public FieldWithEvents<String> Subcategory {
        // Directly cast, so a field of any other type under this name makes the getter throw
        // InvalidCastException instead of yielding null.
        get { return (FieldWithEvents<String>)root.Dictionary.Forms["EN_Subcategory"].Windows["EN_Subcategory"].ScrollingWindows["Subcategories"].Fields["Subcategory"]; }
    }

    /// <summary>
    /// Field <c>Subject</c>
    /// in window <c>EN_Subcategory</c>
    /// in form <c>EN_Subcategory</c>.
    /// </summary>
    /// 
    [OriginalName("Subject")]
    public FieldWithEvents<String> Subject {
        // Same pattern as Subcategory: fetched by name on every read and directly cast to a string
        // field.
        get { return (FieldWithEvents<String>)root.Dictionary.Forms["EN_Subcategory"].Windows["EN_Subcategory"].ScrollingWindows["Subcategories"].Fields["Subject"]; }
    }

                } // SubcategoriesScrollingWindow
        } // EnSubcategoryForm
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
