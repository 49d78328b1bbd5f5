/*
 * Spawns totalCount copies of an effect prefab under this object and moves each along a curved
 * DOTween path from a start point to an end point. Each copy gets a random midpoint beside and
 * below the start, and a delay that adds up, so copies leave one after another. A copy stays
 * inactive until its tween starts and is destroyed when it arrives. ClickPlayButton clears earlier
 * copies and replays with the inspector's start and last positions.
 */
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class TweenPath : MonoBehaviour
{
    public float duration = 1f;
    
    public int totalCount;

    public DelayMode singleDelayMode;
    public float customDelay;
    public Vector2 randomDelay;
    private float midPosRange = 0.5f;
    private float midPosOffset = 1.3f;
    private float effectRadius = 1;
    //起始点&终点
    public Vector3 startPosition;
    public Vector3 lastPosition;
    //特效
    public GameObject effect;

    //单个效果的延迟
    public enum DelayMode
    {
        Custom,
        Random
    }

    public void ClickPlayButton()
    {
        DestroyAllChild();
        Play(startPosition, lastPosition);
    }

    private void DestroyAllChild()
    {
        // Destroy takes effect at the end of the frame, so childCount does not shrink while this
        // loop runs.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    public void Play(Vector3 startPosition, Vector3 lastPosition)
    {
        // Equal endpoints spawn no copies.
        if (startPosition == lastPosition)
            return;
        //总延迟时间
        float totalDelay = 0;
        for (int i = 0; i < totalCount; i++)
        {
            GameObject effectObj = Instantiate(effect) as GameObject;
            effectObj.transform.parent = this.transform;
            effectObj.transform.localScale = Vector3.one;
            effectObj.transform.localRotation = Quaternion.identity;
            effectObj.transform.position = startPosition;
            // The delays add up: a custom delay of 0.1 gives start times of 0.1, 0.2 and 0.3.
            totalDelay += GetDelay();
            Vector3 midPos = GetMidPostion(startPosition);
            Vector3[] path = {midPos, lastPosition };
            effectObj.SetActive(false);
            // A CatmullRom curve from the current position through midPos to lastPosition, with
            // InQuint easing that starts slowly and ends fast.
            Tween tween = effectObj.transform.DOPath(path, duration, PathType.CatmullRom, PathMode.TopDown2D).SetDelay(totalDelay);
            tween.SetEase(Ease.InQuint);
            tween.onPlay = () =>
                {
                    effectObj.SetActive(true);
                };
            tween.onComplete = () =>
            {
                Destroy(effectObj);
            };
        }
    }
    //取中间关键点
    private Vector3 GetMidPostion(Vector3 startPosition)
    {
        // With the defaults, y is between -1.5 and -1. An offset of 0.2 gives x = 1.3+1+0.2 = 2.5.
        // An offset of -0.2 gives x = -1.3-1+0.2 = -2.1.
        float y = Random.Range(-midPosRange - effectRadius, -effectRadius);
        float randomMidOffset = Random.Range(-midPosRange, midPosRange);
        float x = 0;
        if (randomMidOffset > 0)
        {
            x = midPosOffset + effectRadius + randomMidOffset;
        }
        else
        {
            x = -midPosOffset - effectRadius - randomMidOffset;
        }
        float posX = startPosition.x + x;
        float posY = startPosition.y + y;
        return new Vector3(posX, posY, startPosition.z);
    }
    //获取延迟
    private float GetDelay()
    {
        if (singleDelayMode == DelayMode.Custom)
            return customDelay;
        // Picks a random delay between randomDelay.x and randomDelay.y.
        return Random.Range(randomDelay.x,randomDelay.y);
    }
}
