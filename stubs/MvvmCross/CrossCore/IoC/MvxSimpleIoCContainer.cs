// Stand-in for MvvmCross's IoC container (Cirrious.CrossCore.IoC): singletons, lazy singletons,
// types built on each resolve, and construction through a class's first public constructor with
// every parameter resolved from the container.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cirrious.CrossCore.IoC
{
    public class MvxSimpleIoCContainer
    {
        private static MvxSimpleIoCContainer _instance = new MvxSimpleIoCContainer();

        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly object _lock = new object();

        public static MvxSimpleIoCContainer Instance
        {
            get { return _instance; }
        }

        /// <summary>Starts over with an empty container (a new process, as far as IoC goes).</summary>
        public static MvxSimpleIoCContainer Initialize()
        {
            // Every call replaces the container with an empty one, dropping all registrations;
            // MvvmCross's own Initialize hands back the existing container when there already is
            // one.
            _instance = new MvxSimpleIoCContainer();
            return _instance;
        }

        public bool CanResolve(Type type)
        {
            lock (_lock)
            {
                return _resolvers.ContainsKey(type);
            }
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            lock (_lock)
            {
                if (!_resolvers.TryGetValue(type, out resolver))
                {
                    resolved = null;
                    return false;
                }
            }
            resolved = resolver();
            return true;
        }

        public object Resolve(Type type)
        {
            object resolved;
            if (!TryResolve(type, out resolved))
                throw new InvalidOperationException("Failed to resolve type " + type.FullName);
            return resolved;
        }

        public void RegisterSingleton(Type type, object instance)
        {
            Register(type, () => instance);
        }

        public void RegisterSingleton(Type type, Func<object> factory)
        {
            var gate = new object();
            var created = false;
            object instance = null;
            Register(type, () =>
            {
                lock (gate)
                {
                    if (!created)
                    {
                        instance = factory();
                        created = true;
                    }
                    return instance;
                }
            });
        }

        public void RegisterType(Type type, Func<object> factory)
        {
            Register(type, factory);
        }

        public object IocConstruct(Type type)
        {
            var constructor = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderBy(c => c.MetadataToken)
                .FirstOrDefault();
            if (constructor == null)
                throw new InvalidOperationException("No public constructor on " + type.FullName);

            var arguments = constructor.GetParameters().Select(parameter =>
            {
                object value;
                if (TryResolve(parameter.ParameterType, out value))
                    return value;
                if (parameter.HasDefaultValue)
                    return parameter.DefaultValue;
                throw new InvalidOperationException(string.Format("Failed to construct {0}: parameter {1} of type {2} cannot be resolved",
                    type.FullName, parameter.Name, parameter.ParameterType.FullName));
            }).ToArray();

            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException exception)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }
        }

        private void Register(Type type, Func<object> resolver)
        {
            lock (_lock)
            {
                _resolvers[type] = resolver;
            }
        }
    }
}
