/*
 * Reports a pulse-detection result. Every request becomes a MeterPulseDetectUpdateMessage with
 * PulseDetected set to true and the request's ERROR header as its text, and it is sent on the
 * default messenger. Null is always returned.
 */
using Zaldefen.Common.Net.SimpleIpc;
using ZaldefenPulseDetectUpdateMessage = Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests.MeterPulseDetectUpdateMessage;
using CommunityToolkit.Mvvm.Messaging;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com
{
  internal class MeterPulseDetectionHandler : ISipcHandler
  {
    public const string HANDLE = "PULSE_SCREEN.CHECK_FOR_PULSES";
    public ISipcResponse HandleIt(ISipcRequest request)
    {
      var message = new ZaldefenPulseDetectUpdateMessage()
      {
        PulseDetected = true,
        ErrorString = request.Headers.Get("ERROR", string.Empty)
      };
      WeakReferenceMessenger.Default.Send(message);
      return null;
    }
  }
}
