/*
 * Stores a component manufacturer with a unique name, an enabled flag and an address. Its key is
 * an Id the application assigns, not the database. CreateCopy produces a new instance that carries
 * the same key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Zaldefen.Common;
using Zaldefen.Common.Model;
using ObveDex.Data.EfCore.Merge;

namespace ObveDex.Data.Entities.Sites.Components;

[Index(nameof(Name), IsUnique = true)]
public class ComponentManufacturer: IToggleEnabled, ICopyable<ComponentManufacturer>
{
	#region Properties

	[Key, Required, JsonProperty, DatabaseGenerated(DatabaseGeneratedOption.None)]
		public long Id { get; set; }

	[Required]
	public String Name { get; set; }

	[Required]
	public Boolean IsEnabled { get; set; } = true;

	public Address Address { get; internal set; } = new Address();

	#endregion

	public ComponentManufacturer()
	{
		// Each new instance, including one built only to be filled from a row, first draws an Id
		// here; the public setter lets loaded or copied values replace it.
		Id = IDGeneratorService.GenerateID();
	}

	public ComponentManufacturer CreateCopy()
	{
		// The copy takes the original's Id, so it stands for the same row rather than a new
		// manufacturer.
		return new()
		{
			Address = Address,
			IsEnabled = IsEnabled,
			Name = Name,
			Id = Id
		};
	}
}
