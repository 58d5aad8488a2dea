/*
 * Builds a context over a named in-memory database and seeds it with sample transformers and
 * meters each time an instance is constructed.
 */
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;

public sealed class DummyTestDb
    : TordeniaDbContext
{
    static readonly DbContextOptions<TordeniaDbContext> options = new DbContextOptionsBuilder<TordeniaDbContext>().UseInMemoryDatabase("DummyTestDb").Options;

    public DummyTestDb()
        : base(options)
    {
        this.AddComponentData();
    }
}
