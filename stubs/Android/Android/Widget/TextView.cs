// Stand-in for Android's text widgets (Android.Widget): TextView, EditText, Button, CompoundButton
// and CheckBox. They keep their text, hint and state and raise their events when it changes.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        private ICharSequence _text = new Java.Lang.String("");

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs == null)
            {
                return;
            }
            _text = new Java.Lang.String(Resources.App.Text(attrs.GetAttributeValue(AndroidNs, "text")));
            Hint = Resources.App.Text(attrs.GetAttributeValue(AndroidNs, "hint"));
            var ime = attrs.GetAttributeValue(AndroidNs, "imeOptions") ?? "";
            foreach (ImeAction action in System.Enum.GetValues(typeof(ImeAction)))
            {
                if (ime.Contains("action" + action))
                {
                    ImeOptions = action;
                }
            }
        }

        public TextView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs)
        {
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public string Text
        {
            get => _text.ToString();
            set => TextFormatted = new Java.Lang.String(value);
        }

        public ICharSequence TextFormatted
        {
            get => _text;
            set
            {
                CheckThread();
                var before = _text.Length();
                _text = value ?? new Java.Lang.String("");
                TextChanged?.Invoke(this, new TextChangedEventArgs(_text.ToString(), 0, before, _text.Length()));
            }
        }

        public string Hint { get; set; }

        public ImeAction ImeOptions { get; set; }

        public IMovementMethod MovementMethod { get; set; }

        public virtual void OnEditorAction(ImeAction actionCode)
        {
            // Only the event is raised; when no handler takes it, Android also does the action's
            // default, such as moving focus on Next or closing the keyboard on Done.
            EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public abstract class CompoundButton : Button
    {
        private bool _checked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _checked = attrs != null && attrs.GetAttributeBooleanValue(AndroidNs, "checked", false);
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                {
                    return;
                }
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public void Toggle()
        {
            Checked = !Checked;
        }

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // Always true here; Android's CompoundButton returns what the base click gave, which
            // is true only when a click listener ran.
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
