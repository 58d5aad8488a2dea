using Microsoft.EntityFrameworkCore.Migrations;

namespace ObveDex.Data.MsSql.Migrations
{
    public partial class RequireAssetSerialNotNull : Migration
    {
        /// <summary>
        /// EF Core creates migrations through this parameterless constructor.
        /// </summary>
        public RequireAssetSerialNotNull()
        {
        }
    }
}
