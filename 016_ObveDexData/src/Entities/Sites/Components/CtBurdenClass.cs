using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Components;

public class CtBurdenClass: ITordeniaEntity
{
	#region Properties

	/// <summary>
	/// The label is the primary key, limited to 8 characters, so versions refer to a burden class
	/// by its text.
	/// </summary>
	[Key, Required, JsonProperty, MaxLength(8)]
	public string Label { get; internal set; }
	#endregion
	public override string ToString()
	{
		return Label;
	}
}
