/*
 * Event data carrying one page number, used by PdfViewModel's CurrentPageChanged event.
 */
using System;

namespace Client.UI.Portable.ViewModels
{
    public class PageEventArgs : EventArgs
    {
        public PageEventArgs(int pageNumber)
        {
            PageNumber = pageNumber;
        }

        /// <summary>
        /// Page number, from 1
        /// </summary>
        public int PageNumber { get; private set; }
    }
}
