/*
 * Component kinds are numbered explicitly from 1, so the default value 0 matches no member.
 */
namespace ObveDex.Data.Entities.Componants;

public enum ComponentTypes
{
    Meter = 1,
    CT = 2,
    PT = 3,
    Standard = 4,
    Probe = 5
}
