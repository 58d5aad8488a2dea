using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;


#nullable disable

namespace Tordenia.Data.Sqlite.Migrations
{
    public partial class AddMta15zServices : Migration
    {
    }
}
