/*
 * Base for component test entities that carry a JSON-serialized Comment. Its generic Builder's
 * PostBuild runs the base step and then copies Comment, so derived builders call base.PostBuild to
 * keep it.
 */
using Newtonsoft.Json;
using Zaldefen.Common;

namespace ObveDex.Data.Entities.Componants
{
    public class PrmComponentTest : EntityBase, ITordeniaEntity, IPrintableTest
    {
        [JsonProperty]
        public string Comment { get; set; }

        public new abstract class Builder<T> : EntityBase.Builder<T> where T : PrmComponentTest
        {
            public string Comment { get; set; }

            protected override void PostBuild(T entity) {
                base.PostBuild(entity);
                entity.Comment = Comment;
            }

        }
    }
}
