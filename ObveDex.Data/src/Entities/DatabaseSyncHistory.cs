/*
 * Entity that records one database sync attempt: when it ran, against which server, and whether it
 * succeeded.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ObveDex.Data.Entities
{
    public class DatabaseSyncHistory : ITordeniaEntity
    {

        /// <summary>
        /// The database does not generate this key, so the caller must assign Id before saving.
        /// </summary>
        [JsonProperty]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key, Required]
        public long Id { get; set; }
        public DateTime SyncDate { get; set; }
        public string ServerAddress { get; set; }
        public bool SyncSuccess { get; set; }
    }
}
