/*
 * Creates arrow objects from one prefab and stretches each along its local z so that it reaches
 * from a start point to a target. It also records each arrow in a shared list so it can be rebuilt
 * or destroyed later. AddArrow handles scene arrows, either placed once or re-aimed every frame by
 * a coroutine. AddUIArrow projects a scene point into UI space and points the arrow at a fixed UI
 * node. UpdateArrow and the delete methods work only through that list, so every arrow must be
 * created by one of the two add methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArrowManager
{
	const string ARROW_PREFAB = @"Prefab/Moudle/Arrow/arrayCorrect"; 

	/// <summary>
	/// Created lazily on first access to the property below; the constructor is private, so this is
	/// the only instance.
	/// </summary>
	static ArrowManager sInstance;

	private ArrowManager()
	{
	}

	public static ArrowManager Inatance
	{
		get {
			if (sInstance == null) {
				sInstance = new ArrowManager();
			}
			return sInstance;
		}
	}

	/// <summary>
	/// Every arrow created by AddArrow or AddUIArrow, in creation order; UpdateArrow, DelArrow and
	/// DelAllArrow find arrows here.
	/// </summary>
	List<ArrowData>	m_listArrowData = new List<ArrowData>();

	/// <summary>
	/// Re-aims and re-stretches the arrow every frame so it follows moving start and end
	/// transforms. It stops when the arrow object is destroyed or when the counter, reduced by
	/// Time.deltaTime each frame, drops below zero.
	/// </summary>
	private IEnumerator arrowTrace(GameObject arrowObj, Transform startTrans, Transform endTrans)
	{
		GameObject terrain = GameObject.Find("/skeleton");

		MeshFilter meshFilter = arrowObj.GetComponentInChildren<MeshFilter>();
		Vector3 originScale = arrowObj.transform.localScale;
		float traceDuring = 3000f;
		Vector3 arSize = meshFilter.sharedMesh.bounds.size;
		Vector3 scaleTmp = meshFilter.transform.localScale;
		// Length of the unscaled arrow: the longest mesh bounds axis times the largest child
		// scale. For bounds (0.2, 0.1, 2) and scale (1, 1, 1) this gives 2.
		float len = Mathf.Max(arSize.x, arSize.y, arSize.z) * Mathf.Max(scaleTmp.x, scaleTmp.y, scaleTmp.z); 

		while (true)
		{
			if (arrowObj == null)
				yield break;
			arrowObj.transform.position = startTrans.position;
			// The up vector is taken from the skeleton object's forward axis, so that object must
			// exist in the scene.
			arrowObj.transform.LookAt(endTrans.position, -terrain.transform.forward);
			float targetLen = Vector3.Distance(startTrans.position, endTrans.position);
			Vector3 scale = originScale;
			// Stretches z by distance over mesh length. With a mesh length of 2 and a distance of
			// 6, the z scale is tripled.
			scale.z *= targetLen / len;
			arrowObj.transform.localScale = scale;

			if (traceDuring < 0.0f)
				yield break;
			traceDuring -= Time.deltaTime;
			yield return null;
		}
	}

	/// <summary>
	/// Does nothing when the owner is null. With trace set, the coroutine runs on the start
	/// transform's CardBack, so it stops if that component is missing or destroyed; without a
	/// CardBack it is only logged and the arrow stays unaimed.
	/// </summary>
	public void AddArrow(GameObject _obj, Transform startTrans, Transform endTrans, bool bIsUICamera = false, bool trace = false) {
		if (_obj == null) {
			return;
		}
		GameObject arrowObj = (GameObject)MonoBehaviour.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARROW_PREFAB));
		MeshFilter meshFilter = arrowObj.GetComponentInChildren<MeshFilter> ();
		if (trace)
		{
			CardBack cardback = startTrans.GetComponent<CardBack>();
			if (cardback == null)
			{
				LogMgr.Log("$$$ cardBack not found!", LogType.Log);
			}
			else
			{
				cardback.StartCoroutine(arrowTrace(arrowObj, startTrans, endTrans));
			}
		}
		else
		{
			arrowObj.transform.position = startTrans.position;
			GameObject terrain = GameObject.Find("/skeleton");
			arrowObj.transform.LookAt(endTrans.position, -terrain.transform.forward);
			Vector3 arSize = meshFilter.sharedMesh.bounds.size;
			Vector3 scaleTmp = meshFilter.transform.localScale;
			float len = Mathf.Max(arSize.x, arSize.y, arSize.z) * Mathf.Max(scaleTmp.x, scaleTmp.y, scaleTmp.z); 
			float targetLen = Vector3.Distance(startTrans.position, endTrans.position);
			Vector3 scale = arrowObj.transform.localScale;
			scale.z *= targetLen / len;
			arrowObj.transform.localScale = scale;
		}
		// Render queue 4600 draws the arrow after the usual opaque and transparent queues.
		meshFilter.renderer.material.renderQueue = 4600;
		if (bIsUICamera) {
			arrowObj.layer = LayerMask.NameToLayer("ScreenEffect");
		} else {
			arrowObj.layer = LayerMask.NameToLayer("Default");
		}
		
		ArrowData info = new ArrowData();
		// The owner object is the key that DelArrow and UpdateArrow use to find this entry.
		info.SetData(arrowObj, _obj);
		info.m_startTrans = startTrans;
		info.m_startPos = startTrans.position;
		info.m_endPos = endTrans.position;
		info.m_endTrans = endTrans;
		info.m_bIsUICamera = bIsUICamera;

		m_listArrowData.Add(info);
	}

	// 给UI添加箭头，creatureCamera 射到 uiCamera和UIRoot 
	public void AddUIArrow(GameObject _obj, Transform startTrans, bool bIsUICamera = false, Vector3 terrainUp = new Vector3())
	{
		if (_obj == null)
		{
			return;
		}
		Vector3 startPos = startTrans.position;;
		GameObject arrowObj = (GameObject)MonoBehaviour.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(ARROW_PREFAB));
		Transform UIRootTransform = GameObject.Find("/UI Root").transform;
		arrowObj.transform.position = Vector3.zero;
		arrowObj.transform.localRotation = Quaternion.identity;
		// The x scale of 0.1 thins the arrow; only z is stretched further below.
		arrowObj.transform.localScale = new Vector3(0.1f, 1f, 1f);
		Vector3 endPos = GameObject.Find("UI Root/LayoutBattleMainUI/Top-Right/Top-Right/Emerytk").transform.position;
		
		// Main-camera viewport coordinates are mapped to the same viewport spot on the UI camera.
		// A point at the screen centre, viewport (0.5, 0.5), lands at the centre of the UI view,
		// then takes the UI root's depth.
		startPos =  Camera.main.WorldToViewportPoint(startPos);
		startPos = UICamera.currentCamera.ViewportToWorldPoint(startPos);
		startPos.z = UIRootTransform.position.z;
		
		arrowObj.transform.position = startPos;
		arrowObj.layer = LayerMask.NameToLayer("UI");
		// Only direct children are moved to the UI layer; deeper descendants keep their layer.
		foreach (Transform node in arrowObj.transform) {
			node.gameObject.layer = LayerMask.NameToLayer("UI");
		}
		Renderer renderer = arrowObj.transform.GetComponentInChildren<Renderer>();
		renderer.material.renderQueue = 4600;
		arrowObj.transform.LookAt(endPos, terrainUp==new Vector3() ? Vector3.back : terrainUp);
		MeshFilter meshFilter = arrowObj.GetComponentInChildren<MeshFilter> ();
		Vector3 arSize = meshFilter.sharedMesh.bounds.size;
		Vector3 scaleTmp = meshFilter.transform.localScale;			
		float len = Mathf.Max(arSize.x, arSize.y, arSize.z) * Mathf.Max(scaleTmp.x, scaleTmp.y, scaleTmp.z); 
		float targetLen = Vector3.Distance(arrowObj.transform.position, endPos);
		Vector3 scale = arrowObj.transform.localScale;
		scale.z *= targetLen / len;		
		arrowObj.transform.localScale = scale;
		
		// 插入列表
		ArrowData info = new ArrowData();
		info.SetData(arrowObj, _obj);
		info.m_startPos = startPos;
		info.m_startTrans = startTrans;
		info.m_endPos = endPos;
		// There is no end transform, so UpdateArrow matches UI arrows only by owner or start
		// transform.
		info.m_endTrans = null;
		info.m_bIsUICamera = bIsUICamera;
		
		m_listArrowData.Add(info);
	}

	/// <summary>
	/// Rebuilds every arrow whose owner is the object or whose start or end transform is the given
	/// transform. Each match is destroyed and re-added. Scene arrows come back with tracing on and
	/// the UI flag off; UI arrows come back with the default up vector. The endTrans parameter is
	/// not read.
	/// </summary>
	public void UpdateArrow(GameObject _obj, Transform startOrEndTrans, Transform endTrans = null){
		if (_obj == null) {
			return;
		}

		// The matches are copied to an array because the loop removes entries from the list and
		// the add methods append new ones to it.
		ArrowData[] curObjInfoList = m_listArrowData.FindAll(delegate(ArrowData info) { 
			                    return info.m_objOwn == _obj
					                    || info.m_startTrans == startOrEndTrans
					                    || info.m_endTrans == startOrEndTrans;
		}).ToArray();

		foreach (var curObjInfo in curObjInfoList)
		{
			if (curObjInfo == null) {
				LogMgr.Log("### target Arrow not found !", LogType.Log);
				return;
			}
			
			bool bIsUIArrow = curObjInfo.m_bIsUICamera;
			
			Object.Destroy(curObjInfo.m_objArrow);
			m_listArrowData.Remove(curObjInfo);
			
			if (curObjInfo.m_bIsUICamera) {
				AddUIArrow(curObjInfo.m_objOwn, curObjInfo.m_startTrans, bIsUIArrow);
			} else {
				AddArrow(curObjInfo.m_objOwn, curObjInfo.m_startTrans, curObjInfo.m_endTrans, false, true);
			}
		}
	}

	/// <summary>
	/// Removes only the first entry with this owner; any other arrows with the same owner stay in
	/// the list.
	/// </summary>
	public void DelArrow(GameObject _obj) {
		ArrowData info = m_listArrowData.Find (delegate(ArrowData info1) {
			return info1.m_objOwn == _obj;
		});
		if (info != null) {
			info.Destroy();
			m_listArrowData.Remove(info);
			info = null;
		}
	}

	/// <summary>
	/// Destroys every arrow first, then empties the list in one step rather than removing entries
	/// one at a time.
	/// </summary>
	public void DelAllArrow() {
		m_listArrowData.ForEach (delegate(ArrowData info) {
			info.Destroy();
		});
		m_listArrowData.Clear ();
	}
}
