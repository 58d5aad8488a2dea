/*
 * Contract for turning any object into a string.
 */
namespace ObveDex.Data.MsSql.Services
{
    public interface IDataFormatter
    {
        String Format(Object toFormat);
    }
}
