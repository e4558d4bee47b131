// Stand-in for Prism.Unity (Prism.Unity.Forms 6.2): PrismApplication over a Unity container,
// RegisterTypeForNavigation, and the resolution of interfaces the container does not hold through
// Xamarin.Forms' DependencyService.
using System;
using Prism.Events;
using Prism.Logging;
using Prism.Mvvm;
using Prism.Navigation;
using Unity;
using Unity.Builder;
using Unity.Extension;
using Unity.Resolution;
using Unity.Strategies;
using Xamarin.Forms;

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        public IUnityContainer Container { get; }

        protected INavigationService NavigationService { get; }

        /// <summary>
        /// Sets up the container, then runs ConfigureViewModelLocator, RegisterTypes and
        /// OnInitialized.
        /// </summary>
        protected PrismApplication()
        {
            Container = new UnityContainer();
            Container.AddExtension(new DependencyServiceExtension());
            Container.RegisterInstance<ILoggerFacade>(new DebugLogger());
            Container.RegisterInstance<IEventAggregator>(new EventAggregator());
            // Unity picks a constructor only if it can resolve all its parameters, so the service
            // is registered; each view model gets the one of its own page by parameter override.
            Container.RegisterFactory<INavigationService>(c => new PageNavigationService(c, null));
            NavigationService = new PageNavigationService(Container, null);
            ConfigureViewModelLocator();
            RegisterTypes();
            OnInitialized();
        }

        protected abstract void RegisterTypes();

        protected abstract void OnInitialized();

        /// <summary>
        /// View models are created from the container with a navigation service for their view's
        /// page, passed to the constructor parameter named navigationService.
        /// </summary>
        protected virtual void ConfigureViewModelLocator()
        {
            ViewModelLocationProvider.SetDefaultViewModelFactory((view, type) =>
                Container.Resolve(type, new ParameterOverride("navigationService", new PageNavigationService(Container, (BindableObject)view))));
        }
    }

    public static class UnityExtensions
    {
        /// <summary>
        /// Registers the page for navigation under its type name.
        /// </summary>
        public static IUnityContainer RegisterTypeForNavigation<TView>(this IUnityContainer container) where TView : Page
        {
            return container.RegisterType(typeof(object), typeof(TView), typeof(TView).Name);
        }
    }

    /// <summary>
    /// Resolves an interface that the container does not hold through DependencyService.Get, and
    /// registers such interfaces before a constructor that takes them is chosen (Unity only chooses
    /// constructors whose parameters it can resolve).
    /// </summary>
    class DependencyServiceExtension : UnityContainerExtension
    {
        protected override void Initialize()
        {
            Context.Strategies.Add(new DependencyServiceStrategy(), UnityBuildStage.PreCreation);
        }
    }

    class DependencyServiceStrategy : BuilderStrategy
    {
        public override void PreBuildUp(ref BuilderContext context)
        {
            var type = context.Type;
            if (IsUnregisteredInterface(context.Container, type))
            {
                context.Existing = Get(type);
                context.BuildComplete = true;
                return;
            }
            if (type.IsInterface || type.IsAbstract)
                return;
            foreach (var constructor in type.GetConstructors())
                foreach (var parameter in constructor.GetParameters())
                {
                    var parameterType = parameter.ParameterType;
                    if (IsUnregisteredInterface(context.Container, parameterType))
                        context.Container.RegisterFactory(parameterType, c => Get(parameterType));
                }
        }

        static bool IsUnregisteredInterface(IUnityContainer container, Type type)
        {
            return type.IsInterface && !type.IsGenericType && !container.IsRegistered(type);
        }

        static object Get(Type type)
        {
            return typeof(DependencyService).GetMethod(nameof(DependencyService.Get))
                .MakeGenericMethod(type)
                .Invoke(null, new object[] { DependencyFetchTarget.GlobalInstance });
        }
    }
}
