/*
 * Copies values between an object's properties and a string-keyed dictionary by reflection.
 * AsDictionary reads properties into a dictionary keyed by property name, and ToObject builds a
 * new instance and writes each entry to the property with the same name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PrilaZa.Helpers
{
    public static class ObjectExtensions
    {
        public static T ToObject<T>(this IDictionary<string, object> source)
            where T : class, new()
        {
            var someObject = new T();
            var someObjectType = someObject.GetType();
            
            foreach (var item in source)
            {
                // A key with no matching public property makes GetProperty return null and the
                // call throw, and a value of the wrong type makes SetValue throw
                // ArgumentException.
                someObjectType
                         .GetProperty(item.Key)
                         .SetValue(someObject, item.Value, null);
            }
            
            return someObject;
        }

        public static IDictionary<string, object> AsDictionary(
            this object source,
            BindingFlags bindingAttr = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance)
        {
            return source.GetType().GetProperties(bindingAttr).ToDictionary
            (
                propInfo => propInfo.Name,
                propInfo => propInfo.GetValue(source, null)
            );
           
        }
    }
}
