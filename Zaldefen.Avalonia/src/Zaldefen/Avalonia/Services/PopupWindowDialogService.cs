/*
 * Shows a view model inside a modal DialogWindow, building and opening it on the UI thread. When
 * the view model raises RequestClose, the window closes and, if autoDispose is set, a disposable
 * view model is disposed. The returned task ends when the dialog closes.
 */
using System;
using System.Threading.Tasks;

using Zaldefen.Avalonia.Util;
using Zaldefen.Avalonia.Views;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Avalonia.Services;

public class PopupWindowDialogService : DialogServiceBase
{
	/// <summary>
	/// The same instance as Singleton&lt;PopupWindowDialogService&gt;.Instance.
	/// </summary>
	public static PopupWindowDialogService Instance => Singleton<PopupWindowDialogService>.Instance;

	protected override Task ShowDialog(IModal vm, bool autoDispose)
	{
		return ThreadingUtils.SafeInvokeAsync(() =>
		{
			var popup = new DialogWindow
			{
				DataContext = vm
			};

			lock (vm)
			{
				vm.RequestClose += (_, __) =>
				{
					// The close is marshalled to the UI thread.
					this.SafeInvoke(popup.Close);
					if (autoDispose && vm is IDisposable disposable)
						disposable.Dispose();
				};
				var win = global::Avalonia.Application.Current.GetMainWindow();
				// If the view model is already closed, no window opens and a completed task is
				// returned.
				return vm.IsClosed ? Task.CompletedTask : popup.ShowDialog(win); 
			}
		});
	}
}
