/*
 * Mirror of the pulse-detection handler for the valid-signal check. Each request is published as a
 * MeterPulseDetectUpdateMessage with PulseDetected set to false, so listeners tell the two checks
 * apart only by that flag.
 */
using Zaldefen.Common.Net.SimpleIpc;
using ZaldefenPulseDetectUpdateMessage = Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests.MeterPulseDetectUpdateMessage;
using CommunityToolkit.Mvvm.Messaging;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com
{
  internal class MeterPulseSignalHandler : ISipcHandler
  {
    public const string HANDLE = "PULSE_SCREEN.CHECK_FOR_VALID_SIGNALS";

    public ISipcResponse HandleIt(ISipcRequest request)
    {
      var message = new ZaldefenPulseDetectUpdateMessage()
      {
        PulseDetected = false,
        ErrorString = request.Headers.Get("ERROR", string.Empty)
      };
      WeakReferenceMessenger.Default.Send(message);
      return null;
    }
  }
}
