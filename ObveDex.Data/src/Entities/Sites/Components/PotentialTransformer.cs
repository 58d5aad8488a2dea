/*
 * Models a potential transformer component whose versions are made through builders, and snaps
 * measured ratios to listed nameplate ratios. NewVersion returns a version builder whose
 * ObjectBuilt event hands each built version to OnVersionBuild. CreateCopy builds a copy of the
 * component and stages its latest version's fields in localVerBuilder. DoVersionBuild must be
 * called afterwards to build that staged version.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zaldefen.Common;
using ObveDex.Data.EfCore;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Components;

public class PotentialTransformer: SiteComponent<PotentialTransformerVersion>, ICopyable<PotentialTransformer>
{
	#region Building
	public class Builder: Builder<PotentialTransformer>
	{
		protected override PotentialTransformer MakeInstance() => new();
	}

	/// <summary>
	/// Stays null until CreateCopy sets it, so DoVersionBuild needs CreateCopy to run first.
	/// </summary>
	public PotentialTransformerVersion.Builder localVerBuilder;

  	/// <summary>
  	/// Snaps a measured ratio to the nearest listed nameplate ratio using fixed lower bounds,
  	/// checked from the largest down. For example, 395 gives 400, 60 gives 60, and 1.5 gives 1.732.
  	/// Anything below 0.65, including zero and negative values, gives 0.578.
  	/// </summary>
  	public static double EstimateNameplateRatio(double measuredRatio)
  	{
		double exactRatio = measuredRatio;
		
		if (exactRatio >= 589) return 600;
		if (exactRatio >= 389) return 400;
		if (exactRatio >= 342) return 350;
		if (exactRatio >= 289) return 300;
		if (exactRatio >= 229) return 240;
		if (exactRatio >= 190) return 200;
		if (exactRatio >= 169) return 175;
		if (exactRatio >= 144) return 150;
		if (exactRatio >= 115) return 120;
		if (exactRatio >= 106) return 110;
		if (exactRatio >= 91) return 100;
		if (exactRatio >= 67) return 70;
		if (exactRatio >= 61.5) return 63.5;
		if (exactRatio >= 45.5) return 60;
		if (exactRatio >= 37.5) return 40;
		if (exactRatio >= 31.5) return 35;
		// This band is wide: every ratio from 7 up to just below 31.5 gives 20. For example, 25
		// gives 20.
		if (exactRatio >= 7) return 20;
		if (exactRatio >= 3.5) return 5;
		if (exactRatio >= 2.89) return 3.17;
		if (exactRatio >= 2.43) return 2.5;
		if (exactRatio >= 2.15) return 2.4;
		if (exactRatio >= 1.85) return 2;
		if (exactRatio >= 1.4) return 1.732;
		if (exactRatio >= 0.65) return 1;
		return .578;
	}
	
	public PotentialTransformerVersion.Builder NewVersion(bool isNewest = true)
	{
		PotentialTransformerVersion.Builder builder = new(this);

		// The handler runs each time this builder builds, and passes on the isNewest value chosen
		// when NewVersion was called.
		builder.ObjectBuilt += (_, o) => OnVersionBuild(_, o, isNewest);
		return builder;
	}
	/// <summary>
	/// Like the CT copy, this keeps the original Ids, and the version stays staged in
	/// localVerBuilder until DoVersionBuild is called.
	/// </summary>
	public PotentialTransformer CreateCopy()
	{
		// LatestVersion must be set, because every staged field below is read from it.
		PotentialTransformer pt = new PotentialTransformer.Builder
		{
			IsEnabled = IsEnabled,
			Manufacturer = Manufacturer,
		}.Build();
		pt.Id = Id;
		// The builder comes from the copy's own NewVersion, so the built version is reported to
		// the copy and not to this component.
		pt.localVerBuilder = pt.NewVersion(true);
		pt.localVerBuilder.BurdenClass = LatestVersion.BurdenClass;
		pt.localVerBuilder.AccuracyClass = LatestVersion.AccuracyClass;
		pt.localVerBuilder.CatalogNumber = LatestVersion.CatalogNumber;
		pt.localVerBuilder.Created = LatestVersion.Created;
		pt.localVerBuilder.Frequency = LatestVersion.Frequency;
		pt.localVerBuilder.Model = LatestVersion.Model;
		pt.localVerBuilder.NameplateRatio = LatestVersion.NameplateRatio;
		pt.localVerBuilder.RatedVoltage = LatestVersion.RatedVoltage;
		pt.localVerBuilder.Standard = LatestVersion.Standard;
		pt.localVerBuilder.Id = LatestVersion.Id;
		return pt;
	}
	public PotentialTransformerVersion DoVersionBuild() => localVerBuilder.Build();
	#endregion
}
