/*
 * Event arguments that carry one PostBinding to handlers; the binding is set on construction but
 * stays publicly settable.
 */
using System;

using Client.Core.Portable.Models;

namespace Client.UI.Portable.ViewModels
{
	public class BindingEventArgs : EventArgs
	{
		public BindingEventArgs(PostBinding binding)
		{
			Binding = binding;
		}

		public PostBinding Binding { get; set; }
	}
}
