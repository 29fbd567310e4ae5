// Stand-in for MvvmCross's MvxAndroidSetup (Cirrious.MvvmCross.Droid.Platform). The first Mvx activity
// finds the app's Setup class in its own assembly and makes it. The first stage (on the UI thread)
// registers the framework's services: the trace, IMvxAndroidGlobals, the top activity, the UI thread
// and view dispatchers, the value converters and the views container. The second stage (in the
// background from the splash screen, at once from any other activity) takes the value converters and
// runs the bootstrap actions (plug-ins) of the view assemblies, creates and initialises the app, and
// fills the view lookup. The splash screen then triggers the app start.
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.Droid.Platform
{
    public abstract class MvxAndroidSetup : IMvxAndroidGlobals
    {
        private static readonly object Gate = new object();
        private static bool _changeEventsRegistered;
        private readonly Context _applicationContext;
        private Task _secondary;

        protected MvxAndroidSetup(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        public Context ApplicationContext
        {
            get { return _applicationContext; }
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual void InitializeViewLookup()
        {
        }

        protected virtual Assembly[] GetViewAssemblies()
        {
            return new[] {GetType().Assembly};
        }

        protected virtual Assembly[] GetViewModelAssemblies()
        {
            return new[] {GetType().Assembly};
        }

        protected virtual IMvxTrace CreateDebugTrace()
        {
            return new MvxDebugTrace();
        }

        /// <summary>The setup of this process, made and given its first stage by the first activity that asks.
        /// A new Application (the app started again in this process) starts over with an empty container.</summary>
        public static MvxAndroidSetup EnsurePrimaryInitialized(Context activity)
        {
            lock (Gate)
            {
                MvxAndroidSetup setup;
                if (Mvx.TryResolve(out setup))
                {
                    if (ReferenceEquals(setup.ApplicationContext, activity.ApplicationContext))
                        return setup;
                    MvxSimpleIoCContainer.Initialize();
                }
                var type = activity.GetType().Assembly.GetTypes()
                    .FirstOrDefault(t => typeof (MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract);
                if (type == null)
                    throw new InvalidOperationException("No MvxAndroidSetup class in " + activity.GetType().Assembly.GetName().Name);
                setup = (MvxAndroidSetup) Activator.CreateInstance(type, activity.ApplicationContext);
                setup.InitializePrimary();
                return setup;
            }
        }

        public Task InitializeSecondaryAsync()
        {
            lock (Gate)
            {
                return _secondary ?? (_secondary = Task.Run(() => InitializeSecondary()));
            }
        }

        public void EnsureInitialized()
        {
            InitializeSecondaryAsync().GetAwaiter().GetResult();
        }

        private void InitializePrimary()
        {
            Mvx.RegisterSingleton(this);
            Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
            Mvx.RegisterSingleton(CreateDebugTrace());
            var topActivity = new MvxAndroidCurrentTopActivity();
            Mvx.RegisterSingleton(topActivity);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(topActivity);
            var dispatcher = new MvxAndroidViewDispatcher(new MvxAndroidViewPresenter());
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
            Mvx.RegisterSingleton(new MvxValueConverterRegistry());
            Mvx.RegisterSingleton<IMvxViewsContainer>(new MvxViewsContainer());

            if (!_changeEventsRegistered)
            {
                _changeEventsRegistered = true;
                MvxTargetBindingFactory.RegisterChangeEvent(typeof (TextView), "Text", "TextChanged");
                MvxTargetBindingFactory.RegisterChangeEvent(typeof (CompoundButton), "Checked", "CheckedChange");
                MvxTargetBindingFactory.RegisterChangeEvent(typeof (SeekBar), "Progress", "ProgressChanged");
                MvxTargetBindingFactory.RegisterChangeEvent(typeof (SearchView), "Query", "QueryTextChange");
            }
        }

        private void InitializeSecondary()
        {
            var converters = Mvx.Resolve<MvxValueConverterRegistry>();
            foreach (var assembly in GetViewAssemblies().Concat(GetViewModelAssemblies()).Distinct())
                converters.AddOrOverwriteFrom(assembly);

            var bootstrapActions = GetViewAssemblies().SelectMany(a => a.GetTypes())
                .Where(t => typeof (IMvxBootstrapAction).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters);
            foreach (var type in bootstrapActions)
                ((IMvxBootstrapAction) Activator.CreateInstance(type)).Run();

            var app = CreateApp();
            Mvx.RegisterSingleton(app);
            app.Initialize();

            InitializeViewLookup();
        }
    }
}
