/*
 * Presents a Game Center player template as a shared social user. The ID, display name, alias and
 * avatar texture are each read from the template when accessed.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using UnityEngine;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users {
    public class GCSocialUser : SocialUser {
        #region Fields
        private GameCenterPlayerTemplate template;
        #endregion

        public GCSocialUser(GameCenterPlayerTemplate template) 
            : base(SocialPlatformType.GameCenter) {
            this.template = template;
        }

        #region Properties
        public override string ID { 
            get { return template.playerId; }
        }

        public override string Name {
            get { return template.displayName; }
        }

        /// <summary>
        /// Nickname maps to the template's alias, while Name maps to its display name.
        /// </summary>
        public override string Nickname {
            get { return template.alias; }
        }

        public override Texture2D Avatar {
            get { return template.avatar; }
        }
        #endregion
    }
}
