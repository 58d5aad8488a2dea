/*
 * Wraps IMeterTestData as Content through GenericMessage and adds flags for the final update and
 * the end of an interval. TotalTimeRemaining starts at zero unless it is set.
 */
using System;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.Messaging;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

public class RegistrationDataUpdateMessage : GenericMessage<IMeterTestData>
{
    public bool IsFinal { get; init; }
    public bool EndOfInterval { get; init; }
    public TimeSpan TotalTimeRemaining { get; init; } = TimeSpan.Zero;
    public RegistrationDataUpdateMessage(IMeterTestData data) : base(data) { }
}
