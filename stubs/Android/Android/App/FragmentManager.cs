// Stand-in for Android's FragmentManager and FragmentTransaction (Android.App): the fragments of an
// activity. A committed transaction runs later on the UI thread, as on Android; each fragment is
// moved to the state of its activity.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.App
{
    public class FragmentManager : Java.Lang.Object
    {
        private readonly Activity _activity;
        private readonly List<Fragment> _added = new List<Fragment>();
        private readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();

        internal FragmentManager(Activity activity)
        {
            _activity = activity;
        }

        internal Activity Activity => _activity;

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentById(int id)
        {
            return _added.LastOrDefault(f => f.Id == id);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return _added.LastOrDefault(f => f.Tag == tag);
        }

        public bool ExecutePendingTransactions()
        {
            FragmentTransaction[] pending;
            lock (_pending)
            {
                pending = _pending.ToArray();
                _pending.Clear();
            }
            foreach (var transaction in pending)
            {
                transaction.Run();
            }
            return pending.Length > 0;
        }

        internal void Enqueue(FragmentTransaction transaction)
        {
            lock (_pending)
            {
                _pending.Add(transaction);
            }
            Looper.Post(() => ExecutePendingTransactions());
        }

        internal void Add(Fragment fragment, int containerId, string tag)
        {
            if (_added.Contains(fragment))
            {
                throw new Java.Lang.IllegalStateException("Fragment already added: " + fragment);
            }
            fragment.Id = containerId;
            fragment.Tag = tag ?? fragment.Tag;
            _added.Add(fragment);
            MoveToState(fragment, _activity.State);
        }

        internal void Remove(Fragment fragment)
        {
            if (_added.Remove(fragment))
            {
                MoveToState(fragment, 0);
            }
        }

        internal void Replace(Fragment fragment, int containerId, string tag)
        {
            foreach (var old in _added.Where(f => f.Id == containerId && f != fragment).ToList())
            {
                Remove(old);
            }
            if (!_added.Contains(fragment))
            {
                Add(fragment, containerId, tag);
            }
        }

        // A <fragment> of a layout: made, created and given its view at once.
        internal View AddFromLayout(IAttributeSet attrs, ViewGroup parent)
        {
            var name = attrs.GetAttributeValue(View.AndroidNs, "name") ?? attrs.GetAttributeValue(null, "class");
            var fragment = Fragment.Instantiate(_activity, name);
            // A layout fragment with neither android:id nor android:tag is accepted here with id
            // 0, where Android throws because such a fragment needs an id or tag.
            fragment.Id = Resources.App.Id(attrs.GetAttributeValue(View.AndroidNs, "id"));
            fragment.Tag = attrs.GetAttributeValue(View.AndroidNs, "tag");
            _added.Add(fragment);
            Attach(fragment);
            var view = fragment.PerformCreateView(_activity.LayoutInflater, parent) ?? throw new Java.Lang.IllegalStateException("Fragment " + name + " did not create a view.");
            if (view.Id == View.NoId)
            {
                view.Id = fragment.Id;
            }
            fragment.OnViewCreated(view, null);
            fragment.OnActivityCreated(null);
            fragment.State = Activity.Created;
            MoveToState(fragment, _activity.State);
            return view;
        }

        internal void MoveAll(int state)
        {
            foreach (var fragment in _added.ToList())
            {
                MoveToState(fragment, state);
            }
        }

        internal void DispatchCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            foreach (var fragment in _added.Where(f => f.HasOptionsMenu && f.State > 0).ToList())
            {
                // OnPrepareOptionsMenu runs right after OnCreateOptionsMenu here, while Android
                // calls it separately each time the menu is prepared.
                fragment.OnCreateOptionsMenu(menu, inflater);
                fragment.OnPrepareOptionsMenu(menu);
            }
        }

        internal bool DispatchOptionsItemSelected(IMenuItem item)
        {
            return _added.Where(f => f.HasOptionsMenu && f.State > 0).ToList().Any(f => f.OnOptionsItemSelected(item));
        }

        private void Attach(Fragment fragment)
        {
            fragment.FragmentManager = this;
            fragment.Activity = _activity;
            fragment.OnAttach(_activity);
            fragment.OnCreate(null);
        }

        private void MoveToState(Fragment fragment, int state)
        {
            while (fragment.State < state)
            {
                switch (fragment.State)
                {
                    case 0:
                        Attach(fragment);
                        var container = fragment.Id == 0 ? null : _activity.FindViewById<ViewGroup>(fragment.Id);
                        if (fragment.Id != 0 && container == null)
                        {
                            _added.Remove(fragment);
                            throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + fragment.Id.ToString("x") + " for fragment " + fragment.GetType().Name);
                        }
                        var view = fragment.PerformCreateView(_activity.LayoutInflater, container);
                        if (view != null)
                        {
                            container?.AddView(view);
                        }
                        if (fragment.View != null)
                        {
                            fragment.OnViewCreated(fragment.View, null);
                        }
                        fragment.OnActivityCreated(null);
                        fragment.State = Activity.Created;
                        break;
                    case Activity.Created:
                        fragment.State = Activity.Started;
                        fragment.OnStart();
                        break;
                    default:
                        fragment.State = Activity.Resumed;
                        fragment.OnResume();
                        break;
                }
            }
            while (fragment.State > Math.Max(state, 0))
            {
                switch (fragment.State)
                {
                    case Activity.Resumed:
                        fragment.State = Activity.Started;
                        fragment.OnPause();
                        break;
                    case Activity.Started:
                        fragment.State = Activity.Created;
                        fragment.OnStop();
                        break;
                    default:
                        fragment.OnDestroyView();
                        (fragment.View?.Parent as ViewGroup)?.RemoveView(fragment.View);
                        fragment.View = null;
                        fragment.OnDestroy();
                        fragment.OnDetach();
                        fragment.State = 0;
                        fragment.Activity = null;
                        fragment.FragmentManager = null;
                        break;
                }
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<Action> _ops = new List<Action>();
        private bool _committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            return Add(containerViewId, fragment, null);
        }

        public FragmentTransaction Add(Fragment fragment, string tag)
        {
            return Add(0, fragment, tag);
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            _ops.Add(() => _manager.Add(fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            return Replace(containerViewId, fragment, null);
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            _ops.Add(() => _manager.Replace(fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            _ops.Add(() => _manager.Remove(fragment));
            return this;
        }

        /// <summary>
        /// Commit never checks whether the activity's state is saved, so it does the same as
        /// CommitAllowingStateLoss, unlike Android, whose commit throws IllegalStateException after
        /// onSaveInstanceState.
        /// </summary>
        public int Commit()
        {
            if (_committed)
            {
                throw new Java.Lang.IllegalStateException("commit already called");
            }
            _committed = true;
            _manager.Enqueue(this);
            return -1;
        }

        public int CommitAllowingStateLoss()
        {
            return Commit();
        }

        internal void Run()
        {
            foreach (var op in _ops)
            {
                op();
            }
            _manager.Activity.InvalidateOptionsMenu();
        }
    }
}
