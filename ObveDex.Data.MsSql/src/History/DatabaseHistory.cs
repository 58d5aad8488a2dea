namespace ObveDex.Data.MsSql.History
{
    // A record of a version in the database's state
    public class DatabaseHistory
    {
        /// <summary>
        /// Identifies one database version.
        /// </summary>
        public string Name { get; set; }

        public DatabaseHistory() { }
    }
}
