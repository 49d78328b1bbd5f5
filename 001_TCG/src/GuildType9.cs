/*
 * On Start, sets the captions of five button labels from MessageManager messages looked up by ID:
 * the shop button, a top-level active button, and the active buttons under ChildBattle, ChildDeck
 * and ChildFuBen.
 */
using UnityEngine;

public class GuildType9 : MonoBehaviour
{
    void Start()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "Shopbtn/Label").text = MessageManager.Instance.GetMessageInfo(6000);
        MGUtility.GetCompt<UILabel>(gameObject, "ChildBattle/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6004);
        MGUtility.GetCompt<UILabel>(gameObject, "ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6106);
        MGUtility.GetCompt<UILabel>(gameObject, "ChildDeck/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6002);
        MGUtility.GetCompt<UILabel>(gameObject, "ChildFuBen/ActiveBtn/Label").text = MessageManager.Instance.GetMessageInfo(6003);
    }

}
