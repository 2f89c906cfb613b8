/*
 * Adds an object to the Documents list whose generic element type matches the object's runtime
 * type or a given base type. The list is found by reflection on each call, with no caching or
 * locking.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class DocumentsExtensions
    {
        public static void AddToCollection(this Documents documents, object objectToEvaulate, Type baseType = null)
        {
            // Pass baseType when the object is a subtype kept in its parent's list, because
            // matching is by exact full name.
            var type = baseType ?? objectToEvaulate.GetType();
            var collection = documents.GetCollectionForObject(type);

            if (collection == null)
            {
                throw new InvalidOperationException("could not find related collection in documents");
            }

            // Add is invoked by reflection because the list's element type is known only at
            // runtime.
            collection.GetType().GetMethod("Add").Invoke(collection, new[] { objectToEvaulate });
        }

        private static object GetCollectionForObject(this Documents documents, Type type)
        {
            var propertyInfo = documents.GetType().GetProperties()
                .Where(x => x.PropertyType.GenericTypeArguments.Any())
                .SingleOrDefault(x => x.PropertyType.GetGenericArguments().First().FullName == type.ToString());

            return propertyInfo?.GetValue(documents);
        }
    }
}
