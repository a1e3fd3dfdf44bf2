using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications {
    namespace EnhancedNotesDictionary {
        public partial class EnSubcategoryForm {

            /// <summary>
            /// Wrapper for procedures in form <see cref="EnSubcategoryForm"/>.
            /// </summary>
            public partial class FormProcedures {
                /// <summary>
                /// The constructor is protected internal so that only this assembly or subclasses
                /// create the wrapper. Every instance hands out the same OpenProcedure singleton.
                /// </summary>
                protected internal FormProcedures() {}

                /// <summary>
                /// Procedure <c>Open</c>
                /// in form <c>EN_Subcategory</c>.
                /// </summary>
                /// <remarks>
                /// To invoke the script, use the <see cref="OpenProcedure.Invoke(FieldReadOnly{String})"/> method.
                /// <para>
                /// To have Dexterity code invoke code that you write in C#,
                /// subscribe to one of these events:
                /// </para>
                /// 
                /// <list type="table">
                /// <item>
                /// <description><see cref="OpenProcedure.InvokeBeforeOriginal"/></description>
                /// </item>
                /// 
                /// <item>
                /// <description><see cref="OpenProcedure.InvokeAfterOriginal"/></description>
                /// </item>
                /// 
                /// </list>
                /// </remarks>
                /// 
                [OriginalName("Open")]
                public OpenProcedure Open {
                    // This is a shared singleton. A handler attached through one FormProcedures
                    // instance fires for all of them and keeps firing until it is removed.
                    get { return OpenProcedure._Instance; }
                }

            } // FormProcedures



    /// <summary>
    /// Procedure <c>Open</c> in form <c>EN_Subcategory</c>.
    /// </summary>
    /// <remarks>
    /// To write a block of code to be invoked before or after this script: declare
    /// a method that has a return type of <see cref="void"/>, and that takes two parameters of type
    /// <see cref="object"/> and <see cref="OpenProcedure.InvokeEventArgs"/>,
    /// respectively.
    /// <para>Next wire up the method to the appropriate script event as follows.</para>
    /// 
    /// <para>To run code before the script, bind an instance
    /// of the <see cref="InvokeEventHandler"/> to this script's <see cref="InvokeBeforeOriginal"/>
    /// event. For example:</para>
    /// <code>
    /// Open.InvokeBeforeOriginal += beforeInvoke;
    /// </code>
    /// 
    /// <para>The line above assumes there is some method named <c>beforeInvoke</c> that you have defined previously that has the correct signature.</para>
    /// 
    /// <para>To run code after the script, bind an instance
    /// of the <see cref="InvokeEventHandler"/> to this script's <see cref="InvokeAfterOriginal"/>
    /// event. For example:</para>
    /// <code>
    /// Open.InvokeAfterOriginal += afterInvoke;
    /// </code>
    /// 
    /// <para>The line above assumes there is some method named <c>afterInvoke</c> that you have defined previously that has the correct signature.</para>
    /// 
    /// <para>This class has two event tiers, which allow you to hook up scripts
    /// to run at specific times in relation to when the original script runs.
    /// The tiers are documented in the order in which they run:</para>
    /// 
    /// <list type="number">
    /// <listheader>
    /// <caption>Tiers <b>
    /// <i>
    /// (As they occur in relation to the original Dexterity code being executed)
    /// </i>
    /// </b>
    /// </caption>
    /// </listheader>
    /// <item>
    /// <description>
    /// <see cref="InvokeBeforeOriginal"/> is used
    /// to run your script code before the Dexterity script executes.
    /// </description>
    /// </item>
    /// 
    /// <item>
    /// <description>
    /// <see cref="InvokeAfterOriginal"/> is used
    /// to run your script code after the Dexterity script executes.
    /// </description>
    /// </item>
    /// </list>
    /// </remarks>
    /// 

            public partial class OpenProcedure : ProcedureBase {

                /// <summary>
                /// Before handlers run ahead of the Dexterity script, and after handlers run once
                /// it has completed. Removal passes only the delegate, with no tier.
                /// </summary>
                public event InvokeEventHandler InvokeBeforeOriginal {
                    add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.Before); }
                    remove { RemoveEventHandler(value); }
                }

                public event InvokeEventHandler InvokeAfterOriginal {
                    add { AddEventHandler(value, Microsoft.Dexterity.Bridge.AttachType.After); }
                    remove { RemoveEventHandler(value); }
                }

                /// <summary>
                /// The constructor is private so that _Instance is the only source of this object.
                /// </summary>
                private OpenProcedure() {}

                protected override Microsoft.Dexterity.Bridge.Script WrappedScript {
                    // The procedure is resolved on every access. Both the form name and the
                    // procedure name must match the dictionary exactly.
                    get { return root.Dictionary.Forms["EN_Subcategory"].Procedures["Open"]; }
                }

                private static OpenProcedure instance;
                [CLSCompliant(false)]
                public static OpenProcedure _Instance { get {
                    // The instance is created on first request and then kept; nothing in this
                    // class resets it.
                    if(instance == null) instance = new OpenProcedure();
                    return instance;
                } }

                private Dictionary<string,string> userProperties;
                /// <summary>
                /// The dictionary is created lazily, so callers never get null.
                /// </summary>
                public Dictionary<string,string> UserProperties { get {
                    if(userProperties == null) {
                        userProperties = new Dictionary<string,string>();
                    }
                    return userProperties;
                } }

                private string documentation;
                /// <summary>
                /// This is always empty here, because the field is private and only this getter
                /// assigns it.
                /// </summary>
                public string Documentation { get {
                    if(documentation == null) documentation = "";
                    return documentation;
                } }

                /// <summary>
                /// Only InvokeEventHandler delegates can be attached through the events above. Any
                /// other delegate type would fail this cast.
                /// </summary>
                protected override void FireInvokeEvent(Microsoft.Dexterity.Bridge.Argument[] args,
                                                        Delegate handler) {
    InvokeEventHandler eventDelegate = (InvokeEventHandler)handler;
    eventDelegate(this, new InvokeEventArgs(args));
}

/// <summary>
/// Invoke a script.
/// </summary>


public void Invoke(FieldReadOnly<String> Category) {
    // The category goes in slot 0, the position InvokeEventArgs reads back. Unlike the
    // package-level procedures, this call passes InvokeOptions.None explicitly.
    Argument[] args = new Argument[1];
    args[0] = PrimitiveToArgument<String>(Category);
    WrappedScript.Invoke(args, InvokeOptions.None);
}

                public class InvokeEventArgs : Microsoft.Dexterity.Bridge.ProcedureEventArgs {
                    internal InvokeEventArgs(Argument[] args): base(args) {
                        // A null category converts to null rather than throwing, so handlers must
                        // allow for a null inParam1.
                        this._Category = (string) Convert.ChangeType(args[0].Value, typeof(String));
                    }

                    public virtual String inParam1 { get { return this._Category; } }

                    private String _Category;

                }

                public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);

            } // OpenProcedure
        } // EnSubcategoryForm
    } // EnhancedNotesDictionary
} // Microsoft.Dexterity.Applications
