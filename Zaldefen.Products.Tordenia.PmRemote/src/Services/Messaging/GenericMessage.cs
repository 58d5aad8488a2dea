/*
 * Base message whose Content is set once in the constructor and is read-only afterwards.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.Messaging;

public class GenericMessage<T>
{
	public T Content { get; }

	public GenericMessage(T content)
	{
		Content = content;
	}
}
