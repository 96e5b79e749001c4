/*
 * Holds a player's Guid ID together with an integer config version number.
 */
using System;

namespace Config
{
    public class PlayerConfigVersion
    {
        public Guid PlayerId;

        public int Version;
    }
}
