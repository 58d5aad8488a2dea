/*
 * Concrete context type that adds nothing to TordeniaDbContext beyond a parameterless constructor.
 */
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;

namespace ObveDex.Data.Services  {
    internal class MsSqlDbContext : TordeniaDbContext {
        public MsSqlDbContext() : base()  {
        }

    }
}
