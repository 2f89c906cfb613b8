/*
 * Extension methods that reach a Catalog's typed lists by element type. Reflection finds the list
 * property whose generic argument matches T, or T's base type, and caches that property per type.
 * Adds and queries lock the list object itself, so callers of these methods on the same list run
 * one at a time. Query filters get a List<T> and run inside that lock. FindDeviceConfiguration
 * instead locks the configuration list directly and joins it against device elements by context.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class CatalogExtensions
    {
        /// <summary>
        /// Maps an element type to the catalog property that holds its list. Only the PropertyInfo
        /// is stored, and its value is read from whichever catalog is passed, so one cache serves
        /// every catalog.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, PropertyInfo> CollectionPropertiesByType = new ConcurrentDictionary<Type, PropertyInfo>();

        public static void AddToCollection<T>(this Catalog catalog, T objectToEvaulate)
        {
            IList collectionFromCatalog = GetCollectionFromCatalog<T>(catalog);
            lock (collectionFromCatalog)
            {
                collectionFromCatalog.Add(objectToEvaulate);
            }
        }

        public static T FindBy<T>(this Catalog catalog, Func<List<T>, T> filter)
        {
            IList collectionFromCatalog = GetCollectionFromCatalog<T>(catalog);
            lock (collectionFromCatalog)
            {
                // The filter runs inside the lock and must not call back into the catalog for the
                // same type while holding it. A base type's collection is filtered by its T items.
                return filter(collectionFromCatalog as List<T> ?? collectionFromCatalog.OfType<T>().ToList());
            }
        }

        public static IEnumerable<T> FindBy<T>(this Catalog catalog, Func<List<T>, IEnumerable<T>> filter)
        {
            IList collectionFromCatalog = GetCollectionFromCatalog<T>(catalog);
            lock (collectionFromCatalog)
            {
                // ToList runs inside the lock, so a deferred Where returned by the filter is
                // evaluated before the lock is released and not later by the caller.
                return filter(collectionFromCatalog as List<T> ?? collectionFromCatalog.OfType<T>().ToList()).ToList();
            }
        }

        public static T FindDeviceConfiguration<T>(this Catalog catalog, Guid id, Context context) where T : DeviceElementConfiguration
        {
            lock (catalog.DeviceElementConfigurations)
            {
                // Returns null when nothing matches, and a match that is not a T throws
                // InvalidCastException. Only the configuration list is locked; DeviceElements is
                // read without a lock.
                return (T)catalog.DeviceElementConfigurations.FirstOrDefault(x => x.Id.FindRallaRiaId() == id && catalog.DeviceElements.Any(de => de.Id.ReferenceId == x.DeviceElementId && de.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == context.ToString())));
            }
        }

        private static IList GetCollectionFromCatalog<T>(Catalog catalog)
        {
            Type index = typeof(T);
            PropertyInfo property;
            CatalogExtensions.CollectionPropertiesByType.TryGetValue(index, out property);
            if (property != null)
                return property.GetValue(catalog) as IList;
            IList collectionForObject = GetCollectionForObject(catalog, index);
            if (collectionForObject == null)
            {
                // Falls back one level only: if T has no list but its direct base type does, the
                // base list is used. The cache entry is stored under the base type, so T itself
                // misses the cache on each call.
                collectionForObject = GetCollectionForObject(catalog, index.BaseType);
                if (collectionForObject == null)
                    throw new InvalidOperationException("could not find related collection in catalog");
            }
            return collectionForObject;
        }

        private static IList GetCollectionForObject(Catalog catalog, Type type)
        {
            var propertyInfo = catalog.GetType().GetProperties()
                .Where(x => x.PropertyType.GenericTypeArguments.Any())
                .SingleOrDefault(x => x.PropertyType.GetGenericArguments().First().FullName == type.ToString());

            if (propertyInfo != null)
            {
                CatalogExtensions.CollectionPropertiesByType.TryAdd(type, propertyInfo);
                return propertyInfo.GetValue(catalog) as IList;
            }
            return null;
        }
    }
}
