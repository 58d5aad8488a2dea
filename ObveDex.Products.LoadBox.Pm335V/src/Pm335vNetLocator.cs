/*
 * Registers this device type for network discovery by handing a fixed four-byte tag to the shared
 * discovery base class.
 */
using System.Collections.Generic;

using Zaldefen.Common.Net.Discovery;

namespace ObveDex.Products.LoadBox.Pm335V;


public class Pm335vNetLocator : NetworkDiscoveryService
{

    public Pm335vNetLocator() : base( MAGIC_NUMBER ) { }
    
    private static readonly IReadOnlyList<byte> MAGIC_NUMBER = new byte[] { 0x80, 0x77, 0x88, 0x67 };
}
