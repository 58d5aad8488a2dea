/*
 * Creates load box objects for the test board. An MT707 box and an 8121 box share one serial
 * interface on the configured MT_COM port at 9600 baud, 8 data bits, no parity and two stop bits,
 * and a network lookup finds a 335V box. The instance keeps its shared interface and its list of
 * available boxes, while the static helpers build boxes on a fresh interface per call. Dispose
 * releases the shared interface if one was created.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Tordenia.Comm;
using Tordenia.Zera.Hardware;
using Tordenia.Products.TestBoard;

using ObveDex.Hardware;
using ObveDex.Products.LoadBox.Pm335V;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Common.Net.Discovery;
using System.IO.Ports;
using Tordenia.Products.LoadBox;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Hardware
{
    public class LoadboxDeviceService : IDisposable
    {
        public enum LoadboxType
        {
            TORDENIA_8121,
            ZERA_MT707,
            TORDENIA_335V
        }

        private const int PM335V_MIN_DETECTED_NEEDED = 1;
        private const double PM335V_CONNECTION_WAIT_TIME = 30;
        private const int PM335V_NETWORK_PORT = 9001;
        private const int MT707_BAUD_RATE = 9600;
        private const int DATA_BITS = 8;

        public ICommunicationInterface MT707CommInterface;

        public List<ILoadBox> AvailableLoadBoxes { get; set; } = new List<ILoadBox>();

        public void InitializeLoadBoxes()
        {
            // Each call starts the list over, so boxes from earlier calls are dropped.
            AvailableLoadBoxes.Clear();

            InitilizeMT707BaseLoadBoxes();
            Initilize_335V();
        }

        private void InitilizeMT707BaseLoadBoxes()
        {
            try
            {
                // Both boxes are built before either is added, so an exception in any constructor
                // is swallowed and leaves the list empty. MT707CommInterface keeps whatever was
                // assigned before the failure.
                MT707CommInterface = new SerialServerCommWrapper(Settings.Default.TestBoard_MT_COM, MT707_BAUD_RATE, StopBits.Two, DATA_BITS, Parity.None);
                MT707_LoadBox loadbox = new MT707_LoadBox(MT707CommInterface);
                Tordenia8121_Loadbox loadboxWithBoard = new Tordenia8121_Loadbox(MT707CommInterface, Settings.Default.TestBoard_VSW_COM);

                AvailableLoadBoxes.Add(loadbox);
                AvailableLoadBoxes.Add(loadboxWithBoard);
            }
            catch { }
        }

        public static ILoadBox GetLoadbox(LoadboxType type)
        {
            SerialServerCommWrapper comm = new SerialServerCommWrapper(Settings.Default.TestBoard_MT_COM, MT707_BAUD_RATE, StopBits.Two, DATA_BITS, Parity.None);
            // The 335V type yields null here, as does any value outside the enum; the serial
            // interface is created in every case.
            switch(type)
            {
                case LoadboxType.TORDENIA_335V:
                    comm.Dispose();
                    return null;
                case LoadboxType.TORDENIA_8121:
                    return new Tordenia8121_Loadbox(comm, Settings.Default.TestBoard_VSW_COM);
                case LoadboxType.ZERA_MT707: 
                    return new MT707_LoadBox(comm);
            }

            comm.Dispose();
            return null;
        }

        public static Tordenia8121_Loadbox Get_8121_Loadbox()
        {
            SerialServerCommWrapper comm = new SerialServerCommWrapper(Settings.Default.TestBoard_MT_COM, MT707_BAUD_RATE, StopBits.Two, DATA_BITS, Parity.None);
            return new Tordenia8121_Loadbox(comm, Settings.Default.TestBoard_VSW_COM);
        }

        private void Initilize_335V()
        {
            try
            {   
                Pm335vNetLocator locator = new Pm335vNetLocator { Port = PM335V_NETWORK_PORT };
                locator.StartSearch();

                DateTime startTime = DateTime.Now;
                TimeSpan waitLen = TimeSpan.FromSeconds(PM335V_CONNECTION_WAIT_TIME);

                // Polls the locator's device count without pausing until at least one device
                // appears or 30 seconds pass. On timeout the search stops and nothing is added.
                while (locator.Devices.Count < PM335V_MIN_DETECTED_NEEDED)
                {
                    if ((DateTime.Now - startTime) > waitLen)
                    {
                        locator.StopSearch();
                        return;
                    }
                }

                // The first advertised device is used and is connected at its advertised address
                // and port.
                NetworkDeviceAdvertisement selected = locator.Devices.First();

                Pm335v_Loadbox lb = new Pm335v_Loadbox(selected.IpAddress, (int)selected.Port);

                locator.StopSearch();
                AvailableLoadBoxes.Add(lb);
            }
            catch { }
        }

        public void Dispose()
        {
            MT707CommInterface?.Dispose();
        }
    }
}
