/*
 * Creates a WaveformTestData, fills it from the reader, and returns it as an IWaveformDataSource.
 */
namespace ObveDex.Data.Model;

public class WaveformDataReader
{
	public IWaveformDataSource ReadWaveformData(BinaryReader br)
	{
		WaveformTestData data = new WaveformTestData();
		data.ReadWaveformData(br);
		return data;
	}
}
