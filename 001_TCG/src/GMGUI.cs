/*
 * Draws a debug panel whose text field feeds two buttons that split the typed text into a command
 * and a parameter and send them through the NetSender singleton, one as a general command and one
 * as a battle command; a third button removes the panel.
 */
using UnityEngine;

public class GMGUI : MonoBehaviour {

    private string text = string.Empty;
    private string text2 = string.Empty;
    // Use this for initialization

    void Start () {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        // The returned string is stored back each frame, which keeps typed input between frames.
        text = GUI.TextField(new Rect(0, 0, 150, 40), text);
        if (GUI.Button(new Rect(0, 50, 80, 40), "GM命令", "button"))
        {
            SendCmd();
        }
        if (GUI.Button(new Rect(80, 50, 80, 40), "战斗命令", "button")) {
            SendCmdBattle();
        }
        if (GUI.Button(new Rect(0, 100, 80, 40), "Hide GM", "button"))
        {
            // Destroys only this component, not its GameObject, so the panel stops drawing.
            GameObject.DestroyImmediate(this);
        }
    }

    void SendCmd()
    {
        Debug.Log(text);
        string cmd = text;
        string param = string.Empty;
        // For "add 5 7", cmd is "add" and param is "5"; tokens after the second are dropped.
        string[] x = text.Split(' ');
        if (x.Length > 1)
        {
            cmd = x[0];
            param = x[1];
        }
        string codec = "YOUR_GM_CODEC_KEY";
        Singleton<NetSender>.Instance.CS_GMTest(0, cmd, param, codec);
    }
    void SendCmdBattle() {
        Debug.Log(text);
        string cmd = text;
        string param = string.Empty;
        string[] x = text.Split(' ');
        if (x.Length > 1)
        {
            cmd = x[0];
            param = x[1];
        }
        string codec = "YOUR_GM_CODEC_KEY";
        // Parsing matches SendCmd; only the battle send call differs.
        Singleton<NetSender>.Instance.CS_GMTestBattle(0, cmd, param, codec);
    }
}
