/*
 * Design-time checks for view models and views: IsDesignMode() tells whether the object is being
 * built by the XAML previewer; EnsureDesignMode() guards the parameterless design-time constructors
 * (built on dummy services), which must not be used by the running program.
 */
using System;

namespace Zaldefen.Avalonia.Design;

public static class DesignExtensions
{
    public static bool IsDesignMode(this object obj) => global::Avalonia.Controls.Design.IsDesignMode;

    public static void EnsureDesignMode(this object obj)
    {
        if (!global::Avalonia.Controls.Design.IsDesignMode)
            throw new InvalidOperationException($"{obj.GetType().Name}: this constructor is for the designer only.");
    }
}
