/*
 * Keeps two lists of shareable items, available and selected, and moves each item between them.
 * The two commands change only SelectedItems, and the change handler moves the same items in or
 * out of AvailableItems. After every change it tells the feed that sharing state changed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using Portable.Core.Models.Social;

namespace Client.UI.Portable.ViewModels
{
	public class PostSharingViewModel : MvxViewModel
	{
		private readonly FeedViewModel _feed;

		public PostSharingViewModel(FeedViewModel feed)
		{
			_feed = feed;
			AvailableItems = new ObservableCollection<ObjectToShareViewModel>();
			SelectedItems = new ObservableCollection<ObjectToShareViewModel>();
			SelectedItems.CollectionChanged += OnSelectedItemsChanged;

			SelectItemCommand = new MvxCommand<ObjectToShareViewModel>(SelectItem, CanSelectItem);
			RemoveItemCommand = new MvxCommand<ObjectToShareViewModel>(RemoveItem, CanRemoveItem);
		}

		/// <summary>
		/// Runs for every change to SelectedItems, including ones made directly rather than through
		/// the commands.
		/// </summary>
		private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:

					foreach (var item in e.NewItems.OfType<ObjectToShareViewModel>())
					{
						// An item being selected is taken out of the available list, so it never
						// shows in both.
						AvailableItems.Remove(item);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
				case NotifyCollectionChangedAction.Reset:

					// OldItems can be null for Reset, so the guard turns that case into an empty
					// loop instead of an exception.
					foreach (var item in (e.OldItems ?? new object[0]).OfType<ObjectToShareViewModel>())
					{
						AvailableItems.Add(item);
					}
					break;
			}
			// Runs for every action, including Replace and Move, which change neither list here.
			_feed.RaiseIsSharedChanged();
		}

		public ObservableCollection<ObjectToShareViewModel> AvailableItems { get; set; }

		public ObjectToShareViewModel SelectedItem { get; set; }

		public ObservableCollection<ObjectToShareViewModel> SelectedItems { get; set; }

		private bool CanSelectItem(ObjectToShareViewModel item)
		{
			return true;
		}

		private void SelectItem(ObjectToShareViewModel item)
		{
			SelectedItems.Add(item);
		}

		public MvxCommand<ObjectToShareViewModel> SelectItemCommand { get; set; }

		private bool CanRemoveItem(ObjectToShareViewModel item)
		{
			return true;
		}

		private void RemoveItem(ObjectToShareViewModel item)
		{
			SelectedItems.Remove(item);
		}

		public MvxCommand<ObjectToShareViewModel> RemoveItemCommand { get; set; }
	}
}
