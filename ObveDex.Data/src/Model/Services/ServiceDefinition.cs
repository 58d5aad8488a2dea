/*
 * A meter service read from a .SRV service file: its description, meter form, whether it is
 * transformer rated, the voltage/current input pairs the meter measures per phase (labels and
 * nominal values), the CT and PT primary/secondary inputs per phase, and the load box drive values.
 *
 * The file is plain text, one "Key=Value" per line; blank lines and lines starting with '#' are
 * skipped, keys are case-insensitive and the phase is the last part of a key (A, B or C):
 *   Description=Form 9S 4-wire wye      MeterForm=9      TransformerRated=true
 *   PowerPair.A=SVAN,SIA,120,0,2.5,0    (voltage label, current label, volts, angle, amps, angle)
 *   Ct.A=PIA,SIA    Pt.A=PVAN,SVAN      (primary label, secondary label)
 *   LoadBox.V.A=120,0    LoadBox.I.A=2.5,0    (magnitude, angle in degrees)
 * Labels are InputLabel strings; a phase with no line is undefined (null).
 */
using System.Globalization;
using ObveDex.Data.Common;
using ObveDex.Model;

namespace ObveDex.Data.Model.Services;

public class ServiceDefinition
{
	public string Description { get; private set; }
	public bool IsTransformerRated { get; private set; }
	public long MeterForm { get; private set; }

	public PhaseTable<PowerPair> DefinedPowerPairs { get; } = new();
	public PhaseTable<TransformerInputs> CtTable { get; } = new();
	public PhaseTable<TransformerInputs> PtTable { get; } = new();
	public LoadBoxDrive LoadBoxSetup { get; } = new();

	public ServiceDefinition(TextReader reader)
	{
		var voltages = new DbMagPhase[3];
		var currents = new DbMagPhase[3];
		string line;
		while ((line = reader.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;

			int eq = line.IndexOf('=');
			if (eq < 0)
				throw new FormatException($"Service file line without '=': {line}");
			var key = line.Substring(0, eq).Trim().ToUpperInvariant();
			var value = line.Substring(eq + 1).Trim();
			var parts = value.Split(',').Select(p => p.Trim()).ToArray();

			switch (key)
			{
				case "DESCRIPTION":
					Description = value;
					break;
				case "METERFORM":
					MeterForm = long.Parse(value, CultureInfo.InvariantCulture);
					break;
				case "TRANSFORMERRATED":
					IsTransformerRated = bool.Parse(value);
					break;
				default:
					var phase = Phase(key);
					if (key.StartsWith("POWERPAIR."))
						DefinedPowerPairs[phase] = new PowerPair(InputLabel.Parse(parts[0]), InputLabel.Parse(parts[1]),
							Number(parts[2]), Number(parts[3]), Number(parts[4]), Number(parts[5]));
					else if (key.StartsWith("CT."))
						CtTable[phase] = new TransformerInputs(InputLabel.Parse(parts[0]), InputLabel.Parse(parts[1]));
					else if (key.StartsWith("PT."))
						PtTable[phase] = new TransformerInputs(InputLabel.Parse(parts[0]), InputLabel.Parse(parts[1]));
					else if (key.StartsWith("LOADBOX.V."))
						voltages[(int)phase] = new DbMagPhase { Magnitude = Number(parts[0]), Phase = Number(parts[1]) };
					else if (key.StartsWith("LOADBOX.I."))
						currents[(int)phase] = new DbMagPhase { Magnitude = Number(parts[0]), Phase = Number(parts[1]) };
					else
						throw new FormatException($"Unknown service file key: {key}");
					break;
			}
		}

		LoadBoxSetup.Voltages = new PhaseVectorMapping(voltages[0] ?? new(), voltages[1] ?? new(), voltages[2] ?? new());
		LoadBoxSetup.Currents = new PhaseVectorMapping(currents[0] ?? new(), currents[1] ?? new(), currents[2] ?? new());
	}

	private static PhaseIndex Phase(string key) => key[key.Length - 1] switch
	{
		'A' => PhaseIndex.A,
		'B' => PhaseIndex.B,
		'C' => PhaseIndex.C,
		_ => throw new FormatException($"Service file key without phase A, B or C: {key}")
	};

	private static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>
	/// One entry per phase, null where the service defines nothing.
	/// </summary>
	public class PhaseTable<T> where T : class
	{
		private readonly T[] entries = new T[3];

		public T this[PhaseIndex phase]
		{
			get => entries[(int)phase];
			internal set => entries[(int)phase] = value;
		}
	}

	public class PowerPair
	{
		public InputLabel Voltage { get; }
		public InputLabel Current { get; }
		public double VoltageValue { get; }
		public double VoltageAngle { get; }
		public double CurrentValue { get; }
		public double CurrentAngle { get; }

		internal PowerPair(InputLabel voltage, InputLabel current, double voltageValue, double voltageAngle, double currentValue, double currentAngle)
		{
			Voltage = voltage;
			Current = current;
			VoltageValue = voltageValue;
			VoltageAngle = voltageAngle;
			CurrentValue = currentValue;
			CurrentAngle = currentAngle;
		}
	}

	public class TransformerInputs
	{
		public InputLabel PrimaryInputLabel { get; }
		public InputLabel SecondaryInputLabel { get; }

		internal TransformerInputs(InputLabel primary, InputLabel secondary)
		{
			PrimaryInputLabel = primary;
			SecondaryInputLabel = secondary;
		}
	}

	public class LoadBoxDrive
	{
		public PhaseVectorMapping Voltages { get; internal set; }
		public PhaseVectorMapping Currents { get; internal set; }
	}
}
