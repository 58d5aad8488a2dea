/*
 * Picks the options panel for an exporter in the UI. Any ITestDataExportService matches, and Build
 * creates the view type named by the object's ConfigurationPanelLocatorAttribute, including
 * inherited ones, or an empty Panel when there is none.
 */
using System;
using System.Linq;
using Avalonia.Controls.Templates;
using Avalonia.Controls;
using System.Reflection;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export {
	public class ITestDataExportConfigPanelViewLocator : IDataTemplate {

		public Control Build(object param) {
			var viewMod = param.GetType().GetCustomAttributes(true).OfType<ConfigurationPanelLocatorAttribute>().FirstOrDefault();
			if (viewMod != null) {
				return (Control)Activator.CreateInstance(viewMod.ViewType);
			} else {
				return new Panel();
			}
		}

		public bool Match(object data) {
			return data is ITestDataExportService;
		}
	}
}
