/*
 * Builds store links for an app. A static table maps each PlathformType and TemplateType pair to a
 * format string with a {0} slot, and GetPath fills that slot with the app identifier.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Common.Helper
{
    public static class AppPathHelper
    {
        public enum PlathformType
        {
            IOS,
            GooglePlay,
            Amazon
        }

        public enum TemplateType 
        {
            Internal,
            HTTP
        }

        /// <summary>
        /// Filled once by the static constructor, and nothing in this class changes it afterward.
        /// </summary>
        private static readonly Dictionary<PlathformType, Dictionary<TemplateType, string>> _Templates;

        static AppPathHelper()
        {
            // Every platform gets both template types, so a lookup misses only for enum values
            // cast from numbers outside the declared members.
            _Templates = new Dictionary<PlathformType, Dictionary<TemplateType, string>>
            {
                {
                    PlathformType.IOS,
                    new Dictionary<TemplateType, string>
                    {
                        {TemplateType.Internal, "http://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id={0}"},
                        {TemplateType.HTTP, "https://itunes.apple.com/app/id{0}?mt=8"}
                    }
                },
                {
                    PlathformType.GooglePlay,
                    new Dictionary<TemplateType, string>
                    {
                        {TemplateType.Internal, "market://details?id={0}"},
                        {TemplateType.HTTP, "https://play.google.com/store/apps/details?id={0}"}
                    }
                },
                {
                    PlathformType.Amazon,
                    new Dictionary<TemplateType, string>
                    {
                        {TemplateType.Internal, "amzn://apps/android?asin={0}"},
                        {TemplateType.HTTP, "http://www.amazon.com/gp/mas/dl/android?asin={0}"}
                    }
                }
            };
        }

        public static string GetPath(PlathformType plathformType, TemplateType templateType, string appIdentifier)
        {
            // A missing pair returns string.Empty instead of throwing. Otherwise string.Format
            // replaces {0}: for example, GooglePlay with HTTP and "com.x" yields the HTTP template
            // with "com.x" in it. A null identifier is formatted as empty text.
            return !_Templates.ContainsKey(plathformType) || !_Templates[plathformType].ContainsKey(templateType)
                ? string.Empty
                : string.Format(_Templates[plathformType][templateType], appIdentifier);
        }
    }
}
