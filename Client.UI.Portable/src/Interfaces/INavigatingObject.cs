/*
 * Navigation contract that pairs each action with a Can check. It covers a URI with a target, a
 * URI alone, no arguments, back and forward.
 */
using Client.UI.Portable.Enums;

namespace Client.UI.Portable.Interfaces
{
    public interface INavigatingObject
    {
        bool CanNavigate(string uri, Target target);

        void Navigate(string uri, Target target);

        bool CanNavigate(string uri);

        void Navigate(string uri);

        void Navigate();

        bool CanNavigate();

        bool CanBack();

        void Back();

        bool CanForward();

        void Forward();
    }
}
