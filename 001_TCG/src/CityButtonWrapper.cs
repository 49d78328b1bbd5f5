/*
 * Keeps the scene paths and building names for the main-menu city buttons. SetLocked switches a
 * button between clickable and locked.
 */
using UnityEngine;

public class CityButtonWrapper
{
    public static string m_strCityDir = @"/UI Root/LayoutMainMenu/MainWidget/ButtonWidget/ButtonDownPanel/Child";
    public static string m_strActive = @"/ActiveBtn";
    public static string m_strLock = @"/LockState";

    private GameObject m_ActiveObj = null;
    private GameObject m_LockObj = null;

    private string[] strCityBuildingName =
    {
        @"Battle",
        @"Other",
        @"DeckStore",
        @"Shop",
        @"Guild",
        @"Deck"
    };

    public CityButtonWrapper(MainMenuToggleType cityBuilding, UIEventListener.VoidDelegate activeCallBack, UIEventListener.VoidDelegate lockCallBack = null, UIEventListener.BoolDelegate pressCallBack = null)
    {
    }

    public void SetLocked(bool locked)
    {
        // Locking turns off the collider so the button stops taking clicks and shows the lock
        // marker. Unlocking reverses both.
        m_ActiveObj.GetComponent<BoxCollider>().enabled = !locked;
        m_LockObj.SetActive(locked);
    }

}
