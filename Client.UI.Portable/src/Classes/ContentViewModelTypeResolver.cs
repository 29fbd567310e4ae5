/*
 * Picks the view model for content by its MIME type: PDF gets PdfViewModel, HTML and images share
 * HtmlViewModel, and any other type throws CouldNotResolveContentViewModelException.
 */
using System;
using Client.Core.Portable.Exceptions.CouldNotResolve;
using Client.Core.Portable.Helpers;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes
{
    public class ContentViewModelTypeResolver : IContentViewModelTypeResolver
    {
        public const string PdfMimeType = "application/pdf";

        public Type Resolve(string mimeType)
        {
            // Compared exactly, so different case or added parameters miss this case.
            if (mimeType == PdfMimeType)
                return typeof (PdfViewModel);
            if (MimeTypeHelper.IsHtml(mimeType) || MimeTypeHelper.IsImage(mimeType))
                return typeof (HtmlViewModel);
            throw new CouldNotResolveContentViewModelException();
        }
    }
}
