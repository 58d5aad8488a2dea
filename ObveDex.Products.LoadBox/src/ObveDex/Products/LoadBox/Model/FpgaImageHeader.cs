/*
 * Settable metadata for one FPGA image; BankId and UploadDate are nullable and may be absent,
 * while Size and Checksum read zero when unset.
 */
using System;


namespace ObveDex.Products.LoadBox.Model
{
	public class FpgaImageHeader : IFpgaImageHeader
	{
        public int? BankId { get; set; }
        public string Label { get; set; }
        public Version Version { get; set; }
        public DateTimeOffset CompileDate { get; set; }
        public DateTimeOffset? UploadDate { get; set; }
        public int Size { get; set; }
        public uint Checksum { get; set; }
    }
}
