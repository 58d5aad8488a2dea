/*
 * Attaches an optional short and long option name to a property, each null when not given; the
 * base ParseOpt does nothing, leaving behaviour to overrides.
 */
using System;
using System.Reflection;

namespace Zaldefen.Common.Util.Cli
{
    [AttributeUsage(AttributeTargets.Property)]
    public class OptionAttribute : Attribute
    {
        public string? ShortOpt { get; }

        public string? LongOpt { get; }

        public OptionAttribute(string? sOpt = null, string? lOpt = null)
        {
            this.ShortOpt = sOpt;
            this.LongOpt = lOpt;
        }

        public virtual void ParseOpt(PropertyInfo pInfo)
        { }
    }
}
