using System;
using System.Collections.Generic;

namespace Zaldefen.Mvvm.Services.Dialog
{
    /// <summary>
    /// Tracking mechanism to allow for enum-based selection
    /// </summary>
    /// <typeparam name="E"></typeparam>
    public class EnumDialogViewModel<E> : DialogViewModel<E> where E : struct, Enum
    {
        /// <summary>
        /// Initialize with the default enum options
        /// </summary>
        public EnumDialogViewModel() : this(Enum.GetValues<E>())
        { }

        /// <summary>
        /// Initialize with selective enum options
        /// </summary>
        /// <param name="values"></param>
        public EnumDialogViewModel(params E[] values)
        {
            // Buttons follow the order of the values passed, with each label taken from the
            // value's enum name.
            KeyValuePair<string, E>[] options = new KeyValuePair<string, E>[values.Length];

            for (int i = 0; i < options.Length; i++)
            {
                // A value with no named member shows its number as the label.
                options[i] = new KeyValuePair<string, E>(values[i].ToString(), values[i]);
            }
            Options = options;
        }

        public override sealed IReadOnlyList<KeyValuePair<string, E>> Options { get; }
    }

}
