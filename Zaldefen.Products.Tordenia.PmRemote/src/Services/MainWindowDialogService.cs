/*
 * Shows modal view models as the main view model's DialogViewModel and keeps open dialogs in a
 * static stack that all instances share, newest first. Closing a dialog removes it, shows the next
 * one or nothing, and disposes it when autoDispose is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;

public class MainWindowDialogService : DialogServiceBase
{
	public MainWindowDialogService(IViewModelLocator vmLocator)
	{
		vmLoc = vmLocator;
	}
	protected override async Task ShowDialog(IModal vm, bool autoDispose)
	{
		await Task.Run(() =>
		{
			var main = vmLoc.ResolveViewModel<MainViewModel>();
			vm.RequestClose += (_, __) =>
			{
				lock (modalStack)
				{
					_ = modalStack.Remove(vm);
					main.DialogViewModel = modalStack.FirstOrDefault();
					if (autoDispose)
						if (vm is IDisposable i)
							i.Dispose();

				}
			};
			// RequestClose is wired before the push, and the push happens under both locks, so a
			// dialog that was already closed is never shown. For example, open A, then B: the
			// stack is B, A, and closing B shows A again.
			lock (modalStack)
				lock (vm)
					if (!vm.IsClosed)
					{
						main.DialogViewModel = vm;
						modalStack.AddFirst(vm);
					}
		});
	}
	private static readonly LinkedList<IModal> modalStack = new();
	private readonly IViewModelLocator vmLoc;
}
