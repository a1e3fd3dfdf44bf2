// Stand-in of the Dexterity runtime API (Microsoft.Dexterity.Bridge), written from what this
// project calls. Scripts: procedures and functions, and the proxies' before/after events.
using System;
using System.Collections.Generic;

namespace Microsoft.Dexterity.Bridge
{
    [AttributeUsage(AttributeTargets.All)]
    public class OriginalNameAttribute : Attribute
    {
        public OriginalNameAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public enum AttachType { Before, After }

    [Flags]
    public enum InvokeOptions { None = 0, Default = 0, NoResult = 1, Optimized = 2, Self = 4, CallOriginal = 8 }

    /// <summary>One argument of a script call; proxies and scripts share it by reference.</summary>
    public class Argument
    {
        public Argument(object value) { Value = value; }
        public object Value { get; set; }
    }

    /// <summary>A procedure or function of a dictionary. Body is the script's own sanScript (installed by a dictionary stand-in).</summary>
    public class Script
    {
        private readonly List<Tuple<ScriptProxy, Delegate, AttachType>> handlers = new List<Tuple<ScriptProxy, Delegate, AttachType>>();

        public Script(string name) { Name = name; }
        public string Name { get; private set; }
        public Action<Argument[]> Body { get; set; }

        internal void AddHandler(ScriptProxy proxy, Delegate handler, AttachType type) { handlers.Add(Tuple.Create(proxy, handler, type)); }
        internal void RemoveHandler(Delegate handler) { handlers.RemoveAll(h => h.Item2 == handler); }
        internal void ClearHandlers() { handlers.Clear(); }

        public void Invoke(Argument[] args) { Invoke(args, InvokeOptions.None); }

        public void Invoke(Argument[] args, InvokeOptions options)
        {
            Fire(args, AttachType.Before);
            if (Body != null)
                Body(args);
            Fire(args, AttachType.After);
        }

        private void Fire(Argument[] args, AttachType type)
        {
            foreach (var h in handlers.ToArray())
                if (h.Item3 == type)
                    h.Item1.Fire(args, h.Item2);
        }
    }

    public abstract class ScriptProxy
    {
        protected abstract Script WrappedScript { get; }
        internal abstract void Fire(Argument[] args, Delegate handler);

        protected void AddEventHandler(Delegate handler, AttachType type) { WrappedScript.AddHandler(this, handler, type); }
        protected void RemoveEventHandler(Delegate handler) { WrappedScript.RemoveHandler(handler); }

        protected Argument PrimitiveToArgument<T>(Field<T> field) { return new Argument(field.Value); }
        protected Argument PrimitiveToArgument<T>(FieldReadOnly<T> field) { return new Argument(field == null ? Field<T>.Empty : field.Value); }
    }

    public abstract class ProcedureBase : ScriptProxy
    {
        protected abstract void FireInvokeEvent(Argument[] args, Delegate handler);
        internal override void Fire(Argument[] args, Delegate handler) { FireInvokeEvent(args, handler); }
    }

    /// <summary>A function's first argument is its return value.</summary>
    public abstract class FunctionBase : ScriptProxy
    {
        protected abstract void FireInvokeEvent(Argument[] args, Argument returnValue, Delegate handler);
        internal override void Fire(Argument[] args, Delegate handler)
        {
            var rest = new Argument[args.Length - 1];
            Array.Copy(args, 1, rest, 0, rest.Length);
            FireInvokeEvent(rest, args[0], handler);
        }
    }

    public class ProcedureEventArgs : EventArgs
    {
        protected Argument[] _arguments;
        public ProcedureEventArgs(Argument[] args) { _arguments = args; }
    }

    public class FunctionEventArgs : ProcedureEventArgs
    {
        protected Argument _returnValue;
        public FunctionEventArgs(Argument[] args, Argument returnValue) : base(args) { _returnValue = returnValue; }
    }
}
