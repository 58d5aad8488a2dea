/*
 * The other half of PhantomLoadTestViewModel: a new phantom load setup replaces the result rows,
 * one per configured test in TestIndex order (row TestIndex is zero-based, setup entries count
 * from 1), each waiting and retestable while no test is in progress.
 */
using System;
using System.Linq;
using Zaldefen.Products.Tordenia.PmRemote.Models;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public partial class PhantomLoadTestViewModel
    {
        private void OnPhantomLoadSetupChanged()
        {
            testResults = PhantomLoadSetup?.Tests
                .OrderBy(x => x.TestIndex)
                .Select(x => new PhantomLoadTestResult(RunIndividualTestAsync, () => TestStatus != TestStatus.InProgress)
                {
                    TestIndex = x.TestIndex - 1,
                    Label = x.Label,
                    Phases = x.Phases,
                })
                .ToArray() ?? Array.Empty<PhantomLoadTestResult>();
            foreach (var test in testResults) test.Reset();
            TestResults.Clear();
            AddTestResults();
        }
    }
}
