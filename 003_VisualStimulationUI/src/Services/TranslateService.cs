/*
 * Looks up localized strings in the assembly's embedded text resources, using the culture
 * currently selected through the Multilingual plugin.
 */
using Plugin.Multilingual;
using System;
using System.Reflection;
using System.Resources;
using VisualStimulation.Core.Services.Interfaces;


namespace VisualStimulation.UI.Services
{
    public class TranslateService : ITranslateService
    {
        private const string ResourceId = "VisualStimulation.UI.Resources.TextResources";

        /// <summary>
        /// Lazy delays creating the resource manager until the first lookup and shares that one
        /// instance across every TranslateService.
        /// </summary>
        internal static readonly Lazy<ResourceManager> ResourceManager = new Lazy<ResourceManager>(() =>
            new ResourceManager(ResourceId, typeof(TranslateService).GetTypeInfo().Assembly));

        public string Translate(string resourceKey)
        {
            return GetResource(resourceKey);
        }

        internal static string GetResource(string resourceKey)
        {
            var ci = CrossMultilingual.Current.CurrentCultureInfo;
            // GetString returns null for a key that is not found.
            return ResourceManager.Value.GetString(resourceKey, ci);
        }
    }

}
