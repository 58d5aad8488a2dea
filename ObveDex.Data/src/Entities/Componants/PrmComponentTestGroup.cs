/*
 * Groups component tests into one entity holding a list of PrmComponentTest. A group is made
 * either directly from a list or through the Builder, whose PostBuild gives the builder's Tests
 * list to the new group after the base step.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zaldefen.Common;
using ObveDex.Data.Entities.Tests.TransformerTests;

namespace ObveDex.Data.Entities.Componants
{
    public class PrmComponentTestGroup : EntityBase, ITordeniaEntity, IPrintableTest {
        public virtual List<PrmComponentTest> Tests { get; set; } = new List<PrmComponentTest>();

        public PrmComponentTestGroup() {
            
        }

        public PrmComponentTestGroup(List<PrmComponentTest> tests) {
            // Stores the caller's list reference. Passing null leaves Tests null instead of the
            // empty default.
            Tests = tests;
        }

        public new class Builder : EntityBase.Builder<PrmComponentTestGroup> {
            public virtual List<PrmComponentTest> Tests { get; set; } = new List<PrmComponentTest>();



            protected override PrmComponentTestGroup MakeInstance() {
                return new PrmComponentTestGroup();
            }

            protected override void PostBuild(PrmComponentTestGroup entity) {
                base.PostBuild(entity);
                entity.Tests = Tests;
            }
        }
    }
}
