/*
 * Base for battle participants; holds only which player type this is.
 */
using UnityEngine;

public class IPlayer
{
    public GameDefine.PLAYER_TYPE m_playerType;

    public IPlayer()
    {

    }
}
