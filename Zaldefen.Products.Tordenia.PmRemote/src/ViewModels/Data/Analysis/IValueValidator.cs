/*
 * Checks a single value of type T and returns true when it passes.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Analysis;

public interface IValueValidator<T>
{
    bool Validate(T toValidate);

}
