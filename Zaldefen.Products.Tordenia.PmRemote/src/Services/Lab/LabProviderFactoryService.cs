/*
 * Chooses between the real MT707 providers and their simulated counterparts for waveform
 * generation and test control. The dummies are returned only while a debugger is attached and
 * EmulateData is true. Otherwise EmulateData has no effect, and the given interface and token go
 * to the real providers; the dummies ignore both.
 */
using Tordenia.Zera;
using Tordenia.Comm;

using System.Threading;

using Zaldefen.Products.Tordenia.PmRemote.Services.Lab.Dummy;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Lab
{
    public static class LabProviderFactoryService
    {
        public static bool EmulateData { get; set; } = false;

        public static IWFGUsageProvider GetWFGProvider(ICommunicationInterface commInterface)
        {
            if(System.Diagnostics.Debugger.IsAttached && EmulateData)
                return new Dummy_MT707_WFGProvider();

            return new MT707_WFGProvider(commInterface);
        }

        public static ITestMachineProvider GetTestProvider(ICommunicationInterface commInterface, CancellationToken token)
        {
            if(System.Diagnostics.Debugger.IsAttached && EmulateData)
                return new Dummy_MT707_TestProvider();

            return new MT707_TestProvider(commInterface, token);
        }
    }
}
