/*
 * Finds the hot-key view for a view model by the same naming rule as the main view locator, with
 * "_HotKey" added to the view name. For a NavigationNode, it first looks up the node it focuses,
 * recursing down the focus chain. It falls back to the node's own view if that lookup finds
 * nothing.
 */
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;

using System;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster
{
    public class ViewHotKeyLocator : IDataTemplate
    {
        public bool SupportsRecycling => false;

        public Control Build(object data)
        {
            return Build(data, false);
        }
        public Control Build(object data, bool passThrough)
        {
            // A node that focuses itself is excluded, which stops the recursion from looping on
            // the same node.
            if (data is NavigationNode nn && nn.Focus != null && nn.Focus != nn)
            {
                // Passing true makes a failed lookup return null rather than a placeholder, so
                // control falls through to the node's own type.
                var view = Build(nn.Focus, true);
                if (view != null)
                    return view;
            }
            var type = data.GetType();
            var toBuild = type;
            do
            {
                // For example, MainViewModel in a ViewModels namespace maps to MainView_HotKey in
                // the matching Views namespace.
                var name = type.FullName.Replace("ViewModel", "View") + "_HotKey";
                var viewType = Type.GetType(name);

                if (viewType != null && viewType != type)
                {
                    return (Control)Activator.CreateInstance(viewType);
                }

                type = type.BaseType;
            } while (type != null && type != viewModelBase);


            // Only the top-level call shows the placeholder text; calls made for a focused node
            // return null so the caller can go on searching.
            return passThrough ? null : new TextBlock { Text = "Cannot find view model for type:  " + toBuild.FullName };
        }

        public bool Match(object data) => data is CommunityToolkit.Mvvm.ComponentModel.ObservableObject;
        private readonly Type viewModelBase = typeof(CommunityToolkit.Mvvm.ComponentModel.ObservableObject);

    }        
}
