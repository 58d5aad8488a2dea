using Avalonia;
using Avalonia.Collections;
using Avalonia.Data;
using System.Collections.Generic;
using System.Collections;
using System;
using Avalonia.LogicalTree;
using Avalonia.VisualTree;
using System.Linq;
using Zaldefen.Common.Math.Accumulators;
using System.ComponentModel.Design;

namespace Zaldefen.Avalonia.Graphs
{
    /// <summary>
    /// Represents a collection of the bar series shown in a bar graph.
    /// </summary>
    public class BarSeriesCollection<T> : BarSeriesCollection, ICollection<T>
        where T : BarSeries
    {
        /// <summary>
        /// Stores the backing data.
        /// </summary>
        private AvaloniaList<T> Data { get; } = new() { ResetBehavior = ResetBehavior.Remove };

        /// <summary>
        /// The public-facing count of data.
        /// </summary>
        public override int Count => Data.Count;

        /// <summary>
        /// Gets whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly => ((ICollection<T>)Data).IsReadOnly;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarSeriesCollection{T}"/> class.
        /// </summary>
        public BarSeriesCollection()
        {
            // Every insertion and removal in the backing list passes through this handler, so the
            // child trees and property subscriptions stay in step with the list.
            Data.CollectionChanged += (source, e) =>
            {
                bool invalidate = false;

                if (e.NewItems is not null)
                {
                    // Only items that are SimpleBarSeries are hooked up as children and watched;
                    // other BarSeries types can be stored but are not attached to the visual or
                    // logical tree.
                    foreach (var item in e.NewItems.OfType<SimpleBarSeries>())
                    {
                        // The handler is attached once per insertion, so adding the same instance
                        // twice subscribes it twice, and each property change then raises the data
                        // notification twice.
                        item.PropertyChanged += Item_PropertyChanged;
                        VisualChildren.Add(item);
                        LogicalChildren.Add(item);
                    }

                    // A change that both adds and removes, such as a replace, still redraws only
                    // once because the flag is checked after both blocks.
                    invalidate = true;
                }

                if (e.OldItems is not null)
                {
                    foreach (var item in e.OldItems.OfType<SimpleBarSeries>())
                    {
                        // Removal detaches one subscription per removed entry, which balances the
                        // per-insertion attach above.
                        item.PropertyChanged -= Item_PropertyChanged;
                        VisualChildren.Remove(item);
                        LogicalChildren.Remove(item);
                    }

                    invalidate = true;
                }

                if (invalidate)
                {
                    InvalidateVisual();
                }

                return;
            };
        }

        /// <summary>
        /// Gets the data of this <see cref="BarSeriesCollection{T}"/> collection.
        /// </summary>
        public static readonly DirectProperty<BarSeriesCollection<T>, AvaloniaList<T>> DataProperty =
            AvaloniaProperty.RegisterDirect<BarSeriesCollection<T>, AvaloniaList<T>>(
                nameof(Data),
                o => o.Data,
                unsetValue: null,
                defaultBindingMode: BindingMode.OneWay,
                enableDataValidation: false);

        /// <summary>
        /// Adds the specified item to this collection.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(T item) => Data.Add(item);

        /// <summary>
        /// Clears all items from this collection.
        /// </summary>
        public void Clear() => Data.Clear();

        /// <summary>
        /// Determines whether this collection contains the specified item.
        /// </summary>
        /// <param name="item">The item of which to check for existence in the collection.</param>
        /// <returns><c>true</c> if the collection contains the item.</returns>
        public bool Contains(T item) => Data.Contains(item);

        /// <summary>
        /// Copies the collection to the given array at the given index.
        /// </summary>
        /// <param name="array">The array to copy to.</param>
        /// <param name="arrayIndex">The index to copy to.</param>
        public void CopyTo(T[] array, int arrayIndex) => Data.CopyTo(array, arrayIndex);

        /// <summary>
        /// Gets an enumerator that enumerates the collection.
        /// </summary>
        /// <returns>An enumerator of this collection.</returns>
        public override IEnumerator<T> GetEnumerator() => Data.GetEnumerator();

        /// <summary>
        /// Removes the specified item from the collection.
        /// </summary>
        /// <param name="item">The items of which to find in the collection.</param>
        /// <returns><c>true</c> if the item was removed.</returns>
        public bool Remove(T item) => Data.Remove(item);

        /// <summary>
        /// Gets the data count of the where the data has the most points.
        /// </summary>
        /// <returns>The data point count of this instance.</returns>
        internal override int DataPointCount()
        {
            // Starting the accumulator at zero makes an empty collection report zero points rather
            // than a sentinel; with series of 3 and 7 points the result is 7.
            Max<int> data = new(0);
            foreach (var item in Data)
            {
                data.Accumulate(item.DataPointCount);
            }

            // The accumulator converts implicitly to its accumulated value.
            return data;
        }

        /// <summary>
        /// Gets the maximum data value of all of its children.
        /// </summary>
        /// <returns>The maximum value.</returns>
        internal override double GetSeriesMaximum()
        {
            // A fixed Maximum wins over the data, so the children are not scanned when a limit is
            // set.
            if (Maximum is double v)
            {
                return v;
            }

            // With no children, the result is whatever an unfed Max yields.
            Max data = new();
            foreach (var item in Data)
            {
                data.Accumulate(item.GetMaximum());
            }

            return data;
        }

        /// <summary>
        /// Gets whether this collection has data.
        /// </summary>
        /// <returns>Whether there is a collection of data.</returns>
        internal override bool HasData()
        {
            // An empty collection has no data; otherwise the first child that reports data ends
            // the scan.
            if (Count == 0)
            {
                return false;
            }

            foreach (var item in Data)
            {
                if (item.HasData())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the minimum value of all of its children.
        /// </summary>
        /// <returns>The minimum value of all the children.</returns>
        internal override double GetSeriesMinimum()
        {
            // A fixed Minimum wins over the data in the same way as the maximum.
            if (Minimum is double v)
            {
                return v;
            }

            Min data = new();
            foreach (var item in Data)
            {
                data.Accumulate(item.GetMinimum());
            }

            return data;
        }

        /// <summary>
        /// Gets an enumerator that enumerates this collection.
        /// </summary>
        /// <returns>An enumerator that enumerates this collection.</returns>
        IEnumerator IEnumerable.GetEnumerator() => Data.GetEnumerator();

        /// <summary>
        /// Handles when a child changes.
        /// </summary>
        private void Item_PropertyChanged(object? sender, AvaloniaPropertyChangedEventArgs e)
        {
            // Old and new values are the same list instance, so this notification only signals
            // that some child changed, and listeners must not rely on comparing the two values.
            RaisePropertyChanged(
                DataProperty,
                Data,
                Data);
        }
    }
}
