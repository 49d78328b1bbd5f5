// Stand-in for the DataEye analytics SDK (DCEvent, global namespace): dicToMap copies a dictionary
// into a java.util.HashMap through the engine stand-in's Java bridge, for a tracking call that
// sends nothing anywhere.
using System.Collections.Generic;
using UnityEngine;

public class DCEvent
{
	public static AndroidJavaObject dicToMap(Dictionary<string, string> dictionary)
	{
		var map = new AndroidJavaObject("java.util.HashMap");
		if (dictionary != null)
		{
			foreach (KeyValuePair<string, string> pair in dictionary)
				map.Call("put", pair.Key, pair.Value);
		}
		return map;
	}
}
