/*
 * Handles the closing calibration-verification data message. It reuses the inherited parsing and
 * sending, and differs only in marking the update with IsFinal set to true.
 */
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com;

internal class CalVerificationStopHandler : CalVerificationUpdateHandler, ISipcHandler
{
   public new const string HANDLE = "CALIBRATION_VERIFICATION.DONE";

   public override ISipcResponse? HandleIt(ISipcRequest request)
   {
      var data = ParseData(request);

      var payload = new RegistrationDataUpdateMessage(data) { IsFinal = true };

      SendMeterDataUpdate(payload);

      return null;
   }
}
