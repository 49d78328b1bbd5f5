/*
 * Looks up GameObjects and components by slash-separated child path, swaps an NGUI sprite's atlas,
 * and builds readable hierarchy paths for UI objects. GetCompt hands the search to GetObj, which
 * searches under a parent or, with no parent, the whole scene. Failed lookups return null, and
 * GetCompt also logs an error. GetObjPath uses GetWindowName to stop climbing at a window root.
 * MGLayout only stores the name given to its constructor.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TCG;
using UnityEngine;
public class MGLayout : MonoBehaviour
{
	private string strName;
	public MGLayout(string uiName)
	{
		this.strName = uiName;
	}
	public string Name
	{
		get
		{
			return this.strName;
		}
	}
}
public class MGUtility
{
	public static T GetCompt<T>(GameObject parent, string childPath) where T : Component
	{
		return MGUtility.GetCompt(parent, childPath, typeof(T)) as T;
	}
	public static Component GetCompt(GameObject parent, string childPath, Type childType)
	{
		GameObject obj = MGUtility.GetObj(parent, childPath);
		// A missing object is logged as an error, but an object that lacks the component just
		// yields null with no log.
		if (obj == null)
		{
			LogMgr.Log("Get Obj [" + childPath + "] is null!!!", LogType.Error);
			return null;
		}
		return obj.GetComponent(childType);
	}
	public static GameObject GetObj(GameObject parent, string childPath)
	{
		if (string.IsNullOrEmpty(childPath))
		{
			return null;
		}
		if (parent == null)
		{
			// With no parent, the path goes to GameObject.Find, so it is searched across the scene
			// rather than under any object.
			return GameObject.Find(childPath);
		}
		Transform transform = parent.transform.Find(childPath);
		if (null != transform)
		{
			return transform.gameObject;
		}
		return null;
	}
	public static void ChangeAtlas(GameObject obj, string atlasName, string spriteName)
	{
		if (obj == null)
		{
			return;
		}
		MGUtility.ChangeAtlas(obj.GetComponent<UISprite>(), atlasName, spriteName, false);
	}
	public static void ChangeAtlas(UISprite sprite, string atlasName, string spriteName, bool snap = false)
	{
		if (sprite == null)
		{
			return;
		}
		// A null sprite, an atlas that fails to load or a missing UIAtlas each return early, so
		// the sprite is never left half-changed.
		GameObject gameObject = Singleton<GameDataManager>.Instance.LoadAtlas(atlasName);
		if (gameObject == null)
		{
			return;
		}
		UIAtlas component = gameObject.GetComponent<UIAtlas>();
		if (component == null)
		{
			return;
		}
		sprite.atlas = component;
		sprite.spriteName = spriteName;
		if (snap)
		{
			sprite.MakePixelPerfect();
		}
	}
	public static string GetWindowName(GameObject go)
	{
		// Example: "LayoutShop" yields "Shop"; for "TemplateQuestPreUI(Clone)" the \w+ stops at
		// the parenthesis, giving "QuestPreUI"; a name with neither prefix gives null.
		Match match = Regex.Match(go.name, "^(Template|Layout)(\\w+)");
		return match.Success ? match.Groups[2].Value : null;
	}
	public static string GetObjPath(GameObject go)
	{
		List<string> list = new List<string>();
		// A ViewMediator whose name fits the window pattern adds only its short name and ends the
		// climb, so Button under MainWidget under LayoutShop gives "Shop/MainWidget/Button".
		while (go != null)
		{
			ViewMediator component = go.GetComponent<ViewMediator>();
			if (component != null)
			{
				string windowName = MGUtility.GetWindowName(go);
				if (!string.IsNullOrEmpty(windowName))
				{
					list.Add(windowName);
					break;
				}
			}
			list.Add(go.name);
			go = ((!(go.transform.parent == null)) ? go.transform.parent.gameObject : null);
		}
		// Names were collected leaf first, so reversing them gives root-to-leaf order.
		list.Reverse();
		string result = string.Join("/", list.ToArray());
		return result;
	}
	public static void Reset(GameObject go, Transform parent)
	{
		go.transform.SetParent(parent);
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
	}
}
