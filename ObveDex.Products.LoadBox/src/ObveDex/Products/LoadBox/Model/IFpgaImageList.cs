/*
 * Read-only list of image headers plus the index of the active entry, which may be null.
 */
using System.Collections.Generic;



namespace ObveDex.Products.LoadBox.Model
{
    public interface IFpgaImageList : IReadOnlyList<IFpgaImageHeader>
    {
        int? ActiveHeaderIndex { get; }

        IFpgaImageHeader? ActiveImage { get; }
    }
}
