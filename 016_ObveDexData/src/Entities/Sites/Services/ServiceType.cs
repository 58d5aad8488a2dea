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

	[JsonProperty] public String CustomName { get; set; } = "";

	[Required, JsonProperty]
	public virtual MeterForm MeterForm { get; internal set; }

	[JsonProperty]
	public StandardsBody Standard { get; internal set; }

	[Required, JsonProperty]
	public String AnsiName { get; internal set; }

	[JsonProperty] 
	public virtual IReadOnlyCollection<ServiceDescription> AnsiServiceDescriptions { get; internal set; } = new HashSet<ServiceDescription>();
	
	#region DataGridView Display
	/// <summary>
	/// A blank CustomName falls back to AnsiName for display.
	/// </summary>
	[NotMapped, JsonIgnore]
	public String LabelName => String.IsNullOrWhiteSpace(CustomName) ? AnsiName : CustomName;
	#endregion
	#endregion

	protected internal ServiceType()
	{
	}

	public override String ToString()
	{
		// AnsiName is required, but a null value here would throw.
		return AnsiName.ToString();
	}
}
