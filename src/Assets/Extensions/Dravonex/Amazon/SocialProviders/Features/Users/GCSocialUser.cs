/*
 * Adapts a GameCircle player object to the shared social user type, reading the ID and alias from
 * it on each access.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using UnityEngine;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users
{
        public class GCSocialUser : SocialUser
        {
                private readonly AGSPlayer player;

                /// <summary>
                /// A null player makes every property except Avatar throw.
                /// </summary>
                public GCSocialUser(AGSPlayer player) : base(SocialPlatformType.GameCircle)
                {
                        this.player = player;
                }

                public override string ID
                {
                        get { return player.playerId; }
                }

                public override string Name
                {
                        // Name and Nickname both return the player's alias.
                        get { return player.alias; }
                }

                public override string Nickname
                {
                        get { return player.alias; }
                }

                public override Texture2D Avatar
                {
                        get
                        {
                                // Each read logs an error and returns null, so callers must handle
                                // a missing avatar.
                                DebugController.Instance.LogError("GameCircle social user's avatar not supported");
                                return null;
                        }
                }
        }
}
