// Stand-in for Android's DialogFragment (Android.App): a fragment shown as a dialog. Its dialog is
// made by OnCreateDialog when the fragment is created, shown by OnStart, hidden by OnStop and
// dismissed with the fragment; dismissing the dialog removes the fragment.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class DialogFragment : Fragment
    {
        private bool _dismissed;
        private bool _viewDestroyed;

        public Dialog Dialog { get; private set; }

        public bool ShowsDialog { get; set; } = true;

        public bool Cancelable { get; set; } = true;

        public void Show(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public int Show(FragmentTransaction transaction, string tag)
        {
            _dismissed = false;
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public void Dismiss()
        {
            if (_dismissed)
            {
                return;
            }
            _dismissed = true;
            Dialog?.Dismiss();
            FragmentManager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Dialog(Activity);
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_viewDestroyed)
            {
                Dismiss();
            }
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null)
            {
                _viewDestroyed = false;
                Dialog.Show();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            Dialog?.Hide();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (Dialog != null)
            {
                _viewDestroyed = true;
                Dialog.Dismiss();
                Dialog = null;
            }
        }

        internal override View PerformCreateView(LayoutInflater inflater, ViewGroup container)
        {
            if (!ShowsDialog)
            {
                return base.PerformCreateView(inflater, container);
            }
            // OnCreateDialog and OnCreateView always get a null saved state here, unlike Android,
            // which passes the state saved when the fragment was recreated.
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(Cancelable);
            Dialog.DismissEvent += (sender, e) => OnDismiss(Dialog);
            Dialog.CancelEvent += (sender, e) => OnCancel(Dialog);
            View = OnCreateView(inflater, null, null);
            if (View != null)
            {
                Dialog.SetContentView(View);
            }
            return null;
        }
    }
}
