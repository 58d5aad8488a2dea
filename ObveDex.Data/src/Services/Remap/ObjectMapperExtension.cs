using System;

namespace ObveDex.Data.Services.Remap
{
    public static class ObjectMapperExtension
    {
        /// <summary>
        /// This function will take the source object and map its properties to the destination object
        /// </summary>
        /// <param name="soruceObj">Object we will use as the base for mapping</param>
        /// <param name="destinationObj">Object we are mapping to; in this case this is the object we want loaded</param>
        public static void MapToObject(this object soruceObj, object destinationObj)
        {
            foreach (var item in soruceObj.GetType().GetProperties())
            {
                var mapToPropertyName = item.Name;
                var propertyMapAttribute = (PropertyMapAttribute)Attribute.GetCustomAttribute(item, typeof(PropertyMapAttribute));
                if (propertyMapAttribute != null)
                {
                    mapToPropertyName = propertyMapAttribute.PropertyToMapTo;
                    if (propertyMapAttribute.Ignore)
                    {
                        continue;
                    }
                }
                if (destinationObj.GetType().GetProperty(mapToPropertyName) != null)
                {
                    destinationObj.GetType().GetProperty(mapToPropertyName).SetValue(destinationObj, item.GetValue(soruceObj));
                }
            }

        }
    }
}
