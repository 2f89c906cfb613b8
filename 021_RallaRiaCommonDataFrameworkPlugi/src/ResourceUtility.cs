using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers
{
    public static class ResourceUtility
    {
        /// <summary>
        /// Converts named resources to proper resource names
        /// </summary>
        /// <param name="resourceName">Type of Resource</param>
        /// <returns>Resource Name</returns>
        private static string GetResourceName(string resourceName)
        {
            // Resource keys cannot hold spaces, so a name like "Setup Core" is looked up as
            // "Setup_Core".
            return resourceName.Replace(" ", "_");
        }
        
        /// <summary>
        /// Gets the string resource for corresponding DataCard XML from ProtobufResource
        /// </summary>
        /// <param name="resource">Resource Type</param>
        /// <returns>Internal DataCard string</returns>
        public static string GetResource(string resource)
        {
            var resourceId = GetResourceName(resource);
            // An unknown key makes GetObject return null, so ToString throws a
            // NullReferenceException here before the empty check below can raise its
            // ArgumentException.
            var resourceString = ProtobufResource.ResourceManager.GetObject(resourceId).ToString();
            if (string.IsNullOrEmpty(resourceString))
            {
                throw new ArgumentException("Data card " + resource + " is not part of data cards resources.");
            }
            
            return resourceString;
        }
    }
}
