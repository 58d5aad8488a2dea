/*
 * Base exception for instrument faults, adding nothing beyond the three standard exception
 * constructors.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

public class PowermasterException : Exception
{
   public PowermasterException()
   {
   }

   public PowermasterException(string message) : base(message)
   {
   }

   public PowermasterException(string message, Exception inner) : base(message, inner)
   {
   }
}
