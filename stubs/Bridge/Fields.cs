// Stand-in of the Dexterity runtime API (Microsoft.Dexterity.Bridge): fields.
using System;
using System.ComponentModel;

namespace Microsoft.Dexterity.Bridge
{
    /// <summary>A value passed to or returned from a script; never anchored to a window field here.</summary>
    public struct Field<T>
    {
        internal static readonly T Empty = typeof(T) == typeof(string) ? (T)(object)string.Empty
            : typeof(T) == typeof(DateTime) ? (T)(object)new DateTime(1900, 1, 1) : default(T);

        private T value;
        private bool set;

        public T Value
        {
            get { return set ? value : Empty; }
            set { this.value = value; set = true; }
        }

        public bool IsAnchored { get { return false; } }

        public static implicit operator Field<T>(T value) { var f = new Field<T>(); f.Value = value; return f; }
        public static implicit operator T(Field<T> field) { return field.Value; }
    }

    /// <summary>A field of a window, table or the globals, by its name in the dictionary.</summary>
    public abstract class FieldBase
    {
        public string Name { get; internal set; }
        public abstract object ObjectValue { get; set; }
        /// <summary>The dictionary's own change script of the field (installed by a dictionary stand-in).</summary>
        public Action ChangeScript { get; set; }
        public bool IsEnabled { get; private set; } = true;

        public void Clear() { Reset(); }
        public void Enable() { IsEnabled = true; }
        public void Disable() { IsEnabled = false; }
        internal abstract void Reset();
        internal virtual void ClearHandlers() { }
    }

    public class FieldReadOnly<T> : FieldBase
    {
        protected T value = Field<T>.Empty;

        internal FieldReadOnly() { }
        public FieldReadOnly(T value) { ObjectValue = value; }

        public T Value { get { return value; } }

        public bool IsEmpty { get { return Equals(value, Field<T>.Empty); } }

        public override object ObjectValue
        {
            get { return value; }
            set { this.value = value == null ? Field<T>.Empty : (T)Convert.ChangeType(value, typeof(T)); }
        }

        internal override void Reset() { value = Field<T>.Empty; }

        public static implicit operator FieldReadOnly<T>(T value) { return new FieldReadOnly<T>(value); }
        public static implicit operator T(FieldReadOnly<T> field) { return field.value; }
    }

    public class FieldReadWrite<T> : FieldReadOnly<T>
    {
        internal FieldReadWrite() { }
        public FieldReadWrite(T value) : base(value) { }

        public new T Value
        {
            get { return value; }
            set { this.value = value == null ? Field<T>.Empty : value; }
        }
    }

    public class FieldWithEvents<T> : FieldReadWrite<T>
    {
        internal FieldWithEvents() { }
        public FieldWithEvents(T value) : base(value) { }

        public event CancelEventHandler ValidateBeforeOriginal;
        public event EventHandler ValidateAfterOriginal;

        internal override void ClearHandlers() { ValidateBeforeOriginal = null; ValidateAfterOriginal = null; }

        /// <summary>Runs the field's validate: before-handlers, its change script, after-handlers.</summary>
        public virtual void RunValidate()
        {
            var e = new CancelEventArgs();
            if (ValidateBeforeOriginal != null) ValidateBeforeOriginal(this, e);
            if (e.Cancel) return;
            if (ChangeScript != null) ChangeScript();
            if (ValidateAfterOriginal != null) ValidateAfterOriginal(this, EventArgs.Empty);
        }
    }

    public class PushButton : FieldWithEvents<short>
    {
        internal PushButton() { }

        public event CancelEventHandler ClickBeforeOriginal;
        public event EventHandler ClickAfterOriginal;

        internal override void ClearHandlers() { base.ClearHandlers(); ClickBeforeOriginal = null; ClickAfterOriginal = null; }

        /// <summary>Clicks the button: before-handlers (which may cancel), its change script, after-handlers.</summary>
        public override void RunValidate()
        {
            var e = new CancelEventArgs();
            if (ClickBeforeOriginal != null) ClickBeforeOriginal(this, e);
            if (e.Cancel) return;
            if (ChangeScript != null) ChangeScript();
            if (ClickAfterOriginal != null) ClickAfterOriginal(this, EventArgs.Empty);
        }
    }

    public class SingleSelectList<T> : FieldWithEvents<T>
    {
        internal SingleSelectList() { }
    }

    public class ArrayField : FieldBase
    {
        private object[] values = new object[0];

        internal ArrayField() { }

        public override object ObjectValue { get { return values; } set { values = (object[])value ?? new object[0]; } }

        internal object this[int index]
        {
            get { return index < values.Length ? values[index] : null; }
            set
            {
                if (index >= values.Length) Array.Resize(ref values, index + 1);
                values[index] = value;
            }
        }

        internal override void Reset() { values = new object[0]; }
    }

    public class FieldArrayReadWrite<T>
    {
        private readonly ArrayField field;

        public FieldArrayReadWrite(ArrayField field) { this.field = field; }

        public T this[int index]
        {
            get { var v = field[index]; return v == null ? Field<T>.Empty : (T)v; }
            set { field[index] = value; }
        }
    }
}
