using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Tests
{
    /// <summary>
    /// A class that completely encapsulates the detail portion of TORDENIA test output.
    /// </summary>
    public abstract class TestBase : EntityBase, IPrintableTest
    {
        /// <summary>
        /// The constructor is protected internal, so instances come from derived types or from the
        /// builders in this assembly.
        /// </summary>
        protected internal TestBase() { }
        [JsonProperty]
        virtual public MasterTestRecord MasterTestRecord { get; set; }

        public abstract class Builder<T> : EntityBase.Builder<T> where T : TestBase
        {
            internal Builder() { }

            /// <summary>
            /// This adds nothing over the base; derived builders override it to copy their own
            /// settings onto the built object.
            /// </summary>
            protected override void PostBuild(T t)
            {
                base.PostBuild(t);
            }
        }
    }
}
