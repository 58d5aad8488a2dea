using System.ComponentModel.DataAnnotations;
using Zaldefen.Common;
using Zaldefen.Common.Collections;
using Zaldefen.Common.IO;
using Zaldefen.Common.Math.Accumulators;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Common.Util.Validation;

namespace Tests.Base;

public class CommonTests
{
    [Fact]
    public void Snowflake_DefaultGenerator_GivesUniqueIncreasingIds()
    {
        Assert.True(IDGeneratorService.GenerateID() > 0);
        var generator = new SnowflakeIDGenerator();
        long last = 0;
        // More than the 4096 IDs one millisecond holds, so the sequence wraps at least once.
        for (int i = 0; i < 10000; i++)
        {
            long id = generator.GetUniqueID();
            Assert.True(id > last);
            last = id;
        }
    }

    [Fact]
    public void ListValuedDictionary_CountsValues_AndTreatsEmptiedKeysAsAbsent()
    {
        var dict = new ListValuedDictionary<string, int> { { "a", 1 }, { "a", 1 }, { "b", 2 } };
        Assert.Equal((3, 2), (dict.Count, dict.KeyCount));
        Assert.True(dict.Remove("b", 2));
        Assert.False(dict.Contains("b"));
        Assert.False(dict.TryGetValue("b", out _));
        dict.Add("b", 3);
        Assert.Equal(new[] { 3 }, dict["b"]);
        Assert.Equal(new[] { ("a", 1), ("a", 1), ("b", 3) }, dict.Select(p => (p.Key, p.Value)));
    }

    [Fact]
    public void Accumulators_TrackMaxMinAndAverage()
    {
        Assert.Equal(5, (int)new Max<int>(3, 5));
        var max = new Max();
        var changes = 0;
        max.ValueChanged += (_, _) => changes++;
        max.Accumulate(-2.0);
        max.Accumulate(-7.0);
        Assert.Equal((-2.0, 2, 1), ((double)max, max.Count, changes));
        Assert.Equal(-7.0, new Min(4, -7, 1).Value);
        var bounded = new BoundedAverage();
        bounded.Accumulate(2.0, 4.0, 9.0);
        Assert.Equal((2.0, 9.0, 5.0), (bounded.Min, bounded.Max, bounded.Average));
    }

    private class Site { [Minimum(5)] public int Meters { get; set; } }

    [Fact]
    public void ResxStrings_AreEmbedded_ForSipcErrorsAndValidation()
    {
        Assert.Equal("Client Pipe has been closed.", new ClientClosedException().Message);
        var results = new List<ValidationResult>();
        var site = new Site { Meters = 3 };
        Assert.False(Validator.TryValidateObject(site, new ValidationContext(site), results, true));
        Assert.Equal("The field Meters must be greater than 5.", results.Single().ErrorMessage);
    }

    [Fact]
    public void JsonSaveSystem_SavesAndLoads_APlainFileName()
    {
        var name = $"jss-{Guid.NewGuid():N}.json";
        var saves = new JsonSaveSystem<Site>();
        try
        {
            Assert.True(saves.Save(new[] { new Site { Meters = 7 } }, name));
            Assert.True(saves.Load(out IEnumerable<Site> list, name));
            Assert.True(saves.Save(new Site { Meters = 8 }, name));
            Assert.True(saves.Load(out Site one, name));
            Assert.Equal((7, 8), (list.Single().Meters, one.Meters));
        }
        finally { File.Delete(name); }
    }

    [Fact]
    public void LineMessageWriter_Response_SendsContentJustWritten()
    {
        var content = new MemoryStream();
        content.Write("reading"u8);
        var wire = new MemoryStream();
        new LineMessageWriter(wire).WriteResponse(new SipcResponse(0) { Content = content }, "t1");
        wire.Position = 0;
        var rsp = new LineMessageReader(wire).GetNextResponse();
        Assert.Equal("reading"u8.ToArray(), ((MemoryStream)rsp.Content).ToArray());
    }

    [Fact]
    public void AesCryptoStream_ReadsBackWhatItWrote()
    {
        var plain = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
        var wire = new MemoryStream();
        new AESCryptoStream(wire).Write((byte[])plain.Clone(), 0, plain.Length);
        Assert.NotEqual(plain, wire.ToArray());
        wire.Position = 0;
        var back = new byte[plain.Length];
        Assert.Equal(plain.Length, new AESCryptoStream(wire).Read(back, 0, back.Length));
        Assert.Equal(plain, back);
    }
}
