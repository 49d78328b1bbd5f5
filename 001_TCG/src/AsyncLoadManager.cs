/*
 * Runs asynchronous loads from Resources and from asset bundles, then calls each caller's callback
 * on the main thread once its operation finishes. Every job is recorded in Jobs with its kind, and
 * its callback is kept in ResJobs or AbJobs under the same operation key. Update polls all jobs
 * each frame, runs the callback of each finished job and then removes it from both maps. Opened
 * asset bundles are cached by file path until AssetBundleUnload releases them.
 */
using UnityEngine;
using System.Collections.Generic;

public class AsyncLoadManager : MonoBehaviour {
	static AsyncLoadManager _Instance;
	/// <summary>
	/// Stays null until this component's Start has run; only the first instance to start is kept.
	/// </summary>
	public static AsyncLoadManager Instance { get { return _Instance; } }

	enum ELoadType
	{
		res,
		ab,
	}
	private Dictionary<AsyncOperation, ELoadType> Jobs = new Dictionary<AsyncOperation, ELoadType>();
	private Dictionary<AsyncOperation, object> ResJobs = new Dictionary<AsyncOperation, object>();

	private Dictionary<AsyncOperation, object> AbJobs = new Dictionary<AsyncOperation, object>();
	private Dictionary<string, AssetBundle> managedAssetbundle = new Dictionary<string, AssetBundle>();
	void Start()
	{
		if (_Instance == null) {
			_Instance = this;
		}
	}
	void OnDestroy()
	{
		_Instance = null;
	}
	public void AddResJob(ResourceRequest rr, System.Action<ResourceRequest> Onfinished)
	{
		// The indexer overwrites an existing entry, so registering the same request again replaces
		// its callback.
		Jobs[rr] = ELoadType.res;
		ResJobs[rr] = Onfinished;
	}
	public AsyncOperation ResLoad(string path, System.Action<ResourceRequest> Onfinished)
	{
		ResourceRequest rr = Resources.LoadAsync(path);
		rr.priority = 0;
		AddResJob(rr, Onfinished);
		return rr;
	}
	public void AssetBundleLoad(string path, string name, System.Type type, System.Action<AssetBundleRequest> Onfinished)
	{
		AssetBundle assetBundle = null;
		// A bundle is opened only once per path; later loads reuse the cached one.
		if (managedAssetbundle.ContainsKey(path))
		{
			assetBundle = managedAssetbundle[path];
		}
		else
		{
			AssetBundle tmp = AssetBundle.CreateFromFile(path);
			if (tmp == null)
			{
				Debug.LogError("AssetBundle could not be opened: " + path);
				return;
			}
			managedAssetbundle[path] = tmp;
			assetBundle = tmp;
		}
		AssetBundleRequest abr = assetBundle.LoadAsync(name, type);//以asset name读取
		// Dictionary.Add throws if this request is already registered, unlike the indexer used for
		// resource jobs.
		AbJobs.Add(abr, Onfinished);
		Jobs.Add(abr, ELoadType.ab);
	}
	public void AssetBundleUnload(string path, bool unloadAllLoadedObjects)
	{
		if (managedAssetbundle.ContainsKey(path))
		{
			managedAssetbundle[path].Unload(unloadAllLoadedObjects);
			managedAssetbundle.Remove(path);
		}
	}

	/// <summary>
	/// The keys are copied first because finished jobs are removed while the loop runs. A callback
	/// therefore runs exactly once, on the first frame its operation reports isDone.
	/// </summary>
	private void tick()
	{
		if (Jobs.Count < 1) {
			return;
		}
		List<AsyncOperation> JobsKeys = new List<AsyncOperation>(Jobs.Keys);
		for (int i = JobsKeys.Count - 1; i >= 0; --i)
		{
			AsyncOperation op = JobsKeys[i];
			if (op.isDone)
			{
				if (Jobs[op] == ELoadType.res)
				{
					ResourceRequest res = op as ResourceRequest;
					System.Action<ResourceRequest> resFunc = ResJobs[op] as System.Action<ResourceRequest>;
					resFunc(res);
					Jobs.Remove(op);
					ResJobs.Remove(op);
				}
				else if (Jobs[op] == ELoadType.ab)
				{
					AssetBundleRequest abr = op as AssetBundleRequest;
					System.Action<AssetBundleRequest> abFunc = AbJobs[op] as System.Action<AssetBundleRequest>;
					abFunc(abr);
					Jobs.Remove(op);
					AbJobs.Remove(op);
				}
			}
		}
	}
	void Update()
	{
		tick();
	}
}
