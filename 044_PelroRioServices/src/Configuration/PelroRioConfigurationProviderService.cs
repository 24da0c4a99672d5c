/*
 * Exposes per-entity configuration lookups as a service: the configuration name and entity ID go
 * to the shared PELRORIO_ENTITY_CONFIG instance, and its boolean or text value is returned
 * unchanged. Any failure is rethrown wrapped in PelroRioServiceException and logged to disk.
 */
using System;
using System.ServiceModel;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;


namespace PelroRio.Services.Configuration
{
    public class PelroRioConfigurationProviderService : IPelroRioConfigurationProviderService
    {
        public PelroRioConfigurationProviderService()
        {
            
        }        
    
        /// <summary>
        /// The boolean and text lookups use the same name and entity key through separate instance
        /// methods.
        /// </summary>
        public bool GetBoolValue(string ConfigurationName, int EntityID)
        {
            try
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue(ConfigurationName, EntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public string GetTextValue(string ConfigurationName, int EntityID)
        {
            try
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(ConfigurationName, EntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
    }
}
