// Stand-in for MvvmCross's MvxNotifyPropertyChanged (Cirrious.MvvmCross.ViewModels): INotifyPropertyChanged
// raised on the UI thread, by name or by a property expression.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Cirrious.CrossCore.Core;

namespace Cirrious.MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body;
            if (body is UnaryExpression)
                body = ((UnaryExpression) body).Operand;
            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("Expected a property expression such as () => Name", "property");
            RaisePropertyChanged(member.Member.Name);
        }

        public void RaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public void RaisePropertyChanged(PropertyChangedEventArgs args)
        {
            // Always dispatched here; MvvmCross lets ShouldAlwaysRaiseInpcOnUserInterfaceThread
            // return false to raise on the calling thread instead.
            InvokeOnMainThread(() =>
            {
                var handler = PropertyChanged;
                if (handler != null)
                    handler(this, args);
            });
        }
    }
}
