/*
 * Groups the tests chosen for one site under a key and a name. Each Do flag turns one test on, and
 * the customer load, CT ratio and phantom load tests carry their own setup objects. All properties
 * are init-only with no defaults, so any setup that is not given stays null.
 */
using ObveDex.Data.Entities.Tests.Setups;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;

public class SiteTestParameters
{
    public string Key { get; init; }
    public string Name { get; init; }
    public bool DoCustomerLoadTest { get; init; }

    public MeterTestSetup CustomerLoadTestSetup { get; init; }
    
    public bool DoOverallTest { get; init; }
    public bool DoCtRatioTest { get; init; }
    public CtRatioTestSetup CtRatioTestSetup { get; init; }
    public bool DoPtRatioTest { get; init; }
    public bool DoCtBurdenMeasure { get; init; }
    public bool DoPtBurdenMeasure { get; init; }
    public bool DoPhantomLoadTest { get; init; }
    public PhantomLoadSetup PhantomLoadSetup { get; init; }
}
