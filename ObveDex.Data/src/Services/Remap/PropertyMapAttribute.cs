/*
 * Marks a property for ObjectMapperExtension.MapToObject: Ignore skips the property, and
 * PropertyToMapTo names the destination property that receives its value.
 */
using System;

namespace ObveDex.Data.Services.Remap
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyMapAttribute: Attribute
    {
        public PropertyMapAttribute(bool ignore = false, string mapTo = "")
        { 
            PropertyToMapTo = mapTo;
            Ignore = ignore;
        }
        public string PropertyToMapTo { get; set; }
        public bool Ignore { get; set; }
    }
}
