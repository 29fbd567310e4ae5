/*
 * Shows a dialog that browses device storage from the external storage root and lets the user pick
 * one file. The class is its own filename filter: hidden entries are dropped and files are limited
 * to four extensions. Tapping a folder or the up button changes _currentPath and calls
 * RebuildFiles, which reloads the list and clears the selection. Tapping a file records its index
 * and enables OK. On OK the file's absolute path goes into FilePath and FileSelected is raised, so
 * handlers read FilePath from the sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using DialogFragment = Android.App.DialogFragment;

namespace Client.UI.Android.Views
{
    public class OpenFileView : DialogFragment, Java.IO.IFilenameFilter
    {
        readonly List<Java.IO.File> _files = new List<Java.IO.File>();
        private Button _buttonUp;
        private AlertDialog _dialog;
        private FileAdapter _fileAdapter;
        private Java.IO.IFilenameFilter _filenameFilter;
        private ListView _listView;
        private TextView _title;
        string _currentPath = global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
        /// <summary>
        /// -1 means no file is chosen. The OK button is enabled only while this is above -1, and
        /// every rebuild resets it.
        /// </summary>
        private int _selectedIndex = -1;

        public string FilePath { get; set; }

        /// <summary>
        /// Rebuilds the entry's path from its directory and name. Names starting with a dot are
        /// rejected. Regular files pass only with a listed suffix, and the check is case-sensitive:
        /// "a.pdf" passes, "a.PDF" and "a.txt" do not. Anything else, such as a directory, passes
        /// so it can be browsed.
        /// </summary>
        public bool Accept(Java.IO.File dir, string filename)
        {
            var file = new Java.IO.File(Java.Lang.String.Format("%s/%s", dir.Path, filename));
            if (file.Name.StartsWith("."))
            {
                return false;
            }
            if (file.IsFile)
            {
                if (file.Name.EndsWith(".pelteno") || file.Name.EndsWith(".pdf") || file.Name.EndsWith(".htm") || file.Name.EndsWith(".html"))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set before OnCreateDialog runs, so the first listing in GetFiles already filters
            // through Accept.
            _filenameFilter = this;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            View view = Activity.LayoutInflater.Inflate(Resource.Layout.OpenFileView, null);

            _listView = view.FindViewById<ListView>(Resource.Id.OpenFileViewListView);
            // A directory tap navigates into it. A file tap only selects it and leaves the dialog
            // open until OK is pressed.
            _listView.ItemClick += (sender, e) =>
                {
                    var file = (Java.IO.File) _fileAdapter.GetItem(e.Position);
                    if (file.IsDirectory)
                    {
                        _currentPath = file.Path;
                        RebuildFiles();
                    }
                    else
                    {
                        // Adapter positions equal indexes into _files because the adapter wraps
                        // that same list, so PositiveButtonClick can index _files with this value.
                        _selectedIndex = e.Position;
                        EnablePositiveButton();
                    }
                };

            _buttonUp = view.FindViewById<Button>(Resource.Id.OpenFileViewButton);
            _buttonUp.Click += (sender, e) =>
                {
                    var file = new Java.IO.File(_currentPath);
                    // ParentFile is null at the filesystem root, so the button then does nothing.
                    var parentDir = file.ParentFile;
                    if (parentDir != null)
                    {
                        _currentPath = parentDir.Path;
                        RebuildFiles();
                    }
                };

            View titleView = Activity.LayoutInflater.Inflate(Resource.Layout.TitleOpenFileView, null);
            _title = titleView.FindViewById<TextView>(Resource.Id.TitleOpenFileViewTextView);

            // The dialog does not exist yet, so the EnablePositiveButton call inside this rebuild
            // does nothing. OnResume repeats the call once the dialog has been created.
            RebuildFiles();
            var builder = new AlertDialog.Builder(Activity)
                .SetCustomTitle(titleView)
                .SetView(view)
                .SetPositiveButton(Resource.String.okay, PositiveButtonClick)
                .SetNegativeButton(Resource.String.cancel, NegativeButtonClick);

            _dialog = builder.Create();
            return _dialog;
        }

        public override void OnResume()
        {
            base.OnResume();
            EnablePositiveButton();
        }

        /// <summary>
        /// ListFiles returns null when the path cannot be listed, for example when it is not a
        /// directory or is unreadable, and that case becomes an empty list. Descending order on
        /// IsDirectory puts folders before files, and each group is then sorted by full path.
        /// </summary>
        List<Java.IO.File> GetFiles(string path)
        {
            var file = new Java.IO.File(path);
            var files = file.ListFiles(_filenameFilter);
            if (files == null)
            {
                files = new Java.IO.File[0];
            }
            return files.OrderByDescending(f => f.IsDirectory).ThenBy(f => f.Path).ToList();
        }

        private void RebuildFiles()
        {
            _files.Clear();
            _selectedIndex = -1;
            _files.AddRange(GetFiles(_currentPath));
            // A new adapter is built over the refilled _files list, which keeps adapter positions
            // and _files indexes aligned.
            _fileAdapter = new FileAdapter(Activity, _files);
            _listView.Adapter = _fileAdapter;

            _title.Text = _currentPath;
            
            // Clears the row checked in the previous directory, matching the reset of
            // _selectedIndex above.
            _listView.ClearChoices();
            CheckCurrentPath();
            EnablePositiveButton();
        }

        void CheckCurrentPath()
        {
        }

        void EnablePositiveButton()
        {
            // Both fields are null until OnCreateDialog has run.
            if (_listView != null && _dialog != null)
            {
                _dialog.GetButton((int) DialogButtonType.Positive).Enabled = _selectedIndex > -1;
            }
        }

        void PositiveButtonClick(object sender, EventArgs e)
        {
            if (_selectedIndex > -1)
            {
                FilePath = _files[_selectedIndex].AbsolutePath;
                OnFileSelected();
            }
        }

        void NegativeButtonClick(object sender, EventArgs e)
        {
        }

        public event EventHandler FileSelected;

        protected void OnFileSelected()
        {
            if (FileSelected != null)
            {
                FileSelected(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Exposes the file list to the ListView. Item ids are simply positions, and each row is
        /// inflated anew with the entry's name. Only regular files get the file icon.
        /// </summary>
        class FileAdapter : BaseAdapter
        {
            private readonly Context _context;
            private readonly List<Java.IO.File> _filesList;

            public FileAdapter(Context context, List<Java.IO.File> files)
            {
                _context = context;
                _filesList = files;
            }

            public override int Count
            {
                get { return _filesList.Count; }
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return _filesList[position];
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var inflater = ((LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService));
                View view = inflater.Inflate(Resource.Layout.ItemListOpenFileView, null);
                var textView = view.FindViewById<TextView>(Resource.Id.ItemListOpenFileViewTextView);
                var imageView = view.FindViewById<ImageView>(Resource.Id.ItemListOpenFileViewImageView);
                
                var item = (Java.IO.File)GetItem(position);
                textView.Text = item.Name;
                if (item.IsFile)
                {
                    imageView.SetImageResource(Resource.Drawable.FileIcon);
                }
                return view;
            }
        }
    }
}
