/*
 * Empty component: its Start method does nothing, so attaching it has no runtime effect.
 */
using UnityEngine;

public class GizmosTools : MonoBehaviour {

    // Use this for initialization
    void Start () {
    
    }
    
}
