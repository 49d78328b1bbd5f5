/*
 * A component whose ArrowGet method stores its own GameObject and switches it active.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    GameObject m_obj;

	void Start () {
	    
	}

	void Update ()
    {
	
	}

    public void ArrowGet()
    {
        m_obj = this.gameObject;
        m_obj.SetActive(true);
    }
}
