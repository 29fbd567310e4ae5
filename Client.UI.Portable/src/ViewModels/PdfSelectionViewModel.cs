using Cirrious.MvvmCross.ViewModels;
using Client.Core.Portable.Enums;
using Client.Core.Portable.Models;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// A highlighted rectangle on a PDF page; its Id is the id of the post about it
    /// </summary>
    public class PdfSelectionViewModel : MvxViewModel
    {
        public string Id { get; set; }

        /// <summary>
        /// Page number, from 1
        /// </summary>
        public string PageNumber { get; set; }

        public int PageNumberAsInt
        {
            get { return int.Parse(PageNumber); }
        }

        public RectF Rect { get; set; }

        public bool IsActive { get; set; }

        public SelectionType Type { get; set; }
    }
}
