using Unity;

namespace Zaldefen.Mvvm.Services
{
    /// <summary>
    /// Standard IViewModelLocator that uses a UnityContainer as the IoC container
    /// </summary>
    public class UnityResourceLocatorBase : IViewModelLocator
    {
        /// <summary>
        /// represents the IoC.  If none is provided, an internal UnityContainer is created
        /// </summary>
        protected readonly IUnityContainer ioc;

        /// <summary>
        /// Without a supplied container the locator owns a fresh UnityContainer.
        /// </summary>
        public UnityResourceLocatorBase() : this(new UnityContainer()) { }

        public UnityResourceLocatorBase(IUnityContainer ioc)
        {
            this.ioc = ioc;
            // Registering itself lets anything resolved from the container receive this locator as
            // IViewModelLocator.
            ioc.RegisterInstance<IViewModelLocator>(this);
        }

        public T Resolve<T>() => ioc.Resolve<T>();

        /// <summary>
        /// View models resolve through the same container as any other type, with no extra
        /// filtering.
        /// </summary>
        public T ResolveViewModel<T>() => ioc.Resolve<T>();
    }
}
