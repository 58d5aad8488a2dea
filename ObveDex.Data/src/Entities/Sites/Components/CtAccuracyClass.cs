/*
 * Extends the accuracy class for current transformers with a second stored variance, LoVariance,
 * whose unmapped LoMin and LoMax give 1 ± LoVariance the same way Min and Max do for Variance, and
 * with a LowCurrentRange.
 */
using System.ComponentModel.DataAnnotations;

namespace ObveDex.Data.Entities.Sites.Components;

public class CtAccuracyClass: ComponentAccuracyClass
{
	public const string DEFAULT_ACCURACY_CLASS = "0.3";
	/// <summary>
	/// Each member's value equals the percentage it names, so casting to int gives 5 or 10.
	/// </summary>
	public enum LowCurrent
	{
		FivePercent = 5,
		TenPercent = 10
	}

	#region Properties
	[Required]
	public double LoVariance { get; internal set; }
	#region Readonly

	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
	public double LoMin => 1.0 - LoVariance;

	[System.ComponentModel.DataAnnotations.Schema.NotMapped]
	public double LoMax => 1.0 + LoVariance;

	#endregion
	public LowCurrent LowCurrentRange { get; internal set; }
	#endregion

	protected internal CtAccuracyClass() { }

	/// <summary>
	/// Seed constructor; id is the seed's running number only, the label is the key.
	/// </summary>
	internal CtAccuracyClass(int id, string label, double variance, double loVariance, LowCurrent lowCurrentRange)
	{
		Label = label;
		Variance = variance;
		LoVariance = loVariance;
		LowCurrentRange = lowCurrentRange;
	}
}
