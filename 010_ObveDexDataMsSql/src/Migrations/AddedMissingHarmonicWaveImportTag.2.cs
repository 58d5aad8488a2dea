using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations
{
    public partial class AddedMissingHarmonicWaveImportTag : Migration
    {
    }
}
