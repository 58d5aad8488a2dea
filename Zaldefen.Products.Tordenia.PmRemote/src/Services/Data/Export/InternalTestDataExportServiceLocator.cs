/*
 * Declares an empty locator class whose only member is a parameterless constructor that does
 * nothing.
 */
using Avalonia.Controls.Templates;
using Avalonia.Controls;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export {
	public class InternalTestDataExportServiceLocator {


		public InternalTestDataExportServiceLocator() {
		}
	}
}
