/*
 * Defines a service type for a given meter form and standards body, keyed by a caller-assigned Id.
 * It carries the ANSI name and an optional custom name, with LabelName choosing between them for
 * display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using Zaldefen.Common;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Services;

public class ServiceType : ITordeniaEntity
{
	#region Properties

	[Key, JsonProperty, Required, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long Id { get; internal set; }

	/// <summary>
	/// Starts as an empty string, so LabelName falls back to AnsiName until a custom name is set.
	/// </summary>
	[JsonProperty] public String CustomName { get; set; } = "";

	[Required, JsonProperty]
	public virtual MeterForm MeterForm { get; internal set; }

	/// <summary>
	/// Key of <see cref="MeterForm"/>.
	/// </summary>
	[JsonIgnore]
	public long MeterFormId { get; internal set; }

	[JsonProperty]
	public StandardsBody Standard { get; internal set; }

	[Required, JsonProperty]
	public String AnsiName { get; internal set; }

	[JsonProperty] 
	public virtual IReadOnlyCollection<ServiceDescription> AnsiServiceDescriptions { get; internal set; } = new HashSet<ServiceDescription>();
	
	#region DataGridView Display
	[NotMapped, JsonIgnore]
	public String LabelName => String.IsNullOrWhiteSpace(CustomName) ? AnsiName : CustomName;
	#endregion
	#endregion

	protected internal ServiceType()
	{
	}

	/// <summary>
	/// Seed constructor; the description becomes the custom name.
	/// </summary>
	internal ServiceType(long id, long meterForm, StandardsBody standards, string name, string description)
	{
		Id = id;
		// Only the foreign key is assigned; the MeterForm navigation stays unset in this
		// constructor.
		MeterFormId = meterForm;
		Standard = standards;
		AnsiName = name;
		CustomName = description;
	}

	public override String ToString()
	{
		// AnsiName must be non-null, or this call throws.
		return AnsiName.ToString();
	}
}
