/*
 * Declares an Entity Framework Core migration class whose only shown member is an empty public
 * parameterless constructor.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Tordenia.Data.Sqlite;

namespace Tordenia.Data.Sqlite.Migrations
{
    public partial class AddedMeterNumberToSiteDescription : Migration
    {
        public AddedMeterNumberToSiteDescription()
        {
        }
    }
}
