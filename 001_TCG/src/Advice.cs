/*
 * Button handler that loads the scene at build index 1.
 */
using UnityEngine;

public class Advice : MonoBehaviour {
    public void EntryGame()
    {
        Application.LoadLevel(1);
    }
}
