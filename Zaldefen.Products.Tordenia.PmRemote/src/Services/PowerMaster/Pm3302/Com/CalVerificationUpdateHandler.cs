/*
 * Handles calibration-verification data requests. Each request is parsed with the inherited
 * ParseData, wrapped in a RegistrationDataUpdateMessage and passed to SendMeterDataUpdate, and no
 * response object is returned.
 */
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com;

internal class CalVerificationUpdateHandler : MeterTestDataHandler, ISipcHandler
{
   public new const string HANDLE = "CALIBRATION_VERIFICATION.DATA";

   public override ISipcResponse? HandleIt(ISipcRequest request)
   {
      var data = ParseData(request);

      var payload = new RegistrationDataUpdateMessage(data);

      SendMeterDataUpdate(payload);

      return null;
   }
}
