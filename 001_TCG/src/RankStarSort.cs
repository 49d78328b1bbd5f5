/*
 * Shows a rank's stars and lays them out on an arc. SortStar finds the five sprites Star1 to Star5
 * on first use, shows as many as the rank allows and lights the first nStar of them. It then
 * places the visible ones symmetrically on a circle of the given radius around (0, centerPos.y),
 * with angleInterval radians between neighbours.
 */
using UnityEngine;

public class RankStarSort : MonoBehaviour {

    private UISprite[] m_sprStar;
    public Vector2 centerPos = new Vector2(0, 170);
    public float radius = 170;
    public float angleInterval = 0.1667f;

	// Use this for initialization
	void Start () 
    {
	
	}

    /// <summary>
    /// Stars are looked up once on first use, named Star1 to Star5; the player's own stars are lit.
    /// </summary>
    public void SortStar(TCG.RankStair rankInfo)
    {
        SortStar(rankInfo, Globals.Instance.m_userData.m_star);
    }

    /// <summary>
    /// Lights nStar stars (another player's, on his profile).
    /// </summary>
    public void SortStar(TCG.RankStair rankInfo, int nStar)
    {
        if (m_sprStar == null)
        {
            m_sprStar = new UISprite[5];
            for (int i = 0; i < 5; ++i)
            {
                m_sprStar[i] = MGUtility.GetCompt<UISprite>(gameObject, "Star" + (i + 1).ToString());
            }       
        }

        int count = 0;
        for (int i = 0; i < 5; ++i)
        {
            // A legend rank hides every star. Otherwise stars up to rankInfo.Star are shown,
            // capped at five, and count ends as the number shown.
            if (i < rankInfo.Star && !rankInfo.IsLegend)
            {
                m_sprStar[i].gameObject.SetActive(true);
                if (i < nStar)
                {
                    m_sprStar[i].spriteName = "xingxing";
                }
                else
                {
                    m_sprStar[i].spriteName = "xingdi";
                }
                ++count;
            }
            else
            {
                m_sprStar[i].gameObject.SetActive(false);
            }
        }

        // Odd count: the middle star sits at the bottom of the circle at angle 0, and the rest
        // step out by angleInterval on each side. Example with 3 stars and the defaults: star 1 is
        // at (0, 0), and stars 0 and 2 are at about (∓28.2, 2.4).
        if (count % 2 == 1)
        {
            int midIndex = count / 2;
            int index = midIndex;
            m_sprStar[midIndex].transform.localPosition = new Vector3(0, centerPos.y - radius, 0);
            bool left = true; //向左
            // The loop walks left from the middle until the index passes 0, resets to the middle,
            // then walks right; it stops once index reaches count.
            while (index < count)
            {
                if (left)
                {
                    --index;
                    if (index >= 0)
                    {
                        float angle = (midIndex - index) * angleInterval;
                        m_sprStar[index].transform.localPosition = new Vector3(-radius * Mathf.Sin(angle), centerPos.y - radius * Mathf.Cos(angle), 0);
                    }
                    else
                    {
                        index = midIndex;
                        left = false;
                    }
                }
                else
                {
                    ++index;
                    if (index < count)
                    {
                        float angle = (index - midIndex) * angleInterval;
                        m_sprStar[index].transform.localPosition = new Vector3(radius * Mathf.Sin(angle), centerPos.y - radius * Mathf.Cos(angle), 0);
                    }
                }
            }
        }
        else
        {
            // Even count: no star sits at angle 0; the two middle stars take ±halfAngle and the
            // others step out by angleInterval. Example with 4 stars: stars 1 and 2 are at
            // ∓halfAngle, and stars 0 and 3 at ∓(angleInterval + halfAngle). A count of 0 falls
            // through without placing anything.
            int midIndex = count / 2 - 1;
            int index = midIndex;
            bool left = true;
            float halfAngle = angleInterval / 2;
            while (index < count)
            {
                if (left)
                {
                    if (index >= 0)
                    {
                        float angle = (midIndex - index) * angleInterval + halfAngle;
                        m_sprStar[index].transform.localPosition = new Vector3(-radius * Mathf.Sin(angle), centerPos.y - radius * Mathf.Cos(angle), 0);
                        --index;
                    }
                    else
                    {
                        index = midIndex;
                        left = false;
                    }
                }
                else
                {
                    ++index;
                    if (index < count)
                    {
                        // Subtracting 1 makes index midIndex + 1 the first star on the right,
                        // mirroring midIndex at halfAngle.
                        float angle = (index - 1 - midIndex) * angleInterval + halfAngle;
                        m_sprStar[index].transform.localPosition = new Vector3(radius * Mathf.Sin(angle), centerPos.y - radius * Mathf.Cos(angle), 0);
                    }
                }
            }
        }
    }
}
