// Stand-in for the NGUI toolkit: UIButtonMessage, a click bound in the prefab: on click it sends its
// function name to its target (its own object when none), with the clicked object as argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (enabled && !string.IsNullOrEmpty(functionName)) (target != null ? target : gameObject).SendMessage(functionName, gameObject);
    }
}
