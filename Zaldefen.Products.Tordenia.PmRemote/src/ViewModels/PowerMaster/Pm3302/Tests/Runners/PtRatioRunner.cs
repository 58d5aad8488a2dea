/*
 * Specializes the transformer ratio runner for potential transformer ratio tests and supplies only
 * how probe channels are detected. The sequence itself comes from TransformerRatioRunner: probe
 * connection first, then the ratio test screen with retry.
 */
using System;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Sites;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;

public class PtRatioRunner : TransformerRatioRunner<PtRatioTestViewModel>
{
    #region Construction

    /// <summary>
    /// Fills the dependencies from singletons, using the dummy dialog service and the dummy client
    /// as the transformer test provider.
    /// </summary>
    public PtRatioRunner() : 
        this(Singleton<ResourceLocator>.Instance, Singleton<DummyDialogService>.Instance, 
            Singleton<DummyPm3302Client>.Instance)
    {
    }

    public PtRatioRunner(IViewModelLocator vmLocator, IDialogService dialogService, 
        I3302TransformerTestProvider transformerTestProvider) 
        : base(vmLocator, dialogService, transformerTestProvider)
    {
    }

    #endregion

    /// <inheritdoc />
    protected override Func<IProbeChannelList> GetProbeChannelDetector()
    {
        // Returns the provider method as a delegate, so probe reconciliation runs only when the
        // caller invokes it.
        return transformerTestProvider.ReconcilePtRatioTestProbes;
    }
}
