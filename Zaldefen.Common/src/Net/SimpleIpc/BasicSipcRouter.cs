/*
 * Maps method names to handler factories: every registration overload ends in one
 * Func<ISipcHandler> entry, and GetHandlerForMethod runs that factory on each lookup, so the
 * overload chosen decides whether a lookup gets a fresh handler, one shared instance or the
 * Singleton<T>.Instance value.
 */
#nullable enable

using System;
using System.Collections.Generic;

namespace Zaldefen.Common.Net.SimpleIpc
{
    public class BasicSipcRouter : ISipcRouter
    {
        protected readonly Dictionary<string, Func<ISipcHandler>> handlers = new Dictionary<string, Func<ISipcHandler>>();

        public virtual void RegisterHandler<T>(string method) where T : ISipcHandler, new() =>
            RegisterHandler(method, () => new T());

        public virtual void RegisterHandler(string method, ISipcHandler handler) => 
            RegisterHandler(method, () => handler);

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the method name is already registered, so
        /// each name can be bound once.
        /// </summary>
        public virtual void RegisterHandler(string method, Func<ISipcHandler> factory) =>
            handlers.Add(method, factory);

        /// <summary>
        /// The cast sends the wrapped delegate to the single-instance overload rather than the
        /// factory overload.
        /// </summary>
        public virtual void RegisterHandler(string method, Func<ISipcRequest, ISipcResponse> handler) =>  RegisterHandler(
            method,(ISipcHandler) new DelegateSipcHandler(handler));

        public virtual void RegisterStatelessHandler<T>(string method) where T: ISipcHandler, new() => RegisterHandler(
            method, () => Util.Singleton<T>.Instance);

        public virtual ISipcHandler GetHandlerForMethod(string method)
        {
            if (handlers.TryGetValue(method, out var factory))
                return factory.Invoke();
            // Unregistered names yield null instead of throwing; names match through the
            // dictionary's default case-sensitive comparer.
            return null;
        }
    }
}
