/*
 * After StartPlayRand, waits Delay seconds, then writes a random TextDigits-digit number into
 * TargetLabel every Interval seconds. Once Duration has elapsed it fires the onClick delegates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShowRandTextContinuously : MonoBehaviour
{
    public UILabel TargetLabel;

    private float currTimePassed = 0.0f;
    public float Duration = 1;       //! 总持续时间
    public float Interval = 0.1f;    //! 两次显示间隔
    public float Delay = 0.5f;       //! 启动后延迟播放
    public int TextDigits = 1;       //! 随机数的位数

    public List<EventDelegate> onClick = new List<EventDelegate>();

    void Start()
    {

    }

    public void StartPlayRand()
    {
        if (null != TargetLabel)
        {
            StartCoroutine(PlayRandCoroutine());
        }
    }

    private IEnumerator PlayRandCoroutine()
    {
        yield return new WaitForSeconds(Delay);

        while (currTimePassed < Duration)
        {
            // For TextDigits 2 this is Random.Range(10f, 99f) truncated, giving 10 to 98. 99
            // appears only if Range returns exactly 99.
            TargetLabel.text = ((int)Random.Range(Mathf.Pow(10, TextDigits - 1), Mathf.Pow(10, TextDigits) - 1)).ToString();

            yield return new WaitForSeconds(Interval);
            currTimePassed += Interval;
        }

        if (onClick != null)
        {
            EventDelegate.Execute(onClick);
        }
    }

    void OnDestroy()
    {
        onClick.Clear();
    }
}
