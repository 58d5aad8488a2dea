/*
 * Owned PT ratio detail row whose constructor gives each new instance a generated Id. The EF Core
 * Owned attribute marks it as an owned type that is reached through its owner rather than as an
 * entity of its own.
 */
using Zaldefen.Common;

namespace ObveDex.Data.Entities.Tests.TransformerTests;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

[Owned]
public class PtRatioTestDetail : TransformerRatioTestDetail
{
    public PtRatioTestDetail() =>
        Id = IDGeneratorService.GenerateID();
}
