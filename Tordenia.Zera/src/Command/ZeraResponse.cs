/*
 * Response classes store the reply text in RawResponse and carry a ValidResponse flag that starts
 * true. A subclass's ParseResponse runs its own check first and then calls the base method, which
 * stores the raw text.
 */
namespace Tordenia.Zera.Command
{
    public class ZeraResponse
    {
        public virtual void ParseResponse(string toParse)
        {
            RawResponse = toParse;
        }
        public bool ValidResponse { get; set; } = true;
        public string RawResponse { get; set; } = "";
    }

    public class ZeraGetDriveDataResponse : ZeraResponse
    {
        public override void ParseResponse(string toParse)
        {
            base.ParseResponse(toParse);
        }
    }

    public class ZeraPhaseEnableResponse : ZeraResponse
    {
        public override void ParseResponse(string toParse)
        {
            // A reply that does not contain SOKUI is marked invalid, but the base call still
            // stores its raw text.
            if (toParse.Contains("SOKUI") == false)
                ValidResponse = false;
            base.ParseResponse(toParse);
        }
    }

    public class ZeraSetPhaseResponse : ZeraResponse
    {
    }

    public class ZeraTestStatusResponse : ZeraResponse
    {
        public override void ParseResponse(string toParse)
        {
            using (var sr = new StringReader(toParse))
            {
                var s1 = sr.Read();
            }

            base.ParseResponse(toParse);
        }
    }
}
