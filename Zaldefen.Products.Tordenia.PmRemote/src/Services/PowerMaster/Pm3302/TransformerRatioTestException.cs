/*
 * Wraps a transformer-test result code in an exception whose message names the code and whose
 * localized error texts come from TransformerTestErrorExtensions.
 */
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

public class TransformerRatioTestException : PowermasterException
{
   public I3302TransformerTestProvider.TransformerTestResult Code
   { get; }

   /// <summary>
   /// The cast accepts any integer, so a value the enum does not define still produces an
   /// exception, and its message may show the raw number.
   /// </summary>
   public TransformerRatioTestException( int code ) : this( (I3302TransformerTestProvider.TransformerTestResult)code )
   {
   }

   public TransformerRatioTestException( I3302TransformerTestProvider.TransformerTestResult code ) :
      this( $"Transformer test resulted in error code {code}" )
   {
      Code = code;
   }

   /// <summary>
   /// Constructors without a code leave Code at its default enum value, and GetLocalizedErrors then
   /// receives that value.
   /// </summary>
   public TransformerRatioTestException()
   {
   }

   public TransformerRatioTestException( string message ) : base(message)
   {
   }

   public TransformerRatioTestException( string message, Exception inner ) : base( message, inner )
   {
   }


   public IReadOnlyCollection<string> GetLocalizedErrors() => TransformerTestErrorExtensions.GetLocalizedErrors( Code );
}
