/*
 * When drawBtn is clicked, plays the end animation of whichever draw widget is active. After one
 * second it replaces that widget with a fresh instance of its prefab at the same parent, scale and
 * position.
 */
using UnityEngine;
using System.Collections;

public class TestDrawCard : MonoBehaviour {

	public GameObject fiveDraw;
	public GameObject oneDraw;
	public GameObject drawBtn;
	public GameObject newDraw;
    private string ONE_DRAW_PREFAB = "Prefab/UI/TemplateUI/ShopUI/DrawOneWidget";
    private string FIVE_DRAW_PREFAB = "Prefab/UI/TemplateUI/ShopUI/DrawTenWidget";
	void Start ()
    {
        SetClickEvent();
	}

    /// <summary>
    /// 绑定点击事件
    /// </summary>
    private void SetClickEvent()
    {
        drawBtn.GetComponent<UIEventListener>().onClick += DrawCard;
    }

    /// <summary>
    /// 抽卡
    /// </summary>
    /// <param name="obj"></param>
    private void DrawCard(GameObject obj)
    {
        // The five-draw widget wins when both are active. If neither is active, the click does
        // nothing.
        if(fiveDraw.activeSelf)
        {
            PlayAnim(fiveDraw, FIVE_DRAW_PREFAB);
        }
        else if(oneDraw.activeSelf)
        {
            PlayAnim(oneDraw, ONE_DRAW_PREFAB);
        }
    }

    private void PlayAnim(GameObject obj,string prefab)
    {
        // Hiding the button blocks further clicks until ResetGameObject shows it again a second
        // later.
        drawBtn.SetActive(false);
        PlayEndAnim(obj);
        StartCoroutine(ResetGameObject(obj, prefab));
    }

    /// <summary>
    /// 播放end动画
    /// </summary>
    /// <param name="target"></param>
    private void PlayEndAnim(GameObject target)
    {
        Animator _addAnimator = target.GetComponent<Animator>();
        _addAnimator.SetInteger("State", -1);
    }


    //重新生成新的gameobject
    private System.Collections.IEnumerator ResetGameObject(GameObject obj, string prefab)
    {
        yield return new WaitForSeconds(1f);
        GameObject newObj = Instantiate(Resources.Load(prefab)) as GameObject;
        newObj.transform.parent = obj.transform.parent;
        newObj.transform.localScale = obj.transform.localScale;
        newObj.transform.localPosition = obj.transform.localPosition;
        // The new instance is stored back in oneDraw or fiveDraw, so later clicks act on it rather
        // than on the destroyed object.
        if(prefab.Equals(ONE_DRAW_PREFAB))
        {
            oneDraw = newObj;
        }
        else
        {
            fiveDraw = newObj;
        }
        Destroy(obj);
        drawBtn.SetActive(true);
    }
}
