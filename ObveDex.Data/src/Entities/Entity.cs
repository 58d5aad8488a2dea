/*
 * Declares two small capability interfaces: one with a settable enabled flag, one exposing a
 * read-only factory flag.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.Entities;
using ObveDex.Data;
using System.Runtime.InteropServices.ComTypes;
using Newtonsoft.Json;

namespace ObveDex.Data.Entities;

public interface IToggleEnabled
{
    bool IsEnabled { get; set; }
}

public interface IFactoryLockable
{
    bool IsFactory { get; }
}
