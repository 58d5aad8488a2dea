/*
 * Builder<T> validates DataAnnotations on the builder object itself, then lets MakeInstance run at
 * most once per builder, wrapped by the PreBuild and PostBuild hooks and followed by the
 * ObjectBuilt event. AttemptAutoMap is a reflection helper that subclasses can use to copy
 * matching properties between objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Zaldefen.Common.Util
{
	/// <summary>
	/// A base class that guarantees:
	/// <para>* Fluent API</para>
	/// <para>* DataAnnotations checks prior to running creating object</para>
	/// <para>* Constistent object construction</para>
	/// <para>* Builder can only run once (consumes itself)</para>
	/// </summary>
	/// <typeparam name="T"></typeparam>
    public abstract class Builder<T>
    {
        private readonly ValidationContext validationContext;
        /// <summary>
        /// Used to keep properties declared on Builder&lt;T&gt; or its base types out of
        /// auto-mapping.
        /// </summary>
        private static readonly Type baseBuilderType = typeof(Builder<T>);

        public Builder() : base()
        {
            validationContext = new ValidationContext(this);
        }

        public T Build()
        {
            // Validation runs before the run-once check, so a builder that fails validation is not
            // consumed and can be corrected and built again; ValidateObject throws on the first
            // failure.
            Validator.ValidateObject(this, validationContext);
            // The RunX counter is true on the first conversion only, so every later call throws,
            // including a retry after PreBuild or MakeInstance threw.
            if (runOnce)
            {
                PreBuild();
                T result = MakeInstance();
                PostBuild(result);
                ObjectBuilt?.Invoke(this, result);
                return result;
            }
            throw new InvalidOperationException("Builder already used.");
        }

        /// <summary>
        /// Checks the same attributes as Build without throwing and without consuming the builder.
        /// </summary>
        public bool Validate()
        {
            var results = new List<ValidationResult>();
            return Validator.TryValidateObject(this, validationContext, results);
        }

        protected virtual void PreBuild()
        {
        }

        protected virtual void PostBuild(T obj)
        {
        }

        public event EventHandler<T>? ObjectBuilt;

        protected static void AttemptAutoMap(object from, object to)
        {
            AttemptAutoMap(from, to, true);
        }
        protected static void AttemptAutoMap(object from, object to, bool includeNonPublic)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            if (includeNonPublic)
            {
                flags |= BindingFlags.NonPublic;
            }

            // Destination properties are keyed by name, so when two share a name the one
            // enumerated last wins.
            Dictionary<string, PropertyInfo> destProps = new Dictionary<string, PropertyInfo>();
            var toProps = to.GetType().GetProperties(flags);
            foreach (var prop in toProps)
            {
                if (!prop.DeclaringType.IsAssignableFrom(baseBuilderType))
                {
                    destProps[prop.Name] = prop;
                }
            }

            var fromProps = from.GetType().GetProperties(flags);
            foreach (var prop in fromProps)
            {
                // A property is copied only if it is readable and not indexed, and a writable,
                // non-indexed destination of the same name accepts its type.
                if (!prop.DeclaringType.IsAssignableFrom(baseBuilderType) &&
                    prop.CanRead && prop.GetIndexParameters().Length == 0 &&
                    destProps.TryGetValue(prop.Name, out var target) &&
                    target.CanWrite && target.GetIndexParameters().Length == 0 &&
                    target.PropertyType.IsAssignableFrom(prop.PropertyType))
                {
                    target.SetValue(to, prop.GetValue(from));
                }
            }
        }

        protected abstract T MakeInstance();

        private readonly RunX runOnce = new();
    }
}
