namespace Zaldefen.Mvvm.Services
{
    /// <summary>
    /// Represents an IoC container that can correspondingly locate datacontexts for views.
    /// Should almost always be represented by an IOC container
    /// </summary>
    public interface IViewModelLocator
    {
        /// <summary>
        /// Retrieves a desired viewmodel from the IoC container
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T ResolveViewModel<T>();
    }
}
