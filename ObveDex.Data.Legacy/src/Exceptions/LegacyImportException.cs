using System;

namespace ObveDex.Data.Legacy.Exceptions;

/// <summary>
/// Represents an exception that is cast whenever a critical component of the legacy database cannot be found.
/// </summary>
public class LegacyImportException(string message) : System.IO.IOException(message)
{ }

/// <summary>
/// Represents an exception that is cast whenever a critical component of the legacy database cannot be found.
/// </summary>
public class MissingEntityException : LegacyImportException
{
    /// <summary>
    /// The <see cref="Type"/> of whatever entity was missing.
    /// </summary>
    public Type EntityType { get; }

    /// <summary>
    /// The ID of whatever entity is missing.
    /// </summary>
    public string EntityId { get; }

    /// <summary>
    /// Creates a new <see cref="MissingEntityException"/>.
    /// </summary>
    /// <param name="entityType">The <see cref="Type"/> of whatever entity was missing.</param>
    /// <param name="entityId">The ID of whatever entity is missing.</param>
    public MissingEntityException(Type entityType, object entityId) : this(entityType, entityId.ToString()!) { }

    /// <summary>
    /// Creates a new <see cref="MissingEntityException"/>.
    /// </summary>
    /// <param name="entityType">The <see cref="Type"/> of whatever entity was missing.</param>
    /// <param name="entityId">The ID of whatever entity is missing.</param>
    public MissingEntityException(Type entityType, string entityId) : this($"Unable to locate entity '{entityType.Name}' with ID '{entityId}'", entityType, entityId) { }

    /// <summary>
    /// Creates a new <see cref="MissingEntityException"/>.
    /// </summary>
    /// <param name="message">The message to attach to this <see cref="MissingEntityException"/>.</param>
    /// <param name="entityType">The <see cref="Type"/> of whatever entity was missing.</param>
    /// <param name="entityId">The ID of whatever entity is missing.</param>
    public MissingEntityException(string message, Type entityType, long entityId) : this(message, entityType, entityId.ToString()) { }

    /// <summary>
    /// Creates a new <see cref="MissingEntityException"/>.
    /// </summary>
    /// <param name="message">The message to attach to this <see cref="MissingEntityException"/>.</param>
    /// <param name="entityType">The <see cref="Type"/> of whatever entity was missing.</param>
    /// <param name="entityId">The ID of whatever entity is missing.</param>
    public MissingEntityException(string message, Type entityType, string entityId) : base(message)
    {
        // EntityId is kept as text so numeric, object and compound IDs all share one form, for
        // example "12:3" for a two-part key.
        EntityType = entityType;
        EntityId = entityId;
    }
}

/// <summary>
/// Represents an exception that is cast whenever a critical component of the legacy database cannot be found.
/// </summary>
public class MissingEntityException<T> : MissingEntityException
{
    /// <summary>
    /// Creates a new <see cref="MissingEntityException{T}"/>.
    /// </summary>
    /// <param name="entityId">The ID of whatever entity is missing.</param>
    public MissingEntityException(string entityId) : base(typeof(T), entityId) { }

    /// <summary>
    /// Creates a new <see cref="MissingEntityException{T}"/>.
    /// </summary>
    /// <param name="entityId">The ID of whatever entity is missing.</param>
    public MissingEntityException(object entityId) : base(typeof(T), entityId.ToString()!) { }

    /// <summary>
    /// Creates a new <see cref="MissingEntityException{T}"/>.
    /// </summary>
    /// <param name="compoundId">List of IDs that make up the 'ID' of the missing entity.</param>
    public MissingEntityException(params object[] compoundId) : base(typeof(T), string.Join(':', compoundId)) { }
}
