/*
 * Contract for moving to a page by index or by one step, each move paired with a Can check.
 */
using System;

namespace Client.Readers.Portable.Interfaces
{
    public interface IPageNavigation
    {
        void GoToPage(int index);
        Boolean CanGoToPage(int index);

        void NextPage();
        Boolean CanNextPage();

        void PreviousPage();
        Boolean CanPreviousPage();
    }
}
