/*
 * Sends waveform generator commands to the analyzer over a BidiSipcClient. Each command is a named
 * request sent without a timeout. SetDrive can take a client or use the one stored by
 * InitWFGController. StartDrive and StopDrive always use the stored client, so InitWFGController
 * must be called before them.
 */
using System;
using System.Collections.Generic;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Models;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster
{
    public static class RemoteWFGController
    {
        /// <summary>
        /// Request names sent to the analyzer; the client's PrepareRequest takes these to pick the
        /// command.
        /// </summary>
        public const string WFG_SET = "WFG.SET";
        public const string WFG_START = "WFG.START";
        public const string WFG_STOP = "WFG.STOP";
        public const string WFG_PASS_THROUGH = "WFG.PASS";

        /// <summary>
        /// Shared client stored by InitWFGController and used by the overloads that take no client;
        /// it stays null until that call.
        /// </summary>
        private static Zaldefen.Common.Net.SimpleIpc.BidiSipcClient client;
        
        /// <summary>
        /// Sends the three phase voltages and three phase currents as WFG.SET parameters, each
        /// formatted with double.ToString().
        /// </summary>
        public static void SetDrive(
            BidiSipcClient _client, 
            double Va,
            double Vb, 
            double Vc, 
            double Ia, 
            double Ib, 
            double Ic)
        {
            if (_client != null)
            {
                var p = new Dictionary<string, string>() {
                    {"Va", Va.ToString()},
                    {"Vb", Vb.ToString()},
                    {"Vc", Vc.ToString()},
                    {"Ia", Ia.ToString()},
                    {"Ib", Ib.ToString()},
                    {"Ic", Ic.ToString()}
                };

                try
                {
                                              
                    _client.PrepareRequest(WFG_SET)
                    .WithParameters(p)
                    .WithoutTimeout()
                    .Send();
                }
                catch (Exception x)
                {
                    // Any send failure is rethrown as a general Exception, with the original kept
                    // as its inner exception.
                    throw new Exception("RemoteWFGController.SetDrive: Failed to Send", x);
                }
            }
            else
            {
                // A null client is reported as the analyzer having no loadbox, so the
                // parameterless overload throws this until InitWFGController has been given a
                // client.
                throw new Exception("Analyzer does not have a Loadbox.");
            }
        }
        public static void SetDrive(
            double Va,
            double Vb, 
            double Vc, 
            double Ia, 
            double Ib, 
            double Ic)
        {
            SetDrive(client, Va, Vb, Vc, Ia, Ib, Ic);
        }
        public static void StopDrive()
        {
            client.PrepareRequest(WFG_STOP).WithoutTimeout().Send();
        }
        public static void StartDrive()
        {
            client.PrepareRequest(WFG_START).WithoutTimeout().Send();
        }
        public static void InitWFGController(BidiSipcClient _client)
        {
            client = _client;
        }  
        
    }
}
