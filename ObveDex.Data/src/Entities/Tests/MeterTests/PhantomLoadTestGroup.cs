/*
 * A group of phantom load tests tied to one setup. Its Builder keeps one builder per test;
 * PostBuild builds each of them, points the test's TestGroup back at the new group and adds it to
 * the group's Tests list. CreateCopy delegates to AutoCreateCopy.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.EfCore.Merge;

namespace ObveDex.Data.Entities.Tests.MeterTests
{
    public class PhantomLoadTestGroup : TestBase, ICopyable<PhantomLoadTestGroup>
    {
        public virtual PhantomLoadSetup Setup { get; internal set; }

        public virtual IEnumerable<PhantomLoadTest> Tests { get; internal set; } = new List<PhantomLoadTest>();

        public PhantomLoadTestGroup CreateCopy() => ((ICopyable<PhantomLoadTestGroup>)this).AutoCreateCopy();

        public class Builder : TestBase.Builder<PhantomLoadTestGroup>
        {
            public PhantomLoadSetup Setup { get; set; }

            public ICollection<PhantomLoadTest.Builder> Tests { get; } = new List<PhantomLoadTest.Builder>();

            public Builder()
            {
            }

            protected override PhantomLoadTestGroup MakeInstance()
            {
                return new PhantomLoadTestGroup();
            }

            protected override void PostBuild(PhantomLoadTestGroup entity)
            {
                base.PostBuild(entity);

                entity.Setup = Setup;

                // set relationship(s)
                var tests = entity.Tests as ICollection<PhantomLoadTest>;
                // This relies on Tests still being the List made by its initializer; for any other
                // enumerable the cast above gives null.
                foreach (var tb in Tests)
                {
                    var t = tb.Build();
                    // Setting the back-reference here means both sides of the relationship are
                    // filled when the group is returned.
                    t.TestGroup = entity;
                    tests.Add(t);
                }
            }
        }
    }
}
