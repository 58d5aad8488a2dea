/*
 * Contract for turning one imported data row into an entity of type T.
 */
namespace ObveDex.Data.EfCore.Import;

public interface IEntityImporter<T>
{
    T CreateEntityFromImportData(EntityImportData data);
}
