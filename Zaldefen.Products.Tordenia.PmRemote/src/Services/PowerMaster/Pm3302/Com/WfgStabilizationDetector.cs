/*
 * Handles incoming IPC requests for the "WFG" handle. Each request's headers become a
 * WfgStabilizationUpdate, which is raised through the WfgStatusUpdate event on the calling thread.
 * The handler never returns a response.
 */
using System;
using System.Diagnostics;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com;

internal class WfgStabilizationDetector : ISipcHandler {
	public const string HANDLE = "WFG";

	public event EventHandler<WfgStabilizationUpdate>? WfgStatusUpdate;

	public ISipcResponse? HandleIt(ISipcRequest request)
	{
		// A missing WFG.STATUS header reads as an empty string, and the first branch below treats
		// that as a finished, error-free update.
		string wfg_status = request.Headers.Get("WFG.STATUS", string.Empty);

		Trace.WriteLine("WFG Status update:  " + wfg_status);

		WfgStabilizationUpdate update;
		if (string.IsNullOrEmpty(wfg_status))
		{
			update = new WfgStabilizationUpdate() {
				IsFinal = true,
				StatusCode = (I3302PhantomLoadProvider.WfgStatus)request.Headers.GetUInt32("WFG.ERROR_CODE", 0u)
			};
		}
		else if (wfg_status == "ERROR")
		{
			update = new WfgStabilizationUpdate(){
				IsFinal = true,
				IsError = true,
				Status = request.Headers.Get("ERROR", string.Empty),
				StatusCode = (I3302PhantomLoadProvider.WfgStatus)request.Headers.GetUInt32("WFG.ERROR_CODE", 0u)
			};
		}
		else
		{
			update = new WfgStabilizationUpdate() {
				Status = wfg_status,
				StatusCode = (I3302PhantomLoadProvider.WfgStatus)request.Headers.GetUInt32("WFG.ERROR_CODE", 0u)
			};
		}

		SendWfgStatusUpdate(update);

		return null;
	}

	protected void SendWfgStatusUpdate(WfgStabilizationUpdate update)
	{
		if (WfgStatusUpdate != null)
		{
			WfgStatusUpdate(this, update);
		}
	}
}
