/*
 * Models meters as components with versions that hold form, accuracy class, voltage, class, demand
 * period and related values. It follows the same pattern as the current-transformer entities:
 * NewVersion hands out a builder whose built version goes to OnVersionBuild with the captured
 * isNewest flag. CreateCopy returns a meter with the same Id whose verBuilder holds the latest
 * version's values, and DoVersionBuild builds it. The two must be called in that order. Copy
 * re-resolves references through a TordeniaDbContext.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Zaldefen.Common;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Sites.Components;

public class Meter : SiteComponent<MeterVersion>, ICopyable<Meter>
{
    #region Building

    /// <summary>
    /// Holds the version builder CreateCopy prepares until DoVersionBuild builds it.
    /// </summary>
    public MeterVersion.Builder verBuilder;

    public class Builder : Builder<Meter>
    {
        protected override Meter MakeInstance() => new Meter();
    }

    public const double DEFAULT_KT = 1.8;

    protected internal void Copy(Meter other, TordeniaDbContext dbCtx, bool overwite)
    {
        // The latest version is replaced only when overwriting or when none is set, and it is
        // looked up by the other meter's version Id in dbCtx.
        base.Copy(other, dbCtx, overwite);
        if (overwite || LatestVersion == null)
        {
            LatestVersion = dbCtx.MeterVersions.Find(other.LatestVersion.Id);
        }
    }

    public MeterVersion.Builder NewVersion(bool isNewest = true)
    {
        MeterVersion.Builder builder = new(this);
        // isNewest is captured per builder and passed to OnVersionBuild when the builder raises
        // ObjectBuilt.
        builder.ObjectBuilt += (_, o) => OnVersionBuild(_, o, isNewest);
        return builder;
    }

    //used to copy a meter
  public Meter CreateCopy()
    {
        // Requires LatestVersion to be set, since every version field is read from it.
        Builder mb = new()
        {
            IsEnabled = IsEnabled,
        };
        MeterVersion cVersion = LatestVersion;
        // With no manufacturer, the meter is built from the builder with Manufacturer null;
        // otherwise the manufacturer is assigned to the built meter. Both paths copy the same
        // version fields, including the version Id.
        if (Manufacturer == null)
        {
            mb.Manufacturer = null;

            Meter meterBuild = mb.Build();
            meterBuild.Id = Id;
            meterBuild.verBuilder = meterBuild.NewVersion(true);
            meterBuild.verBuilder.AccuracyClass = cVersion.AccuracyClass;
            // DemandPeriod is rebuilt from its ticks; it is a value type, so the
            // result equals a plain assignment.
            meterBuild.verBuilder.Created = cVersion.Created;
            meterBuild.verBuilder.Frequency = cVersion.Frequency;
            meterBuild.verBuilder.MeterForm = cVersion.MeterForm;
            meterBuild.verBuilder.Model = cVersion.Model;
            meterBuild.verBuilder.Standard = cVersion.Standard;
            meterBuild.verBuilder.CatalogNumber = cVersion.CatalogNumber;
            meterBuild.verBuilder.Voltage = cVersion.Voltage;
            meterBuild.verBuilder.IsTransformerRated = cVersion.IsTransformerRated;
            meterBuild.verBuilder.Kt = cVersion.Kt;
            meterBuild.verBuilder.DemandPeriod = new TimeSpan(cVersion.DemandPeriod.Ticks);
            meterBuild.verBuilder.Class = cVersion.Class;
            meterBuild.verBuilder.Base = cVersion.Base;
            meterBuild.verBuilder.Id = cVersion.Id;
            mb.Build();
            return meterBuild;
        }
        // The Id is set after Build so the copy keeps the original meter's key.
        Meter meter = mb.Build();
        meter.Id = Id;
        meter.Manufacturer = Manufacturer;
        meter.verBuilder = meter.NewVersion(true);
        meter.verBuilder.AccuracyClass = cVersion.AccuracyClass;
        meter.verBuilder.Created = cVersion.Created;
        meter.verBuilder.Frequency = cVersion.Frequency;
        meter.verBuilder.MeterForm = cVersion.MeterForm;
        meter.verBuilder.Model = cVersion.Model;
        meter.verBuilder.Standard = cVersion.Standard;
        meter.verBuilder.Id = cVersion.Id;
        meter.verBuilder.CatalogNumber = cVersion.CatalogNumber;
        meter.verBuilder.Voltage = cVersion.Voltage;
        meter.verBuilder.IsTransformerRated = cVersion.IsTransformerRated;
        meter.verBuilder.Kt = cVersion.Kt;
        meter.verBuilder.DemandPeriod = new TimeSpan(cVersion.DemandPeriod.Ticks);
        meter.verBuilder.Class = cVersion.Class;
        meter.verBuilder.Base = cVersion.Base;


        return meter;
    }

    /// <summary>
    /// Requires verBuilder, which CreateCopy fills.
    /// </summary>
    public void DoVersionBuild()
    {
        verBuilder.Build();
    }

    #endregion

    /// <summary>
    /// Returns an empty string unless both LatestVersion and Manufacturer are set. A manufacturer
    /// named N with form label 12 gives "N - Form: 12S".
    /// </summary>
    public override string ToString()
    {
        string strg = "";
        if (LatestVersion != null && Manufacturer != null)
        {
            strg = Manufacturer.Name + " - Form: " + LatestVersion.MeterForm.LabelName + "S";
        }
        return strg;
    }
}
