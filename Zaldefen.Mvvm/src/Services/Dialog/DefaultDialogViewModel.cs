/*
 * Builds a yes/no style dialog over bool: the first button label maps to true and the second to
 * false, and the parameterless form uses OK and Cancel.
 */
using System.Collections.Generic;

namespace Zaldefen.Mvvm.Services.Dialog
{
    /// <summary>
    /// Default dialog user response viewmodel, displaying two string buttons
    /// </summary>
    public class DefaultDialogViewModel : DialogViewModel<bool>
    {
        public DefaultDialogViewModel(string button1, string button2)
        {
            List<KeyValuePair<string, bool>> options = new();

            // Null, empty or whitespace labels are dropped, so passing null as button2 yields a
            // single option whose value is true; labels are trimmed, so " Yes " shows as "Yes".
            if(!string.IsNullOrWhiteSpace(button1))
            {
                options.Add(new KeyValuePair<string, bool>(button1.Trim(), true));
            }
            if (!string.IsNullOrWhiteSpace(button2))
            {
                options.Add(new KeyValuePair<string, bool>(button2.Trim(), false));
            }
            Options = options;
        }

        public DefaultDialogViewModel() : this("OK", "Cancel")
        {
        }

        public override sealed IReadOnlyList<KeyValuePair<string, bool>> Options { get; }
    }
}
