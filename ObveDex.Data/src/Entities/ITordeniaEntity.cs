/*
 * Marker interfaces for the data entities: ITordeniaEntity tags every stored entity (the CSV
 * importers hand their results back as a list of them), IPrintableTest tags test records that the
 * report printer can print. Neither carries members.
 */
namespace ObveDex.Data.Entities;

public interface ITordeniaEntity
{
}

public interface IPrintableTest
{
}
