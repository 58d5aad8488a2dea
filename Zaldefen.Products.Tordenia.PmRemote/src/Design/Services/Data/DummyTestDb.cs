/*
 * Builds a context over a named in-memory database and seeds it with sample transformers and
 * meters when the first instance is constructed.
 */
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;

public sealed class DummyTestDb
    : TordeniaDbContext
{
    static readonly DbContextOptions<TordeniaDbContext> options = new DbContextOptionsBuilder<TordeniaDbContext>().UseInMemoryDatabase("DummyTestDb").Options;
    static readonly object seedLock = new();
    static bool seeded;

    public DummyTestDb()
        : base(options)
    {
        lock (seedLock)
        {
            if (!seeded)
            {
                this.AddComponentData();
                seeded = true;
            }
        }
    }
}
