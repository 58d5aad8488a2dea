/*
 * Holds one master record of a component test: analyzer and component serial numbers, calibration
 * and test dates, an overall Kt, the meter, CT or PT component, and the component tests under it.
 * Setters other than Comment are internal, so values come in through the nested Builder. The
 * Builder's PostBuild copies every public builder property onto the entity property of the same
 * name by reflection. The constructor assigns a generated Id, so instances made by MakeInstance
 * start with one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Zaldefen.Common;
using ObveDex.Data.Entities.Sites.Components;

namespace ObveDex.Data.Entities.Componants;

public class PrmComponentMasterTestRecord : EntityBase, ITordeniaEntity, IPrintableTest 
{
    public string Comment { get; set; }

    public string AnalyzerSN { get; internal set; }

    public DateTime CalibrationDate { get; internal set; }

    public DateTime TestDate { get; internal set; }

    public double OverallKt { get; internal set; }

    public string ComponentSN { get; internal set; }

    public virtual Meter MeterComponent { get; internal set; }

    public virtual CurrentTransformer CTComponenet { get; internal set; }

    public virtual PotentialTransformer PTComponent { get; internal set; }

    public ComponentTypes ComponentType { get; internal set; }
    
    public virtual IEnumerable<PrmComponentTest> ComponentTests { get; internal set; } = new List<PrmComponentTest>();

    public PrmComponentMasterTestRecord()
    {
        Id = IDGeneratorService.GenerateID();
    }

    public new class Builder : EntityBase.Builder<PrmComponentMasterTestRecord>
    {
        public string Comment { get; set; }

        public string AnalyzerSN { get; set; }

        public DateTime CalibrationDate { get; set; }

        public DateTime TestDate { get; set; }

        public double OverallKt { get; set; }

        public string ComponentSN { get; set; }

        public Meter MeterComponent { get; set; }

        public CurrentTransformer CTComponenet { get; set; }

        public PotentialTransformer PTComponent { get; set; }

        public ComponentTypes ComponentType { get; set; }

        public virtual IEnumerable<PrmComponentTest> ComponentTests { get; set; } = new List<PrmComponentTest>();




        protected override PrmComponentMasterTestRecord MakeInstance() =>
            new();

        protected override void PostBuild(PrmComponentMasterTestRecord entity)
        {
            base.PostBuild(entity);
            // Matching is by name only: GetProperties also lists inherited public builder
            // properties, and each one needs a same-named entity property. Otherwise GetProperty
            // returns null and the SetValue call throws. Any property added to this Builder must
            // be mirrored on the entity.
            foreach (var prop in GetType().GetProperties())
                entity.GetType().GetProperty(prop.Name).SetValue(entity, prop.GetValue(this));
        }
    }
}
