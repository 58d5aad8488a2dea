/*
 * Contract for creating TordeniaDbContext instances, with a connection test that reports Success,
 * Failure or VersionMismatch.
 */
using ObveDex.Data.EfCore;

namespace ObveDex.Data.Services
{
    public interface IDbProivderFactory
    {
        DbConnectionStatus TestConnection();
        TordeniaDbContext GetConnection();
        /// <summary>
        /// This overload accepts nullable DbContextOptions.
        /// </summary>
        TordeniaDbContext GetConnection(Microsoft.EntityFrameworkCore.DbContextOptions<TordeniaDbContext>? opts);

        public enum DbConnectionStatus
        {
            Success,
            Failure,
            VersionMismatch
        }
    }
}
