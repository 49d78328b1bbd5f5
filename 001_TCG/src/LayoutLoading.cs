/*
 * Runs the startup loading screen. OnSafeStart records the static instance and resets the progress
 * bar and state label, then starts a coroutine. The coroutine plays the intro movie and uses timed
 * Invoke calls to step through two splash textures. Progress and state are pushed in from outside
 * through the write-only properties, which go through Instance. OnSafeAwake hides the splash
 * images and lowers the progress panel's depth, and ReStore raises it again once the splashes
 * finish.
 */
using UnityEngine;
using System.Collections;

public class LayoutLoading : TCG.ViewMediator
{
    /// <summary>
    /// Startup steps shown on the loading screen; each is an index into strState (0 is the version
    /// check).
    /// </summary>
    public static class STATE
    {
        public const int STATE_DOWNLOAD_CLIENT = 1;   // 下载更新
        public const int STATE_LOAD_DATA = 2;         // 加载数据
        public const int STATE_DONE = 3;              // 完成
    }

    /// <summary>
    /// Non-null only between OnSafeStart and OnSafeDestroy, so callers of Instance must handle null
    /// outside that window.
    /// </summary>
    private static LayoutLoading instance = null;
    private UIProgressBar progressbar = null;
    private UILabel labelState = null;
    /// <summary>
    /// Message ids passed to GetMessageInfo, one per state index 0 to 3. The range check in State
    /// must stay in step with this array's length.
    /// </summary>
    private int[] strState = new int[] { 2007, 2008, 2009, 2010};

    public static LayoutLoading Instance{
        get { return instance; }
    }

    public bool ShowProgressBar{
        set { progressbar.gameObject.SetActive(value); }
    }

    public float Percent{
        set { progressbar.value = value; }
    }

    public int State{
        set{
            // Out-of-range values are logged and ignored. For example, State = 4 leaves the label
            // unchanged instead of indexing past the array.
            if(value < 0 || value > 3){
                LogMgr.Log("State Error : " + value);
                return;
            }
            labelState.text = MessageManager.Instance.GetMessageInfo(strState[value]);
        }
    }

    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UITexture>(gameObject, "AddScreen1").gameObject.SetActive(false);
        MGUtility.GetCompt<UITexture>(gameObject, "AddScreen2").gameObject.SetActive(false);

        progressbar = MGUtility.GetCompt<UIProgressBar>(gameObject, "progressbar");
        // Lowers the panel one step during the splash. ReStore adds 2, so a starting depth d
        // becomes d-1 and then ends at d+1.
        progressbar.GetComponent<UIPanel>().depth -= 1;
    }

    protected override void OnSafeStart()
    {
        instance = this;
        progressbar = MGUtility.GetCompt<UIProgressBar>(gameObject, "progressbar");
        labelState = MGUtility.GetCompt<UILabel>(gameObject, "LabelState");
        Percent = 0;
        ShowProgressBar = false;
        State = 0;

        // The label and progress bar are reset above before the movie coroutine starts, so the
        // first frame shows state 0 with the bar hidden.
        StartCoroutine(playMovice());
    }

    protected override void OnSafeDestroy(){
        instance = null;
    }

    void AddScreen1(){
        MGUtility.GetCompt<UITexture>(gameObject, "AddScreen1").gameObject.SetActive(true);
    }

    void AddScreen2()  {
        // The first splash is hidden here so the two images never show at the same time.
        MGUtility.GetCompt<UITexture>(gameObject, "AddScreen1").gameObject.SetActive(false);
        MGUtility.GetCompt<UITexture>(gameObject, "AddScreen2").gameObject.SetActive(true);
    }

    void ReStore()  {
        MGUtility.GetCompt<UITexture>(gameObject, "AddScreen1").gameObject.SetActive(false);
        MGUtility.GetCompt<UITexture>(gameObject, "AddScreen2").gameObject.SetActive(false);
        MGUtility.GetCompt<UITexture>(gameObject, "p1").gameObject.SetActive(true);
        progressbar.GetComponent<UIPanel>().depth += 2;
    }

    IEnumerator playMovice()
    {
        Handheld.PlayFullScreenMovie("screen.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        AddScreen1();
        // Invoke looks up methods by name, so renaming AddScreen2 or ReStore silently stops them
        // from running. Timings are counted from this call: the second splash appears at 2 s and
        // the restore happens at 4 s.
        Invoke("AddScreen2", 2.0f);
        Invoke("ReStore", 4f);
    }
}
