/*
 * Adapts the MT707 loadbox to an 8121 board whose ZIF socket is driven through VswControlService,
 * which the constructor points at a COM port. Setting the socket activates that service and then
 * sends the meter form and service type. Resetting the socket deactivates it.
 */
using Tordenia.Comm;
using Tordenia.Vsw.Service;
using Tordenia.Zera.Hardware;
using System;

namespace Tordenia.Products.TestBoard
{
    /// <summary>
    /// Implements a 8121 loadbox
    /// </summary>
    public class Tordenia8121_Loadbox : MT707_LoadBox
    {
        public Tordenia8121_Loadbox(ICommunicationInterface commInt, string vswComPort)
            : base(commInt)
        {
            VswControlService.VSWComPort = vswComPort;
        }

        public override bool HasZifSocket => true;

        public override string Name => "8121";

        protected override void SetZifSocket(string meterForm, string serviceType)
        {
            VswControlService.SetActive();
            VswControlService.SetMeterform(meterForm, serviceType);
        }

        protected override void ResetZifSocket()
        {
            VswControlService.SetInactive();
        }

        public override bool CheckConnectionGood()
        {
            bool socketGood = false;

            try
            {
                // Its return value is ignored: the socket counts as good only if this call does
                // not throw.
                VswControlService.IsInValidTestStatus();

                socketGood = true;
            }
            catch (Exception)
            {
                socketGood = false;
            }

            // Good only when both the base connection check and the socket check pass.
            return base.CheckConnectionGood() && socketGood;
        }
    }
}
