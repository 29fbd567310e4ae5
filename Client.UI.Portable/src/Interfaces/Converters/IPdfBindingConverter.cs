/*
 * Converts a post's PDF binding to a page selection view model, and a selection back to a binding.
 */
using Client.Core.Portable.Models;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Interfaces.Converters
{
    public interface IPdfBindingConverter
    {
        PdfSelectionViewModel ToViewModel(string postId, PdfPostBinding binding);
        PdfPostBinding ToBinding(PdfSelectionViewModel selection);
    }
}
