// Stand-in for MvvmCross's static service locator (Cirrious.CrossCore.Mvx) over the IoC container.
using System;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;

namespace Cirrious.CrossCore
{
    public static class Mvx
    {
        private static MvxSimpleIoCContainer Container
        {
            get { return MvxSimpleIoCContainer.Instance; }
        }

        public static T Resolve<T>() where T : class
        {
            // A type with nothing registered for it fails with the container's
            // InvalidOperationException, not MvvmCross's MvxIoCResolveException.
            return (T) Container.Resolve(typeof (T));
        }

        public static object Resolve(Type type)
        {
            return Container.Resolve(type);
        }

        public static bool TryResolve<T>(out T resolved) where T : class
        {
            object value;
            var found = Container.TryResolve(typeof (T), out value);
            resolved = (T) value;
            return found;
        }

        public static bool CanResolve<T>() where T : class
        {
            return Container.CanResolve(typeof (T));
        }

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            Container.RegisterSingleton(typeof (TInterface), instance);
        }

        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            Container.RegisterSingleton(typeof (TInterface), () => constructor());
        }

        public static void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
        {
            Container.RegisterType(typeof (TFrom), () => Container.IocConstruct(typeof (TTo)));
        }

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            Container.RegisterSingleton(typeof (TInterface), () => Container.IocConstruct(typeof (TType)));
        }

        public static void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            Container.RegisterSingleton(typeof (TInterface), Container.IocConstruct(typeof (TType)));
        }

        public static T IocConstruct<T>() where T : class
        {
            return (T) Container.IocConstruct(typeof (T));
        }

        public static object IocConstruct(Type type)
        {
            return Container.IocConstruct(type);
        }

        public static void Warning(string format, params object[] args)
        {
            IMvxTrace trace;
            var message = args.Length == 0 ? format : string.Format(format, args);
            if (TryResolve(out trace))
                trace.Trace(MvxTraceLevel.Warning, "mvx", message);
            else
                System.Diagnostics.Trace.WriteLine("mvx: " + message);
        }
    }
}
