/*
 * Shows a loading screen with a random background and a progress slider while the battle scene
 * loads behind it. When the animator's "Wait" state finishes, the load starts with activation held
 * back. Once progress passes 0.85 the slider fills and "Out" plays, and the scene is let in when
 * "WaitOut" completes.
 */
using UnityEngine;
using System.Collections;

public class LayoutPveLoadingUI : MonoBehaviour {

	AsyncOperation asyn;

    UISlider m_sliLoading;
    float fprogess;

    Animator m_aniPVELoad;
    GameObject m_obj;

    UITexture _loadingTex;

    bool m_isLoad = true;
    void Awake() {
        m_obj = this.gameObject;
        m_sliLoading = MGUtility.GetCompt<UISlider>(m_obj, "SliderLoading");
        m_aniPVELoad = m_obj.GetComponent<Animator>();
        _loadingTex = MGUtility.GetCompt<UITexture>(this.gameObject, "Bg");
    }

    // Use this for initialization
    void Start() {
        UILabel label = MGUtility.GetCompt<UILabel>(this.gameObject, "Label");
        label.text = MessageManager.Instance.GetMessageInfo(9100);
        // Random.Range with integers excludes its upper bound, so image1, image2 or image3 is
        // picked.
        _loadingTex.mainTexture = (Texture)Singleton<GameDataManager>.Instance.LoadObject<Texture2D>(string.Format(@"LoadingImage/image{0}",Random.Range(1, 4)));

    }

    // Update is called once per frame
	void Update () 
    {
        if (m_aniPVELoad.GetCurrentAnimatorStateInfo(0).IsName("Wait"))
        {
            if (m_aniPVELoad.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                if (m_isLoad)
                {
                    m_isLoad = false;
                    // StartCoroutine runs the coroutine up to its first yield at once, so asyn is
                    // already set when the next line reads it.
                    StartCoroutine(LoadPVEScene());
                }
                fprogess = asyn.progress;
                // With allowSceneActivation off, progress stops short of 1, so values above 0.85
                // are raised to 1 to let the slider and the "Out" step finish.
                if (fprogess > 0.85f)
                    fprogess = 1f;
                m_sliLoading.value = fprogess;
            }
        }
        if(fprogess == 1f)
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniPVELoad, "Out");

         if (m_aniPVELoad.GetCurrentAnimatorStateInfo(0).IsName("WaitOut"))
         {
             if (m_aniPVELoad.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
             {
                 asyn.allowSceneActivation = true;
             }
         }
	}

	IEnumerator LoadPVEScene() {
		asyn = Application.LoadLevelAsync("SceneBattle");
		asyn.allowSceneActivation = false;
		yield return asyn;
	}

}
