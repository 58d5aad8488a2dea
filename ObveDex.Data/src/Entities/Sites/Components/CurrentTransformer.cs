/*
 * Models current transformers as components with a chain of versions; each version carries ratio,
 * rating factor, accuracy class and burden class. New versions come from a builder obtained
 * through NewVersion, whose ObjectBuilt handler passes the built version to OnVersionBuild.
 * Copying takes two calls in order: CreateCopy returns a transformer with the same Id and a filled
 * but unbuilt version builder, and DoVersionBuild then builds it. The Copy methods instead point
 * references at the rows a TordeniaDbContext holds.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Zaldefen.Common;
using ObveDex.Data.EfCore;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Components;

public class CurrentTransformer: SiteComponent<CurrentTransformerVersion>, ICopyable<CurrentTransformer>
{
	#region Building
	public class Builder: Builder<CurrentTransformer>
	{
		protected override CurrentTransformer MakeInstance() => new CurrentTransformer();
	}

	public CurrentTransformerVersion.Builder localVerBuilder;

	/// <summary>
	/// After the base copy, the latest version is replaced only when overwriting or when none is
	/// set yet. Find looks the version up by the other transformer's version Id, so the reference
	/// points at the instance this context tracks rather than the other's object.
	/// </summary>
	protected internal void Copy(CurrentTransformer other, TordeniaDbContext dbCtx, bool overwrite)
	{
		base.Copy(other, dbCtx, overwrite);

		if (overwrite || LatestVersion == null)
		{
			LatestVersion = dbCtx.CurrentTransformerVersions.Find(other?.LatestVersion.Id);
		}
	}

	public CurrentTransformerVersion.Builder NewVersion(bool isNewest = true)
	{
		// The builder is bound to this transformer.
		CurrentTransformerVersion.Builder builder = new(this);

		// The handler captures isNewest, so each builder remembers the flag it was created with.
		builder.ObjectBuilt += (_, o) => OnVersionBuild(_, o, isNewest);
		return builder;
	}

	/// <summary>
	/// Rounds a measured ratio to the nearest step of a size chosen by magnitude: 1000 from 1750
	/// up, 100 above 75, 10 from 50 to 75, and 5 below 50. For example, 1234 uses step 100: 12.34 +
	/// 0.5 = 12.84, truncated to 12, gives 1200. 1750 gives 2000, 67 gives 70, and 33 gives 35.
	/// Zero is returned unchanged.
	/// </summary>
	public static double EstimateNameplateRatio(double measuredRatio)
	{
		double ratio = measuredRatio;
		if (ratio != 0)
		{
			double order;
			if (ratio >= 1750) order = 1000;
			else if (ratio > 75) order = 100;
			else if (ratio >= 50) order = 10;
			else order = 5;
			// Adding 0.5 before the int cast rounds halves up for positive ratios, because the
			// cast truncates.
			ratio = order * (int)((ratio / order) + 0.5);
		}
		return ratio;
	}

	public CurrentTransformer CreateCopy()
	{
		
		// Only IsEnabled and Manufacturer go through the builder; the Id is set afterwards so the
		// copy keeps the original's key.
		CurrentTransformer ct = new CurrentTransformer.Builder
		{
			IsEnabled = IsEnabled,
			Manufacturer = Manufacturer,
		}.Build();
		ct.Id = Id;
		CurrentTransformerVersion.Builder builder = ct.NewVersion(true);
		// LatestVersion must be set; its fields, including its Id, fill the builder.
		CurrentTransformerVersion currentVersion = LatestVersion;
		builder.AccuracyClass = currentVersion.AccuracyClass;
		builder.CatalogNumber = currentVersion.CatalogNumber;
		builder.Created = currentVersion.Created;
		builder.Frequency = currentVersion.Frequency;
		builder.Model = currentVersion.Model;
		builder.NameplateRatio = currentVersion.NameplateRatio;
		builder.RatingFactor = currentVersion.RatingFactor;
		builder.Standard = currentVersion.Standard;
		builder.BurdenClass = currentVersion.BurdenClass;
		builder.Id = currentVersion.Id;
		// The version is not built here; DoVersionBuild must be called to build it.
		ct.localVerBuilder = builder;
		return ct;
	}

	/// <summary>
	/// Needs localVerBuilder, which CreateCopy sets.
	/// </summary>
	public CurrentTransformerVersion DoVersionBuild() => localVerBuilder.Build();
	
	#endregion
}

public class CurrentTransformerVersion: TransformerVersion<CurrentTransformer, CtAccuracyClass, CtBurdenClass>
{
	#region Building
	public class Builder: Builder<CurrentTransformerVersion>
	{
		public double RatingFactor { get; set; }

		internal Builder(CurrentTransformer baseComponent)
			: base(baseComponent) { }

		protected override CurrentTransformerVersion MakeInstance() => new CurrentTransformerVersion();

		/// <summary>
		/// The base fills the shared version fields first; RatingFactor is the only field this
		/// builder adds.
		/// </summary>
		protected override void PostBuild(CurrentTransformerVersion obj)
		{
			base.PostBuild(obj);
			obj.RatingFactor = RatingFactor;
		}
	}

	#endregion
	#region Properties
	[Required, JsonProperty]
	public double RatingFactor { get; internal set; }

	#region Readonly

	/// <summary>
	/// Compares references with the component's latest version; with no component, the result is
	/// false.
	/// </summary>
	[NotMapped, JsonIgnore]
	public override bool IsLatest => Component?.LatestVersion == this;

	#endregion
	#endregion
	protected internal CurrentTransformerVersion() { }

	/// <summary>
	/// Needs other's Component, AccuracyClass and BurdenClass to be set. Each is re-resolved by
	/// key, an Id or a Label, so they refer to rows tracked by dbCtx.
	/// </summary>
	protected internal void Copy(CurrentTransformerVersion other, TordeniaDbContext dbCtx)
	{
		base.Copy(other, dbCtx);
		RatingFactor = other.RatingFactor;
		Component = dbCtx.CurrentTransformers.Find(other.Component.Id);
		AccuracyClass = dbCtx.CurrentTransformerAccuracyClasses.Find(other.AccuracyClass.Label);
		BurdenClass = dbCtx.CurrentTransformerBurdenClasses.Find(other.BurdenClass.Label);
	}
}
