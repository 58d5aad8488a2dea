/*
 * Parses one harmonic capture from a binary stream into fixed-size public arrays, works out a THD
 * percentage for each input channel, and exposes the three display pairs through phase-array
 * views. ReadHarmonicData must run before the views or GetHarmonicRatio are used, because until
 * then every array holds zeros or nulls. The five converter objects are built once in the
 * constructor and keep a reference to this instance. Each property read therefore looks up the
 * display channel numbers and the harmonic table as they are at that moment, not as a snapshot.
 * GenerateHarmonicData copies the channel and pair configuration into a separate WaveformTestData
 * object.
 */
using ObveDex.Model;

namespace ObveDex.Data.Model;

/// <summary>
/// Implements IHarmonicDataSource; every field is public and filled in stream order by
/// ReadHarmonicData.
/// </summary>
internal class HarmonicData : IHarmonicDataSource
{
	public const int NUM_OF_POWER_PAIRS = 3;
	public const int ADB_CHANNELS = 16;
	/// <summary>
	/// Character count of the fixed-width service type file name field, which is read as 260
	/// two-byte units.
	/// </summary>
	public const int MAX_PATH = 260;
	/// <summary>
	/// Harmonic table width covers indices 0 through 100, and the THD and ratio code treat index 1
	/// as the fundamental.
	/// </summary>
	public const int MAX_HARMONIC = 101;
	public const int FFT_CYCLE_LENGTH = 2048;

	public int fileVersionNumber = 0;
	public int dataMode;

	/// <summary>
	/// Per-channel configuration bytes, one slot per channel, filled from the channel records.
	/// </summary>
	public readonly byte[] outCh = new byte[ADB_CHANNELS];
	public readonly byte[] baseCh = new byte[ADB_CHANNELS];
	public readonly byte[] refCh = new byte[ADB_CHANNELS];
	public readonly byte[] spare = new byte[ADB_CHANNELS];

	/// <summary>
	/// Channel labels of at most four characters, with trailing null, newline, carriage return and
	/// tab characters trimmed.
	/// </summary>
	public readonly string[] vect_label = new string[ADB_CHANNELS];

	public readonly byte[] primary = new byte[ADB_CHANNELS];
	/// <summary>
	/// Power pair settings, one slot per pair, each filled from a 48-byte record.
	/// </summary>
	public readonly int[] ServiceTypeIndex = new int[NUM_OF_POWER_PAIRS];
	public readonly int[] PowerPairIndex = new int[NUM_OF_POWER_PAIRS];
	public readonly int[] power_VoltageCH = new int[NUM_OF_POWER_PAIRS];
	public readonly int[] power_CurrentCH = new int[NUM_OF_POWER_PAIRS];
	public readonly float[] Multiplier = new float[NUM_OF_POWER_PAIRS];
	public readonly float[] VVALUE = new float[NUM_OF_POWER_PAIRS];
	public readonly float[] VANGLE = new float[NUM_OF_POWER_PAIRS];
	public readonly float[] IVALUE = new float[NUM_OF_POWER_PAIRS];
	public readonly float[] IANGLE = new float[NUM_OF_POWER_PAIRS];
	public readonly float[] VT = new float[NUM_OF_POWER_PAIRS];
	public readonly float[] CT = new float[NUM_OF_POWER_PAIRS];
	public readonly int[] powerPairID = new int[NUM_OF_POWER_PAIRS];
	/// <summary>
	/// Display pair channel numbers. A negative value marks that voltage or current slot as
	/// disabled in every converter view, and a non-negative value indexes the per-channel arrays.
	/// </summary>
	public readonly int[] display_VoltageCH = new int[NUM_OF_POWER_PAIRS];
	public readonly int[] display_CurrentCH = new int[NUM_OF_POWER_PAIRS];
	public readonly int[] color = new int[NUM_OF_POWER_PAIRS];
	public readonly string[] display_label = new string[NUM_OF_POWER_PAIRS];
	public readonly int[] displayPairID = new int[NUM_OF_POWER_PAIRS];
	public string servicetypefilename;
	/// <summary>
	/// Highest harmonic index reported by the file. ValuesConverter yields indices 0 through this
	/// value, so it must stay below MAX_HARMONIC to remain inside the table.
	/// </summary>
	public int maximumHarmonic;
	/// <summary>
	/// Harmonic magnitudes by channel and harmonic index; entries for indices that never appear in
	/// the stream stay zero.
	/// </summary>
	public readonly float[,] harmonics = new float[ADB_CHANNELS, MAX_HARMONIC];
	/// <summary>
	/// THD percentage per channel, filled at the end of ReadHarmonicData.
	/// </summary>
	public readonly float[] thd = new float[ADB_CHANNELS];

	public IReadOnlyPhaseArray<bool> IsEnabled { get; }
	public IReadOnlyPhaseArray<string> Labels { get; }
	public IReadOnlyPhaseArray<double> Fundamental { get; }
	public IReadOnlyPhaseArray<IEnumerable<double>> Values { get; }
	public IReadOnlyPhaseArray<double> TotalHarmonicDistortion { get; }

	/// <summary>
	/// The converters are created once and read this instance live, so they reflect whatever
	/// ReadHarmonicData last stored.
	/// </summary>
	public HarmonicData()
	{
		IsEnabled = new IsEnabledConverter(this);
		Labels = new LabelConverter(this);
		Fundamental = new FundamentalConverter(this);
		Values = new ValuesConverter(this);
		TotalHarmonicDistortion = new TotalHarmonicDistortionConverter(this);
	}

	/// <summary>
	/// Reads fields strictly in file order: version, mode, 16 channel records, 3 power pair
	/// records, 3 display records, the file name, the maximum harmonic, and then harmonic records
	/// until the stream ends. Changing any order or size shifts every later field.
	/// </summary>
	public void ReadHarmonicData(BinaryReader br)
	{

		fileVersionNumber = br.ReadInt32();
		dataMode = br.ReadInt32();

		int i, j;
		// Reused buffer for fixed-width UTF-16 text; each two-byte value is cast directly to a
		// char.
		char[] c = new char[4];
		string str;

		char[] trimDelim = { '\0', '\n', '\r', '\t' };

		// Each channel record is 14 bytes: four configuration bytes, four two-byte label
		// characters, the primary byte, and one padding byte that is read and discarded.
		for (i = 0; i < ADB_CHANNELS; i++)
		{
			outCh[i] = br.ReadByte();
			baseCh[i] = br.ReadByte();
			refCh[i] = br.ReadByte();
			spare[i] = br.ReadByte();
			for (j = 0; j < 4; j++)
			{
				c[j] = (char)br.ReadInt16();
			}

			str = new string(c);
			str = str.TrimEnd(trimDelim);
			vect_label[i] = str;
			primary[i] = br.ReadByte();
			br.ReadByte();
		}

		// Each pair record is 48 bytes: four ints, seven floats, and then the pair id.
		for (i = 0; i < 3; i++)
		{
			ServiceTypeIndex[i] = br.ReadInt32();
			PowerPairIndex[i] = br.ReadInt32();
			power_VoltageCH[i] = br.ReadInt32();
			power_CurrentCH[i] = br.ReadInt32();
			Multiplier[i] = br.ReadSingle();
			VVALUE[i] = br.ReadSingle();
			VANGLE[i] = br.ReadSingle();
			IVALUE[i] = br.ReadSingle();
			IANGLE[i] = br.ReadSingle();
			VT[i] = br.ReadSingle();
			CT[i] = br.ReadSingle();
			powerPairID[i] = br.ReadInt32();
		}

		c = new char[30];
		// Each display record is 76 bytes: voltage channel, current channel, color, a 30-character
		// label, and the pair id.
		for (i = 0; i < 3; i++)
		{
			display_VoltageCH[i] = br.ReadInt32();
			display_CurrentCH[i] = br.ReadInt32();
			color[i] = br.ReadInt32();
			for (j = 0; j < 30; j++)
			{
				c[j] = (char)br.ReadInt16();
			}

			str = new string(c);
			str = str.TrimEnd(trimDelim);
			display_label[i] = str;
			displayPairID[i] = br.ReadInt32();
		}

		c = new char[MAX_PATH];
		for (j = 0; j < MAX_PATH; j++)
		{
			c[j] = (char)br.ReadInt16();
		}
		str = new string(c);
		str = str.TrimEnd(trimDelim);

		servicetypefilename = str;

		maximumHarmonic = br.ReadInt32();

		int index;
		// Running sum of squared magnitudes for harmonics 2 and above, kept per channel.
		float[] sumHarm = new float[ADB_CHANNELS];
		while (br.PeekChar() != -1)
		{ //Loop for reading multiple lines of channel harmonic data. Note that the eof file marker will be set as soon as we read the first byte of the next segment. Do not try to read in advance or you'll get an exception at the end, and will drop the last data capture.
			// Each record is an int harmonic index followed by one float per channel, 68 bytes in
			// all. Values are stored only for indices 0 through 100.
			index = br.ReadInt32();
			if (0 <= index && index < MAX_HARMONIC)
			{
				for (i = 0; i < ADB_CHANNELS; i++)
				{
					harmonics[i, index] = br.ReadSingle();
					if (index > 1) //We need to store each channel's harmonic deviation from the fundamental (index 1) in order to calculate total harmonic distortion (THD).
					{
						sumHarm[i] += harmonics[i, index] * harmonics[i, index];
					}
				}
			}
		}

		//Calculate total harmonic distortion for each channel and store it.
		for (i = 0; i < ADB_CHANNELS; i++)
		{
			if (harmonics[i, 1] != 0) //Make sure we don't divide by 0 to make a NaN.
			{
				// THD is the root sum of squares of harmonics 2 and up, taken as a percentage of
				// the fundamental. For example, a fundamental of 100 with harmonics of 3 and 4
				// gives sqrt(9+16)=5, so 5 percent.
				thd[i] = (float)(System.Math.Sqrt(sumHarm[i]) * 100d / harmonics[i, 1]);
			}
			else
			{
				thd[i] = 0;
			}
		}
	}

	/// <summary>
	/// Returns the given harmonic's magnitude as a percentage of the channel's fundamental; for
	/// example, 6 against 120 gives 5. A negative channel or a zero fundamental returns 0, and
	/// harmonicIndex must lie within 0 through 100.
	/// </summary>
	public double GetHarmonicRatio(int channel, int harmonicIndex)
	{
		if (channel >= 0)
		{
			double fundamentalHarmonicValue = this.harmonics[channel, 1];
			double targetHarmonicValue = this.harmonics[channel, harmonicIndex];
			if (fundamentalHarmonicValue != 0)
			{
				return (targetHarmonicValue * 100d / fundamentalHarmonicValue);
			}
		}
		return 0d;
	}

	/// <summary>
	/// Builds a new WaveformTestData holding freshly allocated copies of the channel and pair
	/// configuration arrays, so writes to an array of one object leave the other object unchanged.
	/// Version and mode are set to zero. Fields not copied here keep the values the
	/// WaveformTestData constructor gives them.
	/// </summary>
	public WaveformTestData GenerateHarmonicData()
	{
		WaveformTestData safeCopy = new WaveformTestData();

		safeCopy.fileVersionNumber = 0;
		safeCopy.dataMode = 0;

		safeCopy.outCh = new byte[outCh.Length];
		outCh.CopyTo(safeCopy.outCh, 0);

		safeCopy.baseCh = new byte[baseCh.Length];
		baseCh.CopyTo(safeCopy.baseCh, 0);

		safeCopy.refCh = new byte[refCh.Length];
		refCh.CopyTo(safeCopy.refCh, 0);

		safeCopy.spare = new byte[spare.Length];
		spare.CopyTo(safeCopy.spare, 0);

		safeCopy.vect_label = new string[vect_label.Length];
		vect_label.CopyTo(safeCopy.vect_label, 0);

		safeCopy.primary = new byte[primary.Length];
		primary.CopyTo(safeCopy.primary, 0);

		safeCopy.ServiceTypeIndex = new int[ServiceTypeIndex.Length];
		ServiceTypeIndex.CopyTo(safeCopy.ServiceTypeIndex, 0);

		safeCopy.PowerPairIndex = new int[PowerPairIndex.Length];
		PowerPairIndex.CopyTo(safeCopy.PowerPairIndex, 0);

		safeCopy.power_VoltageCH = new int[power_VoltageCH.Length];
		power_VoltageCH.CopyTo(safeCopy.power_VoltageCH, 0);

		safeCopy.power_CurrentCH = new int[power_CurrentCH.Length];
		power_CurrentCH.CopyTo(safeCopy.power_CurrentCH, 0);

		safeCopy.Multiplier = new float[Multiplier.Length];
		Multiplier.CopyTo(safeCopy.Multiplier, 0);

		safeCopy.VVALUE = new float[VVALUE.Length];
		VVALUE.CopyTo(safeCopy.VVALUE, 0);

		safeCopy.VANGLE = new float[VANGLE.Length];
		VANGLE.CopyTo(safeCopy.VANGLE, 0);

		safeCopy.IVALUE = new float[IVALUE.Length];
		IVALUE.CopyTo(safeCopy.IVALUE, 0);

		safeCopy.IANGLE = new float[IANGLE.Length];
		IANGLE.CopyTo(safeCopy.IANGLE, 0);

		safeCopy.VT = new float[VT.Length];
		VT.CopyTo(safeCopy.VT, 0);

		safeCopy.CT = new float[CT.Length];
		CT.CopyTo(safeCopy.CT, 0);

		safeCopy.powerPairID = new int[powerPairID.Length];
		powerPairID.CopyTo(safeCopy.powerPairID, 0);

		safeCopy.display_VoltageCH = new int[display_VoltageCH.Length];
		display_VoltageCH.CopyTo(safeCopy.display_VoltageCH, 0);

		safeCopy.display_CurrentCH = new int[display_CurrentCH.Length];
		display_CurrentCH.CopyTo(safeCopy.display_CurrentCH, 0);

		safeCopy.color = new int[color.Length];
		color.CopyTo(safeCopy.color, 0);

		safeCopy.display_label = new string[display_label.Length];
		display_label.CopyTo(safeCopy.display_label, 0);

		safeCopy.displayPairID = new int[displayPairID.Length];
		displayPairID.CopyTo(safeCopy.displayPairID, 0);

		return safeCopy;
	}

	/// <summary>
	/// Base class for the views. It maps the six phase slots to display pair channel numbers,
	/// reading them fresh from the parent on every access.
	/// </summary>
	private class ValueConverter
	{
		protected readonly HarmonicData data;

		protected int V1Idx => data.display_VoltageCH[0];
		protected int I1Idx => data.display_CurrentCH[0];
		protected int V2Idx => data.display_VoltageCH[1];
		protected int I2Idx => data.display_CurrentCH[1];
		protected int V3Idx => data.display_VoltageCH[2];
		protected int I3Idx => data.display_CurrentCH[2];

		public ValueConverter(HarmonicData data)
		{
			this.data = data;
		}
	}

	/// <summary>
	/// A slot is enabled when its display channel number is zero or more.
	/// </summary>
	private class IsEnabledConverter : ValueConverter, IReadOnlyPhaseArray<bool>
	{
		public IsEnabledConverter(HarmonicData data)
			: base(data)
		{ }

		public bool V1 => V1Idx >= 0;
		public bool V2 => V2Idx >= 0;
		public bool V3 => V3Idx >= 0;
		public bool I1 => I1Idx >= 0;
		public bool I2 => I2Idx >= 0;
		public bool I3 => I3Idx >= 0;
	}

	private class LabelConverter : ValueConverter, IReadOnlyPhaseArray<string>
	{
		public LabelConverter(HarmonicData data)
			: base(data)
		{ }

		/// <summary>
		/// A disabled slot gives an empty string instead of indexing vect_label.
		/// </summary>
		public string V1 => V1Idx < 0 ? string.Empty : data.vect_label[V1Idx];
		public string V2 => V2Idx < 0 ? string.Empty : data.vect_label[V2Idx];
		public string V3 => V3Idx < 0 ? string.Empty : data.vect_label[V3Idx];
		public string I1 => I1Idx < 0 ? string.Empty : data.vect_label[I1Idx];
		public string I2 => I2Idx < 0 ? string.Empty : data.vect_label[I2Idx];
		public string I3 => I3Idx < 0 ? string.Empty : data.vect_label[I3Idx];
	}

	private class FundamentalConverter : ValueConverter, IReadOnlyPhaseArray<double>
	{
		public FundamentalConverter(HarmonicData data)
			: base(data)
		{ }

		/// <summary>
		/// The fundamental is harmonic index 1 of the slot's channel; a disabled slot gives 0.
		/// </summary>
		public double V1 => V1Idx < 0 ? 0D : data.harmonics[V1Idx, 1];
		public double V2 => V2Idx < 0 ? 0D : data.harmonics[V2Idx, 1];
		public double V3 => V3Idx < 0 ? 0D : data.harmonics[V3Idx, 1];

		public double I1 => I1Idx < 0 ? 0D : data.harmonics[I1Idx, 1];
		public double I2 => I2Idx < 0 ? 0D : data.harmonics[I2Idx, 1];
		public double I3 => I3Idx < 0 ? 0D : data.harmonics[I3Idx, 1];
	}

	private class ValuesConverter : ValueConverter, IReadOnlyPhaseArray<IEnumerable<double>>
	{
		public ValuesConverter(HarmonicData data)
			: base(data)
		{ }

		/// <summary>
		/// Lazily yields maximumHarmonic + 1 values starting at index 0, read when the sequence is
		/// enumerated. A disabled slot yields an empty sequence.
		/// </summary>
		public IEnumerable<double> V1
		{
			get
			{
				if (V1Idx >= 0)
				{
					for (int i = 0; i <= data.maximumHarmonic; i++)
					{
						yield return data.harmonics[V1Idx, i];
					}
				}
			}
		}

		public IEnumerable<double> V2
		{
			get
			{
				if (V2Idx >= 0)
				{
					for (int i = 0; i <= data.maximumHarmonic; i++)
					{
						yield return data.harmonics[V2Idx, i];
					}
				}
			}
		}

		public IEnumerable<double> V3
		{
			get
			{
				if (V3Idx >= 0)
				{
					for (int i = 0; i <= data.maximumHarmonic; i++)
					{
						yield return data.harmonics[V3Idx, i];
					}
				}
			}
		}

		public IEnumerable<double> I1
		{
			get
			{
				if (I1Idx >= 0)
				{
					for (int i = 0; i <= data.maximumHarmonic; i++)
					{
						yield return data.harmonics[I1Idx, i];
					}
				}
			}
		}

		public IEnumerable<double> I2
		{
			get
			{
				if (I2Idx >= 0)
				{
					for (int i = 0; i <= data.maximumHarmonic; i++)
					{
						yield return data.harmonics[I2Idx, i];
					}
				}
			}
		}

		public IEnumerable<double> I3
		{
			get
			{
				if (I3Idx >= 0)
				{
					for (int i = 0; i <= data.maximumHarmonic; i++)
					{
						yield return data.harmonics[I3Idx, i];
					}
				}
			}
		}
	}

	private class TotalHarmonicDistortionConverter : ValueConverter, IReadOnlyPhaseArray<double>
	{
		public TotalHarmonicDistortionConverter(HarmonicData data)
			: base(data)
		{ }

		/// <summary>
		/// Returns the THD precomputed in ReadHarmonicData; a disabled slot gives 0.
		/// </summary>
		public double V1 => V1Idx < 0 ? 0D : data.thd[V1Idx];
		public double V2 => V2Idx < 0 ? 0D : data.thd[V2Idx];
		public double V3 => V3Idx < 0 ? 0D : data.thd[V3Idx];
		public double I1 => I1Idx < 0 ? 0D : data.thd[I1Idx];
		public double I2 => I2Idx < 0 ? 0D : data.thd[I2Idx];
		public double I3 => I3Idx < 0 ? 0D : data.thd[I3Idx];
	}
}
