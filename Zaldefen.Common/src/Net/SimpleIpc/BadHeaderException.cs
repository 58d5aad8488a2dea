/*
 * Exception carrying a message of type T together with the names of the headers judged bad; the
 * two-argument constructor uses the shared bad-headers error text.
 */
using Zaldefen.Common.Util;

namespace Zaldefen.Common.Net.SimpleIpc;

using System.Collections.Generic;

public class BadHeaderException<T> : SipcException<T> where T : ISipcMessage
{
    private readonly ICollection<string> badHeaders;
    public ICollection<string> BadHeaders => badHeaders;
    public BadHeaderException(T badMessage, ICollection<string> badHeaders) 
        : base(badMessage, SipcErrorStrings.BadHeaders) => this.badHeaders = badHeaders;
    public BadHeaderException(T badMessage, ICollection<string> badHeaders, string message)
        :base(badMessage, message) => this.badHeaders = badHeaders;
}
