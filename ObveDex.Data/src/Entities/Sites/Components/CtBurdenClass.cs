/*
 * Describes a current-transformer burden class keyed by a label of up to eight characters, holding
 * impedance, volt-amperes and power factor, each exposed to JSON. The seed constructor sets all
 * four values, and ToString returns only the label.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Components;

public class CtBurdenClass: ITordeniaEntity
{
	#region Properties

	[Key, Required, JsonProperty, MaxLength(8)]
	public string Label { get; internal set; }

	/// <summary>
	/// Burden impedance in ohms
	/// </summary>
	[JsonProperty]
	public double Impedance { get; internal set; }

	/// <summary>
	/// In Volt Amperes
	/// </summary>
	[JsonProperty]
	public double VoltAmps { get; internal set; }

	[JsonProperty]
	public double PowerFactor { get; internal set; }
	#endregion

	protected internal CtBurdenClass() { }

	/// <summary>
	/// Seed constructor.
	/// </summary>
	internal CtBurdenClass(string label, double impedance, double voltAmps, double powerFactor)
	{
		Label = label;
		Impedance = impedance;
		VoltAmps = voltAmps;
		PowerFactor = powerFactor;
	}
	/// <summary>
	/// Returning the label alone makes the key what lists and bound controls display.
	/// </summary>
	public override string ToString()
	{
		return Label;
	}
}
