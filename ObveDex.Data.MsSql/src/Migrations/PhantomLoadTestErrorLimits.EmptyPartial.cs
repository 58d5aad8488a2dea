namespace ObveDex.Data.MsSql.Migrations;

using ObveDex.Data.MsSql;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

public partial class PhantomLoadTestErrorLimits : Migration
{
}
