/*
 * Parses one waveform capture from a binary stream. The stream holds the same channel, power pair
 * and display configuration block as the harmonic file, then 2048 raw integer samples per channel,
 * and, for file versions above 1, correction factors per channel. The constructor allocates every
 * array, so the converter views can be read before ReadWaveformData runs and will simply see
 * zeros. The three views look up the display pair channels on each access, and the sample view
 * scales by the channel's correction factor only when the version is above 1.
 * ChannelInDisplayPairs decides which channels have a correction factor in the stream.
 */
using ObveDex.Model;

namespace ObveDex.Data.Model;

internal class WaveformTestData : IWaveformDataSource
{
	public int fileVersionNumber = 0;
	public int dataMode;
	public byte[] outCh;
	public byte[] baseCh;
	public byte[] refCh;
	public byte[] spare;
	public string[] vect_label;
	public byte[] primary;
	public int[] ServiceTypeIndex;
	public int[] PowerPairIndex;
	public int[] power_VoltageCH;
	public int[] power_CurrentCH;
	public float[] Multiplier;
	public float[] VVALUE;
	public float[] VANGLE;
	public float[] IVALUE;
	public float[] IANGLE;
	public float[] VT;
	public float[] CT;
	public int[] powerPairID;
	public int[] display_VoltageCH;
	public int[] display_CurrentCH;
	public int[] color;
	public string[] display_label;
	public int[] displayPairID;
	public string servicetypefilename;
	/// <summary>
	/// Raw samples indexed by channel row and sample position, 2048 per channel.
	/// </summary>
	public int[,] data;
	/// <summary>
	/// Correction factors by channel number, used to scale samples for files above version 1.
	/// Channels outside every display pair keep 0.
	/// </summary>
	public double[] chcorr;

	public IReadOnlyPhaseArray<bool> IsEnabled { get; }
	public IReadOnlyPhaseArray<string> Labels { get; }
	public IReadOnlyPhaseArray<IEnumerable<double>> Values { get; }

	//Constant variables
	public const int NUM_OF_POWER_PAIRS = 3;
	public const int ADB_CHANNELS = 16;
	public const int MAX_PATH = 260;
	public const int MAX_HARMONIC = 101;
	public const int FFT_CYCLE_LENGTH = 2048;

	public WaveformTestData()
	{
		IsEnabled = new IsEnabledConverter(this);
		Labels = new LabelConverter(this);
		Values = new ValuesConverter(this);
		outCh = new byte[ADB_CHANNELS];
		baseCh = new byte[ADB_CHANNELS];
		refCh = new byte[ADB_CHANNELS];
		spare = new byte[ADB_CHANNELS];
		vect_label = new string[ADB_CHANNELS]; //Defines a string array of size 16, but all the values in it are set to NULL or, in C#, (nothing)
		primary = new byte[ADB_CHANNELS];
		ServiceTypeIndex = new int[NUM_OF_POWER_PAIRS];
		PowerPairIndex = new int[NUM_OF_POWER_PAIRS];
		power_VoltageCH = new int[NUM_OF_POWER_PAIRS];
		power_CurrentCH = new int[NUM_OF_POWER_PAIRS];
		Multiplier = new float[NUM_OF_POWER_PAIRS];
		VVALUE = new float[NUM_OF_POWER_PAIRS];
		VANGLE = new float[NUM_OF_POWER_PAIRS];
		IVALUE = new float[NUM_OF_POWER_PAIRS];
		IANGLE = new float[NUM_OF_POWER_PAIRS];
		VT = new float[NUM_OF_POWER_PAIRS];
		CT = new float[NUM_OF_POWER_PAIRS];
		powerPairID = new int[NUM_OF_POWER_PAIRS];
		display_VoltageCH = new int[NUM_OF_POWER_PAIRS];
		display_CurrentCH = new int[NUM_OF_POWER_PAIRS];
		color = new int[NUM_OF_POWER_PAIRS];
		display_label = new string[NUM_OF_POWER_PAIRS];
		displayPairID = new int[NUM_OF_POWER_PAIRS];
		data =  new int[ADB_CHANNELS, FFT_CYCLE_LENGTH];
		chcorr = new double[ADB_CHANNELS];
	}

	/// <summary>
	/// Reads in file order: the version (with no mode word, unlike the harmonic file), the same
	/// 224-byte channel block, 144-byte pair block, 228-byte display block and 520-byte file name,
	/// then the sample blocks, and then the correction factors for versions above 1.
	/// </summary>
	public void ReadWaveformData(BinaryReader br)
	{
		fileVersionNumber = br.ReadInt32();

		int i, j;
		char[] c = new char[4];
		string str;

		char[] trimDelim = { '\0', '\n', '\r', '\t' };

		// Each channel record holds four configuration bytes, a four-character UTF-16 label with
		// trailing control characters trimmed, the primary byte, and one discarded padding byte.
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

		byte index;
		// Reads 2048 ints, 8192 bytes in all, into row i for every channel whose outCh value is
		// below 16. Other rows keep zeros and consume no bytes.
		for (i = 0; i < ADB_CHANNELS; i++)
		{
			index = outCh[i];
			if (0 <= index && index < ADB_CHANNELS)
			{
				for (j = 0; j < FFT_CYCLE_LENGTH; j++)
				{
					data[i, j] = br.ReadInt32();
				}
			}
		}
		// For each channel whose outCh value is below 16 and belongs to a display pair, one double
		// is read and stored under that outCh value.
		if (fileVersionNumber > 1) {
			bool reinitvalue = false;
			int lastsavedvalidvalue = 0;
			for (i = 0; i < ADB_CHANNELS; i++)
			{
				index = outCh[i];
				if (0 <= index && index < ADB_CHANNELS && ChannelInDisplayPairs(index))
				{
					chcorr[index] = br.ReadDouble();
					//Don't use chcorr if it is zero or NaN. Instead use the next non zero correction factor found after the zero correction factor.
					if ((System.Double.IsNaN(chcorr[index]) || chcorr[index] == 0) == true)
					{
						reinitvalue = true;
					}
					else if (reinitvalue == true)
					{
						// Copies the valid factor back into the previously read channel, which
						// held the zero or NaN value. For example, if channel 2 reads 0 and
						// channel 5 then reads 1.5, chcorr[2] becomes 1.5. Only the single
						// preceding entry is filled this way.
						chcorr[lastsavedvalidvalue] = chcorr[index];
						reinitvalue = false;
					}
					else
					{
						reinitvalue = false;
					}
					// Remembers this channel so the next valid factor can replace it if this one
					// was zero or NaN.
					lastsavedvalidvalue = index;
				}
			}
		}
	}

	public double ConvertHarmonic()
	{
		double amplitude = 1.5;
		double frequency = 2;
		double time = .5;
		double cycle = 1;
		double phase = 45;

		double result = amplitude * System.Math.Sin(2 * System.Math.PI * frequency * time * cycle + phase * System.Math.PI / 180);

		Console.WriteLine($"Result: {result}");
		return result;
	}

	/// <summary>
	/// Returns true when the channel number is the voltage or current channel of any of the three
	/// display pairs.
	/// </summary>
	public bool ChannelInDisplayPairs(int channel)
	{
		//Check each display pair.
		for (int i = 0; i < NUM_OF_POWER_PAIRS; i++)
		{
			if (channel == display_CurrentCH[i])
			{
				return true;
			}
			if (channel == display_VoltageCH[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Base class for the views. It maps the six phase slots to display pair channel numbers,
	/// reading them from the parent on every access.
	/// </summary>
	private class ValueConverter
	{
		protected readonly WaveformTestData data;

		protected int V1Idx => data.display_VoltageCH[0];
		protected int I1Idx => data.display_CurrentCH[0];
		protected int V2Idx => data.display_VoltageCH[1];
		protected int I2Idx => data.display_CurrentCH[1];
		protected int V3Idx => data.display_VoltageCH[2];
		protected int I3Idx => data.display_CurrentCH[2];

		public ValueConverter(WaveformTestData data)
		{
			this.data = data;
		}
	}

	private class IsEnabledConverter : ValueConverter, IReadOnlyPhaseArray<bool>
	{
		public IsEnabledConverter(WaveformTestData data)
			: base(data)
		{ }

		/// <summary>
		/// A slot is enabled when its display channel number is zero or more.
		/// </summary>
		public bool V1 => V1Idx >= 0;
		public bool V2 => V2Idx >= 0;
		public bool V3 => V3Idx >= 0;
		public bool I1 => I1Idx >= 0;
		public bool I2 => I2Idx >= 0;
		public bool I3 => I3Idx >= 0;
	}

	private class LabelConverter : ValueConverter, IReadOnlyPhaseArray<string>
	{
		public LabelConverter(WaveformTestData data)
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

	private class ValuesConverter : ValueConverter, IReadOnlyPhaseArray<IEnumerable<double>>
	{
		public ValuesConverter(WaveformTestData data)
			: base(data)
		{ }

		/// <summary>
		/// Lazily yields all 2048 samples of the slot's display channel. For versions above 1, each
		/// sample is multiplied by that channel's correction factor, so 1000 times 0.01 gives 10,
		/// while older files yield the raw integers. A disabled slot yields nothing.
		/// </summary>
		public IEnumerable<double> V1
		{
			get
			{
				if ( V1Idx >= 0 )
				{
					if (data.fileVersionNumber > 1)
					{
						double scale = data.chcorr[V1Idx];

						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[V1Idx, i] * scale;
						}
					}
					else
					{
						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[V1Idx, i];
						}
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
					if (data.fileVersionNumber > 1)
					{
						double scale = data.chcorr[V2Idx];

						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[V2Idx, i] * scale;
						}
					}
					else
					{
						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[V2Idx, i];
						}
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
					if (data.fileVersionNumber > 1)
					{
						double scale = data.chcorr[V3Idx];

						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[V3Idx, i] * scale;
						}
					}
					else
					{
						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[V3Idx, i];
						}
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as the voltage slots, applied to the first pair's current channel.
		/// </summary>
		public IEnumerable<double> I1
		{
			get
			{
				if (I1Idx >= 0)
				{
					if (data.fileVersionNumber > 1)
					{
						double scale = data.chcorr[I1Idx];

						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[I1Idx, i] * scale;
						}
					}

					else
					{
						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[I1Idx, i];
						}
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
					if (data.fileVersionNumber > 1)
					{
						double scale = data.chcorr[I2Idx];

						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[I2Idx, i] * scale;
						}
					}

					else
					{
						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[I2Idx, i];
						}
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
					if (data.fileVersionNumber > 1)
					{
						double scale = data.chcorr[I3Idx];

						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[I3Idx, i] * scale;
						}
					}

					else
					{
						for (int i = 0; i < data.data.GetLength(1); i++)
						{
							yield return data.data[I3Idx, i];
						}
					}
				}
			}
		}
	}
}
