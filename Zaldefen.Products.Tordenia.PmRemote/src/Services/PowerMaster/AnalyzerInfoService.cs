/*
 * Keeps static, app-wide details of the connected analyzer: whether one is present, its software
 * version and serial number. It compares the version against the newest known release. The
 * InitAnalyzer overloads record a connection and RemoveAnalyzer clears it.
 */
using Zaldefen.Common.Net.SimpleIpc;
using System;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Connection;


namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster
{
    public class AnalyzerInfoService
    {
        public static System.Version NewestSoftwareVersion { get; } = new System.Version(4, 2, 0, 0);
        public static System.Version NewestDatabaseVersion { get; } = new System.Version(2, 9);

        public static System.Version SoftwareVersion { get; private set; }
        public static bool HasAnalyzer { get; private set; } = false;
        public static string SerialNumber { get; private set; }
        public static bool NeedUpdate { get { return SoftwareVersion < NewestSoftwareVersion; } }

        /// <summary>
        /// Sets only the version, so any serial number from an earlier InitAnalyzer call stays in
        /// place.
        /// </summary>
        public static void InitAnalyzer(System.Version softWareVer) { HasAnalyzer = true; SoftwareVersion = softWareVer; }
        public static void InitAnalyzer(ConnectorViewModel.Analyzer analyzer)
        {
            HasAnalyzer = true;
            SoftwareVersion = analyzer.SoftwareVersion;
            SerialNumber = analyzer.SerialNumber;
        }
        public static void RemoveAnalyzer() { HasAnalyzer = false; SoftwareVersion = null; SerialNumber = null; }
    }
}
