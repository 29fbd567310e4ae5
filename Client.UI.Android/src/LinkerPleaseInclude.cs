/*
 * Each method reads, writes or subscribes to members of one Android widget type or one binding
 * interface. This gives those members a reference in compiled code, the usual MvvmCross way to
 * stop the linker removing members that data binding reaches only by reflection. Nothing here
 * depends on what the handlers do when they run.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Views;
using Android.Widget;

namespace Client.UI.Android
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // Appending "" makes the lambda use both the getter and the setter of Text while
            // leaving the value as it was.
            button.Click += (s, e) => button.Text = button.Text + "";
        }

        public void Include(ImageView imageView)
        {
            var enabled = imageView.Enabled;
            enabled = !enabled;
            imageView.Enabled = enabled;
        }

        public void Include(CheckBox checkBox)
        {
            // Touches the CheckedChange event and both accessors of Checked.
            checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };
        }

        public void Include(View view)
        {
            view.Click += (s, e) => view.ContentDescription = view.ContentDescription + "";
        }

        public void Include(TextView text)
        {
            text.TextChanged += (sender, args) => text.Text = text.Text + "";
            // Covers the Hint getter and setter as well as the TextChanged event and Text.
            text.Hint = text.Hint + "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => cb.Checked = !cb.Checked;
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) => sb.Progress = sb.Progress + 1;
        }

        public void Include(ProgressBar pb)
        {
            pb.Progress = pb.Progress + 1;
        }

        public void Include(INotifyCollectionChanged changed)
        {
            // The formatted string is thrown away. The call only exists so that all five
            // event-argument properties are referenced.
            changed.CollectionChanged += (s, e) =>
                string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
        }

        public void Include(ICommand command)
        {
            // Subscribing to CanExecuteChanged and calling CanExecute and Execute with a null
            // parameter references all three ICommand members.
            command.CanExecuteChanged += (s, e) =>
                {
                    if (command.CanExecute(null))
                        command.Execute(null);
                };
        }
    }
}
