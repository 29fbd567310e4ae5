// Stand-in for Android's Dialog and AlertDialog (Android.App): a window over the activity whose
// views the Device shows; they leave it when it is dismissed. An AlertDialog lays out its title (android:id/title), message
// (android:id/message), custom view and buttons (android:id/button1 positive, button2 negative,
// button3 neutral); a button runs its handler and dismisses the dialog.
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private bool _created;
        private bool _cancelable = true;

        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        internal bool Cancelable => _cancelable;

        public void SetContentView(View view)
        {
            var decor = (ViewGroup) Window.DecorView;
            decor.RemoveAllViews();
            decor.AddView(view);
        }

        public virtual void SetTitle(string title)
        {
            Title = title;
        }

        public void SetCancelable(bool flag)
        {
            _cancelable = flag;
        }

        public View FindViewById(int id)
        {
            return Window.DecorView.FindViewById(id);
        }

        public void Show()
        {
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }
            IsShowing = true;
            Window.DecorView.AttachedTo = Window;
            ActivityThread.Show(this);
        }

        public void Hide()
        {
            ActivityThread.Hide(this);
        }

        public void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }
            IsShowing = false;
            Window.DecorView.AttachedTo = null;
            ActivityThread.Hide(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        internal string Title { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }
    }

    public class AlertDialog : Dialog
    {
        private readonly string[] _buttonTexts = new string[3];
        private readonly EventHandler<DialogClickEventArgs>[] _handlers = new EventHandler<DialogClickEventArgs>[3];
        private readonly Button[] _buttons = new Button[3];
        private string _message;
        private View _customTitle;
        private View _view;

        protected AlertDialog(Context context) : base(context)
        {
        }

        public Button GetButton(int whichButton)
        {
            return _buttons[-1 - whichButton];
        }

        public void SetMessage(string message)
        {
            _message = message;
        }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            _buttonTexts[-1 - whichButton] = text;
            _handlers[-1 - whichButton] = handler;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            var layout = new LinearLayout(Context);
            if (_customTitle != null)
            {
                layout.AddView(_customTitle);
            }
            else if (Title != null)
            {
                layout.AddView(new TextView(Context) {Id = Android.Resource.Id.Title, Text = Title});
            }
            if (_message != null)
            {
                layout.AddView(new TextView(Context) {Id = Android.Resource.Id.Message, Text = _message});
            }
            if (_view != null)
            {
                layout.AddView(_view);
            }
            for (var i = 0; i < 3; i++)
            {
                if (_buttonTexts[i] == null)
                {
                    continue;
                }
                var which = -1 - i;
                _buttons[i] = new Button(Context) {Id = Android.Resource.Id.Button1 + i, Text = _buttonTexts[i]};
                _buttons[i].Click += (sender, e) =>
                {
                    _handlers[-1 - which]?.Invoke(this, new DialogClickEventArgs(which));
                    Dismiss();
                };
                layout.AddView(_buttons[i]);
            }
            SetContentView(layout);
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private readonly AlertDialog _dialog;

            public Builder(Context context)
            {
                _context = context;
                _dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                _dialog.SetTitle(title);
                return this;
            }

            public Builder SetTitle(int titleId)
            {
                return SetTitle(_context.GetString(titleId));
            }

            public Builder SetMessage(string message)
            {
                _dialog.SetMessage(message);
                return this;
            }

            public Builder SetMessage(int messageId)
            {
                return SetMessage(_context.GetString(messageId));
            }

            public Builder SetCustomTitle(View customTitleView)
            {
                _dialog._customTitle = customTitleView;
                return this;
            }

            public Builder SetView(View view)
            {
                _dialog._view = view;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                _dialog.SetCancelable(cancelable);
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.SetButton((int) DialogButtonType.Positive, text, handler);
                return this;
            }

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return SetPositiveButton(_context.GetString(textId), handler);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.SetButton((int) DialogButtonType.Negative, text, handler);
                return this;
            }

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return SetNegativeButton(_context.GetString(textId), handler);
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog.SetButton((int) DialogButtonType.Neutral, text, handler);
                return this;
            }

            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler)
            {
                return SetNeutralButton(_context.GetString(textId), handler);
            }

            public AlertDialog Create()
            {
                return _dialog;
            }

            public AlertDialog Show()
            {
                _dialog.Show();
                return _dialog;
            }
        }
    }
}
