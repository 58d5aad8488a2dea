/*
 * Has no members, so only the message's type carries meaning.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.Messaging.Database;

public class NotifyDbUpdate { }
