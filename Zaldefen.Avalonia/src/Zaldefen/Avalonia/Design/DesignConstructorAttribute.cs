/*
 * Marks a parameterless constructor that exists only for the XAML previewer (it builds the object
 * on dummy services); it carries no behaviour.
 */
using System;

namespace Zaldefen.Avalonia.Design;

[AttributeUsage(AttributeTargets.Constructor)]
public sealed class DesignConstructorAttribute : Attribute
{
}
