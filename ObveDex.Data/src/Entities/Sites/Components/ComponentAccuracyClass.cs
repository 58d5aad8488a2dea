/*
 * Holds an accuracy class keyed by a label of up to eight characters, with one stored variance;
 * the unmapped Min and Max give the band 1 ± Variance, so 0.003 gives 0.997 to 1.003.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Components;


public class ComponentAccuracyClass: ITordeniaEntity
{
	#region Properties

	[Key, Required, MaxLength(8)]
	public string Label { get; internal set; }

	[Required]
	public double Variance { get; internal set; }
	#region Readonly

	[NotMapped]
	public double Min => 1.0 - Variance;

	[NotMapped]
	public double Max => 1.0 + Variance;

	#endregion
	#endregion
}
