/*
 * Converts between a post's PDF binding (a page number and rectangle) and the selection view model
 * that draws it as a comment highlight.
 */
using Client.Core.Portable.Enums;
using Client.Core.Portable.Models;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes.Converters
{
    /// <summary>
    /// A highlight on a PDF page and the binding of the post about it
    /// </summary>
    public class PdfBindingConverter : IPdfBindingConverter
    {
        /// <summary>
        /// PostConverter compares a content binding's Type with this value to decide whether to
        /// read its data as a PdfPostBinding.
        /// </summary>
        public const string PdfBindingType = "pdf";

        public PdfSelectionViewModel ToViewModel(string postId, PdfPostBinding binding)
        {
            // Every selection built from a binding is a comment selection identified by its post's
            // id.
            return new PdfSelectionViewModel
            {
                Id = postId,
                PageNumber = binding.PageNumber,
                Rect = binding.Rect,
                Type = SelectionType.Comment
            };
        }

        public PdfPostBinding ToBinding(PdfSelectionViewModel selection)
        {
            // Only the page and rectangle are kept; the selection's id and type are not stored in
            // the binding.
            return new PdfPostBinding
            {
                Type = PdfBindingType,
                PageNumber = selection.PageNumber,
                Rect = selection.Rect
            };
        }
    }
}
