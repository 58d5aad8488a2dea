/*
 * Turns LoadBox three-phase admin operations into named requests on the inherited `client`
 * connection. Each method builds a string dictionary of parameters, may attach a file stream as
 * the body, and sends the request. It then ignores the reply, checks its code or a header, or
 * decodes reply headers into model objects. Firmware and FPGA uploads compute a CRC32 over the
 * file and rewind it before sending the same stream. WFG calibration is flattened into keys such
 * as "VA[0].SCALE" by the encode helpers and read back by the decode helpers, so the key scheme on
 * both sides must match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using Zaldefen.Common.Util;
using Zaldefen.Common.Net.SimpleIpc;
using ObveDex.Products.LoadBox.Model;
using ObveDex.Products.LoadBox.Model.Wfg;
using ObveDex.Products.LoadBox.Model.Wfg.Calibration;
using ObveDex.Products.LoadBox.Model.Wfg.Options;

namespace ObveDex.Products.LoadBox.Pm335V
{
    /// <summary>
    /// Represents the LoadBox 3-phase admin interface
    /// </summary>
    public class Pm335vAdminClient : Pm335vClient, global::Tordenia.Products.LoadBox.ILoadBoxAdminClient
    {
        /// <summary>
        /// Used both to write FPGA compile and upload dates and to parse them back with ParseExact,
        /// so a reply in any other layout throws FormatException during decoding.
        /// </summary>
        private const string DATE_FMT = "yyyy-MM-dd";

        #region Construction, init

        /// <summary>
        /// The role is added to the global headers as an int, so every request sent later through
        /// this connection carries it.
        /// </summary>
        public Pm335vAdminClient(BidiSipcClient client) : base(client)
        {
            // authenticate the connection
            client.GlobalHeaders.Add("AUTH", (int)Role.Service);
        }

        #endregion


        #region ILoadBoxAdminClient interface

        /// <summary>
        /// Set basic device information
        /// </summary>
        public void SetDeviceInfo(IDeviceDetails nfo)
        {
            // populate a temp dictionary containing the values
            var headers = new Dictionary<string, string>
            {
                { "DEV.SERIAL", (nfo.SerialNumber) },
                { "DEV.MODEL", (nfo.Model) },
                { "DEV.MFG_DATE", nfo.ManufactureDate.ToString("yyyyMMdd") },
            };

            // The manufacture date is sent as compact "yyyyMMdd", not in the DATE_FMT layout used
            // by the FPGA headers.
            client.PrepareRequest("CONFIG.SYS.SET")
                .WithParameters(headers)
                .Send();
        }


        /// <summary>
        /// Initiate a firmware upload process to the device.
        /// </summary>
        /// <returns>True if the FW was uploaded or false if it cannot be uploaded for some reason.</returns>
        /// <remarks>
        /// This is a blocking call without a timeout.
        /// </remarks>
        public bool UploadDeviceFirmware(FileInfo binFile)
        {
            // The using declaration keeps the file open until the method returns, which is after
            // Send has consumed the body.
            using var sourceStream = binFile.OpenRead();
            // Computing the CRC reads the stream to its end; without the rewind below, the body
            // would be sent from the end position and carry no bytes.
            var checksum = Crc32.ComputeCrc32(sourceStream);

            // rewind the stream for sending
            sourceStream.Seek(0, SeekOrigin.Begin);

            // X8 gives eight uppercase, zero-padded hex digits, e.g. a checksum of 0x1A2B is sent
            // as "00001A2B".
            var headers = new Dictionary<string, string>
            {
                { "CRC32", $"{checksum:X8}" }
            };

            // Length is the file length and is not affected by the seek.
            Trace.WriteLine($"Sending firmware bin file '{binFile.FullName}' with CRC:{checksum:X8} and size {sourceStream.Length}");

            // With no timeout, the call blocks until the device answers, however long the flash
            // takes.
            var response = client.PrepareRequest("CONFIG.SYS.UPDATE")
                .WithParameters(headers)
                .WithBody(sourceStream)
                .WithoutTimeout()
                .Send();

            // Only response code 0 counts as success; any other code returns false.
            return response.Code == 0;
        }


        #endregion

        #region IFpgaAdminClient interface

        /// <summary>
        /// Get a fully configured FPGA ID / status object representing the FPGA State
        /// </summary>
        public IFpgaImageList GetFpgaImageTables()
        {
            // Unused banks are added as null entries, so each list position equals the bank index,
            // e.g. with banks 0 and 2 used and 1 empty, position 1 holds null.
            var img_list = new FpgaImageList();
            var resp = client.PrepareRequest("FPGA.IMG.GET")
                .Send();

            // Any header that is missing or fails to parse is traced and rethrown unchanged, so
            // the caller never receives a partially built list.
            try
            {
                // IMG_COUNT is the number of banks; the list-valued headers below are read at the
                // same position idx.
                var imgCount = resp.Headers.GetInt32("IMG_COUNT");
                for (var idx = 0; idx < imgCount; idx++)
                {
                    if (resp.Headers.GetListBoolean("BANK_USED", idx))
                    {
                        // IMG_CRC is parsed as base-16 text, which matches the X8 form sent on
                        // upload, e.g. "00001A2B" becomes 6699. System.Version throws if any of
                        // the four components is negative.
                        var id = new FpgaImageHeader
                        {
                            BankId      = idx,
                            Label       = resp.Headers.GetListValue("IMG_LABEL", idx),
                            Size        = resp.Headers.GetListInt32("IMG_SIZE", idx),
                            CompileDate = DateTimeOffset.ParseExact(resp.Headers.GetListValue("IMG_COMPILE", idx), DATE_FMT, null),
                            UploadDate  = DateTimeOffset.ParseExact(resp.Headers.GetListValue("IMG_UPLOAD", idx), DATE_FMT, null),
                            Version     = new Version(
                                            resp.Headers.GetListInt32("IMG_VER_MAJ", idx),
                                            resp.Headers.GetListInt32("IMG_VER_MIN", idx),
                                            resp.Headers.GetListInt32("IMG_VER_BLD", idx),
                                            resp.Headers.GetListInt32("IMG_VER_REV", idx)
                                        ),
                            Checksum    = Convert.ToUInt32( resp.Headers.GetListValue("IMG_CRC", idx), 16 )
                        };

                        img_list.Add(id);
                    }
                    else
                    {
                        img_list.Add( null );
                    }
                }

                img_list.ActiveHeaderIndex = resp.Headers.GetOptionalInt32("IMG_ACTIVE");

                return img_list;
            }
            catch ( Exception ex )
            {
                // A bare throw keeps the original stack trace after logging.
                Trace.TraceError( ex.Message );
                throw;
            }
        }


        /// <summary>
        /// Validate a loaded  FPGA image prior to use
        /// </summary>
        /// <returns>true if the image was validated in the Bank and can be safely made active</returns>
        public bool ValidateFpgaImageData(int bankIdx)
        {
            // The bank index selects which stored image the device checks; it uses the same
            // indexing as the positions in GetFpgaImageTables.
            var param = new Dictionary<string, string>();
            param.Add("IMG_BANK_ID", bankIdx);

            var resp = client.PrepareRequest("FPGA.IMG.CHECK")
                .WithParameters(param)
                .WithoutTimeout()
                .Send();

            // The result comes from the SUCCESS header, not from the response code.
            return resp.Headers.GetBoolean("SUCCESS");
        }

        /// <summary>
        /// Upload fpga image
        /// </summary>
        public void UploadFpgaImage(IFpgaImageHeader metadata, FileInfo imgFile)
        {
            // The stream stays open until the method returns; see the rewind reasoning in
            // UploadDeviceFirmware.
            using var src = imgFile.OpenRead();

            var checksum = Crc32.ComputeCrc32(src);

            // rewind the stream for sending
            src.Seek(0, SeekOrigin.Begin);

            // Key names match the ones GetFpgaImageTables reads. IMG_UPLOAD is always the current
            // UTC date, not a value taken from the metadata.
            var headers = new Dictionary<string, string>
            {
                { "IMG_LABEL", metadata.Label },
                { "IMG_COMPILE", $"{metadata.CompileDate.ToString(DATE_FMT)}" },
                { "IMG_UPLOAD", $"{DateTimeOffset.UtcNow.ToString(DATE_FMT)}" },
            };

            // If metadata.Version was built from only major and minor, Build and Revision are -1
            // and are sent as -1.
            headers.Add("IMG_VER_MAJ", metadata.Version.Major);
            headers.Add("IMG_VER_MIN", metadata.Version.Minor);
            headers.Add("IMG_VER_BLD", metadata.Version.Build);
            headers.Add("IMG_VER_REV", metadata.Version.Revision);
            headers.Add("CRC32", $"{checksum:X8}");

            Trace.WriteLine($"Sending FPGA bin file '{imgFile.FullName}' with CRC:{checksum:X8} and size {src.Length}");

            var response = client.PrepareRequest("FPGA.IMG.UPDATE")
                                    .WithParameters(headers)
                                    .WithBody(src)
                                    .WithoutTimeout()
                                    .Send();

            // Unlike firmware upload, a nonzero code here throws rather than returning false.
            if ( response.Code != 0 )
            {
                throw new Exception($"FPGA image upload failed.   Response code:  {response.Code}");
            }
        }

        #endregion

        #region IWfgAdminClient interface

        /// <summary>
        /// Get the current WFG gain set
        /// </summary>
        public IWfgCalibrationTable GetWfgCalibration()
        {
            // The whole table arrives as flat headers in one reply; the blocks below rebuild it.
            var resp = client.PrepareRequest("WFG.CAL.GET")
                             .Send();

            try
            {
                var currMode = new List<IGainModeCalibration>();
                var voltMode = new List<IGainModeCalibration>();

                var freqLimits = new FrequencyCalibration
                {
                    DefaultFrequency = resp.Headers.GetDouble("HZ.DEFAULT"),
                    Minimum = resp.Headers.GetDouble("HZ.MINIMUM"),
                    Maximum = resp.Headers.GetDouble("HZ.MAXIMUM"),
                    NcoFrequencyMhz = resp.Headers.GetDouble( "HZ.FREQ_NCO" )
                };

                // V_MODES and I_MODES give the number of gain modes; mode i is read from the keys
                // VA[i], VB[i] and VC[i] (or IA[i] and so on).
                var vmodecnt = resp.Headers.GetInt32("V_MODES");
                for ( var vidx = 0; vidx < vmodecnt; vidx++ )
                {
                    voltMode.Add( DecodeGainModeCalibration( "V", vidx, resp.Headers ) );
                }

                var imodecnt = resp.Headers.GetInt32("I_MODES");
                for ( var iidx = 0; iidx < imodecnt; iidx++ )
                {
                    currMode.Add( DecodeGainModeCalibration( "I", iidx, resp.Headers ) );
                }

                return new WfgCalibrationTable
                {
                    FrequencyCalibration = freqLimits,
                    Currents = currMode,
                    Voltages = voltMode
                };

            }
            catch ( Exception ex )
            {
                Trace.WriteLine( ex.Message );
                throw;
            }
        }

        /// <summary>
        /// Mirrors GetWfgCalibration, writing the same HZ.* keys and per-phase channel keys that it
        /// reads.
        /// </summary>
        public void SetWfgCalibration( IWfgCalibrationTable calibration )
        {
            var param = new Dictionary<string, string>();

            param.Add("HZ.DEFAULT", calibration.FrequencyCalibration.DefaultFrequency);
            param.Add("HZ.MINIMUM", calibration.FrequencyCalibration.Minimum);
            param.Add("HZ.MAXIMUM", calibration.FrequencyCalibration.Maximum);
            param.Add("HZ.FREQ_NCO", calibration.FrequencyCalibration.NcoFrequencyMhz);

            // Voltage mode i produces keys with prefixes VA[i], VB[i] and VC[i]; the current loop
            // below uses IA[i] and so on.
            for ( var vidx = 0; vidx < calibration.Voltages.Count; vidx++ )
            {
                EncodeGainModeCalibration(calibration.Voltages[vidx], "V", vidx, param);
            }

            for ( var iidx = 0; iidx < calibration.Currents.Count; iidx++ )
            {
                EncodeGainModeCalibration( calibration.Currents[iidx], "I", iidx, param);
            }

            //-- Send the request
            client.PrepareRequest("WFG.CAL.SET")
                  .WithParameters(param)
                  .WithoutTimeout()
                  .Send();
        }

        /// <summary>
        /// Reset the WFG calibration to factory default
        /// </summary>
        public void ResetWFGCalibration()
        {
            // Sends no parameters; the reset is handled entirely by the device.
            client.PrepareRequest("WFG.CAL.RESET")
                  .WithoutTimeout()
                  .Send();
        }

        #endregion

        #region protected WFG interface methods

        /// <summary>
        /// Decode the transmitted gain mode calibration from the 3phase format into the
        /// internal LoadBox format
        /// </summary>
        protected static GainModeCalibration DecodeGainModeCalibration( string type, int idx, IReadOnlyDictionary<string, string> headers )
        {
            // For type "V" and idx 2, Phase1 to Phase3 are read from the prefixes "VA[2]", "VB[2]"
            // and "VC[2]".
            return new GainModeCalibration
            {
                Phase1 = DecodeChannelCalibration( $"{type}A[{idx}]", headers),
                Phase2 = DecodeChannelCalibration( $"{type}B[{idx}]", headers),
                Phase3 = DecodeChannelCalibration( $"{type}C[{idx}]", headers),
            };
        }

        /// <summary>
        /// Encode the gain mode limits into the 3phase headers
        /// </summary>
        protected static void EncodeGainModeCalibration(IGainModeCalibration mode, string type, int idx, IDictionary<string, string> headers)
        {
            // Uses the same A/B/C-to-Phase1/2/3 prefix mapping as DecodeGainModeCalibration, so
            // changing one requires changing the other.
            EncodeChannelCalibration( mode.Phase1, $"{type}A[{idx}]", headers );
            EncodeChannelCalibration( mode.Phase2, $"{type}B[{idx}]", headers );
            EncodeChannelCalibration( mode.Phase3, $"{type}C[{idx}]", headers );
        }


        /// <summary>
        /// The limits are decoded from the same prefix; the calibration point is a phasor whose
        /// magnitude comes from ".SCALE" and whose phase comes from ".SHIFT".
        /// </summary>
        protected static ChannelCalibration DecodeChannelCalibration( string chandex, IReadOnlyDictionary<string, string> headers )
        {
            return new ChannelCalibration
            {
                Limits = DecodeWfgChanLimits( chandex, headers ),
                Point = new Zaldefen.Common.Math.Phasor
                {
                    Magnitude = headers.GetDouble( chandex + ".SCALE" ),
                    Phase = headers.GetDouble( chandex + ".SHIFT" )
                }
            };
        }


        /// <summary>
        /// Writes the limit keys first and then, e.g. for "IA[0]", "IA[0].SCALE" and "IA[0].SHIFT".
        /// </summary>
        protected static void EncodeChannelCalibration( IChannelCalibration settings, string channel, IDictionary<string, string> headers )
        {
            EncodeWfgChanLimits( settings.Limits, channel, headers );
            headers.Add( channel + ".SCALE", settings.Point.Magnitude );
            headers.Add( channel + ".SHIFT", settings.Point.Phase );
        }

        /// <summary>
        /// Adds five keys per channel, one for each limit field, under the channel prefix.
        /// </summary>
        protected static void EncodeWfgChanLimits(IChannelLimits settings, string channel, IDictionary<string,string> headers)
        {
            headers.Add( channel + ".IS_ENABLED", settings.IsEnabled );
            headers.Add( channel + ".RMS_MIN", settings.RmsMinimum );
            headers.Add( channel + ".RMS_MAX", settings.RmsMaximum );
            headers.Add( channel + ".ABS_MIN", settings.AbsMinimum );
            headers.Add( channel + ".ABS_MAX", settings.AbsMaximum );
        }

        #endregion
    }
}
