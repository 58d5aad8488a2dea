/*
 * Keeps up to three selected accuracy classes, a fallback default class and a user scale factor as
 * bindable properties on a generic base chart control. A change to any of them recomputes the
 * bounds: the selected non-null classes are passed to the subclass's abstract bounds method. When
 * none are selected, the default class is passed instead, and the view is refreshed afterwards.
 * Subclasses only turn a set of classes into drawn limits and axis ranges.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using System.Linq;
using ObveDex.Data.Entities.Sites.Components;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public abstract class AccuracyParallelogram<AClass> : AccuracyParallelogram
{
    /// <summary>
    /// Defaults to 1.0, so any scaled limits a subclass draws match the standard ones until a
    /// binding supplies another factor.
    /// </summary>
    public static readonly StyledProperty<double> UserScaleFactorProperty =
        AvaloniaProperty.Register<AccuracyParallelogram<AClass>, double>(nameof(UserScaleFactor),1.0, inherits: false, defaultBindingMode: global::Avalonia.Data.BindingMode.OneWay);

    /// <summary>
    /// The three selectable classes and the default class are direct properties backed by private
    /// fields. The setters below use SetAndRaise, so the Changed notification fires only when the
    /// stored value actually changes.
    /// </summary>
    public static readonly DirectProperty<AccuracyParallelogram<AClass>, AClass>
        AccuracyClass1Property =
            AvaloniaProperty.RegisterDirect<AccuracyParallelogram<AClass>, AClass>(nameof(AccuracyClass1), o => o.AccuracyClass1, (o, v) => o.AccuracyClass1 = v, default(AClass), global::Avalonia.Data.BindingMode.OneWay,false);

    public static readonly DirectProperty<AccuracyParallelogram<AClass>, AClass>
        AccuracyClass2Property =
            AvaloniaProperty.RegisterDirect<AccuracyParallelogram<AClass>, AClass>(nameof(AccuracyClass2), o => o.AccuracyClass2, (o, v) => o.AccuracyClass2 = v, default(AClass), global::Avalonia.Data.BindingMode.OneWay, false);

    public static readonly DirectProperty<AccuracyParallelogram<AClass>, AClass>
        AccuracyClass3Property =
            AvaloniaProperty.RegisterDirect<AccuracyParallelogram<AClass>, AClass>(nameof(AccuracyClass3), o => o.AccuracyClass3, (o, v) => o.AccuracyClass3 = v, default(AClass), global::Avalonia.Data.BindingMode.OneWay, false);

    public static readonly DirectProperty<AccuracyParallelogram<AClass>, AClass>
        DefaultAccuracyClassProperty =
            AvaloniaProperty.RegisterDirect<AccuracyParallelogram<AClass>, AClass>(nameof(DefaultAccuracyClass), o => o.DefaultAccuracyClass, (o, v) => o.DefaultAccuracyClass = v, default(AClass), global::Avalonia.Data.BindingMode.OneWay, false);

    public double UserScaleFactor
    {
        get => GetValue(UserScaleFactorProperty);
        set => SetValue(UserScaleFactorProperty, value);
    }

    private AClass accuracyClass1;
    private AClass accuracyClass2;
    private AClass accuracyClass3;
    private AClass defaultAccuracyClass;

    public AClass AccuracyClass1
    {
        get => accuracyClass1;
        set => SetAndRaise(AccuracyClass1Property, ref accuracyClass1, value);
    }

    public AClass AccuracyClass2
    {
        get => accuracyClass2;
        set => SetAndRaise(AccuracyClass2Property, ref accuracyClass2, value);
    }

    public AClass AccuracyClass3
    {
        get => accuracyClass3;
        set => SetAndRaise(AccuracyClass3Property, ref accuracyClass3, value);
    }

    public AClass DefaultAccuracyClass
    {
        get => defaultAccuracyClass;
        set => SetAndRaise(DefaultAccuracyClassProperty, ref defaultAccuracyClass, value);
    }

    /// <summary>
    /// Every property change recomputes the bounds, so the chart always reflects the latest
    /// selection and scale factor whatever order the bindings deliver values in.
    /// </summary>
    static AccuracyParallelogram() {
        UserScaleFactorProperty.Changed.AddClassHandler<AccuracyParallelogram<AClass>>(
            (x, e) => x.UpdateBounds());
        AccuracyClass1Property.Changed.AddClassHandler<AccuracyParallelogram<AClass>>((x, e) => x.UpdateBounds());
        AccuracyClass2Property.Changed.AddClassHandler<AccuracyParallelogram<AClass>>((x, e) => x.UpdateBounds());
        AccuracyClass3Property.Changed.AddClassHandler<AccuracyParallelogram<AClass>>((x, e) => x.UpdateBounds());
        DefaultAccuracyClassProperty.Changed.AddClassHandler<AccuracyParallelogram<AClass>>((x, e) => x.UpdateBounds());
    }

    
    /// <summary>
    /// Called only with a non-empty sequence of non-null classes, so implementations can aggregate,
    /// for example with Max, without an empty check.
    /// </summary>
    protected abstract void UpdateBounds(System.Collections.Generic.IEnumerable<AClass> accuracyClasses);

    protected override void UpdateBounds()
    {
        // Selected classes take precedence: the default class is used only when all three slots
        // are null.
        var accuracyClasses = new[] { accuracyClass1, accuracyClass2, accuracyClass3 };
        if (accuracyClasses.Any(x => x is not null))
        {
            // Nulls are filtered out, so selecting only AccuracyClass2 passes a one-element
            // sequence.
            UpdateBounds(accuracyClasses.Where(x => x is not null));
        }
        else if (DefaultAccuracyClass is not null)
        {
            // If neither a selection nor a default exists, no bounds are recomputed and the
            // previous drawing stays in place, though the view is still refreshed.
            UpdateBounds(new[] { DefaultAccuracyClass });
        }

        RefreshView();
    }

    protected AccuracyParallelogram()
    {
    }
}
