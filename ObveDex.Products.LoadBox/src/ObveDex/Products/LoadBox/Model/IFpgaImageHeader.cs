/*
 * Read-only FPGA image metadata, listed by GetFpgaImageTables and passed with the image file to
 * UploadFpgaImage.
 */
using System;



namespace ObveDex.Products.LoadBox.Model
{
    public interface IFpgaImageHeader
    {
        int? BankId { get; }
        string Label { get; }
        Version Version { get; }
        DateTimeOffset CompileDate { get; }
        DateTimeOffset? UploadDate { get; }
        int Size { get; }
        uint Checksum { get; }
    }
}
