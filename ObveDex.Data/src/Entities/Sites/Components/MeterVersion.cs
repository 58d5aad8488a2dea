/*
 * Defines a meter version with form, base, Kt, transformer-rated flag, voltage, class and demand
 * period on top of the shared version fields. Its Builder collects these values and copies them
 * onto the new version in PostBuild, after the base fields. Copy rebuilds a version from another,
 * resolving the accuracy class and form through a TordeniaDbContext.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using ObveDex.Data.EfCore;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Components;
public class MeterVersion: SiteComponentVersion<Meter, MeterAccuracyClass>
{
    #region Building
    public class Builder: Builder<MeterVersion>
	{
		public MeterForm MeterForm { get; set; }
		/// <summary>
		/// Unless the caller sets them, a built version gets Kt 1 and a 15-minute demand period.
		/// </summary>
		public double Kt { get; set; } = 1d;
		public string Base { get; set; }
		public bool IsTransformerRated { get; set; }
		public double Voltage { get; set; }
		public int Class { get; set; }
		public TimeSpan DemandPeriod { get; set; } = TimeSpan.FromMinutes(15);

		internal Builder(Meter original)
			:base(original) { }

		protected override MeterVersion MakeInstance() => new();

		/// <summary>
		/// Every builder value overwrites the entity's own, so Base, which starts null here,
		/// replaces the entity's "S" default unless the caller sets it.
		/// </summary>
		protected override void PostBuild(MeterVersion meter)
		{
			base.PostBuild(meter);

            meter.MeterForm = MeterForm;
			meter.Kt = Kt;
			meter.IsTransformerRated = IsTransformerRated;
			meter.Class = Class;
			meter.DemandPeriod = DemandPeriod;
            meter.Voltage = Voltage;
			meter.Base = Base;

        }
	}

	#endregion
	#region Properties
	[Required, JsonProperty] 
	public virtual MeterForm MeterForm { get; internal set; }

	[JsonProperty] 
	public string Base { get; internal set; } = "S";

	[Required, JsonProperty]
	public double Kt { get; internal set; }

	[Required, JsonProperty]
	public bool IsTransformerRated { get; internal set; }

	

	[Required, JsonProperty]
	public double Voltage { get; internal set; }


	[Required, JsonProperty]
	public int Class { get; internal set; }


	[Required, JsonProperty]
	public TimeSpan DemandPeriod { get; internal set; }
	#region Readonly

	[NotMapped, JsonIgnore]
	public override bool IsLatest => Component.LatestVersion == this;

	#endregion
	#endregion

	protected internal MeterVersion()
	{
	}

	protected void Copy(MeterVersion other, TordeniaDbContext dbCtx)
	{
		base.Copy(other, dbCtx);

        // Needs other.AccuracyClass to be set. The accuracy class is found by label and the form
        // by Id, so both refer to rows tracked by dbCtx.
        AccuracyClass = dbCtx.MeterAccuracyClasses.Find(other.AccuracyClass.Label);
        MeterForm = dbCtx.MeterForms.Find(other.MeterForm?.Id);
		Kt = other.Kt;
		IsTransformerRated = other.IsTransformerRated;
		Voltage = other.Voltage;
		Class = other.Class;
		DemandPeriod = other.DemandPeriod;
		Base = other.Base;
	}
}
