/*
 * Creates a HarmonicData, fills it from the reader, and returns it as an IHarmonicDataSource.
 */
namespace ObveDex.Data.Model;

public class HarmonicDataReader
{
	public IHarmonicDataSource ReadHarmonicData(BinaryReader br)
	{
		HarmonicData data = new HarmonicData();
		data.ReadHarmonicData(br);
		return data;
	}
}
