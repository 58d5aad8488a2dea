/*
 * Defines a component test entity that carries a sequence of CT detail rows. Its Builder creates
 * an empty instance in MakeInstance, and PostBuild, after the base step copies the comment,
 * attaches the builder's Details.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zaldefen.Common;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;
using static ObveDex.Model.Units;

namespace ObveDex.Data.Entities.Componants
{
    public class PrmCTComponetTest : PrmComponentTest, IPrintableTest
    {
        public IEnumerable<PrmCtComponentTestDetail> Details { get; set; }

        public PrmCTComponetTest() {
        }

        public new class Builder : PrmComponentTest.Builder<PrmCTComponetTest>
        {
            public IEnumerable<PrmCtComponentTestDetail> Details { get; set; }

            protected override PrmCTComponetTest MakeInstance() =>
                new()
                ;

            protected override void PostBuild(PrmCTComponetTest entity)
            {
                base.PostBuild(entity);
                // Neither the entity nor the builder gives Details a default, so it stays null
                // when the builder's Details was never set.
                entity.Details = Details;
            }
        }
    }
}
