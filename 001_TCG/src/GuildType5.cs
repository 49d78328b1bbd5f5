/*
 * On Start, fills two label texts under MainWidget/Icon5 with messages that MessageManager looks
 * up by ID.
 */
using UnityEngine;

public class GuildType5 : MonoBehaviour
{
    void Start()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Icon5/Sprite1/Label").text = MessageManager.Instance.GetMessageInfo(9000);
        MGUtility.GetCompt<UILabel>(gameObject, "MainWidget/Icon5/Sprite2/Label").text = MessageManager.Instance.GetMessageInfo(9001);
    }
}
