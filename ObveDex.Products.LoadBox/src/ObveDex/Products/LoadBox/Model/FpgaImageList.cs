/*
 * List of FPGA image headers that also marks one entry as active by its index.
 */
using System.Collections.Generic;


namespace ObveDex.Products.LoadBox.Model
{
	public class FpgaImageList : List<IFpgaImageHeader>, IFpgaImageList
	{
        public int? ActiveHeaderIndex { get; set; }
        /// <summary>
        /// Reads this[ActiveHeaderIndex] when the index is set, else null; an index outside
        /// 0..Count-1, e.g. 2 on a two-item list, throws ArgumentOutOfRangeException.
        /// </summary>
        public IFpgaImageHeader? ActiveImage { get { return ActiveHeaderIndex.HasValue ? this[ActiveHeaderIndex.Value] : null; } }
    }
}
