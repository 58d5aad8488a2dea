/*
 * Stands in for a real connector at design time and under the emulation option: detection reports
 * one emulated analyzer, and selecting any analyzer wraps a new dummy client and closes the
 * connector.
 */
using System;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Connection;

namespace Zaldefen.Products.Tordenia.PmRemote.Design.ViewModels.PowerMaster.Connection
{
    public class DeviceEmulationConnector : ConnectorViewModel
    {
        /// <summary>
        /// The parameterless form wires in the singleton dummy dialog service and client wrapper.
        /// </summary>
        public DeviceEmulationConnector() : this(Singleton<DummyDialogService>.Instance, Singleton<Pm3302ClientWrapper>.Instance)
        {
            
        }
        public DeviceEmulationConnector(IDialogService dialogService, Pm3302ClientWrapper wrapper) : base(dialogService, wrapper)
        {

        }

        public override void DetectAnalyzers()
        {
            // The name is APIV followed by the minimum version constant, with a default Version
            // object.
            AddAnalyzer(new Analyzer($"APIV{ANALYZER_PVERSION_MIN}", new Version(), ApiProductCode.AnalyzerGen1, ANALYZER_PVERSION_MIN));
        }

        protected override void DoSelectAnalyzer(Analyzer analyzer)
        {
            // The chosen analyzer is ignored; like the serial and TCP connectors, each connection
            // gets a new client, since a closed (disconnected) client stays closed.
            DummyPm3302Client client = new DummyPm3302Client();

            WrapUpClient(client);

            NotifyClose();
        }
    }
}
